/*
 * View model for the fatal-error-trigger logic block; it adds nothing beyond the base block
 * behaviour.
 */
using Caliburn.Micro;

using GarviZa.Data.Logic;
using GarviZa.Data.Logic.Blocks;
using GarviZa.Modules.LogicEditor.ViewModels;

using elrolia.Util.Annotations;

namespace GarviZa.Modules.LogicEditor.Views.Blocks;

public class FatalErrorTriggerViewModel : LogicBlockViewModel<FatalErrorTrigger> {

    public FatalErrorTriggerViewModel(FatalErrorTrigger block) : base(block) {
    }
}
