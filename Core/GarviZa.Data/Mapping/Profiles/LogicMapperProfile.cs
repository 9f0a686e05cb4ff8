/*
 * Routes all four logic mappings, DTO to graph, graph to DTO, DTO to template and template to DTO,
 * through LogicConverter. LogicConverter takes an ILogicBlockFactory in its constructor, so the
 * mapper configuration must be able to construct it with one.
 */
#region

using AutoMapper;
using Protos.GarviZa;
using GarviZa.Data.Logic;
using GarviZa.Data.Serialization.Logic;
using JetBrains.Annotations;
using DtoConnTemplate = Protos.GarviZa.ConnectionTemplate_DTO;
using DtoLogicGroup = Protos.GarviZa.LogicGroupTemplate_DTO;
using DtoLogicTemplate = Protos.GarviZa.LogicBlockTemplate_DTO;

#endregion


namespace GarviZa.Data.Mapping.Profiles;


[UsedImplicitly]
public class LogicMapperProfile : Profile
{
    public LogicMapperProfile()
    {
        CreateMap<DtoLogicGroup, LogicGraph>()
            .ConvertUsing<LogicConverter>();
        
        CreateMap<LogicGraph, DtoLogicGroup>()
            .ConvertUsing<LogicConverter>();
        
        //==================================================
        
        CreateMap<DtoLogicGroup, LogicGroupTemplate>()
            .ConvertUsing<LogicConverter>();
        
        CreateMap<LogicGroupTemplate, DtoLogicGroup>()
            .ConvertUsing<LogicConverter>();       
            
        //==================================================

    }
}
