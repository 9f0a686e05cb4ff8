/*
 * Passes a binding value through unchanged.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Gemini.Framework.Converters
{
	public class NullableValueConverter : IValueConverter
	{
		public object Convert(object value, Type targetType,
			object parameter, CultureInfo culture)
		{
			// A null value throws ArgumentNullException here, so callers get either an exception
			// or the same object back.
			if (value == null ) throw new ArgumentNullException("value", "[NullGuard] value is null.");
			if (targetType == null ) throw new ArgumentNullException("targetType", "[NullGuard] targetType is null.");
			if (culture == null ) throw new ArgumentNullException("culture", "[NullGuard] culture is null.");
			if (value == null)
				return DependencyProperty.UnsetValue;
			return value;
		}

		public object ConvertBack(object value, Type targetType,
			object parameter, CultureInfo culture)
		{
			if (value == null ) throw new ArgumentNullException("value", "[NullGuard] value is null.");
			if (targetType == null ) throw new ArgumentNullException("targetType", "[NullGuard] targetType is null.");
			if (culture == null ) throw new ArgumentNullException("culture", "[NullGuard] culture is null.");
			// Throws NotSupportedException after the guards, so this converter is one-way only.
			throw new NotSupportedException();
		}
	}
}
