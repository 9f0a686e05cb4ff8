/*
 * Empty abstract base that groups the analog block types under LogicBlock.
 */
namespace GarviZa.Data.Logic.Blocks;

public abstract class AnalogLogicBlock : LogicBlock
{
  protected AnalogLogicBlock()
  {
  }
}
