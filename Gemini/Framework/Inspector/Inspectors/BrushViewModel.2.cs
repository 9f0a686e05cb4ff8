/*
 * Pairs a solid brush with a name; ColorEditorViewModel builds one per predefined brush.
 */
using System.Windows.Media;

namespace Gemini.Framework.Inspector.Inspectors
{
    public class BrushViewModel
    {
        public SolidColorBrush Brush { get; set; }

        public string Name { get; set; }
    }
}
