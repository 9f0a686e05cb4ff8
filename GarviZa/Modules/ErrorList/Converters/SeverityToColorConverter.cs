using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;
using GarviZa.Data.Validation;

namespace GarviZa.Modules.ErrorList.Converters;

/// <summary>
/// Maps a validation severity to a brush for the error list. Info is shown in the info brush, and any unknown
/// value or non-severity input falls back to the error brush. That way an unexpected value still
/// draws attention instead of rendering blank.
/// </summary>
public class SeverityToColorConverter : IValueConverter
{
    /// <summary>
    /// These are public fields, not properties, so they can't be bound or change-notified. Set them
    /// in XAML or code before the converter is first used.
    /// </summary>
    public Brush ErrorBrush = new SolidColorBrush(Color.FromRgb(216, 17, 17));
    public Brush WarningBrush = new SolidColorBrush(Colors.Orange);
    public Brush InfoBrush = new SolidColorBrush(Colors.DodgerBlue);

    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        if (value is ValidationErrorSeverity severity)
        {
            var brush = severity switch
            {
                ValidationErrorSeverity.Info => InfoBrush,
                ValidationErrorSeverity.Warning => WarningBrush,
                ValidationErrorSeverity.Error => ErrorBrush,
                _ => ErrorBrush
            };

            return brush;
        }
	    
        return ErrorBrush;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotImplementedException();
    }
}
