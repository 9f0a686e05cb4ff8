/*
 * Presents a SimpleCAN transmit block, labelling it by its SimpleCAN ID and adding a context
 * action that opens the CAN network configuration dialog for the project.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Caliburn.Micro;
using Gemini.Framework.ContextMenu;
using Gemini.Framework.Dialogs;
using GarviZa.Data.Logic.Blocks;
using GarviZa.Modules.LogicEditor.ViewModels;
using GarviZa.Modules.ProjectManager.Dialogs;

namespace GarviZa.Modules.LogicEditor.Views.Blocks
{
    public class SimpleCANTxViewModel : LogicBlockViewModel<SimpleCANTx>
    {
        /// <summary>
        /// An ID of 0 counts as unassigned, so the display name seeds memory names instead; an ID
        /// of 5 gives SC05.
        /// </summary>
        public override string MemoryNameSeed => Block.SimpleCanId != 0 ? SimpleCanId : DisplayName;

        /// <summary>
        /// The SimpleCAN ID in a formatted 2-digit string
        /// </summary>
        public string SimpleCanId => Block.SimpleCanId != 0 ? $"SC{Block.SimpleCanId:d2}" : "no ID!";

        public SimpleCANTxViewModel([NotNull] SimpleCANTx block) : base(block)
        {
            if (block is null) throw new ArgumentNullException(nameof(block));
        }

        public override void RefreshContextActions()
        {
            // The base actions are rebuilt first, so this entry is appended after them.
            base.RefreshContextActions();
            ContextActions.Add(new ContextAction("Configure SimpleCAN", async () => await IoC.Get<IDialogManager>().ShowDialogAsync(new EditCANNetworksDialog(Project))));
        }
    }
}
