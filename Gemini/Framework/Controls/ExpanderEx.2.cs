using System.Windows;
using System.Windows.Controls;

namespace Gemini.Framework.Controls
{
    public class ExpanderEx : Expander
    {
        /// <summary>
        /// Points the default style lookup at ExpanderEx, so this control uses a style keyed on
        /// ExpanderEx rather than the stock Expander style.
        /// </summary>
        static ExpanderEx()
        {
            // override the Style-Key-Property
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ExpanderEx), new FrameworkPropertyMetadata(typeof(ExpanderEx)));
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ExpanderEx" /> class.
        /// </summary>
        public ExpanderEx()
        {
            
        }
    }
}
