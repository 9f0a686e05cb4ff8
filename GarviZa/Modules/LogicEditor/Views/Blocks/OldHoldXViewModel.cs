/*
 * Builds the inspector for an OldHoldX block as one bit editor per output with an ID from 1 to 23.
 * Every editor is bound to the block's EnabledOutputsBitField property descriptor.
 */
using System.Collections.Generic;
using System.Linq;
using Gemini.Framework.Inspector;
using Gemini.Framework.Inspector.Inspectors;
using GarviZa.Data.Logic.Blocks;
using GarviZa.Modules.LogicEditor.ViewModels;
using Util.Inspection;

namespace GarviZa.Modules.LogicEditor.Views.Blocks
{
    public class OldHoldXViewModel : LogicBlockViewModel<OldHoldX>
    {
        public OldHoldXViewModel(OldHoldX block)
            : base(block)
        {
        }

        public override IEnumerable<IInspectorMember> GetInspectorMembers()
        {
            var prop = Inspection.GetPropertyDescriptor(Block, nameof(Block.EnabledOutputsBitField));
            // Outputs outside IDs 1 to 23 get no editor. Each editor receives the output's ID and
            // shows an empty label when DisplayName is null.
            foreach (var o in Block.AllOutputs.Where(o => o.ID >= 1 && o.ID <= 23))
            {
                var name = o.DisplayName ?? "";
                yield return new BitEditorViewModel(prop, o.ID)
                {
                    DisplayName = name
                };
            }
        }
    }
}
