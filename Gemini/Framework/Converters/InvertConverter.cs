/*
 * Negates a bound bool for one-way bindings; any input that is not a bool maps to false.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Util;
using NullGuard;

namespace Gemini.Framework.Converters
{
    [ValueConversion(typeof(bool), typeof(bool))]
    [NullGuard(ValidationFlags.AllPublic)]
    public class InvertConverter : IValueConverter
    {
        public object Convert(
            object value,
            Type targetType,
            [AllowNull] object parameter,
            CultureInfo culture)
        {
            bool result;
            // A type test rather than a direct cast means an unexpected value returns false
            // instead of throwing.
            if (value is bool)
            {
                var boolValue = (bool)value;
                result = !boolValue;
            }
            else
            {
                result = false;
            }
            return result;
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
