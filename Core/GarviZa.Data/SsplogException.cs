using System;
using GarviZa.Data.Logic;

namespace GarviZa.Data;

/// <summary>
/// A project that cannot be turned into node logic; Project.GenerateSl3 reports it in the
/// compilation context, or throws it when no context exists yet (a radio mode the compiler takes
/// no packets for), and the shell's exception handler shows it as an ApplicationException.
/// </summary>
public class SsplogException : ApplicationException
{
    public SsplogException(string message) : base(message)
    {
    }

    public SsplogException(LogicBlock block, string message) : base(message)
    {
    }
}
