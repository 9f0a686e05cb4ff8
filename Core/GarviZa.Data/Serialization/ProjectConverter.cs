/*
 * Converts projects between zipped project files, the Project_DTO protobuf model and the native
 * Project graph, and also reads legacy MessagePack files into a DTO. Loading by path uses
 * ProjectFile to get a DTO. Convert then fixes node numbering and fills in missing settings, maps
 * the DTO with AutoMapper, and repairs the graph: it refreshes memory references, cuts loops,
 * deletes emulation blocks and applies defaults according to the file version. The reverse
 * direction maps a native project into a fresh DTO stamped with the newest file version. Node
 * templates become nodes through the same mapper.
 */
using System.IO.Compression;

using AutoMapper;

using Google.Protobuf;

using Microsoft.Extensions.Logging;

using MsgPack;

using Protos.GarviZa;

using GarviZa.Data.Exceptions;
using GarviZa.Data.Logic;
using GarviZa.Data.Logic.Blocks;
using GarviZa.Data.Serialization.Logic;
using GarviZa.Data.Serialization.OldFormats;

using ELROLIA.Common.Framework;

using Util;
using Util.Exceptions;
using Util.Serialization;

namespace GarviZa.Data.Serialization;

/// <summary>
/// The ProjectConverter converts between MsgPack, DTO and native Project classes.
/// </summary>
public class ProjectConverter : IProjectConverter {

    /// <summary>
    /// The logger is keyed by the declaring type found through reflection, which is
    /// ProjectConverter.
    /// </summary>
    private static readonly ILogger Log = ELROLIA.Common.Framework.Logging.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

    private readonly IMapper _mapper;
    private readonly IAnyFactory _anyFactory;

    public ProjectConverter(IMapper mapper, IAnyFactory anyFactory) {
        _mapper = mapper ?? throw new ArgumentNullException(nameof(mapper));
        _anyFactory = anyFactory ?? throw new ArgumentNullException(nameof(anyFactory));
    }

    /// <summary>
    /// The constructor already rejects null, so this throw guards only against a null field.
    /// </summary>
    public IMapper Mapper => _mapper ?? throw new InvalidOperationException();
    public IAnyFactory AnyFactory => _anyFactory ?? throw new InvalidOperationException();

    /// <summary>
    /// Recovers project DTO and app version from .simpmgr.
    /// </summary>
    /// <param name="fileName"></param>
    /// <returns></returns>
    public ProjectFileInfo GetInfoFromFile(string fileName) {
        if (fileName == null) {
            throw new ArgumentNullException(nameof(fileName));
        }

        try {
            using var zipFile = ZipFile.OpenRead(fileName);

            // A valid zip without an "info" entry raises LoadProjectException, which the
            // InvalidDataException handler below does not catch, so it reaches the caller.
            if (zipFile.Entries.All(entry => entry.FullName != "info")) {
                throw new LoadProjectException(Properties.Resources.Exception_ZipFileNoInfoEntry);
            }
            
            var zipEntry = zipFile.GetEntry("info") ?? throw new UnexpectedNullException();
            return ProjectFileInfo.Parser.ParseFrom(zipEntry.Open());
        } catch (InvalidDataException) {
            return null;
        }
    }

    /// <summary>
    /// Converts a ProjectDTO to a Project.
    /// </summary>
    /// <param name="serializableProject"></param>
    /// <returns></returns>
    public ProjectConversionResult Convert(Project_DTO serializableProject) {
        // The DTO is changed in place: missing settings are filled and its node list is reordered
        // and renumbered before mapping.
        if (serializableProject == null) {
            throw new ArgumentNullException(nameof(serializableProject));
        }

        // Set default project settings
        serializableProject.PasswordContainer ??= new PasswordContainer_DTO();
        serializableProject.Settings ??= new ProjectSettings_DTO();
        serializableProject.CanNetworks ??= new CANNetworksDefinition_DTO();

        // sort nodes by their id in the file and fix their node id in case it is wrong
        var nodes = serializableProject.Nodes.OrderBy(n => n.Settings.NodeNumber).ToList();
        // The list is cleared and refilled so the DTO itself holds the sorted, renumbered nodes
        // that the mapper reads.
        serializableProject.Nodes.Clear();
        for (var i = 0; i < nodes.Count; i++) {
            nodes[i].Settings.NodeNumber = i + 1;
            serializableProject.Nodes.Add(nodes[i]);
        }

        // Do conversion
        var project = new Project {
            NotifyLogicChange = false
        };
        // Any failure from mapping through the upgrade is logged and returned as a failed result
        // instead of being thrown. The changes already made to the DTO above remain.
        try {
            // Do conversion
            Mapper.Map(serializableProject, project);

            // Should actually create the references up the chain
            foreach (var mr in project.Blocks.OfType<MemoryReference>()) {
                // This runs only after Map has filled project.Blocks, so every memory reference is
                // refreshed against the fully built project.
                mr.RefreshSafeness();
            }

            // Fix loops
            var failedConnections = DestroyLoops(project);

            // Destroy emul blocks
            DestroyEmulBlocks(project);

            // The flag stays false through mapping, loop removal and emulation-block removal. It
            // is turned on before HandleUpgrade, so the upgrade's edits happen with it enabled.
            project.NotifyLogicChange = true;

            // Handle upgrading
            HandleUpgrade(project, serializableProject.ProjectFileVersion);

            // failedConnections holds only the connections removed because they formed loops.
            return new ProjectConversionResult(project, failedConnections, null);

        } catch (Exception exception) {
            Log.LogError(exception, "Failed to convert project.");
            return new ProjectConversionResult(null, null, exception); // Failed        
        }
    }

    private void HandleUpgrade(Project project, ProjectFileVersion loadedVersion) {
        // Versions are compared as enum values, so a file older than V1MemorySupport gets one
        // memory group per node.
        if (loadedVersion < ProjectFileVersion.V1MemorySupport) {
            foreach (var node in project.Nodes) {
                node.Settings.NumMemoryGroups = 1;
            }
        }

        // Files older than V2NodeTxSettings get the internal antenna and a transmit power of 1000
        // for both antennas.
        if (loadedVersion < ProjectFileVersion.V2NodeTxSettings) {
            foreach (var node in project.Nodes) {
                node.Settings.AntennaMode = AntennaMode.Internal;
                node.Settings.TxPowerExternalAntenna = 1000;
                node.Settings.TxPowerInternalAntenna = 1000;
            }
        }

        var projectSettings = project.Settings;
        // The following defaults run for every file version but change only zero or Unknown
        // values. Empty channels become 1, 2, 1, 2 in order.
        if (projectSettings.RadioChannel1.IsZero) {
            projectSettings.RadioChannel1 = global::Util.RadioChannel.From1Based(1);
        }
        if (projectSettings.RadioChannel2.IsZero) {
            projectSettings.RadioChannel2 = global::Util.RadioChannel.From1Based(2);
        }
        if (projectSettings.RadioChannel3.IsZero) {
            projectSettings.RadioChannel3 = global::Util.RadioChannel.From1Based(1);
        }
        if (projectSettings.RadioChannel4.IsZero) {
            projectSettings.RadioChannel4 = global::Util.RadioChannel.From1Based(2);
        }
        if (projectSettings.RadioMode == ProjectNetworkRadioMode.Unknown) {
            projectSettings.RadioMode = ProjectNetworkRadioMode.OnlyRadio910;
        }

        foreach (var node in project.Nodes) {
            // Nodes with an unknown type default to Txer, and unknown display connector modes
            // default to Full.
            if (node.Settings.NodeType == NodeType.Unknown) {
                node.Settings.NodeType = NodeType.Txer;
            }

            var commSettings = node.CommunicationSettings;
            if (commSettings.DisplayConnectorMode == NodeDisplayConnectorMode.Unknown) {
                commSettings.DisplayConnectorMode = NodeDisplayConnectorMode.Full;
            }

        }

        // Fix memory sources that had unknown type
        foreach (var memSource in project.Blocks.OfType<MemorySource>()) {
            if (memSource.Type == MemorySourceType.Unknown) {
                // A memory source with MemoryNumber 0 becomes Static; any other number, for
                // example 3, becomes MemoryContent.
                memSource.Type = memSource.MemoryNumber == 0 ? MemorySourceType.Static : MemorySourceType.MemoryContent;
            }
        }
    }

    private void DestroyEmulBlocks(Project project) {
        // Destroy all EmulOutput blocks
        foreach (var block in project.Blocks.OfType<EmulOutput>().ToList()) {
            // Connections are copied with ToList because Disconnect changes the collection being
            // walked; the blocks are copied above for the same reason before RemoveBlock.
            foreach (var con in block.Connections.ToList()) {
                block.Graph.Disconnect(con);
            }
            // Each block is removed from its own graph only after all of its connections are gone.
            block.Graph.RemoveBlock(block);
        }

        // Destroy all EmulInput blocks
        foreach (var block in project.Blocks.OfType<EmulInput>().ToList()) {
            // EmulInput blocks are handled the same way, after all EmulOutput blocks have been
            // removed.
            foreach (var con in block.Connections.ToList()) {
                block.Graph.Disconnect(con);
            }
            block.Graph.RemoveBlock(block);
        }
    }


    /// <summary>
    /// Loads  a project from .simpmgr files. Throws exceptions on failures.
    /// </summary>
    /// <returns>The loaded project.</returns>
    public Project Load(string fileName) {
        if (fileName == null) {
            throw new ArgumentNullException(nameof(fileName));
        }

        // Path.Exists is also true for a directory; that case fails later when ProjectFile opens
        // the path.
        if (!Path.Exists(fileName)) {
            throw new FileNotFoundException("File not found.", fileName);
        }

        // ProjectFile.Load throws LoadProjectException for an archive that fails validation or has
        // no readable project entry.
        var projectFile = new ProjectFile(fileName);
        var projectDto = projectFile.Load();

        var conversionResult = Convert(projectDto);
        // The exception from a failed Convert has already been logged there; here it is replaced
        // by an InvalidOperationException, and the failed connections of a successful load are not
        // passed on.
        if (conversionResult != null && conversionResult.Success) {
            return conversionResult.Project ?? throw new InvalidOperationException();
        }

        // If something fails
        throw new InvalidOperationException(Properties.Resources.Exception_FailedToLoadProjectFile);

    }

    /// <summary>
    /// Finds and destroys all loops in <paramref name="project"/>.
    /// </summary>
    /// <param name="project"></param>
    private List<FailedConnection> DestroyLoops(Project project) {
        // Blocks are visited in project order, and each loop found is disconnected at once. Later
        // checks therefore see a graph with earlier loops already broken, so a cycle is cut only
        // at the first input found on it.
        List<FailedConnection> failedConnections = [];

        // test all input connectors
        foreach (var block in project.Blocks) {
            foreach (var inputConnector in block.EnabledInputs) {
                // if we have a connection, look for loops
                if (inputConnector.Connection != null) {
                    // If there is a loop
                    if (block.Graph.CheckLoop(inputConnector.Connection.From, inputConnector, [])) {
                        // Destroy it
                        var con = inputConnector.Connection;
                        // The connection is stored in con before disconnecting so that the report
                        // still refers to it.
                        block.Graph.Disconnect(con);
                        // and report it
                        failedConnections.Add(new FailedConnection(con, ConnectError.Loop));
                    }
                }
            }
        }

        return failedConnections;
    }

    /// <summary>
    /// Converts the native class to a serializable class.
    /// </summary>
    /// <param name="project"></param>
    /// <returns></returns>
    public Project_DTO Convert(Project project) {
        if (project == null) {
            throw new ArgumentNullException(nameof(project));
        }

        Project_DTO serializableProject = new();
        Mapper.Map(project, serializableProject);

        // The version is always set to the highest enum value. When a saved project is read back,
        // the version-gated steps in HandleUpgrade are skipped.
        serializableProject.ProjectFileVersion = Enum.GetValues<ProjectFileVersion>().Max();

        return serializableProject;
    }


    /// <summary>
    /// Loads a project from an old file format.
    /// </summary>
    /// <param name="filePath"></param>
    /// <returns></returns>
    public Project_DTO LoadFromOldFormat(string filePath) {
        if (filePath == null) {
            throw new ArgumentNullException(nameof(filePath));
        }

        // The file stream is disposed once the load returns or throws.
        using var fs = File.OpenRead(filePath);
        return LoadFromOldFormat(fs);
    }

    /// <summary>
    /// Tries to load project data from a given stream.
    /// </summary>
    /// <param name="fileStream"></param>
    /// <returns></returns>
    public Project_DTO LoadFromOldFormat(Stream fileStream) {
        if (fileStream == null) {
            throw new ArgumentNullException(nameof(fileStream));
        }

        Project_DTO projectDTO;

        // Every failure is wrapped, including a LoadProjectException thrown inside, which then
        // becomes the inner exception.
        try {
            // Load it as the old msgpack format
            projectDTO = LoadFromMessagePackStream(fileStream);
        } catch (Exception e) {
            // Wrap the exception with a LoadProjectException
            throw new LoadProjectException(Properties.Resources.Exception_FailedToLoadProject, e);
        }

        return projectDTO;
    }

    /// <summary>
    /// Creates a new node instance from a node template.
    /// </summary>
    /// <param name="template"></param>
    /// <returns></returns>
    public Node CreateNodeFromTemplate(NodeTemplate_DTO template) {
        if (template == null) { throw new ArgumentNullException(nameof(template)); }
        // The null check is recorded before the mapping below replaces a missing configuration
        // with an empty one.
        bool frontPanelEmpty = template.FrontPanelConfiguration == null;

        var newNode = new Node {
            FrontPanelConfiguration = Mapper.Map(template.FrontPanelConfiguration ?? new NodeFrontPanelConfiguration_DTO(), new NodeFrontPanelConfiguration()),
            LogicContainer = Mapper.Map(template.LogicTemplate, new LogicContainer()),
            Settings = new NodeSettings {
                HardwareType = template.HardwareType,
                NodeName = template.Name,
            }
        };
        // Local memories are translated after the logic container is fully mapped.
        newNode.LogicContainer.TranslateLocalMemories();

        // No front panel configuration in the template --> automatically create it
        if (frontPanelEmpty) {
            // The empty panel mapped above is replaced with one generated from the node's blocks.
            newNode.FrontPanelConfiguration = NodeFrontPanelConfiguration.GenerateFrontPanelFromBlocks(newNode.Blocks);
        }

        return newNode;
    }

    private Project_DTO LoadFromMessagePackStream(Stream msgPackStream) {

        // Load as MessagePack
        byte[] array;
        // The whole stream is copied into memory because HashedMessagePackObject.Load takes a byte
        // array.
        using (var memory = new MemoryStream()) {
            msgPackStream.CopyTo(memory);
            array = memory.ToArray();
        }
        var loaded = HashedMessagePackObject.Load(array, false);
        var mp = loaded.MsgpackObject;

        // Validate it is dict
        if (!mp.IsDictionary) {
            Log.LogError("Failed to load msgPack: the result was not a dict.");
            throw new LoadProjectException(Properties.Resources.Exception_FileNotCorrectFormat);
        }

        var dict = mp.AsDictionary();

        // The context gives the legacy loaders the same mapper and factory this converter uses.
        var loader = new OldProjectLoader(new OldProjectLoadContext(Mapper, AnyFactory), dict);

        try {
            return loader.Load();
        } catch (NotImplementedException nie) {
            Log.LogError($"Tried to load a function that is not implemented: {nie}");
            throw new LoadProjectException(nie);
        }
    }
}
