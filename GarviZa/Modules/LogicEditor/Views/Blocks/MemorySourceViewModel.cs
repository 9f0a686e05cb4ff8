/*
 * Presents a memory-source logic block in the editor by turning its type, number, node number and
 * color into display strings and brushes. It keeps them current by listening to PropertyChanged on
 * the block, on its single input connector and, while it is in a graph, on its node. Naming rules
 * run on drop, on paste and on rename, so that no other memory source in the same node keeps the
 * same name. A pasted number already used in the node is reset to 0. The inspector offers name,
 * color, type and, when the node has memory groups, a number list in which numbers held by
 * same-storage sources are disabled.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Media;
using System;
using Caliburn.Micro;
using Gemini.Framework.ContextMenu;
using Gemini.Framework.Inspector;
using Gemini.Framework.Inspector.Inspectors;
using GarviZa.Data.Logic;
using GarviZa.Data.Logic.Blocks;
using GarviZa.Modules.LogicEditor.EventAggregatorMessages;
using GarviZa.Modules.LogicEditor.ViewModels;
using ELROLIA.Common.Framework;
using Color = System.Windows.Media.Color;
using Point = System.Windows.Point;
using Util.Inspection;

namespace GarviZa.Modules.LogicEditor.Views.Blocks
{
    public class MemorySourceViewModel : LogicBlockViewModel<MemorySource>
    {
        /// <summary>
        /// Label for the memory target: empty for the two local kinds, '--' when the number is 0,
        /// otherwise GM or DM plus the raw number. For example, GlobalSafe with number 5 gives '→
        /// GM5'. An enum value outside the five listed throws.
        /// </summary>
        public string GlobalMemoryFlairString
        {
            get
            {
                switch (Block.Type)
                {
                    case Protos.GarviZa.MemorySourceType.Local:
                        return "";
                    case Protos.GarviZa.MemorySourceType.GlobalSafeLocalNonSafeEnforced:
                        return "";
                    case Protos.GarviZa.MemorySourceType.GlobalSafeUnlatched:
                        return Block.MemoryNumber != 0 ? $"→ GM{Block.MemoryNumber}" : "--";
                    case Protos.GarviZa.MemorySourceType.GlobalSafe:
                        return Block.MemoryNumber != 0 ? $"→ GM{Block.MemoryNumber}" : "--";
                    case Protos.GarviZa.MemorySourceType.GlobalNonSafe:
                        return Block.MemoryNumber != 0 ? $"→ DM{Block.MemoryNumber}" : "--";
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
        }

        /// <summary>
        /// Reads GlobalMemoryId, which goes through GmOrDm, so this also throws for the two local
        /// types.
        /// </summary>
        public string ReferenceMemoryFlairString
        {
            get { return GlobalMemoryId + " →"; }
        }

        /// <summary>
        /// Prefix used by GlobalMemoryId: GM for both safe global kinds and DM for the non-safe
        /// global kind.
        /// </summary>
        public string GmOrDm
        {
            get
            {
                switch (Block.Type)
                {
                    case Protos.GarviZa.MemorySourceType.GlobalSafeUnlatched:
                        return "GM";
                    case Protos.GarviZa.MemorySourceType.GlobalSafe:
                        return "GM";
                    case Protos.GarviZa.MemorySourceType.GlobalNonSafe:
                        return "DM";
                    default:
                        // Local and local-enforced memories throw here; callers should only read this
                        // for global types.
                        throw new ArgumentOutOfRangeException();
                }
            }
        }

        public string GlobalMemoryId
        {
            // Pads node and memory numbers to two digits, so node 3 with memory 7 of a safe global
            // type gives 'N03.GM07'. With no Node the null-conditional formats as empty, giving
            // 'N.GM07'.
            get { return $"N{Node?.NodeNumber:d2}.{GmOrDm}{Block.MemoryNumber:d2}"; }
        }

        public string MemoryName
        {
            get { return Block.MemoryName; }
        }

        public bool IsGlobal
        {
            // The global types are those stored outside the node's local memories.
            get { return Block.Storage != MemorySourceStorage.Local; }
        }

        public override bool IsSafe
        {
            // Safeness comes straight from the block, and SomethingChanged re-raises this on every
            // observed change.
            get { return Block.Safeness == Safeness.Safe; }
        }

        /// <summary>
        /// Backing field for BackgroundColor; set it through the property so that both change
        /// notices fire.
        /// </summary>
        private Color bkd;

        public Color BackgroundColor
        {
            get { return bkd; }
            set
            {
                // Skips equal values. On a real change it also raises BackgroundColorBrush,
                // because that brush is rebuilt from this color on each read.
                if (Color.Equals(bkd, value)) return;
                bkd = value;
                NotifyOfPropertyChange(() => BackgroundColorBrush);
                NotifyOfPropertyChange(() => BackgroundColor);
            }
        }

        public Brush BackgroundColorBrush
        {
            // A new brush is created on every read, so bindings see a new color only after the
            // notice raised by the BackgroundColor setter.
            get { return new SolidColorBrush(BackgroundColor); }
        }

        /// <summary>
        /// Copies the alpha, red, green and blue channels from a System.Drawing color into the WPF
        /// color used for brushes.
        /// </summary>
        private Color ColorToColor(System.Drawing.Color c)
        {
            return new Color
            {
                A = c.A,
                R = c.R,
                G = c.G,
                B = c.B
            };
        }

        private System.Drawing.Color MemoryColorToColor
        {
            get
            {
                // Maps the block's MemoryColor to a System.Drawing color; any value not listed
                // falls through to white below.
                switch (Block.Color)
                {
                    case Protos.GarviZa.MemoryColor.Unspecified:
                        return System.Drawing.Color.FromArgb(103, 103, 112);
                    case Protos.GarviZa.MemoryColor.Green:
                        return System.Drawing.Color.FromArgb(68, 175, 56);
                    case Protos.GarviZa.MemoryColor.Cyan:
                        return System.Drawing.Color.FromArgb(22, 204, 204);
                    case Protos.GarviZa.MemoryColor.Blue:
                        return System.Drawing.Color.DodgerBlue;
                    case Protos.GarviZa.MemoryColor.Purple:
                        return System.Drawing.Color.DarkOrchid;
                    case Protos.GarviZa.MemoryColor.Magenta:
                        return System.Drawing.Color.Magenta;
                    case Protos.GarviZa.MemoryColor.Red:
                        return System.Drawing.Color.FromArgb(194, 67, 76);
                    case Protos.GarviZa.MemoryColor.Orange:
                        return System.Drawing.Color.Orange;
                    case Protos.GarviZa.MemoryColor.DarkGreen:
                        return System.Drawing.Color.DarkOliveGreen;
                    case Protos.GarviZa.MemoryColor.DarkCyan:
                        return System.Drawing.Color.DarkCyan;
                    case Protos.GarviZa.MemoryColor.DarkBlue:
                        return System.Drawing.Color.DarkSlateBlue;
                    case Protos.GarviZa.MemoryColor.DarkPurple:
                        return System.Drawing.Color.MediumPurple;
                    case Protos.GarviZa.MemoryColor.DarkMagenta:
                        return System.Drawing.Color.DarkMagenta;
                    case Protos.GarviZa.MemoryColor.DarkRed:
                        return System.Drawing.Color.DarkRed;
                    case Protos.GarviZa.MemoryColor.DarkOrange:
                        return System.Drawing.Color.DarkOrange;
                    case Protos.GarviZa.MemoryColor.Gold:
                        return System.Drawing.Color.FromArgb(219, 182, 0);
                }

                return System.Drawing.Color.White;
            }
        }

        private SolidColorBrush memoryTextForegroundBrush;

        public SolidColorBrush MemoryTextForegroundBrush
        {
            get { return memoryTextForegroundBrush; }
            set
            {
                // Setting the same brush again raises no change notice.
                if (Equals(memoryTextForegroundBrush, value)) return;
                memoryTextForegroundBrush = value;
                NotifyOfPropertyChange(() => MemoryTextForegroundBrush);
            }
        }

        private int PerceivedBrightness(System.Drawing.Color c)
        {
            // Squares each channel, weights them 0.299, 0.587 and 0.114, then takes the root and
            // truncates to int. Pure white (255, 255, 255) gives 255 because the weights sum to 1.
            return (int) Math.Sqrt(c.R * c.R * 0.299 + c.G * c.G * 0.587 + c.B * c.B * 0.114);
        }

        public MemorySourceViewModel(MemorySource block)
            : base(block)
        {
            // Assigned to the field directly, so no change notice is raised during construction.
            memoryTextForegroundBrush = Brushes.White;

            // Block changes go to SomethingChanged, which re-raises the display properties and
            // applies the name, color and type rules.
            Block.PropertyChanged += SomethingChanged;
            // Single() requires exactly one input connector. Any change in that connector's
            // connections refreshes every binding of this view model.
            InputConnectors.Single().ConnectionsChanged += (sender, args) => { Refresh(); };
            InputConnectors.Single().PropertyChanged += SomethingChanged;

            // Sets the initial background from the block's color before any change event arrives.
            RefreshColors();
        }

        public override void RefreshContextActions()
        {
            base.RefreshContextActions();

            // Collects every memory-reference view model in the project whose source GUID matches
            // this block's. The list is reversed because each item is inserted at index 0; the
            // reversal leaves them in project order at the top of the menu, above the base
            // actions.
            var blocks = Project.BlockViewModels.OfType<MemoryReferenceViewModel>()
                .Where(mr => mr.SourceMemoryGuid == Block.MemoryGuid)
                .Reverse()
                .ToList();

            foreach (var reference in blocks)
            {
                // Each action is titled with the reference's node number and page name. Choosing
                // it publishes a ZoomToBlockMessage for that reference on the UI thread.
                ContextActions.Insert(0,
                    new ContextAction(
                        $"Node {reference.Node.NodeNumber}: {reference.Graph?.Page.Name}",
                        () => IoC.Get<IEventAggregator>().PublishOnUIThreadAsync(new ZoomToBlockMessage(reference))
                    )
                    {
                        Icon = Icons.ArrowRight
                    }
                );
            }
        }

        public override Task OnDrop()
        {
            // Takes the first free name among 'new_memory', 'new_memory_1', 'new_memory_2' and so
            // on, checked against the other memory sources in this node.
            var memoryNum = 0;
            string memoryName = "new_memory";
            while (!MemoryNameFree(memoryName))
            {
                memoryNum++;
                memoryName = "new_memory_" + memoryNum.ToString();
            }

            Block.MemoryName = memoryName;

            return Task.CompletedTask;
        }

        private void RefreshColors()
        {
            // Recomputed at construction and whenever the block's Color changes.
            BackgroundColor = ColorToColor(MemoryColorToColor);
            MemoryTextForegroundBrush = Block.Color == Protos.GarviZa.MemoryColor.Gold
                ? Brushes.White
                : Brushes.White;
        }

        public override void OnPasted()
        {
            // A pasted block carries the copied name and number, so a clashing name is renamed and
            // a clashing number is cleared to 0, shown as '--'.
            SetNewNameIfTaken();
            SetMemoryNumberToZeroIfTaken();
        }

        private void SetNewNameIfTaken()
        {
            if (MemoryNameFree(Block.MemoryName)) return;

            var originalName = Block.MemoryName;
            // The separator is a space if the name contains any space, otherwise an underscore.
            var sep = originalName.Contains(' ') ? " " : "_";
            var num = 0;
            // If the last separated part is an integer, it is stripped and counting resumes after
            // it. For example, a taken 'pump_2' becomes 'pump' if that is free, else 'pump_3',
            // 'pump_4' and so on. A taken 'pump' tries 'pump_1' onward. A bare '5' has no
            // separator, so it keeps its text and tries '5_6'.
            var isNumbered = int.TryParse(Block.MemoryName.Split(sep).Last(), out var lastNum);
            if (isNumbered)
            {
                var ind = originalName.LastIndexOf(sep, StringComparison.InvariantCulture);

                if (ind >= 0)
                    originalName = originalName.Substring(0, ind);
                
                num = lastNum;
            }

            var newName = originalName;
            while (!MemoryNameFree(newName))
            {
                num++;
                newName = originalName + sep + num.ToString();
            }

            Block.MemoryName = newName;
        }

        private bool MemoryNameFree(string arg)
        {
            // With no node every name counts as free.
            if (Node == null)
                return true;

            // A name is free when no other MemorySource in this node has it; the comparison is
            // ordinal and case-sensitive.
            return Node.Node.Blocks.OfType<MemorySource>()
                .Where(b => b != Block)
                .All(m => m.MemoryName != arg);
        }

        private void SetMemoryNumberToZeroIfTaken()
        {
            if (Node == null) return;
            // Compares against all other memory sources in the node, whatever their storage. A
            // shared 0 simply sets 0 again.
            if (Node.Node.Blocks.OfType<MemorySource>()
                .Where(b => b != Block)
                .Any(b => b.MemoryNumber == Block.MemoryNumber))
            {
                Block.MemoryNumber = 0;
            }
        }

        protected override void OnAddedToGraphOverride()
        {
            // On joining a graph, references pointing at this source's GUID re-resolve their
            // source. Node property changes then start re-raising the flair strings.
            if (Node == null) return;
            foreach (var viewmodel in Project.BlockViewModels.OfType<MemoryReferenceViewModel>())
            {
                if (viewmodel.Block.SourceMemoryGuid == Block.MemoryGuid)
                    viewmodel.RefreshSource();
            }

            Node.PropertyChanged += SomethingChanged;
        }

        protected override void OnRemovingFromGraphOverride()
        {
            // Mirrors OnAddedToGraphOverride: references re-resolve and the node handler is
            // removed, so a removed block stops reacting to its old node.
            if (Node == null) return;
            foreach (var viewmodel in Project.BlockViewModels.OfType<MemoryReferenceViewModel>())
            {
                if (viewmodel.Block.SourceMemoryGuid == Block.MemoryGuid)
                    viewmodel.RefreshSource();
            }

            Node.PropertyChanged -= SomethingChanged;
        }

        private void SomethingChanged(object sender, PropertyChangedEventArgs e)
        {
            // Shared handler for block, connector and node changes. It first re-raises the flair
            // strings and IsSafe, then acts on the property name.
            NotifyOfPropertyChange(() => GlobalMemoryFlairString);
            NotifyOfPropertyChange(() => ReferenceMemoryFlairString);
            NotifyOfPropertyChange(() => IsSafe);

            if (e.PropertyName == nameof(Block.MemoryName))
            {
                // Re-runs the uniqueness rule, so a clashing name typed into the inspector gets a
                // numeric suffix.
                SetNewNameIfTaken();
            }
            else if (e.PropertyName == nameof(Block.Color))
            {
                RefreshColors();
            }
            else if (e.PropertyName == nameof(Block.Type))
            {
                // IsGlobal is re-raised so the number editor's visibility follows the new type.
                // The number is cleared to 0, so a number chosen under the old type is not carried
                // over.
                NotifyOfPropertyChange(() => IsGlobal);
                Block.MemoryNumber = 0;
                if (Block.Type == Protos.GarviZa.MemorySourceType.GlobalSafeLocalNonSafeEnforced)
                {
                    Block.MemoryNumber = 0;
                }
            }
        }
        
        public override IEnumerable<IInspectorMember> GetInspectorMembers()
        {
            // Name, color and type editors always come first.
            yield return Inspection.GetDefaultEditor(Block, nameof(MemorySource.MemoryName));
            yield return Inspection.GetDefaultEditor(Block, nameof(MemorySource.Color));
            yield return Inspection.GetDefaultEditor(Block, nameof(MemorySource.Type));

            // Offers 16 numbers per memory group, so 2 groups give items 01 to 32 plus '--' for 0.
            // With no groups the number editor is left out.
            var quantity = Block.Node.Settings.NumMemoryGroups * 16;

            if (quantity > 0)
            {
                var baseProp = Inspection.GetPropertyDescriptor(Block, nameof(MemorySource.MemoryNumber));

                var editor = new ListEditorViewModel<int>(baseProp);
                // The number list is visible only for global types, the same test as IsGlobal.
                editor.ShowIf(Block, () => Block.Storage != MemorySourceStorage.Local);
                
                // Item 0 is shown as '--' and marked enabled. The numbered items take their
                // enabled state from ItemEnabledPredicate.
                editor.Items.Add(new ListEditorItem {Value = 0, DisplayName = "--", IsEnabled = true});
                for (var i = 1; i <= quantity; i++)
                {
                    editor.Items.Add(new ListEditorItem {Value = i, DisplayName = $"{i:d2}"});
                }

                editor.ItemEnabledPredicate = ItemEnabledPredicate;

                yield return editor;
            }
        }

        private bool ItemEnabledPredicate(int memoryNumber)
        {
            // A number is selectable if it is 0, or if no other memory source in this node with
            // the same storage uses it. With no node, only 0 is selectable.
            return memoryNumber == 0 || Node != null && Node.Node.Blocks.OfType<MemorySource>()
                       .Where(m => m != Block && m.Storage == Block.Storage)
                       .All(m => m.MemoryNumber != memoryNumber);
        }

        public IEnumerable<MemoryReferenceViewModel> GetLocalReferences()
        {
            // Returns the memory-reference view models in this node whose Source is this instance.
            // Node must be set, since it is dereferenced before the query runs.
            return Node.BlockViewModels.OfType<MemoryReferenceViewModel>()
                       .Where(r => r.Source == this)
                   ?? throw new InvalidOperationException();
        }
    }
}
