/*
 * View model for an AssumeSafe block, which has exactly one input and one output connector. In
 * online mode it shows the input signal's live state on the output connector unchanged.
 */
using System.Linq;
using JetBrains.Annotations;
using GarviZa.Data.Logic.Blocks;
using GarviZa.Modules.LogicEditor.ViewModels;
using GarviZa.Modules.OnlineMode;
using ELROLIA.Common;

namespace GarviZa.Modules.LogicEditor.Views.Blocks;

public class AssumeSafeViewModel : LogicBlockViewModel<AssumeSafe>
{
    [NotNull]private readonly InputConnectorViewModel _input;
    [NotNull]private readonly OutputConnectorViewModel _output;

    public AssumeSafeViewModel([NotNull]AssumeSafe block)
        : base(block)
    {
        ArgumentNullException.ThrowIfNull(block);

        // Single throws unless the block has exactly one connector of each kind, so both fields
        // are always set once construction finishes.
        _input = InputConnectors.Single();
        _output = OutputConnectors.Single();
    }

    public override void OnOnlineUpdate([NotNull] OnlineNode node)
    {
        ArgumentNullException.ThrowIfNull(node);

        // Reads the state that the online node reports for the input's signal name and copies it
        // onto the output connector.
        _output.SetOnlineModeState(node.GetOnlineModeState(_input.SignalName));
    }
}
