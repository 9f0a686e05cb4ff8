/*
 * Passes a bound value through unchanged but turns null into DependencyProperty.UnsetValue. That
 * makes WPF use the binding's FallbackValue if one is set, or otherwise the target property's
 * default value.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Util;
using NullGuard;
using System.Windows;

namespace Gemini.Framework.Converters
{
    [ValueConversion(typeof(object), typeof(object))]
    [NullGuard(ValidationFlags.AllPublic)]
    public class NullableValueConverter : IValueConverter
    {
        public object Convert(
            [AllowNull] object value,
            Type targetType,
            [AllowNull] object parameter,
            CultureInfo culture)
        {
            if (value == null)
                return DependencyProperty.UnsetValue;

            return value;
        }

        public object ConvertBack(
            object value,
            Type targetType,
            [AllowNull] object parameter,
            CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
