/*
 * A dialog view model for editing one node's settings. The constructor maps the node's settings,
 * communication settings and front panel configuration into new objects. Edits land on those
 * objects and reach the node only when HandleAccept assigns them back. The constructor also binds
 * four property inspectors to those objects and builds an editable list of listener IDs.
 * HandleAccept validates everything first and then refreshes an open project overview. ExportImage
 * renders the node's front panel to a PNG or JPG file chosen in a save dialog.
 */
using AutoMapper;
using Caliburn.Micro;
using Gemini.Framework.Dialogs;
using Gemini.Framework.Inspector;
using Gemini.Framework.Inspector.Inspectors;
using Conventions = Gemini.Framework.Inspector.Conventions;
using Gemini.Modules.Shell;
using Microsoft.Win32;
using GarviZa.Data;
using GarviZa.Modules.ProjectManager.Documents;
using GarviZa.Modules.ProjectManager.NodeParts.NodeFront;
using GarviZa.Properties;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Util.Inspection;

namespace GarviZa.Modules.ProjectManager.Dialogs.NodeSettingsDialog
{
    public class NodeSettingsViewModel : PropertyChangedBase
    {
        private readonly IDialogManager _dialogManager;
        private readonly Node _node;

        /// <summary>
        /// Starts as an empty instance so the constructor's mapper.Map call has a destination to
        /// fill. The getter throws instead of returning null, and the setter rejects null.
        /// </summary>
        private NodeSettings? nodeSettings = new NodeSettings();
        public NodeSettings NodeSettings
        {
            get => nodeSettings ?? throw new InvalidOperationException("NodeSettings was null");
            set
            {
                // Skips the change notification when the same or an equal object is assigned
                // again.
                if (Equals(nodeSettings, value))
                    return;

                nodeSettings = value ?? throw new ArgumentNullException(nameof(value));
                NotifyOfPropertyChange(nameof(NodeSettings));
            }
        }


        /// <summary>
        /// Read from the IoC container on every access, so it reflects the current application
        /// setting rather than a value cached at construction.
        /// </summary>
        public bool AllowAdvancedSettings => IoC.Get<IAppInfo>().IsAdvancedSettingsEnabled;

        private NodeCommunicationSettings? nodeCommunicationSettings = new NodeCommunicationSettings();
        public NodeCommunicationSettings NodeCommunicationSettings
        {
            get => nodeCommunicationSettings ?? throw new InvalidOperationException("NodeCommunicationSettings was null");
            set
            {
                if (Equals(nodeCommunicationSettings, value))
                    return;

                nodeCommunicationSettings = value ?? throw new ArgumentNullException(nameof(value));
                NotifyOfPropertyChange(nameof(NodeCommunicationSettings));
            }
        }


        private int selectedSettingsTabIndex;
        public int SelectedSettingsTabIndex
        {
            get => selectedSettingsTabIndex;
            set
            {
                if (selectedSettingsTabIndex == value)
                    return;

                selectedSettingsTabIndex = value;
                NotifyOfPropertyChange(nameof(SelectedSettingsTabIndex));
            }
        }


        private bool isListener;
        public bool IsListener
        {
            get => isListener;
            set
            {
                if (isListener == value)
                    return;

                isListener = value;
                NotifyOfPropertyChange(nameof(IsListener));
            }
        }

        /// <summary>
        /// This list is edited on its own, apart from NodeSettings.ListenerIds. The two are brought
        /// back in line only in HandleAccept.
        /// </summary>
        private readonly IObservableCollection<ListenerIdViewModel> listenerIds = new BindableCollection<ListenerIdViewModel>();
        public IObservableCollection<ListenerIdViewModel> ListenerIDs => listenerIds ?? throw new InvalidOperationException("ListenerIds was null");


        private readonly NodeFrontPanelConfiguration frontPanelConfiguration;
        public NodeFrontPanelConfiguration FrontPanelConfiguration => frontPanelConfiguration ?? throw new InvalidOperationException("FrontPanelConfiguration was null");


        private readonly InspectorViewModel nodeSettingsInspector = new();
        public InspectorViewModel NodeSettingsInspector => nodeSettingsInspector ?? throw new InvalidOperationException("NodeSettingsInspector was null");


        private readonly InspectorViewModel frontPanelConfigurationInspector = new();
        public InspectorViewModel FrontPanelConfigurationInspector => frontPanelConfigurationInspector ?? throw new InvalidOperationException("FrontPanelConfigurationInspector was null");


        private readonly InspectorViewModel networkConfigurationInspector = new();
        public InspectorViewModel NodeCommunicationSettingsInspector => networkConfigurationInspector ?? throw new InvalidOperationException("NetworkConfigurationInspector was null");


        private readonly InspectorViewModel advancedSettingsInspector = new();
        public InspectorViewModel AdvancedSettingsInspector => advancedSettingsInspector ?? throw new InvalidOperationException("AdvancedSettingsInspector was null");


        private readonly NodeFrontViewModel nodeFrontViewModel;
        public NodeFrontViewModel NodeFrontViewModel => nodeFrontViewModel ?? throw new InvalidOperationException("NodeFrontViewModel was null");


        public NodeSettingsViewModel(Node node, IMapper mapper)
        {
            if (node == null)
                throw new ArgumentNullException(nameof(node));
            if (mapper == null)
                throw new ArgumentNullException(nameof(mapper));

            _dialogManager = IoC.Get<IDialogManager>();

            _node = node;

            // Maps into the default instance, and the result goes through the setter, which raises
            // a change notification.
            NodeSettings = mapper.Map(_node.Settings, NodeSettings);
            NodeCommunicationSettings = mapper.Map(_node.CommunicationSettings, NodeCommunicationSettings);

            // Must run after the mapping above, because the inspectors bind to whatever
            // NodeSettings instance is current at this moment. Replacing NodeSettings later would
            // leave them editing the old object.
            CreateNodeSettingsInspector();

            // Keeps IsListener in step with later NodeType edits. This subscription is made on the
            // instance that the inspectors also edit.
            NodeSettings.PropertyChanged += OnNodeSettingsChanged;

            // Sets the initial value, since the handler only fires on later changes.
            IsListener = NodeSettings.NodeType == Protos.GarviZa.NodeType.Listener;
            foreach (long id in NodeSettings.ListenerIds)
                ListenerIDs.Add(new ListenerIdViewModel(this) { ID = id });

            // The readonly field is assigned only here, so the front panel view model and its
            // inspector both share this one instance for the dialog's lifetime.
            frontPanelConfiguration = mapper.Map(_node.FrontPanelConfiguration, new NodeFrontPanelConfiguration());
            nodeFrontViewModel = new NodeFrontViewModel(FrontPanelConfiguration);
            FrontPanelConfigurationInspector.Inspect(FrontPanelConfiguration);

            // Without a project, no editors are added for communication settings, so that
            // inspector stays empty. The null-forgiving Project access relies on HasProject being
            // true.
            if (node.HasProject)
                InspectCANNetworks(_node.Project!.CANNetworks.Networks);

            AdvancedSettingsInspector.InspectProperty(nameof(NodeSettings.AntennaMode), NodeSettings);
            AdvancedSettingsInspector.InspectProperty(nameof(NodeSettings.TxPowerInternalAntenna), NodeSettings);
            AdvancedSettingsInspector.InspectProperty(nameof(NodeSettings.TxPowerExternalAntenna), NodeSettings);
        }

        /// <summary>
        /// Clearing first lets a repeated call rebuild the editors without duplicating them.
        /// </summary>
        private void CreateNodeSettingsInspector()
        {
            NodeSettingsInspector.ClearInspectors();
            NodeSettingsInspector.InspectProperty(nameof(NodeSettings.NodeName), NodeSettings);
            NodeSettingsInspector.InspectProperty(nameof(NodeSettings.HardwareType), NodeSettings);
            NodeSettingsInspector.InspectProperty(nameof(NodeSettings.NodeType), NodeSettings);

            // A fixed choice list replaces the default editor for NumMemoryGroups. Value 0 shows a
            // resource label. Each value i from 1 to 16 is labelled with i*16 of each kind; for
            // example, 3 shows "48 safe + 48 nonsafe".
            var numMemoryGroupsDescriptor = Inspection.GetPropertyDescriptor(NodeSettings, nameof(NodeSettings.NumMemoryGroups));
            var numMemoryGroupsInspector = new ListEditorViewModel<int>(numMemoryGroupsDescriptor);

            numMemoryGroupsInspector.Items.Add(new ListEditorItem { Value = 0, DisplayName = Resources.DisplayNameNoneRepeater });
            for (int i = 1; i <= 16; i++)
            {
                numMemoryGroupsInspector.Items.Add(
                    new ListEditorItem
                    {
                        Value = i,
                        DisplayName = $"{i * 16} safe + {i * 16} nonsafe"
                    }
                );
            }
            NodeSettingsInspector.AddInspector(numMemoryGroupsInspector);
        }

        /// <summary>
        /// The property name is ignored, so any NodeSettings change recomputes IsListener. The
        /// setter's equality check suppresses notifications that change nothing.
        /// </summary>
        private void OnNodeSettingsChanged(object? sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            IsListener = NodeSettings.NodeType == Protos.GarviZa.NodeType.Listener;
        }

        /// <summary>
        /// The new entry carries its default ID until edited. It is checked only in HandleAccept,
        /// and only when the node is a listener.
        /// </summary>
        public void AddListenerId()
        {
            ListenerIDs.Add(new ListenerIdViewModel(this));
        }

        public void RemoveListenerId(ListenerIdViewModel id)
        {
            if (id == null)
                throw new ArgumentNullException(nameof(id));

            // Removing an entry that is not in the list does nothing.
            ListenerIDs.Remove(id);
        }

        /// <summary>
        /// Public and self-clearing, so the communication editors can be rebuilt whenever the set
        /// of CAN networks changes.
        /// </summary>
        public void InspectCANNetworks(IEnumerable<SimpleCANNetworkConfiguration> canNetworks)
        {
            if (canNetworks == null)
                throw new ArgumentNullException(nameof(canNetworks));

            var inspector = NodeCommunicationSettingsInspector;
            inspector.ClearInspectors();

            //Display connector mode
            var dispConnModeListEditor = new ListEditorViewModel<Protos.GarviZa.NodeDisplayConnectorMode>(Inspection.GetPropertyDescriptor(NodeCommunicationSettings, nameof(NodeCommunicationSettings.DisplayConnectorMode)));
            // The display connector mode offers exactly these three choices, each with a fixed
            // label.
            dispConnModeListEditor.Items.Add(new ListEditorItem { DisplayName = "LED-DISPLAY", Value = Protos.GarviZa.NodeDisplayConnectorMode.LedDisplay });
            dispConnModeListEditor.Items.Add(new ListEditorItem { DisplayName = "ELROLIA-GBC", Value = Protos.GarviZa.NodeDisplayConnectorMode.GbcElrolia });
            dispConnModeListEditor.Items.Add(new ListEditorItem { DisplayName = "SPECIAL-GBC", Value = Protos.GarviZa.NodeDisplayConnectorMode.GbcSpecial });
            inspector.AddInspector(dispConnModeListEditor);

            //GBC broadcast time range
            var gbcBcastTimeRangeDescriptor = Inspection.GetPropertyDescriptor(NodeCommunicationSettings, nameof(NodeCommunicationSettings.GbcBcastTimeRange));
            // Uses the framework's default editor for this property type, and throws when none is
            // registered rather than silently leaving the field out.
            IEditor gbcBcastTimeRangeInspector = Conventions.DefaultEditors.GetDefaultEditor(gbcBcastTimeRangeDescriptor) ?? throw new InvalidOperationException("No inspector found for " + gbcBcastTimeRangeDescriptor.DisplayName);
            inspector.AddInspector(gbcBcastTimeRangeInspector);

            // Can0NetworkID
            var radioCanListEditor = new ListEditorViewModel<Guid>(Inspection.GetPropertyDescriptor(NodeCommunicationSettings, nameof(NodeCommunicationSettings.Can0NetworkID)));
            // Guid.Empty is the first choice and carries the radio CAN label. Each network then
            // adds its own GUID with a three-line label; a 500 kbit/s network with a 10 ms cycle
            // shows "Baudrate: 500kbit/s" and "Cycle time: 10ms".
            radioCanListEditor.Items.Add(new ListEditorItem { DisplayName = Resources.DisplayNameRadioCAN, Value = Guid.Empty });
            foreach (var can in canNetworks)
            {
                radioCanListEditor.Items.Add(new ListEditorItem
                {
                    DisplayName = $"Network: {can.NetworkName}\nBaudrate: {can.Baudrate}kbit/s\nCycle time: {can.CycleTimeMs}ms",
                    Value = can.NetworkGuid
                });
            }
            inspector.AddInspector(radioCanListEditor);
        }

        /// <summary>
        /// Static, so the last export directory is shared by every instance in the process. It
        /// stays null until the first successful save.
        /// </summary>
        private static string? LastSaveImageDir = null;
        public Task ExportImage()
        {
            var frontView = new NodeFrontView
            {
                DataContext = NodeFrontViewModel
            };

            // A fresh view is created with this view model as its DataContext purely to be
            // rendered.
            return ExportNodeImage(frontView) ?? throw new InvalidOperationException();
        }

        public static async Task ExportNodeImage(NodeFrontView frontView)
        {
            if (frontView == null)
                throw new ArgumentNullException(nameof(frontView));

            var dialogManager = IoC.Get<IDialogManager>();
            var mydocs = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);
            // Directory.Exists returns false for null or a removed folder, so the Pictures folder
            // is used in either case.
            string imgDir = Directory.Exists(LastSaveImageDir) ? LastSaveImageDir! : mydocs;

            var result = await dialogManager.ShowSaveFileDialog(imgDir, "node.png", "png", new[]
            {
                new FileDialogFilter("PNG files", "png"),
                new FileDialogFilter("JPG files", "jpg")
            });

            if (result.YesWasClicked)
            {
                // The format comes from the last dot-separated piece of the chosen name.
                // "front.JPG" yields "jpg" and a JPEG file. A name without a dot yields the whole
                // name, which falls to the PNG default.
                var nameSplit = result.FileName.Split(".");
                // File.Create overwrites an existing file. The stream is disposed before the
                // directory is remembered.
                await using (var stream = File.Create(result.FullPath))
                {
                    switch (nameSplit[^1].Trim().ToLower(System.Globalization.CultureInfo.InvariantCulture))
                    {
                        case "jpg":
                        case "jpeg":
                            ImageRender.RenderFrameworkElementToJpg(frontView, stream);
                            break;

                        case "png":
                            ImageRender.RenderFrameworkElementToPng(frontView, stream);
                            break;

                        default:
                            ImageRender.RenderFrameworkElementToPng(frontView, stream);
                            break;
                    }
                }

                // Reached only after rendering completes, so a failed export leaves the remembered
                // directory unchanged.
                LastSaveImageDir = Path.GetDirectoryName(result.FullPath);
            }
        }

        /// <summary>
        /// Returns false at the first failed check, leaving the node untouched. The parameter is
        /// only null-checked; messages go through the dialog manager captured in the constructor.
        /// </summary>
        public async Task<bool> HandleAccept(IDialogManager dialogManager)
        {
            if (dialogManager == null)
                throw new ArgumentNullException(nameof(dialogManager));

            // Trigger Validation
            var error = FrontPanelConfiguration.Validate();
            // Validate returns an error text, or null when the front panel configuration is valid.
            if (error != null)
            {
                await _dialogManager.ShowErrorMessage(error);
                return false;
            }

            // Any validation result counts as failure, and only a generic message is shown, not
            // the individual errors.
            if (Validation.Validate(NodeSettings).Any())
            {
                await _dialogManager.ShowErrorMessage(Resources.NodeSettingsInvalid);
                return false;
            }

            // Check listener ids
            if (IsListener)
            {
                // Stops at the first invalid entry and shows its ID in the message.
                foreach (var listenerId in ListenerIDs)
                {
                    if (!listenerId.IsValid)
                    {
                        await _dialogManager.ShowErrorMessage(string.Format(Resources.ErrorInvalidListenerId, listenerId.ID));
                        return false;
                    }
                }
            }
            // Runs for non-listener nodes too, so their listener IDs are saved without being
            // checked.
            NodeSettings.ListenerIds.Clear();
            NodeSettings.ListenerIds.AddRange(ListenerIDs.Select(l => l.ID));

            // The node receives these edited objects themselves, not copies.
            _node.Settings = NodeSettings;
            _node.CommunicationSettings = NodeCommunicationSettings;
            _node.FrontPanelConfiguration = FrontPanelConfiguration;

            //Refresh projectOverviewDocument
            if (IoC.Get<IShell>().Documents.FirstOrDefault(d => d is ProjectOverviewDocumentViewModel) is not ProjectOverviewDocumentViewModel projectOverView)
                return true;

            // Reached only when a project overview document is open; accepting succeeds whether or
            // not one was found.
            projectOverView.RefreshNodes();
            return true;
        }
    }
}
