/*
 * Backs the constant-one logic block in the editor. In online mode it reports its output as a
 * fixed Bool true and ignores the node it is given.
 */
using System;
using System.Linq;

using GarviZa.Data.Logic.Blocks;
using GarviZa.Modules.LogicEditor.ViewModels;
using GarviZa.Modules.OnlineMode;

using static ELROLIA.Common.Protos.C3.VariableDef.Types;

namespace GarviZa.Modules.LogicEditor.Views.Blocks;

public class ConstOneViewModel : LogicBlockViewModel<ConstOne> {

    /// <summary>
    /// Single throws unless the block has exactly one output connector.
    /// </summary>
    private OutputConnectorViewModel Output => OutputConnectors.Single();

    public ConstOneViewModel(ConstOne block) : base(block) {
    }

    public override void OnOnlineUpdate(OnlineNode node) {
        Output.SetOnlineModeState(new OnlineSignalStateV2(true, DataType.Bool, null));
    }
}
