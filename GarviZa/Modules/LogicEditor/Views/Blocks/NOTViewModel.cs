/*
 * Wraps a NOT block for the editor, exposing its one input and one output connector and marking
 * the output connector as inverted when constructed.
 */
using System.Linq;
using GarviZa.Data.Logic.Blocks;
using GarviZa.Modules.LogicEditor.ViewModels;
using Util.Inspection;

namespace GarviZa.Modules.LogicEditor.Views.Blocks
{
    public class NOTViewModel : LogicBlockViewModel<NOT>
    {
        public InputConnectorViewModel Input
        {
            // Single() throws unless the block has exactly one connector of this kind.
            get { return InputConnectors.Single(); }
        }

        public OutputConnectorViewModel Output
        {
            get { return OutputConnectors.Single(); }
        }

        public NOTViewModel(NOT block)
            : base(block)
        {
            OutputConnectors.Single().IsInverted = true;
        }
    }
}
