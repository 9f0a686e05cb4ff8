/*
 * One-way WPF binding converter that maps a Severity value to a brush for display. Any value that
 * is not a Severity is drawn white.
 */
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

using Util;

namespace GarviZa.Modules.Communication;

public class SeverityToBrushConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        if (value is Severity type)
        {
            // Debug and any unlisted Severity value both map to White, so they look the same on
            // screen.
            return type switch
            {
                Severity.OK => Brushes.LimeGreen,
                Severity.Trace => Brushes.Aquamarine,
                Severity.Debug => Brushes.White,
                Severity.Info => Brushes.Yellow,
                Severity.Warn => Brushes.Orange,
                Severity.Error => Brushes.Red,
                _ => Brushes.White,
            };
        }
        else
        {
            return Brushes.White;
        }
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        // Conversion back is not supported, so this converter only works in one-way bindings.
        throw new NotSupportedException();
    }
}
