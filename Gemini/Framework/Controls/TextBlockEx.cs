/*
 * TextBlock subclass that registers its own type as default style key, so a theme style can target
 * it.
 */
using System.Windows;
using System.Windows.Controls;

namespace Gemini.Framework.Controls
{
    public class TextBlockEx : TextBlock
    {
        static TextBlockEx()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(TextBlockEx), new FrameworkPropertyMetadata(typeof(TextBlockEx)));
        }
    }
}
