/*
 * Application-wide state: debug mode with a change event and a method to enter it, deployment
 * state, the application directory and version information.
 */
using System;
using Util;

namespace Gemini
{
    public interface IApp
    {
        event EventHandler InDebugModeChanged;
        bool InDebugMode { get; }
        bool IsDeployed { get; }
        string AppDir { get; }
        string AppInformationalVersion { get; }
        SemanticVersion AppVersion { get; }

        void EnterDebugMode();
    }
}
