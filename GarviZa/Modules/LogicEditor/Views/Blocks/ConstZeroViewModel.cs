/*
 * Backs the constant-zero logic block in the editor. In online mode it reports its output as a
 * fixed Bool false and ignores the node it is given.
 */
using System;
using System.Linq;

using GarviZa.Data.Logic.Blocks;
using GarviZa.Modules.LogicEditor.ViewModels;
using GarviZa.Modules.OnlineMode;

using static ELROLIA.Common.Protos.C3.VariableDef.Types;

namespace GarviZa.Modules.LogicEditor.Views.Blocks;

public class ConstZeroViewModel : LogicBlockViewModel<ConstZero> {

    /// <summary>
    /// Single throws unless the block has exactly one output connector.
    /// </summary>
    private OutputConnectorViewModel Output => OutputConnectors.Single();

    public ConstZeroViewModel(ConstZero block) : base(block) {
    }

    public override void OnOnlineUpdate(OnlineNode node) {
        Output.SetOnlineModeState(new OnlineSignalStateV2(false, DataType.Bool, null));
    }
}
