/*
 * Creates logic blocks from a type, a template or a generic argument, turns blocks back into
 * templates and stamps group templates into a StampResult.
 */
using GarviZa.Data.Logic;
using Util.Serialization;

namespace GarviZa.Data.Serialization.Logic;

public interface ILogicBlockFactory : ITypeLocator
{
    LogicBlock CreateBlockInstance(Type blockType);
    LogicBlock CreateBlockInstance(LogicBlockTemplate template);

    TBlock CreateBlockInstance<TBlock>() where TBlock : LogicBlock;

    LogicBlockTemplate CreateTemplate(LogicBlock block);
    StampResult Stamp(LogicGroupTemplate template);

    IEnumerable<Type> BlockTypes { get; }
}
