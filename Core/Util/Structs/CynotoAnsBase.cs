/*
 * Base classes for answer packets that are only read. Each exposes a typed header, and Pack always
 * throws InvalidOperationException. IsNok compares the header command with the NOK answer ID.
 */
namespace Util.Structs;

public abstract class CynotoAnsBase : CynotoPktBase
{
    public abstract Garvevex.main_cmds.CynotoHeader Header { get; }

    public bool IsNok => Header.cmd == Garvevex.main_cmds.CynotoAnswerNOK.ID;

    public override void Pack(Span<byte> span) => throw new InvalidOperationException();
}

public abstract class CynotoAnsBaseExt : CynotoPktBase
{
    public abstract Garvevex.main_cmds.CynotoHeaderAnsExtended Header { get; }

    public override void Pack(Span<byte> span) => throw new InvalidOperationException();
}
