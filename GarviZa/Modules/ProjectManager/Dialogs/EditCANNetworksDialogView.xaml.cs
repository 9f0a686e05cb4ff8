/*
 * A dialog for editing a project's CAN networks, with one CANNetworkConfigViewModel per network in
 * the project's definitions. Each network view model holds an inspector over its definition, a
 * bindable copy of its gateways and one simplifier per project node. Adding or removing networks
 * and gateways changes only these view models until an accept button is pressed. Then each gateway
 * copy is written back into its definition, and a new CANNetworksDefinition replaces the
 * project's. Selecting a network clears every network's selected gateway, and clicking a node
 * opens the node settings dialog and then refreshes that network's simplifiers.
 */
namespace GarviZa.Modules.ProjectManager.Dialogs
{
	using Caliburn.Micro;
	using Gemini.Framework.Dialogs;
	using GarviZa.Data;
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Linq;
	using System.Threading.Tasks;
	using System.Windows;
	using System.Windows.Controls;

	public partial class EditCANNetworksDialogView : UserControl
	{
		public EditCANNetworksDialogView()
		{
			this.InitializeComponent();
		}
	}

	public class EditCANNetworksDialog : DialogBase
	{
		private readonly ProjectViewModel projectViewModel;
		private readonly IObservableCollection<CANNetworkConfigViewModel> networks;
		/// <summary>
		/// Starts as the first network, or null when the project has none.
		/// </summary>
		private CANNetworkConfigViewModel selectedNetwork;

		public ProjectViewModel ProjectViewModel
		{
			get
			{
				return this.projectViewModel ??
					throw new InvalidOperationException("[NullGuard] Return value of property 'GarviZa.Modules.ProjectManager.ProjectViewModel GarviZa.Modules.ProjectManager.Dialogs.EditCANNetworksDialog::ProjectViewModel()' is null.");
			}
		}

		public IObservableCollection<CANNetworkConfigViewModel> Networks
		{
			get
			{
				return this.networks ??
					throw new InvalidOperationException("[NullGuard] Return value of property 'Caliburn.Micro.IObservableCollection`1<GarviZa.Modules.ProjectManager.Dialogs.CANNetworkConfigViewModel> GarviZa.Modules.ProjectManager.Dialogs.EditCANNetworksDialog::Networks()' is null.");
			}
		}

		public CANNetworkConfigViewModel SelectedNetwork
		{
			get => this.selectedNetwork;
			set
			{
				// The equality check keeps setting the same network again from clearing gateway
				// selections or raising a change notification.
				if (object.Equals(this.selectedNetwork, value))
					return;
				this.selectedNetwork = value;
				this.OnSelectedNetworkChanged();
				this.OnPropertyChanged(new PropertyChangedEventArgs(nameof(SelectedNetwork)));
			}
		}

		#region private methods
		/// <summary>
		/// Clears the selection on every network, not just the previous one. Each network whose
		/// gateway was set then clears and reloads its gateway settings inspector; a network
		/// already at null returns early in the setter.
		/// </summary>
		private void OnSelectedNetworkChanged()
		{
			foreach (var n in this.Networks)
				n.SelectedGateway = null;
		}
		#endregion

		public EditCANNetworksDialog(ProjectViewModel projectViewModel)
		{
			if (projectViewModel == null) {
				throw new ArgumentNullException("projectViewModel", "[NullGuard] projectViewModel is null.");
			}

			this.networks = new BindableCollection<CANNetworkConfigViewModel>();

			this.BottomButtons.Add(new OkButton());
			this.BottomButtons.Add(new CancelButton());
			// Must be assigned before the loop, because the ProjectViewModel getter throws while
			// the field is null.
			this.projectViewModel = projectViewModel;


			foreach (var network in this.ProjectViewModel.Project.CANNetworks.Networks) {
				this.Networks.Add(new CANNetworkConfigViewModel(this, this.ProjectViewModel, network));
			}

			// With zero networks this is null, equal to the current field, so the setter returns
			// without doing anything.
			this.SelectedNetwork = this.Networks.FirstOrDefault();
		}

		#region DialogBase
		/// <summary>
		/// Only accept buttons touch the project; any other button leaves it unchanged and goes
		/// straight to the base handler.
		/// </summary>
		protected override Task<bool> ButtonClickedHandlerAsync(DialogButtonBase button)
		{
			if (button.IsAccept) {
				// The new definition holds only networks still in the list, in list order, so
				// removed networks are dropped from the project.
				var networks = new CANNetworksDefinition();

				foreach (var network in this.Networks) {
					// Clearing first is needed because the bindable copy was built from these same
					// gateways; AddRange alone would duplicate them.
					network.Definition.Gateways.Clear();
					network.Definition.Gateways.AddRange(network.Gateways);
					networks.Networks.Add(network.Definition);
				}


				this.ProjectViewModel.Project.CANNetworks = networks;
			}

			return base.ButtonClickedHandlerAsync(button);
		}
		#endregion

		/// <summary>
		/// Removing the selected network does not change SelectedNetwork.
		/// </summary>
		public async Task OnRemoveNetworkClick(CANNetworkConfigViewModel dataContext)
		{
			if (dataContext != null) {
				this.Networks.Remove(dataContext);
			}

		}

		/// <summary>
		/// The new network gets a fresh configuration and is not selected.
		/// </summary>
		public async Task OnAddNetworkClick()
		{
			this.Networks.Add(new CANNetworkConfigViewModel(this, this.ProjectViewModel, new SimpleCANNetworkConfiguration()));
		}

		public async Task OnAddGatewayClick()
		{
			// A gateway is added only while the selected network has none. With Count 0 one is
			// added; with Count 1 nothing happens, so this path gives at most one gateway per
			// network.
			if (this.SelectedNetwork != null && this.SelectedNetwork.Gateways.Count < 1) {
				this.SelectedNetwork.Gateways.Add(new SimpleCanGatewayDefinition());
				// Selecting the new gateway loads it into that network's gateway settings
				// inspector.
				this.SelectedNetwork.SelectedGateway = this.SelectedNetwork.Gateways.Last();
			}
		}
	}

	/// <summary>
	/// View model for one network in the dialog, tying its definition to the parent dialog's
	/// project.
	/// </summary>
	public class CANNetworkConfigViewModel :
		PropertyChangedBase
	{
		private readonly EditCANNetworksDialog parent;
		private readonly ProjectViewModel project;
		private readonly SimpleCANNetworkConfiguration definition;
		private readonly Gemini.Framework.Inspector.InspectorViewModel inspector;

		/// <summary>
		/// One entry per project node, built once in the constructor in node order.
		/// </summary>
		private readonly IObservableCollection<CanNetworkSimplifierViewModel> simplifiers = new BindableCollection<CanNetworkSimplifierViewModel>();
		private readonly IObservableCollection<SimpleCanGatewayDefinition> gateways;

		private SimpleCanGatewayDefinition selectedGateway;

		/// <summary>
		/// Shows the settings of SelectedGateway; it is reloaded whenever that selection changes.
		/// </summary>
		private readonly Gemini.Framework.Inspector.InspectorViewModel gatewaySettingsInspector = new Gemini.Framework.Inspector.InspectorViewModel();

		public EditCANNetworksDialog Parent
		{
			get
			{
				return this.parent ??
					throw new InvalidOperationException("[NullGuard] Return value of property 'GarviZa.Modules.ProjectManager.Dialogs.EditCANNetworksDialog GarviZa.Modules.ProjectManager.Dialogs.CANNetworkConfigViewModel::Parent()' is null.");
			}
		}
		public ProjectViewModel Project
		{
			get
			{
				return this.project ??
					throw new InvalidOperationException("[NullGuard] Return value of property 'GarviZa.Modules.ProjectManager.ProjectViewModel GarviZa.Modules.ProjectManager.Dialogs.CANNetworkConfigViewModel::Project()' is null.");
			}
		}
		public SimpleCANNetworkConfiguration Definition
		{
			get
			{
				return this.definition ??
					throw new InvalidOperationException("[NullGuard] Return value of property 'GarviZa.Data.SimpleCANNetworkConfiguration GarviZa.Modules.ProjectManager.Dialogs.CANNetworkConfigViewModel::Definition()' is null.");
			}
		}
		public Gemini.Framework.Inspector.InspectorViewModel Inspector
		{
			get
			{
				return this.inspector ??
					throw new InvalidOperationException("[NullGuard] Return value of property 'Gemini.Framework.Inspector.InspectorViewModel GarviZa.Modules.ProjectManager.Dialogs.CANNetworkConfigViewModel::Inspector()' is null.");
			}
		}
		public IObservableCollection<CanNetworkSimplifierViewModel> Simplifiers
		{
			get
			{
				return this.simplifiers ??
					throw new InvalidOperationException("[NullGuard] Return value of property 'Caliburn.Micro.IObservableCollection`1<GarviZa.Modules.ProjectManager.Dialogs.CanNetworkSimplifierViewModel> GarviZa.Modules.ProjectManager.Dialogs.CANNetworkConfigViewModel::Simplifiers()' is null.");
			}
		}

		public IObservableCollection<SimpleCanGatewayDefinition> Gateways
		{
			get
			{
				return this.gateways ??
					throw new InvalidOperationException("[NullGuard] Return value of property 'Caliburn.Micro.IObservableCollection`1<GarviZa.Data.SimpleCanGatewayDefinition> GarviZa.Modules.ProjectManager.Dialogs.CANNetworkConfigViewModel::Gateways()' is null.");
			}
		}

		public SimpleCanGatewayDefinition SelectedGateway
		{
			get => this.selectedGateway;
			set
			{
				if (object.Equals(this.selectedGateway, value))
					return;
				this.selectedGateway = value;
				this.OnSelectedGatewayChanged();
				OnPropertyChanged(new PropertyChangedEventArgs(nameof(SelectedGateway)));
			}
		}
		#region private methods
		/// <summary>
		/// Clearing before inspecting keeps only the current gateway's settings shown.
		/// </summary>
		private void OnSelectedGatewayChanged()
		{
			this.GatewaySettingsInspector.ClearInspectors();
			this.GatewaySettingsInspector.Inspect(this.SelectedGateway);
		}
		#endregion

		public Gemini.Framework.Inspector.InspectorViewModel GatewaySettingsInspector
		{
			get
			{
				return this.gatewaySettingsInspector ??
					throw new InvalidOperationException("[NullGuard] Return value of property 'Gemini.Framework.Inspector.InspectorViewModel GarviZa.Modules.ProjectManager.Dialogs.CANNetworkConfigViewModel::GatewaySettingsInspector()' is null.");
			}
		}

		public CANNetworkConfigViewModel(EditCANNetworksDialog parent, ProjectViewModel project, SimpleCANNetworkConfiguration definition)
		{
			if (parent == null) {
				throw new ArgumentNullException("parent", "[NullGuard] parent is null.");
			}

			if (project == null) {
				throw new ArgumentNullException("project", "[NullGuard] project is null.");
			}

			if (definition == null) {
				throw new ArgumentNullException("definition", "[NullGuard] definition is null.");
			}

			this.parent = parent;
			this.project = project;
			this.definition = definition;
			this.inspector = new Gemini.Framework.Inspector.InspectorViewModel();

			// The inspector is bound directly to the definition object, not to a copy.
			this.Inspector.Inspect(this.Definition);

			foreach (var node in this.Project.Nodes)
				this.Simplifiers.Add(new CanNetworkSimplifierViewModel(this, node));

			// The gateway list is a separate bindable copy; it is written back into the definition
			// when the dialog is accepted.
			this.gateways = new BindableCollection<SimpleCanGatewayDefinition>(definition.Gateways);
		}


		/// <summary>
		/// Selecting the clicked gateway also reloads the gateway settings inspector.
		/// </summary>
		public async Task OnGatewayClicked(SimpleCanGatewayDefinition gw)
		{
			if (gw == null) {
				throw new ArgumentNullException("gw", "[NullGuard] gw is null.");
			}


			this.SelectedGateway = gw;
		}

		/// <summary>
		/// Removes from the bindable copy only; the definition's list is rewritten when the dialog
		/// is accepted.
		/// </summary>
		public async Task OnRemoveGatewayClick()
		{
			if (this.SelectedGateway != null) {
				this.Gateways.Remove(this.SelectedGateway);
			}

			// Reset even when nothing was selected; if it was already null the setter returns
			// early.
			this.SelectedGateway = null;
		}

		public async Task OnSimplifierNodeClicked(CanNetworkSimplifierViewModel node)
		{
			// A null node is ignored rather than treated as an error.
			if (node == null)
				return;

			// The dialog opens on the settings tab at index 1.
			NodeSettingsDialog.NodeSettingsDialog dialog = new NodeSettingsDialog.NodeSettingsDialog(node.Node.Node)
			{
				NodeSettingsViewModel =
				{
					SelectedSettingsTabIndex = 1
				}
			};

			// Passes the definitions of every network now in the dialog, including unsaved added
			// ones, rather than the project's stored list.
			dialog.NodeSettingsViewModel.InspectCANNetworks(Parent.Networks.Select(n => n.Definition));

			// Waits for the node settings dialog to close before refreshing.
			await IoC.Get<Gemini.Framework.Dialogs.IDialogManager>().ShowDialogAsync(dialog);

			// Refresh raises change notifications for all properties, so IsPartOfNetwork is
			// re-read from the node's current network ID; only this network's simplifiers are
			// refreshed.
			foreach (var item in this.Simplifiers) {
				item.Refresh();
			}
		}
	}

	/// <summary>
	/// Pairs one project node with one network so the view can show whether that node belongs to
	/// it.
	/// </summary>
	public class CanNetworkSimplifierViewModel :
		PropertyChangedBase
	{
		private readonly CANNetworkConfigViewModel cfg;
		private readonly NodeViewModel node;

		public CANNetworkConfigViewModel Cfg
		{
			get
			{
				return this.cfg ??
					throw new InvalidOperationException("[NullGuard] Return value of property 'GarviZa.Modules.ProjectManager.Dialogs.CANNetworkConfigViewModel GarviZa.Modules.ProjectManager.Dialogs.CanNetworkSimplifierViewModel::Cfg()' is null.");
			}
		}
		public NodeViewModel Node
		{
			get
			{
				return this.node ??
					throw new InvalidOperationException("[NullGuard] Return value of property 'GarviZa.Modules.ProjectManager.NodeViewModel GarviZa.Modules.ProjectManager.Dialogs.CanNetworkSimplifierViewModel::Node()' is null.");
			}
		}

		public int NodeNumber => this.Node.NodeNumber;

		/// <summary>
		/// Computed on each read by comparing the node's CAN0 network ID with this network's
		/// NetworkGuid; it changes only for listeners once Refresh is called.
		/// </summary>
		public bool IsPartOfNetwork => this.Node.Node.CommunicationSettings.Can0NetworkID == this.Cfg.Definition.NetworkGuid;

		public CanNetworkSimplifierViewModel(CANNetworkConfigViewModel cfg, NodeViewModel node)
		{
			if (cfg == null) {
				throw new ArgumentNullException("cfg", "[NullGuard] cfg is null.");
			}

			if (node == null) {
				throw new ArgumentNullException("node", "[NullGuard] node is null.");
			}


			this.cfg = cfg;
			this.node = node;
		}
	}
}
