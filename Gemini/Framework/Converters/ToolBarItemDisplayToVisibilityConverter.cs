/*
 * Maps a ToolBarItemDisplay value to a bool for one-way bindings: IconOnly gives false and
 * IconAndText gives true.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Util;
using NullGuard;
using Gemini.Framework.ToolBars;

namespace Gemini.Framework.Converters
{
    [ValueConversion(typeof(ToolBarItemDisplay), typeof(bool))]
    [NullGuard(ValidationFlags.AllPublic)]
    public class ToolBarItemDisplayToVisibilityConverter : IValueConverter
    {
        public object Convert(
            object value,
            Type targetType,
            [AllowNull] object parameter,
            CultureInfo culture)
        {
            var display = (ToolBarItemDisplay)value;

            switch (display)
            {
                case ToolBarItemDisplay.IconOnly:
                    return false;
                case ToolBarItemDisplay.IconAndText:
                    return true;
                // Any other value throws ArgumentOutOfRangeException, so each new enum member
                // needs a case here.
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        public object ConvertBack(
            object value,
            Type targetType,
            [AllowNull] object parameter,
            CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
