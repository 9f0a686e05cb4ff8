/*
 * A one-way WPF binding converter that maps a validation severity to an icon for error-list rows.
 * Info, Warning and Error each get their own icon. Any other enum value, or input that is not a
 * severity, yields null, so no icon is drawn.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using GarviZa.Data.Validation;
using ELROLIA.Common.Framework;

namespace GarviZa.Modules.ErrorList.Converters;

public class SeverityToIconConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        if (value is ValidationErrorSeverity severity)
        {
            var icon = severity switch
            {
                ValidationErrorSeverity.Info => Icons.Info,
                ValidationErrorSeverity.Warning => Icons.Warning,
                ValidationErrorSeverity.Error => Icons.Error,
                _ => null
            };
            
            return icon;
        }
		
        return null;
    }

    /// <summary>
    /// Severity is only ever bound one way, so converting back throws.
    /// </summary>
    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotImplementedException();
    }
}
