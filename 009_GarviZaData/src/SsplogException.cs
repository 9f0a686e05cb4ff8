using System;
using GarviZa.Data.Logic;

namespace GarviZa.Data;

/// <summary>
/// A project that cannot be turned into node logic; Project.GenerateSl3 reports it in the
/// compilation context. Block is the block at fault, if any.
/// </summary>
public class SsplogException : Exception
{
    public LogicBlock? Block { get; }

    public SsplogException(string message) : base(message)
    {
    }

    public SsplogException(LogicBlock block, string message) : base(message)
    {
        Block = block;
    }
}
