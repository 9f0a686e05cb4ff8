/*
 * Expander subclass that registers its own type as default style key, so a theme can give it its
 * own style.
 */
using System.Windows;
using System.Windows.Controls;

namespace Gemini.Framework.Controls
{
    public class ExpanderEx : Expander
    {
        static ExpanderEx()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ExpanderEx), new FrameworkPropertyMetadata(typeof(ExpanderEx)));
        }
    }
}
