/*
 * Returns Collapsed for a null bound value and Visible for every other value. Unlike
 * NullToCollapsedConverter, it has no special case for empty strings, and ConvertBack throws.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Util;
using NullGuard;
using System.Windows;

namespace Gemini.Framework.Converters
{
    [ValueConversion(typeof(object), typeof(Visibility))]
    [NullGuard(ValidationFlags.AllPublic)]
    public class NullToVisibilityConverter : IValueConverter
    {
        public object Convert(
            [AllowNull] object value,
            Type targetType,
            [AllowNull] object parameter,
            CultureInfo culture)
        {
            if (value == null)
                return Visibility.Collapsed;
            
            return Visibility.Visible;
        }

        public object ConvertBack(
            object value,
            Type targetType,
            object parameter,
            CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
