/*
 * Implements the AutoMapper conversions between the logic-group DTO and both LogicGroupTemplate
 * and the live LogicGraph. Template conversions copy blocks and connections one at a time through
 * context.Mapper, so the element maps must be registered too. A graph is never mapped directly. It
 * goes through a LogicGroupTemplate, which ILogicBlockFactory stamps into blocks or rebuilds from
 * them.
 */
#region

using System.Reflection;
using AutoMapper;
using Microsoft.Extensions.Logging;
using GarviZa.Data.Logic;
using GarviZa.Data.Serialization.Logic;
using DtoConnTemplate = Protos.GarviZa.ConnectionTemplate_DTO;
using DtoLogicGroup = Protos.GarviZa.LogicGroupTemplate_DTO;
using DtoLogicTemplate = Protos.GarviZa.LogicBlockTemplate_DTO;

#endregion


namespace GarviZa.Data.Mapping.Profiles;


public class LogicConverter :
    ITypeConverter<DtoLogicGroup, LogicGroupTemplate>,
    ITypeConverter<LogicGroupTemplate, DtoLogicGroup>,
    ITypeConverter<LogicGraph, DtoLogicGroup>,
    ITypeConverter<DtoLogicGroup, LogicGraph>
{
    private static readonly ILogger Log = ELROLIA.Common.Framework.Logging.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

    public ILogicBlockFactory BlockFactory { get; }

    public LogicConverter(ILogicBlockFactory blockFactory)
    {
        BlockFactory = blockFactory;
    }

    /// <summary>
    /// Items are appended, so a destination that was passed in keeps whatever blocks and
    /// connections it already held.
    /// </summary>
    public LogicGroupTemplate Convert(DtoLogicGroup source, LogicGroupTemplate destination, ResolutionContext context)
    {
        destination ??= new LogicGroupTemplate();

        foreach (var blockTemplate in source.BlockTemplates)
        {
            destination.BlockTemplates.Add(context.Mapper.Map<LogicBlockTemplate>(blockTemplate));
        }

        foreach (var connectionTemplate in source.ConnectionTemplates)
        {
            destination.ConnectionTemplates.Add(context.Mapper.Map<ConnectionTemplate>(connectionTemplate));
        }

        return destination;
    }

    public DtoLogicGroup Convert(LogicGroupTemplate source, DtoLogicGroup destination, ResolutionContext context)
    {
        destination ??= new DtoLogicGroup();

        foreach (var blockTemplate in source.BlockTemplates)
        {
            destination.BlockTemplates.Add(context.Mapper.Map<DtoLogicTemplate>(blockTemplate));
        }

        foreach (var connectionTemplate in source.ConnectionTemplates)
        {
            destination.ConnectionTemplates.Add(context.Mapper.Map<DtoConnTemplate>(connectionTemplate));
        }

        return destination;
    }

    /// <summary>
    /// The DTO becomes a template through the mapper, which routes back into the first Convert, and
    /// the factory then stamps that template into a block group.
    /// </summary>
    public LogicGraph Convert(DtoLogicGroup source, LogicGraph destination, ResolutionContext context)
    {
        destination ??= new LogicGraph();

        // Change notifications stay off while the group is added, and a single RaiseLogicChanged
        // follows at the end.
        destination.IsNotifyingLogicChanged = false;

        var template = context.Mapper.Map<DtoLogicGroup, LogicGroupTemplate>(source);
        var group = BlockFactory.Stamp(template).Group;

        // AddGroup yields the connections it could not make. Each one is logged and skipped, so a
        // partly connected graph is still returned.
        foreach (var failedConnection in destination.AddGroup(group))
        {
            Log.LogError($"Connection failed: {failedConnection}");
        }

        destination.IsNotifyingLogicChanged = true;
        destination.RaiseLogicChanged();

        return destination;
    }

    /// <summary>
    /// The template is rebuilt from the graph's blocks and mapped through the second Convert.
    /// Protobuf MergeFrom then appends its repeated fields to any existing destination content.
    /// </summary>
    public DtoLogicGroup Convert(LogicGraph source, DtoLogicGroup destination, ResolutionContext context)
    {
        destination ??= new DtoLogicGroup();

        var template = LogicGroupTemplate.FromBlocks(source.Blocks, BlockFactory);
        var dto = context.Mapper.Map<LogicGroupTemplate, DtoLogicGroup>(template);
        destination.MergeFrom(dto);

        return destination;
    }
}
