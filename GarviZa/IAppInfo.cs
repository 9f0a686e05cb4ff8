/*
 * Read-only facts about the running application: version, app directory, release channel and its
 * name, Squirrel update executable path, and deployed, debug and advanced-settings flags.
 */
using GarviZa.Data;
using ELROLIA.Common.Util;
using SemanticVersion = Util.SemanticVersion;

namespace GarviZa;

public interface IAppInfo
{
    SemanticVersion Version { get; }
    string AppDir { get; }
    ReleaseChannel ReleaseChannel { get; }
    string SquirrelUpdateExe { get; }
    string ReleaseChannelName { get; }
    bool IsDeployed { get; }
    bool IsDebug { get; }
    bool IsAdvancedSettingsEnabled { get; }
}
