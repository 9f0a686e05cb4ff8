/*
 * A TextBlock subclass whose static constructor makes styles keyed on TextBlockEx apply to it.
 */
using System.Windows;
using System.Windows.Controls;

namespace Gemini.Framework.Controls
{
    public class TextBlockEx : TextBlock
    {
        static TextBlockEx()
        {
            // override the Style-Key-Property
            DefaultStyleKeyProperty.OverrideMetadata(typeof(TextBlockEx), new FrameworkPropertyMetadata(typeof(TextBlockEx)));
        }
    }
}
