/*
 * WPF dialog for editing a standard node before export, plus StdNodeParams, the form-like model
 * shown in its property inspector. Each constructor fills StdNodeParams and builds a front panel
 * view model from the node's template. One inspector edits the params and the other edits the
 * front panel. When a button is clicked, both are mapped back into StandardNode, so StandardNode
 * holds the export data only after a valid click.
 */
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using AutoMapper;
using AutoMapper.Configuration.Annotations;
using Caliburn.Micro;
using Google.Protobuf;
using Gemini.Framework.Dialogs;
using Gemini.Framework.Inspector;
using Protos.GarviZa;
using GarviZa.Data;
using GarviZa.Modules.ProjectManager.NodeParts.NodeFront;
using Util;
using Util.Inspection.Attributes;

namespace GarviZa.Modules.Debugging.CreateStandardNode;


public class StandardNodeDialog : DialogBase
{
	private readonly IMapper _mapper;

	private readonly StdNodeParams _params;
	private readonly StandardNode_DTO _standardNode;
	private readonly NodeFrontViewModel _nodeFront;
	private readonly InspectorViewModel _inspector;
	private readonly InspectorViewModel _frontPanelInspector;

	public StdNodeParams Params => _params;

	public StandardNode_DTO StandardNode => _standardNode;
	
	public NodeFrontViewModel FrontPanel => _nodeFront;

	public InspectorViewModel Inspector => _inspector;
	public InspectorViewModel FrontPanelInspector => _frontPanelInspector;

	/// <summary>
	/// Opens an existing standard node. The given DTO becomes StandardNode itself, so a confirming
	/// click writes the edits into the caller's object.
	/// </summary>
	public StandardNodeDialog([DisallowNull] StandardNode_DTO stdNode)
	{
		_mapper = IoC.Get<IMapper>();

		_params = new StdNodeParams();
		_standardNode = new StandardNode_DTO();
		_inspector = new InspectorViewModel();
		_frontPanelInspector = new InspectorViewModel();

		BottomButtons.Add(new DialogButtonBase { IsDefault = true, Text = "Export" });
		BottomButtons.Add(new CancelButton());

		_standardNode = stdNode;

		// AutoMapper copies the matching fields into Params. Name is marked [Ignore], so it is
		// filled from the template by hand on the next line.
		_mapper.Map(stdNode, Params);
		_params.Name = stdNode.Template.Name;
		Inspector.Inspect(_params);
		
		var frontPanel = new NodeFrontPanelConfiguration();
		
		// Without a front panel configuration in the DTO, the view model starts from a default
		// NodeFrontPanelConfiguration.
		if (stdNode.Template.FrontPanelConfiguration != null)
			_mapper.Map(stdNode.Template.FrontPanelConfiguration, frontPanel);
		
		_nodeFront = new NodeFrontViewModel(frontPanel);
		FrontPanelInspector.Inspect(FrontPanel.NodeFrontPanel);
	}
	
	/// <summary>
	/// Opens a plain node template. A fresh StandardNode gets a deep protobuf clone of the
	/// template, so later edits do not change the caller's template.
	/// </summary>
	public StandardNodeDialog([DisallowNull] NodeTemplate_DTO template)
	{
		_mapper = IoC.Get<IMapper>();

		_params = new StdNodeParams();
		_standardNode = new StandardNode_DTO();
		_inspector = new InspectorViewModel();
		_frontPanelInspector = new InspectorViewModel();

		BottomButtons.Add(new DialogButtonBase { IsDefault = true, Text = "Export" });
		BottomButtons.Add(new CancelButton());

		_params.Name = template.Name;

		StandardNode.Template = template.Clone();

		Inspector.Inspect(_params);

		var frontPanel = new NodeFrontPanelConfiguration();
		
		if (template.FrontPanelConfiguration != null)
			_mapper.Map(template.FrontPanelConfiguration, frontPanel);
		
		_nodeFront = new NodeFrontViewModel(frontPanel);
		FrontPanelInspector.Inspect(FrontPanel.NodeFrontPanel);
	}

	/// <summary>
	/// Runs for every bottom button, Cancel included. Invalid params return false before anything
	/// is mapped and before the base handler runs.
	/// </summary>
	protected override Task<bool> ButtonClickedHandlerAsync(DialogButtonBase button)
	{
		if (! Params.IsValid)
			return Task.FromResult(false);
		
		_mapper.Map(Params, StandardNode);
		// The edited front panel is copied from the view model into the template's DTO, so changes
		// made in the second inspector are exported.
		_mapper.Map(FrontPanel.NodeFrontPanel, StandardNode.Template.FrontPanelConfiguration);

		// Name is skipped by AutoMapper and is copied here. A null name becomes "" because
		// protobuf string fields do not accept null.
		StandardNode.Template.Name = Params.Name ?? "";

		return base.ButtonClickedHandlerAsync(button);
	}
}


/// <summary>
/// Edit model mapped both ways with StandardNode_DTO. Each setter ignores an ordinal-equal value
/// and raises PropertyChanged only on a real change.
/// </summary>
[AutoMap(typeof(StandardNode_DTO), ReverseMap = true)]
public class StdNodeParams : PropertyChangedBase
{
	private bool _isNotifying;

	/// <summary>
	/// Kept out of the inspector and out of the mapping, so only the notification machinery uses
	/// it.
	/// </summary>
	[InspectorIgnore]
	[Ignore]
	public override bool IsNotifying
	{
		get => _isNotifying;

		set
		{
			if (_isNotifying == value)
				return;
			
			_isNotifying = value;
			OnPropertyChanged(new PropertyChangedEventArgs(nameof(IsNotifying)));
		}
	}

	private string? _name;
	[MinLength(1)]
	[InspectorOrder(1)]
	[Ignore]
	public string? Name
	{
		get => _name;
		
		set
		{
			if (string.Equals(_name, value, StringComparison.Ordinal))
				return;

			_name = value;
			// IsValid depends on Name, so its change is raised along with Name's.
			OnPropertyChanged(new PropertyChangedEventArgs(nameof(IsValid)));
			OnPropertyChanged(new PropertyChangedEventArgs(nameof(Name)));
		}
	}

	private string? _articleNumber;
	[MinLength(1)]
	[InspectorOrder(2)]
	public string? ArticleNumber
	{
		get => _articleNumber;
		
		set
		{
			if (string.Equals(_articleNumber, value, StringComparison.Ordinal))
				return;

			_articleNumber = value;
			// ArticleNumber also feeds IsValid, so the same extra notification is raised here.
			OnPropertyChanged(new PropertyChangedEventArgs(nameof(IsValid)));
			OnPropertyChanged(new PropertyChangedEventArgs(nameof(ArticleNumber)));
		}
	}
	
	private string? _configuratorCode;
	[InspectorOrder(3)]
	public string? ConfiguratorCode
	{
		get => _configuratorCode;
		
		set
		{
			if (string.Equals(_configuratorCode, value, StringComparison.Ordinal))
				return;

			_configuratorCode = value;
			OnPropertyChanged(new PropertyChangedEventArgs(nameof(ConfiguratorCode)));
		}
	}
	
	private string? _usedSensors;
	[InspectorOrder(4)]
	public string? UsedSensors
	{
		get => _usedSensors;
		
		set
		{
			if (string.Equals(_usedSensors, value, StringComparison.Ordinal))
				return;

			_usedSensors = value;
			OnPropertyChanged(new PropertyChangedEventArgs(nameof(UsedSensors)));
		}
	}
	
	private string? _webPageDe;
	[InspectorOrder(5)]
	public string? WebPageDe
	{
		get => _webPageDe;
		
		set
		{
			if (string.Equals(_webPageDe, value, StringComparison.Ordinal))
				return;

			_webPageDe = value;
			OnPropertyChanged(new PropertyChangedEventArgs(nameof(WebPageDe)));
		}
	}
	
	private string? _webPageSe;
	[InspectorOrder(6)]
	public string? WebPageSe
	{
		get => _webPageSe;
		
		set
		{
			if (string.Equals(_webPageSe, value, StringComparison.Ordinal))
				return;

			_webPageSe = value;
			OnPropertyChanged(new PropertyChangedEventArgs(nameof(WebPageSe)));
		}
	}
	
	private string? _descriptionLong;
	[InspectorOrder(7)]
	[PreferBigTextEditor]
	public string? DescriptionLong
	{
		get => _descriptionLong;
		
		set
		{
			if (string.Equals(_descriptionLong, value, StringComparison.Ordinal))
				return;

			_descriptionLong = value;
			OnPropertyChanged(new PropertyChangedEventArgs(nameof(DescriptionLong)));
		}
	}
	
	private string? _descriptionShort;
	[InspectorOrder(8)]
	[PreferBigTextEditor]
	public string? DescriptionShort
	{
		get => _descriptionShort;
		
		set
		{
			if (string.Equals(_descriptionShort, value, StringComparison.Ordinal))
				return;

			_descriptionShort = value;
			OnPropertyChanged(new PropertyChangedEventArgs(nameof(DescriptionShort)));
		}
	}
	
	/// <summary>
	/// Name and ArticleNumber are concatenated, so one non-empty value is enough. For example, Name
	/// "A" with ArticleNumber null gives "A", which is valid, while both null or empty give "",
	/// which is invalid.
	/// </summary>
	public bool IsValid => !string.IsNullOrEmpty(ArticleNumber + Name);
}
