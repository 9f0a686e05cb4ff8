using GarviZa.Data.Logic;
using GarviZa.Modules.OnlineMode;
using System;

namespace GarviZa.Modules.LogicEditor.ViewModels;

/// <summary>
/// Represents the view model for a logic connection between two connectors, managing position updates and connection
/// state.
/// </summary>
/// <remarks>LogicConnectionViewModel establishes and maintains a link between an output connector and an input
/// connector, propagating position changes from each connector to the connection. It is typically used in diagrams or
/// logic editors to visually represent and interact with relationships between logic blocks. The class ensures that both
/// ends of the connection are properly linked and unlinked. All constructor arguments must be non-null; otherwise, an
/// exception is thrown.</remarks>
public class LogicConnectionViewModel : ConnectionViewModel
{
	private readonly OutputConnectorViewModel _from;
	private readonly InputConnectorViewModel _to;
	private readonly LogicConnection _connection;

	/// <summary>
	/// Gets the output connector originating the connection.
	/// </summary>
	public OutputConnectorViewModel From => _from ?? throw new InvalidOperationException("[NullGuard] Return value of property 'GarviZa.Modules.LogicEditor.ViewModels.OutputConnectorViewModel GarviZa.Modules.LogicEditor.ViewModels.LogicConnectionViewModel::From()' is null.");

    /// <summary>
    /// Gets the target connector to which the current connection is established.
    /// </summary>
    public InputConnectorViewModel To => _to ?? throw new InvalidOperationException("[NullGuard] Return value of property 'GarviZa.Modules.LogicEditor.ViewModels.InputConnectorViewModel GarviZa.Modules.LogicEditor.ViewModels.LogicConnectionViewModel::To()' is null.");
	
	/// <summary>
	/// Gets the underlying logic connection associated with this instance.
	/// </summary>
	public LogicConnection UnderlyingConnection => _connection ?? throw new InvalidOperationException("[NullGuard] Return value of property 'GarviZa.Data.Logic.LogicConnection GarviZa.Modules.LogicEditor.ViewModels.LogicConnectionViewModel::UnderlyingConnection()' is null.");
	
	/// <summary>
	/// Gets the current logical state of the associated output.
	/// </summary>
	public override LogicSignalState LogicState => From.LogicState;
    
	/// <summary>
	/// Gets the current state of the signal in online mode, if available.
	/// </summary>
	public OnlineSignalStateV2? OnlineModeSignalState => From.OnlineModeState;

	/// <summary>
	/// Initializes a new instance of the LogicConnectionViewModel class that establishes a connection between an output
	/// connector and an input connector.
	/// </summary>
	/// <remarks>This constructor sets up a bidirectional link between the specified output and input
	/// connectors, ensuring that position updates are synchronized. All arguments must be non-null; otherwise, an
	/// ArgumentNullException is thrown.</remarks>
	/// <param name="from">The output connector view model that originates the connection. Cannot be null.</param>
	/// <param name="to">The input connector view model that receives the connection. Cannot be null.</param>
	/// <param name="connection">The underlying logic connection that defines the relationship between the two connectors. Cannot be null.</param>
	public LogicConnectionViewModel(OutputConnectorViewModel from, InputConnectorViewModel to, LogicConnection connection)
	{
		if (from == null)
		{
			throw new ArgumentNullException("from", "[NullGuard] from is null.");
		}

		if (to == null)
		{
			throw new ArgumentNullException("to", "[NullGuard] to is null.");
		}

		if (connection == null)
		{
			throw new ArgumentNullException("connection", "[NullGuard] connection is null.");
		}

		_from = from;
		_to = to;
		// The output side keeps a collection of connections, since one output can feed several
		// inputs, while an input holds only a single connection, so assigning To.Connection
		// replaces whatever connection it held before.
		From.AddConnection(this);
		To.Connection = this;
		_connection = connection;
		// Subscribing to both ends keeps the drawn line attached when either block moves; the
		// handlers keep this instance reachable from the connectors until Remove unsubscribes
		// them.
		From.PositionChanged += OnPositionChanged;
		To.PositionChanged += OnPositionChanged;
		// Seeds FromPosition and ToPosition once, because no PositionChanged event arrives until a
		// connector actually moves.
		UpdatePosition();
		// Raises LogicState straight away so a binding made before construction finished picks up
		// the source's current signal.
		RefreshLogicState();
	}

	private void OnPositionChanged(object sender, EventArgs e)
	{
		UpdatePosition();
	}

	/// <summary>
	/// Updates the current position based on the positions of the source and destination connectors.
	/// </summary>
	/// <remarks>Call this method whenever the positions of the source (From) or destination (To) connectors
	/// change to ensure the current position remains accurate. This method does not perform any validation on the
	/// connector positions.</remarks>
	private void UpdatePosition()
	{
		// Both ends are copied on every event, whichever connector raised it, so sender is never
		// needed.
		FromPosition = From.Position;
		ToPosition = To.Position;
	}

	/// <summary>
	/// Disconnects the connection from its output and input connectors, removing position change notifications.
	/// </summary>
	/// <remarks>Invoke this method to cleanly detach the connection from its connectors, ensuring that no
	/// further position updates are received.</remarks>
	public void Remove()
	{
		// Unsubscribing first means the connectors stop calling back into this instance once it
		// has been detached from both ends.
		From.PositionChanged -= OnPositionChanged;
		To.PositionChanged -= OnPositionChanged;
		From.RemoveConnection(this);
		// This clears the input's connection unconditionally, so call Remove only while this
		// instance is still the one stored on To.
		To.Connection = null;
	}

	/// <summary>
	/// Refreshes the current object's logic state and notifies listeners of the change.
	/// </summary>
	public void RefreshLogicState()
	{
		// LogicState is read through From, so this connection never learns of changes by itself;
		// whoever sees the output's state change must call this for each of its connections.
		NotifyOfPropertyChange("LogicState");
	}
}
