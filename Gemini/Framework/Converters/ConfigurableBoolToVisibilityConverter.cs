/*
 * Maps a bool to one of two configurable Visibility values for one-way bindings. False defaults to
 * Collapsed, and true defaults to Visible, the enum's default value.
 */
using System;
using System.Globalization;
using Util;
using NullGuard;
using System.Windows;
using System.Windows.Data;

namespace Gemini.Framework.Converters
{
    [ValueConversion(typeof(bool), typeof(Visibility))]
    [NullGuard(ValidationFlags.AllPublic)]
    public class ConfigurableBoolToVisibilityConverter : IValueConverter
    {
        public Visibility VisibilityIfFalse { get; set; } = Visibility.Collapsed;
        public Visibility VisibilityIfTrue { get; set; }

        public object Convert(
            object value,
            Type targetType,
            [AllowNull] object parameter,
            CultureInfo culture)
        {
            // Any non-bool input returns Collapsed, whatever VisibilityIfFalse is set to.
            if (!(value is bool))
                return Visibility.Collapsed;
            var shouldShow = (bool)value;

            return shouldShow ? VisibilityIfTrue : VisibilityIfFalse;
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
