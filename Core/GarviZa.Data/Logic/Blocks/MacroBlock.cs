/*
 * A LogicBlock subclass that adds no members or behavior of its own.
 */
namespace GarviZa.Data.Logic.Blocks;

public class MacroBlock:LogicBlock
{
}
