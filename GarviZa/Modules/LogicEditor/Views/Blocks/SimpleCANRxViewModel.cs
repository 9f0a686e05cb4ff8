using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Caliburn.Micro;
using Gemini.Framework.ContextMenu;
using Gemini.Framework.Dialogs;
using GarviZa.Data.Logic.Blocks;
using GarviZa.Modules.LogicEditor.ViewModels;
using GarviZa.Modules.ProjectManager.Dialogs;

namespace GarviZa.Modules.LogicEditor.Views.Blocks
{
    public class SimpleCANRxViewModel : LogicBlockViewModel<SimpleCANRx>
    {
        /// <summary>
        /// Falls back to the display name while no ID is set, so the seed never contains "no ID!".
        /// A dot is appended here but not in the Tx block.
        /// </summary>
        public override string MemoryNameSeed => (Block.SimpleCanId == 0 ? DisplayName : SimpleCanId) + ".";

        /// <summary>
        /// The SimpleCAN ID in a formatted 2-digit string
        /// </summary>
        public string SimpleCanId => Block.SimpleCanId != 0 ? $"SC{Block.SimpleCanId:d2}" : "no ID!";

        /// <summary>
        /// The gateway ID this CAN Rx block has been assigned to
        /// </summary>
        public int FromGateway => Block.FromGateway;

        /// <summary>
        /// Whether this CAN Rx block has been assigned to a gateway
        /// </summary>
        public bool IsFromGateway => FromGateway != 0;

        public SimpleCANRxViewModel([NotNull] SimpleCANRx block) : base(block)
        {
            if (block is null) throw new ArgumentNullException(nameof(block));
            // Forwards the block's own property name, then also raises IsFromGateway, which
            // depends on FromGateway but has a different name.
            block.PropertyChanged += (_, e) =>
            {
                NotifyOfPropertyChange(e.PropertyName);
                NotifyOfPropertyChange(nameof(IsFromGateway));
            };
        }

        public override void RefreshContextActions()
        {
            base.RefreshContextActions();
            // The dialog edits the whole project's CAN networks, not just this block.
            ContextActions.Add(new ContextAction("Configure SimpleCAN", async () => await IoC.Get<IDialogManager>().ShowDialogAsync(new EditCANNetworksDialog(Project))));
        }
    }
}
