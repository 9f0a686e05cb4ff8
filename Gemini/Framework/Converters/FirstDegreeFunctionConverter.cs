/*
 * Applies y = slope · x + B to a bound number. The slope is the converter parameter when it
 * converts to double, and A otherwise. ConvertBack inverts this as (y − B) / slope.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Util;
using NullGuard;

namespace Gemini.Framework.Converters
{
    [ValueConversion(typeof(double), typeof(object))]
    [NullGuard(ValidationFlags.AllPublic)]
    public class FirstDegreeFunctionConverter : IValueConverter
    {
        public double A { get; set; }
        public double B { get; set; }

        public object Convert(
            object value,
            Type targetType,
            [AllowNull] object parameter,
            CultureInfo culture)
        {
            // Example: with A 2, B 1, no parameter and value 3, the result is 7; with parameter
            // 0.5 the slope becomes 0.5 and the result 2.5.
            var param = GetDoubleValue(parameter, defaultValue: A);
            var x = GetDoubleValue(value);

            return param * x + B;
        }

        public object ConvertBack(
            object value,
            Type targetType,
            [AllowNull] object parameter,
            CultureInfo culture)
        {
            var param = GetDoubleValue(parameter, defaultValue: A);

            return (GetDoubleValue(value) - B) / param;
        }

        /// <summary>
        /// Null input, or input that System.Convert cannot turn into a double, yields the fallback.
        /// So a bad value becomes 0, and a bad parameter falls back to A.
        /// </summary>
        private double GetDoubleValue(object parameter, double defaultValue = 0)
        {
            if (parameter != null)
            {
                try
                {
                    return System.Convert.ToDouble(parameter);
                }
                catch (Exception)
                {
                    return defaultValue;
                }
            }
            
            return defaultValue;
        }
    }
}
