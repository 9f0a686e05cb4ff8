/*
 * One-way value converter that negates a boolean.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Gemini.Framework.Converters
{
	public class InvertConverter : IValueConverter
	{
		public object Convert(object value, Type targetType,
			object parameter, CultureInfo culture)
		{
			if (value == null ) throw new ArgumentNullException("value", "[NullGuard] value is null.");
			if (targetType == null ) throw new ArgumentNullException("targetType", "[NullGuard] targetType is null.");
			if (culture == null ) throw new ArgumentNullException("culture", "[NullGuard] culture is null.");
			// Any non-bool value, such as a nullable bool's underlying null or an int, gives false
			// rather than an inverted value. A null value has already thrown ArgumentNullException
			// above.
			if (value is bool)
				return !(bool)value;
			return false;
		}

		public object ConvertBack(object value, Type targetType,
			object parameter, CultureInfo culture)
		{
			if (value == null ) throw new ArgumentNullException("value", "[NullGuard] value is null.");
			if (targetType == null ) throw new ArgumentNullException("targetType", "[NullGuard] targetType is null.");
			if (culture == null ) throw new ArgumentNullException("culture", "[NullGuard] culture is null.");
			// Throws after the null checks, so a two-way binding using this converter cannot push
			// a value back to its source.
			throw new NotImplementedException();
		}
	}
}
