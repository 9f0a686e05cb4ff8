/*
 * Work run at startup, given the startup arguments and a progress reporter for status text.
 */
using System;
using System.Threading.Tasks;

namespace Gemini;

public interface IStartupTask
{
    Task OnStartup(string[] args, IProgress<string> progress);
}
