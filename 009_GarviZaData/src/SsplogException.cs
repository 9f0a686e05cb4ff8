using System;
using GarviZa.Data.Logic;

namespace GarviZa.Data;

/// <summary>
/// A project that cannot be turned into node logic; Project.GenerateSl3 reports it in the
/// compilation context.
/// </summary>
public class SsplogException : Exception
{
    public SsplogException(string message) : base(message)
    {
    }

    public SsplogException(LogicBlock block, string message) : base(message)
    {
    }
}
