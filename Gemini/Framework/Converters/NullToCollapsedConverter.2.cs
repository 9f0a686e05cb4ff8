/*
 * One-way converter that yields Visibility.Collapsed for null or an empty string and
 * Visibility.Visible for everything else.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Gemini.Framework.Converters
{
	public class NullToCollapsedConverter : IValueConverter
	{
		public object Convert(object value, Type targetType,
			object parameter, CultureInfo culture)
		{
			// value is not guarded here, because null is a valid input that maps to Collapsed.
			if (targetType == null ) throw new ArgumentNullException("targetType", "[NullGuard] targetType is null.");
			if (culture == null ) throw new ArgumentNullException("culture", "[NullGuard] culture is null.");
			// Only null and "" collapse: a whitespace string such as " ", false or 0 all give
			// Visible.
			if (value == null ||
				value is string &&
				string.IsNullOrEmpty((string)value))
			{
				return Visibility.Collapsed;
			}
			return Visibility.Visible;
		}

		public object ConvertBack(object value, Type targetType,
			object parameter, CultureInfo culture)
		{
			// Reverse conversion always fails: with a null argument it throws
			// ArgumentNullException, otherwise NotImplementedException.
			if (value == null ) throw new ArgumentNullException("value", "[NullGuard] value is null.");
			if (targetType == null ) throw new ArgumentNullException("targetType", "[NullGuard] targetType is null.");
			if (parameter == null ) throw new ArgumentNullException("parameter", "[NullGuard] parameter is null.");
			if (culture == null ) throw new ArgumentNullException("culture", "[NullGuard] culture is null.");
			throw new NotImplementedException();
		}
	}
}
