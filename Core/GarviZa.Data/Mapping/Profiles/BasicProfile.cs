/*
 * Configures AutoMapper maps in both directions between the project and node protobuf DTOs and the
 * Project and Node domain types. Every string-to-string member goes through NullStringConverter.
 * The settings, password, CAN network, panel, communication and logic containers get an empty DTO
 * whenever the source member is null. Members that hold derived or back-referenced state, such as
 * blocks, pins, listeners and the owning project, are left out of the mapping.
 */
#region

using AutoMapper;
using Protos.GarviZa;
using GarviZa.Data.Logic;
using Util.Serialization.Mapping;
using DtoNodeType = Protos.GarviZa.NodeType;
using DtoProject = Protos.GarviZa.Project_DTO;

#endregion


namespace GarviZa.Data.Mapping.Profiles;


public class BasicProfile : Profile
{
	public BasicProfile()
	{
		//--------------------------------------------------
		CreateMap<string, string>().ConvertUsing<NullStringConverter>();
		//--------------------------------------------------
		CreateMap<DtoProject, Project>()
			.ForMember(dest => dest.PasswordContainer, opts => opts.NullSubstitute(new PasswordContainer_DTO()))
			.ForMember(dest => dest.Settings, opts => opts.NullSubstitute(new ProjectSettings_DTO()))
			.ForMember(dest => dest.CANNetworks, opts => opts.NullSubstitute(new CANNetworksDefinition_DTO()))
			.ForMember(dest => dest.NotifyLogicChange, opts => opts.Ignore())
			.ForMember(dest => dest.Blocks, opts => opts.Ignore())
			.ForMember(dest => dest.TxingNodes, opts => opts.Ignore())
			.ForMember(dest => dest.Listeners, opts => opts.Ignore())
			.ReverseMap();
		//--------------------------------------------------
		CreateMap<Node_DTO, Node>()
			.ForMember(dest => dest.FrontPanelConfiguration, opts => opts.NullSubstitute(new NodeFrontPanelConfiguration_DTO()))
			.ForMember(dest => dest.Settings, opts => opts.NullSubstitute(new NodeSettings_DTO()))
			.ForMember(dest => dest.CommunicationSettings, opts => opts.NullSubstitute(new NodeCommunicationSettings_DTO()))
			.ForMember(dest => dest.LogicContainer, opts => opts.NullSubstitute(new LogicContainer_DTO()))
			.ForMember(dest => dest.Pins, opts => opts.Ignore())
			.ForMember(dest => dest.Blocks, opts => opts.Ignore())
			.ForMember(dest => dest.Project, opts => opts.Ignore())
			.ReverseMap();
		//--------------------------------------------------
	}
}
