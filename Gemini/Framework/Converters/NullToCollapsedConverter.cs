/*
 * Hides an element when the bound value is null or an empty string, and shows it for anything
 * else, including values that are not strings. The attribute declares string input, but the code
 * accepts any object, and ConvertBack throws.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Util;
using NullGuard;
using System.Windows;

namespace Gemini.Framework.Converters
{
    [ValueConversion(typeof(string), typeof(Visibility))]
    [NullGuard(ValidationFlags.AllPublic)]
    public class NullToCollapsedConverter : IValueConverter
    {
        public object Convert(
            [AllowNull] object value,
            Type targetType,
            [AllowNull] object parameter,
            CultureInfo culture)
        {
            if (value == null)
                return Visibility.Collapsed;

            if (value is string text && string.IsNullOrEmpty(text))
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
