/*
 * Wraps one logic block for the editor canvas and keeps the two in step. The constructor builds a
 * view model for each input and output of the block and subscribes to their change events and to
 * the block's own. Position is read from and written to the block, and size lives only here;
 * either change is reported to the owning graph. Context menu actions edit the graph only after an
 * edit-password check, only when offline, and mostly inside a graph batch action. Online mode runs
 * from StartOnline through updates to StopOnlineMode, with status flags driving an error tooltip
 * and a most critical error. SetGraph must attach a graph before StartOnline or any context action
 * runs, since those read Graph, Project or Node.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using Caliburn.Micro;
using Gemini.Framework.Caliburn;
using Gemini.Framework.ContextMenu;
using Gemini.Framework.Dialogs;
using Gemini.Framework.Inspector;
using Gemini.Framework.Layout;
using Gemini.Framework.Localization;
using Microsoft.Extensions.Logging;
using Protos.GarviZa;
using GarviZa.Data.Logic;
using GarviZa.Data.Logic.Blocks;
using GarviZa.Modules.LogicEditor.Dialogs;
using GarviZa.Modules.OnlineMode;
using GarviZa.Modules.ProjectManager;
using GarviZa.Modules.Toolbox;
using GarviZa.Properties;
using ELROLIA.Common;
using ELROLIA.Common.Framework;
using ELROLIA.Common.Protos.C3;
using ELROLIA.Common.Util;
using Util.Inspection;
using Util;

namespace GarviZa.Modules.LogicEditor.ViewModels;

public class LogicBlockViewModel : UncachedViewAware, IInspectable
{
  /// <summary>
  /// One logger is shared by every instance; it is named after the declaring type, which is found
  /// through reflection.
  /// </summary>
  private static readonly ILogger Log = Logging.GetLogger(System.Reflection.MethodBase.GetCurrentMethod()!.DeclaringType!);

  /// <summary>
  /// Set only from OnActiveStatusFlagsChanged and StopOnlineMode, so it always mirrors the current
  /// ActiveStatusFlags.
  /// </summary>
  private string?
    _onlineErrorTooltip;

  private LogicStatusFlag?
    _mostCriticalError;

  private readonly IObservableCollection<LogicStatusFlag>
    _activeStatusFlags;

  private readonly LogicBlock
    _underlyingLogicBlock;

  private readonly IObservableCollection<ContextAction>
    _contextActions;

  private readonly IObservableCollection<InputConnectorViewModel>
    _inputConnectors;

  private readonly IObservableCollection<OutputConnectorViewModel>
    _outputConnectors;

  /// <summary>
  /// Width and height are kept only in this view model, while X and Y are stored on the underlying
  /// block.
  /// </summary>
  private double
    _height;

  private double
    _width;

  private int
    _zIndex;

  private bool
    _isSelected;

  private LogicGraphViewModel?
    _graph;

  private IOnlineData?
    _onlineData;

  /// <summary>
  /// Filled once by the constructor with the block's inspection descriptors, minus the one named
  /// DisplayName.
  /// </summary>
  private readonly List<BoundPropertyDescriptor>
    _descriptors;

  private string? ResourceTypeDisplayName => ResourceCache.Global.GetTypeDisplayName(UnderlyingLogicBlock.GetType());

  public virtual Uri? PdfIconOverride => null;

  /// <summary>
  /// When the resource cache gives no display name, the CLR type name is passed through SplitWords
  /// and used instead.
  /// </summary>
  public string TypeName => ResourceTypeDisplayName ?? UnderlyingLogicBlock.GetType().Name.SplitWords();

  public bool HasOnlineStatusFlag => MostCriticalError is not null;

  public string? OnlineErrorTooltip {
    get => _onlineErrorTooltip;
    set
    {
      // An ordinal comparison means only a real text change raises a notification.
      if (string.Equals(_onlineErrorTooltip, value, StringComparison.Ordinal)) return;
      _onlineErrorTooltip = value;
      OnPropertyChanged(nameof(OnlineErrorTooltip));
    }
  }

  public LogicStatusFlag? MostCriticalError {
    get => _mostCriticalError;
    set
    {
      if (Equals(_mostCriticalError, value)) return;
      _mostCriticalError = value;
      // HasOnlineStatusFlag is derived from this value, so it is raised together with it.
      OnPropertyChanged(nameof(HasOnlineStatusFlag));
      OnPropertyChanged(nameof(MostCriticalError));
    }
  }

  public IObservableCollection<LogicStatusFlag> ActiveStatusFlags => _activeStatusFlags;

  /// <summary>
  /// A block named "Door" gives "Door (TypeName)". A null, empty or whitespace-only name gives the
  /// type name alone.
  /// </summary>
  public virtual string DisplayName => !string.IsNullOrWhiteSpace(UnderlyingLogicBlock.DisplayName)
                                        ? $"{UnderlyingLogicBlock.DisplayName} ({TypeName})"
                                        : TypeName;

  /// <summary>
  /// The first non-null source wins, in this order: project, editor, graph. When no graph is
  /// attached all three are null, so the scope is empty.
  /// </summary>
  public IEnumerable<LogicBlockViewModel> BlockScope => Project?.BlockViewModels
                                                        ?? Editor?.BlockViewModels
                                                        ?? Graph?.Blocks
                                                        ?? System.Linq.Enumerable.Empty<LogicBlockViewModel>();

  public LogicBlock UnderlyingLogicBlock => _underlyingLogicBlock;

  public IObservableCollection<ContextAction> ContextActions => _contextActions;

  public IObservableCollection<InputConnectorViewModel> InputConnectors => _inputConnectors;

  public IObservableCollection<OutputConnectorViewModel> OutputConnectors => _outputConnectors;

  public virtual bool IsSafe => UnderlyingLogicBlock.Safeness == Safeness.Safe;

  /// <summary>
  /// The icon locator is resolved through IoC on every read, and nothing is cached.
  /// </summary>
  public virtual Uri? IconSource => IoC.Get<ITypeIconLocator>().GetIconForType(UnderlyingLogicBlock.GetType()).ImageSourceDarkTheme;

  public virtual string? IconText => IoC.Get<ITypeIconLocator>().GetIconForType(UnderlyingLogicBlock.GetType()).TextIcon;

  public double Height {
    get => _height;
    set
    {
      // Bounds and Center are raised before the graph may reposition the block, and Height is
      // raised last. Only an exact change gets past this check.
      if (Height == value) return;

      _height = value;
      OnPropertyChanged(nameof(Bounds));
      OnPropertyChanged(nameof(Center));
      SetInsideGraphOnSizeChange();

      OnPropertyChanged(nameof(Height));
    }
  }

  public double Width {
    get => _width;
    set
    {
      if (Width == value) return;

      _width = value;
      OnPropertyChanged(nameof(Bounds));
      OnPropertyChanged(nameof(Center));
      SetInsideGraphOnSizeChange();
      OnPropertyChanged(nameof(Width));
    }
  }

  /// <summary>
  /// The attached graph may move or align the block to keep it inside; this does nothing while
  /// detached.
  /// </summary>
  private void SetInsideGraphOnSizeChange()
  {
    Graph?.SetInsideAndAlign(this);
  }

  public int ZIndex
  {
    get => _zIndex;
    set
    {
      if (_zIndex == value) return;

      _zIndex = value;

      OnPropertyChanged(nameof(ZIndex));
    }
  }

  public bool IsSelected
  {
    get => _isSelected;
    set
    {
      if (_isSelected == value) return;

      _isSelected = value;

      OnPropertyChanged(nameof(IsSelected));
    }
  }

  public double X
  {
    // Coordinates live on the model block, so they persist with it. Position, Bounds and Center
    // are derived from them and are raised on each change.
    get => UnderlyingLogicBlock.X;
    set
    {
      if (X == value) return;

      UnderlyingLogicBlock.X = value;
      OnPropertyChanged(nameof(Position));
      OnPropertyChanged(nameof(Bounds));
      OnPropertyChanged(nameof(Center));
      OnPropertyChanged(nameof(X));
    }
  }

  public double Y
  {
    get => UnderlyingLogicBlock.Y;
    set
    {
      if (Y == value) return;
      UnderlyingLogicBlock.Y = value;
      OnPropertyChanged(nameof(Position));
      OnPropertyChanged(nameof(Bounds));
      OnPropertyChanged(nameof(Center));
      OnPropertyChanged(nameof(Y));
    }
  }

  public Point Position
  {
    get => new(X, Y);
    set
    {
      // Only the changed coordinates are assigned, each through its own setter. Moving from
      // (10,20) to (10,35) runs just the Y setter, which already raises Position. Position is then
      // raised once more here.
      if (Point.Equals(Position, value)) return;

      if (!X.Equals(value.X))
        X = value.X;

      if (!Y.Equals(value.Y))
        Y = value.Y;

      OnPropertyChanged(nameof(Position));
    }
  }

  public Point Center => Bounds.GetCenterPoint();

  /// <summary>
  /// Rebuilt on every read from the current X, Y, Width and Height, so Center always reflects the
  /// latest values.
  /// </summary>
  private Rect Bounds => new(X, Y, Width, Height);

  public LogicGraphViewModel? Graph
  {
    get => _graph;
    private set
    {
      // BlockScope, Editor, Project and Node are all computed from Graph, so they are all raised
      // when it changes.
      if (Equals(_graph, value)) return;

      _graph = value;

      OnPropertyChanged(nameof(BlockScope));
      OnPropertyChanged(nameof(Editor));
      OnPropertyChanged(nameof(Project));
      OnPropertyChanged(nameof(Node));
      OnPropertyChanged(nameof(Graph));
    }
  }

  public LogicEditorViewModel? Editor => Graph?.Page.Editor;

  public ProjectViewModel? Project => Graph?.Project;
  public NodeViewModel? Node => Graph?.Node;

  /// <summary>
  /// These filters are lazy and evaluate IsEnabled again on each enumeration.
  /// </summary>
  public IEnumerable<OutputConnectorViewModel> EnabledOutputConnectors => OutputConnectors.Where(o => o.IsEnabled);
  public IEnumerable<InputConnectorViewModel> EnabledInputConnectors => InputConnectors.Where(o => o.IsEnabled);

  public bool IsOnline => OnlineData != null;
  /// <summary>
  /// True only while online data is present and its mode is the emulator.
  /// </summary>
  public bool IsOnlineEmul => IsOnline && OnlineData!.Mode == OnlineModeType.Emulator;

  public IOnlineData? OnlineData
  {
    get => _onlineData;
    private set
    {
      // IsOnline and IsOnlineEmul depend on this value and are raised with it.
      if (Equals(_onlineData, value)) return;

      _onlineData = value;

      OnPropertyChanged(nameof(IsOnline));
      OnPropertyChanged(nameof(IsOnlineEmul));
      OnPropertyChanged(nameof(OnlineData));
    }
  }

  public virtual string MemoryNameSeed => DisplayName + "_";
  public List<BoundPropertyDescriptor> Descriptors => _descriptors;

  /// <summary>
  /// Connector view models follow the order of the block's AllInputs and AllOutputs. The
  /// ActiveStatusFlags handler is attached last, after all other state is set up.
  /// </summary>
  public LogicBlockViewModel(LogicBlock block)
  {
    ArgumentNullException.ThrowIfNull(block);

    _activeStatusFlags = new BindableCollection<LogicStatusFlag>();
    _contextActions = new BindableCollection<ContextAction>();
    _inputConnectors = new BindableCollection<InputConnectorViewModel>();
    _outputConnectors = new BindableCollection<OutputConnectorViewModel>();
    _descriptors = [];

    _underlyingLogicBlock = block;

    foreach (var input in UnderlyingLogicBlock.AllInputs)
      InputConnectors.Add(new InputConnectorViewModel(this, input));

    foreach (var output in UnderlyingLogicBlock.AllOutputs)
      OutputConnectors.Add(new OutputConnectorViewModel(this, output));

    foreach (var input in InputConnectors)
      input.PropertyChanged += OnInputPropertyChanged;

    foreach (var output in OutputConnectors)
      output.PropertyChanged += OnOutputPropertyChanged;

    block.PropertyChanged += OnUnderlyingBlockPropertyChanged;

    var propertyDescriptors = Inspection.GetPropertyDescriptors(block);

    foreach (var pd in propertyDescriptors)
    {
      // The DisplayName property is left out of the descriptor list, matched by name.
      if (pd.Name == nameof(DisplayName)) continue;
      Descriptors.Add(pd);
    }

    ActiveStatusFlags.CollectionChanged += OnActiveStatusFlagsChanged;
  }

  private void OnActiveStatusFlagsChanged(object? sender, NotifyCollectionChangedEventArgs e)
  {
    // Flag descriptions are joined one per line. OrderBy is stable, so the last element has the
    // highest LogLevel, and among flags at that level it is the one latest in the collection. An
    // empty collection gives an empty tooltip and a null error.
    OnlineErrorTooltip = string.Join(Environment.NewLine, ActiveStatusFlags.Select(flg => flg.Description));
    MostCriticalError = ActiveStatusFlags.OrderBy(s => s.LogLevel).LastOrDefault();
  }

  private void OnInputPropertyChanged(object? sender, PropertyChangedEventArgs e)
  {
    NotifyOfPropertyChange(nameof(IsSafe));
  }

  /// <summary>
  /// After any output change, each enabled input with no connection refreshes its logic state.
  /// </summary>
  private void OnOutputPropertyChanged(object? sender, PropertyChangedEventArgs e)
  {
    NotifyOfPropertyChange(nameof(IsSafe));

    foreach (var o in EnabledInputConnectors)
    {
      if (o.Connection == null)
        o.RefreshLogicState();
    }
  }

  private void OnUnderlyingBlockPropertyChanged(object? sender, PropertyChangedEventArgs e)
  {
    // Block property names are forwarded as they are, so bindings to same-named properties here
    // update. DisplayName is always raised because it is built from the block.
    NotifyOfPropertyChange(e.PropertyName);
    NotifyOfPropertyChange(nameof(DisplayName));

    // A Safeness change refreshes IsSafe and the connection colours of every enabled output.
    if (e.PropertyName == nameof(Data.Logic.LogicBlock.Safeness))
    {
      NotifyOfPropertyChange(nameof(IsSafe));

      foreach (var o in EnabledOutputConnectors)
      {
        o.RefreshConnectionColors();
      }
    }
  }

  private void OnAddedToGraph()
  {
    OnAddedToGraphOverride();
  }

  /// <summary>
  /// Runs after Graph is set, so overrides can use Graph, Project and Node.
  /// </summary>
  protected virtual void OnAddedToGraphOverride()
  {
  }

  public void OnProjectClosing()
  {
    OnProjectClosingOverride();
  }

  protected virtual void OnProjectClosingOverride()
  {
  }

  private void OnRemovingFromGraph()
  {
    OnRemovingFromGraphOverride();
  }

  /// <summary>
  /// Runs while Graph still refers to the graph being left.
  /// </summary>
  protected virtual void OnRemovingFromGraphOverride()
  {
  }

  public virtual void OnPasted()
  {
  }

  /// <summary>
  /// The order matters: the removal hook runs before Graph is cleared, and the added hook runs
  /// after Graph is set.
  /// </summary>
  public void SetGraph(LogicGraphViewModel? graph)
  {
    if (graph == null)
      OnRemovingFromGraph();
    
    Graph = graph;

    if (graph != null)
      OnAddedToGraph();
  }

  public virtual IEnumerable<IInspectorMember> GetInspectorMembers() => Inspection.GetPropertyDescriptorsDefaultEditors(UnderlyingLogicBlock);

  /// <summary>
  /// Rebuilt from scratch: the graph's actions come first, then this block's actions. Each block
  /// action has an availability predicate that is false while online.
  /// </summary>
  public virtual void RefreshContextActions()
  {
    ContextActions.Clear();

    ContextActions.AddRange(Graph?.ContextActions);

      ContextActions.Add(new ContextAction(Resources.AlignInputs, 
          AlignInputs, 
          () => 
            !IsOnline 
          && InputConnectors.Any(i => i.Connection != null)));

    ContextActions.Add(new ContextAction(Resources.AlignOutputs, 
        AlignOutputs,
        () => !IsOnline 
            && OutputConnectors.Any(o => o.Connections.Any())));

    ContextActions.Add(new ContextAction(Resources.PromoteOutputsToMemories,
        PromoteOutputsToMemories, 
        () => !IsOnline 
            && EnabledOutputConnectors.Any()));

    ContextActions.Add(new ContextAction("Connect outputs", 
        RayCastOutputs, 
        () => !IsOnline && EnabledOutputConnectors.Any()));

    ContextActions.Add(new ContextAction("Connect inputs",
        RayCastInputs, 
        () => !IsOnline && EnabledInputConnectors.Any()));

    ContextActions.Add(new ContextAction("Disconnect inputs",
        DisconnectInputs, 
        () => !IsOnline && EnabledInputConnectors.Any()));

    ContextActions.Add(new ContextAction("Disconnect outputs",
        DisconnectOutputs, 
        () => !IsOnline && EnabledOutputConnectors.Any()));
  }

  /// <summary>
  /// Acts on every selected block in the graph, not just this one. It throws without a graph. It
  /// returns without change if the password check fails, if online, or if a batch cannot begin.
  /// </summary>
  private async Task DisconnectOutputs()
  {
    if (Graph is null) throw new InvalidOperationException("Graph is null");
    if (!await Project!.CheckPasswordToEdit()) return;
    if(IsOnline)  return;
    if (!Graph.BeginBatchAction()) return;

    // Connections are collected into a list before any disconnect runs.
    var connectionsToDisconect =
      Graph.SelectedBlocks.SelectMany(b => b.EnabledOutputConnectors)
          .SelectMany(c => c.Connections).ToList();

    foreach (var connection in connectionsToDisconect)
    {
      Graph.Graph.Disconnect(connection.UnderlyingConnection);
    }

    Graph.EndBatchAction();
  }

  private async Task DisconnectInputs()
  {
    if (Graph is null) throw new InvalidOperationException("Graph is null");
    if (!await Project!.CheckPasswordToEdit()) return;
    if(IsOnline)  return;
    if (!Graph.BeginBatchAction()) return;

    // Covers the enabled inputs of all selected blocks; those with no connection are skipped in
    // the loop.
    var connectionsToDisconect = Graph.SelectedBlocks.SelectMany(b => b.EnabledInputConnectors);   

    foreach (var connection in connectionsToDisconect)
    {
      if (connection.Connection is not null)
        Graph.Graph.Disconnect(connection.Connection.UnderlyingConnection);
    }

    Graph.EndBatchAction();
  }

  /// <summary>
  /// Both ray-cast actions run the same checks as the disconnects and then delegate the work to the
  /// graph.
  /// </summary>
  private async Task RayCastOutputs()
  {
    if (Graph is null) throw new InvalidOperationException("Graph is null");
    if (!await Project!.CheckPasswordToEdit()) return;
    if(IsOnline)  return;

    Graph.RayCastOutputs();
  }

  private async Task RayCastInputs()
  {
    if (Graph is null) throw new InvalidOperationException("Graph is null");
    if (!await Project!.CheckPasswordToEdit()) return;
    if(IsOnline)  return;

    Graph.RayCastInputs();
  }

  /// <summary>
  /// Each connected input pulls its source block vertically so the source output lines up with it.
  /// With an input at Y=120 and its source output at Y=100, deltaY is 20 and the source block moves
  /// down by 20.
  /// </summary>
  private async Task AlignInputs()
  {
    if (!await Project!.CheckPasswordToEdit()) return;
    if (IsOnline) return;
    if (!Graph!.BeginBatchAction())
      return;

    try
    {
      foreach (var input in InputConnectors.Where(i => i.Connection != null))
      {
        var deltaY = input.Y - input.Connection!.From.Y;

        input.Connection.From.Block.Y += deltaY;
        Graph.SetInsideAndAlign(input.Connection.From.Block,
          input.Connection.From.Block.Position);
      }
    }
    finally
    {
      // The finally block ends the batch even if a move throws.
      Graph.EndBatchAction();
    }
  }

  /// <summary>
  /// Each connected target block is moved so its input lines up with this block's output. With the
  /// output at Y=50 and the target input at Y=80, the target block moves up by 30.
  /// </summary>
  private async Task AlignOutputs()
  {
    if (!await Project!.CheckPasswordToEdit()) return;
    if(IsOnline)  return;

    if (!Graph!.BeginBatchAction()) return;

    try
    {
      foreach (var output in OutputConnectors.SelectMany(o => o.Connections))
      {
        var deltaY = output.From.Y - output.To.Y;
        output.To.Block.Y += deltaY;
        Graph.SetInsideAndAlign(output.To.Block);
      }
    }
    finally
    {
      Graph.EndBatchAction();
    }
  }

  /// <summary>
  /// Nothing is changed if the dialog is not accepted. Free global and diagnostic memory numbers
  /// are read once, and each assigned number is removed from the front of its list, so outputs in
  /// one run get distinct numbers.
  /// </summary>
  private async Task PromoteOutputsToMemories()
  {
    if (!await Project!.CheckPasswordToEdit()) return;
    if(IsOnline)  return;

    var m = IoC.Get<IDialogManager>();
    var dialog = new PromoteOutputsToMemoriesDialog(this);
    await m.ShowDialogAsync(dialog);
    if (dialog.ClickedButton?.IsAccept != true)
      return;
    if (!Graph!.BeginBatchAction()) return;

    var globalMemories = Node!.Node.GetFreeGlobalMemories().ToList();
    var diagMemories = Node.Node.GetFreeDiagnosticMemories().ToList();

    try
    {
      foreach (var output in dialog.OutputList)
      {
        var msb = new MemorySource()
        {
          MemoryName = output.MemoryName,
          Type = dialog.Type
        };

        Graph.Graph.AddBlock(msb);

        // A memory block is added for every listed output, but it is connected only when the
        // output is enabled.
        if (output.OutputConnector.IsEnabled)
          Graph.Graph.Connect(output.OutputConnector.UnderlyingOutputConnector, msb.Input);

        // The new block sits 64 to the right of and 16 above the connector; a connector at
        // (200,100) gives a block at (264,84).
        msb.Y = output.OutputConnector.Y - 16;
        msb.X = output.OutputConnector.X + 64;

        switch (dialog.Type)
        {
          // Local memories get no memory number.
          case MemorySourceType.Local:
            break;
          case MemorySourceType.GlobalSafe:
          case MemorySourceType.GlobalSafeUnlatched:

            // A global safe memory fed from an unsafe input is turned into an unlatched one. Both
            // types draw from the global pool.
            if (!msb.Input.IsSafe)
            {
              msb.Type = MemorySourceType.GlobalSafeUnlatched;
            }

            msb.MemoryNumber = globalMemories.FirstOrDefault();

            globalMemories.RemoveAt(0);
            break;
          case MemorySourceType.GlobalNonSafe:
            // Global non-safe memories draw from the diagnostic pool.
            msb.MemoryNumber = diagMemories.FirstOrDefault();
            diagMemories.RemoveAt(0);
            break;
          default:
            throw new ArgumentOutOfRangeException();
        }
      }
    }
    catch (Exception ex)
    {
      // Any exception is logged, and the finally block still ends the batch.
      Log.LogError(ex, "");
    }
    finally
    {
      Graph.EndBatchAction();
    }
  }

  /// <summary>
  /// Requires an attached graph, because Node supplies the index into onlineData.Nodes. OnlineData
  /// is set first, so IsOnline is already true inside OnOnlineStart.
  /// </summary>
  public void StartOnline(IOnlineData onlineData)
  {
    ArgumentNullException.ThrowIfNull(onlineData);

    OnlineData = onlineData;

    OnOnlineStart(onlineData.Nodes[Node!.NodeIndex]);

    foreach (var enabledInputConnector in InputConnectors.Where(i => i.IsEnabled))
      enabledInputConnector.Refresh();
  }

  /// <summary>
  /// Each output receives the state the node reports for its signal name.
  /// </summary>
  public virtual void OnOnlineUpdate(OnlineNode node)
  {
    ArgumentNullException.ThrowIfNull(node);

    foreach (var o in OutputConnectors)
    {
      o.SetOnlineModeState(node.GetOnlineModeState(o.SignalName));
    }
  }

  /// <summary>
  /// By default this does the same as an online update.
  /// </summary>
  protected virtual void OnOnlineStart(OnlineNode node)
  {
    foreach (var o in OutputConnectors)
    {
      o.SetOnlineModeState(node.GetOnlineModeState(o.SignalName));
    }
  }

  public void OnSimulationRestarted(OnlineNode node)
  {
    ArgumentNullException.ThrowIfNull(node);

    OnSimulationResetOverride(node);
  }
  protected virtual void OnSimulationResetOverride(OnlineNode node)
  {
  }

  /// <summary>
  /// Clearing ActiveStatusFlags fires the flags handler, which leaves an empty tooltip and a null
  /// error. Both are then set explicitly, along with OnlineData, before the subclass hook runs and
  /// the enabled inputs are refreshed.
  /// </summary>
  public void StopOnlineMode()
  {
    foreach (var o in OutputConnectors)
    {
      o.SetOnlineModeState(null);
    }

    ActiveStatusFlags.Clear();
    OnlineErrorTooltip = null;
    OnlineData = null;
    MostCriticalError = null;

    OnStopOnline();

    foreach (var enabledInputConnector in InputConnectors.Where(i => i.IsEnabled))
      enabledInputConnector.Refresh();
  }

  protected virtual void OnStopOnline()
  {
  }

  /// <summary>
  /// The default does nothing and completes at once.
  /// </summary>
  public virtual Task OnDrop()
  {
    return Task.CompletedTask;
  }

  public void SetOnlineStatusFlag(LogicStatusFlag sf)
  {
    ArgumentNullException.ThrowIfNull(sf);

    // A flag already present is ignored, so each distinct flag triggers one recompute of the
    // tooltip and error.
    if (ActiveStatusFlags.Contains(sf)) return;

    ActiveStatusFlags.Add(sf);
  }

  public void ClearOnlineStatusFlag(LogicStatusFlag sf)
  {
    ArgumentNullException.ThrowIfNull(sf);

    // Only a flag that is present is removed, and that removal triggers the recompute.
    if (!ActiveStatusFlags.Contains(sf)) return;

    ActiveStatusFlags.Remove(sf);
  }
}
