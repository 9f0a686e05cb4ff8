namespace GarviZa.Data.Logic.Blocks;

/// <summary>
/// Block whose signals are never safety signals.
/// </summary>
public abstract class UnsafeLogicBlock : LogicBlock
{
    public override Safeness Safeness => Safeness.Unsafe;
}
