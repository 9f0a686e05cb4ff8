/*
 * Reads the value of a MemorySource elsewhere in the project, identified only by its guid, and
 * exposes it through one output. Every lookup goes through FindSource, so reaction time, level,
 * signal names, safeness and the implicit connection all follow whichever source currently carries
 * that guid. A source on the same node shares its input signal and depth. A source on another node
 * is reached through its global reference signal and costs the communication timeout. Changing the
 * guid refreshes safeness and notifies listeners, and no logic lines are generated for this block.
 */
using Google.Protobuf;
using Microsoft.Extensions.Logging;
using Protos.GarviZa;
using GarviZa.Data.Logic.Exceptions;
using GarviZa.Data.Validation;
using JetBrains.Annotations;
using ELROLIA.Common.Firmware.Sl3;
using Util.Serialization.Attributes;

namespace GarviZa.Data.Logic.Blocks;

[AnyMap("43a13081-1acb-446c-b1f8-d3344e976f96", typeof(MemoryReference_DTO))]
public class MemoryReference : LogicBlockWithoutDisplayName
{
    private Guid _sourceMemoryGuid;
    public event EventHandler? SourceMemoryGuidChanged;
    private readonly OutputConnector _out;

    public Guid SourceMemoryGuid
    {
        get => _sourceMemoryGuid; set
        {
            if (_sourceMemoryGuid == value)
                return;
            _sourceMemoryGuid = value;
            // ReactionTime is derived from the source found by guid, so it is announced as changed
            // before the other notifications.
            OnPropertyChanged(nameof(ReactionTime));
            OnSourceMemoryGuidChanged();
            OnPropertyChanged(nameof(SourceMemoryGuid));
        }
    }


    public OutputConnector Output
    {
        get => _out ?? throw new InvalidOperationException();
    }

    public override int ReactionTime
    {
        get
        {
            var block = FindSource();
            // A missing source yields a null Node here, which counts as remote when this block has
            // a node. For example, a timeout of 1.5 s returns 1500.
            if (block?.Node != Node)
                return (int)Project.Settings.CommunicationTimeout.TotalMilliseconds;
            

            return 0;
        }
    }

    #region Constructors

    public MemoryReference()
    {
        _out = AddOutput(string.Empty, 0, NoConnectionValidation.Warning);
    }

    #endregion
    
    [UsedImplicitly]
    public class Validation : BlockValidationRule<MemoryReference>
    {
        public override IEnumerable<ErrorItem> ValidateOverride(MemoryReference block)
        {
            if (block == null) throw new ArgumentNullException(nameof(block));

            if (block.Project == null)
            {
                yield return new ErrorItem(this, ValidationErrorSeverity.Error, "No project.",block);
                yield break;
            }
            
            // An empty guid that matches no source produces this message and the one below, so the
            // same text can appear twice.
            if (block.SourceMemoryGuid.Equals(Guid.Empty))
                yield return new ErrorItem(this, ValidationErrorSeverity.Error, "Source not specified.", block);
            
            if (!block.Project.Blocks.OfType<MemorySource>().Any(b => b.MemoryGuid.Equals(block.SourceMemoryGuid)))            
                yield return new ErrorItem(this, ValidationErrorSeverity.Error, "Source not specified.", block);
            
        }
    }
    
    public override Util.SafeHashCode AddToHash(Util.SafeHashCode hash)
    {
        hash.Add(SourceMemoryGuid.ToByteArray());
        return hash;
    }

    protected override void OnGraphChanged()
    {
        
        if(Project == null)
            return;

        if (FindSource() != null)
        {
            RefreshSafeness();
        }
    }
    
    /// <summary>
    /// Emits nothing: the value reaches consumers through the output signal name, which is set to
    /// the source's signal.
    /// </summary>
    public override void GenerateSl3(Sl3Doc doc, Sl3Node node)
    {
        if (doc == null) throw new ArgumentNullException(nameof(doc));
        if (node == null) throw new ArgumentNullException(nameof(node));
    }

    public override void UpdateOutputSignalNamesV06()
    {
      var mem = FindSource();
      // Without a matching source, the output keeps its previous signal name.
      if (mem == null)
         return;

      var isGlobal = mem.Node != Node;

      Output.SignalName = isGlobal
         ? mem.ReferenceGlobalMemorySignalNameV06
         : mem.Input.SignalName;
    }

    
    public override void UpdateOutputSignalNames()
    {
        var mem = FindSource();
        if (mem == null)
            return;
   
        var isGlobal = mem.Node != Node;
        
        Output.SignalName = isGlobal ? mem.ReferenceGlobalMemorySignalName : mem.Input.SignalName;
        // A remote value takes the source's safeness here; a local one reuses the source's signal when
        // it has one.
        Output.Signal = isGlobal ? new LogicSignal(this, mem.ReferenceGlobalMemorySignalName,LogicSignalTypes.Bool,mem.Input.Safeness) : mem.Input.Signal ?? new LogicSignal(this, SignalName,LogicSignalTypes.Bool,mem.Input.Safeness);
    }

    public override int GetLevel(Dictionary<LogicBlock, int> result, OutputConnector? fromConnector = null)
    {
        if (result == null)
            throw new ArgumentNullException(nameof(result));

        // The result dictionary memoizes levels. A value of -1 marks a block still being computed,
        // so meeting it again means a cycle through the source.
        if (result.TryGetValue(this, out var level))
        {
            if (level < 0)
                throw new GraphStateException("loop");

            return level;
        }

        result[this] = -1; // mark visited

        var source = FindSource();
        int computedLevel;

        // A missing source, or one of a type above Local on another node, puts this block at level
        // 0. A same-node source at level 3 gives 3.
        if (source == null)
        {
            computedLevel = 0;
        }
        else if (source.Node == Node)
        {
            // same node → inherit depth
            computedLevel = source.GetLevel(result, null);
        }
        else if (source.Type > MemorySourceType.Local)
        {
            computedLevel = 0;
        }
        else
        {
            // Any other remote type is logged and treated as level 0 instead of failing.
            _logger.LogWarning("MemorySource {sourceName} was not local and not global.", source.MemoryName);
            computedLevel = 0;
        }

        result[this] = computedLevel;
        return computedLevel;
    }


    /// <summary>
    /// Returns the first MemorySource whose guid matches, or null when there is no project or no
    /// match. It scans the project's blocks on each call.
    /// </summary>
    public MemorySource? FindSource()
    {
        return Project?.Blocks.OfType<MemorySource>()
            .FirstOrDefault(b => b.MemoryGuid == SourceMemoryGuid);
    }

    private void OnSourceMemoryGuidChanged()
    {
        RefreshSafeness();
        SourceMemoryGuidChanged?.Invoke(this, EventArgs.Empty);
    }

    public override IEnumerable<InputConnector> GetInputsConnectedToOutput(OutputConnector output)
    {
        if (output == null) throw new ArgumentNullException(nameof(output));
        if (!ReferenceEquals(output.Block, this))
            throw new ArgumentException("Connector is not part of this block.");

        if (Graph == null)
            return Array.Empty<InputConnector>();

        var source = FindSource();
        
        // Reports the source's input as connected to this output, so graph traversals cross from
        // the source to this reference without a wire.
        return source != null ? [source.Input] : [];
    }

    
    public void RefreshSafeness()
    {
        var source = FindSource();

        // Propagation starts only when safeness differs and a graph exists. An absent source
        // leaves the output untouched.
        if (source != null && source.Input.Safeness != Output.Safeness)
        {
            if (Graph != null)
                Graph.PropagateSafenessForward(Output);                
        }
    }
}
