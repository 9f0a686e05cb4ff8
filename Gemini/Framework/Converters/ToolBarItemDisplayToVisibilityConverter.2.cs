/*
 * One-way converter from a ToolBarItemDisplay value to a boxed bool.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Gemini.Framework.ToolBars;

namespace Gemini.Framework.Converters
{
	public class ToolBarItemDisplayToVisibilityConverter : IValueConverter
	{
		public object Convert(object value, Type targetType,
			object parameter, CultureInfo culture)
		{
			if (value == null ) throw new ArgumentNullException("value", "[NullGuard] value is null.");
			if (targetType == null ) throw new ArgumentNullException("targetType", "[NullGuard] targetType is null.");
			if (culture == null ) throw new ArgumentNullException("culture", "[NullGuard] culture is null.");
			// The cast unboxes value, so a value of another type throws InvalidCastException
			// before any case is tested.
			switch ((ToolBarItemDisplay)value)
			{
				// The result is a bool rather than a Visibility value: IconOnly gives false and
				// IconAndText gives true.
				case ToolBarItemDisplay.IconOnly: return false;
				case ToolBarItemDisplay.IconAndText: return true;
				// Any other value, for instance an undefined numeric cast to the enum, throws
				// ArgumentOutOfRangeException.
				default: throw new ArgumentOutOfRangeException();
			}
		}

		public object ConvertBack(object value, Type targetType,
			object parameter, CultureInfo culture)
		{
			if (value == null ) throw new ArgumentNullException("value", "[NullGuard] value is null.");
			if (targetType == null ) throw new ArgumentNullException("targetType", "[NullGuard] targetType is null.");
			if (culture == null ) throw new ArgumentNullException("culture", "[NullGuard] culture is null.");
			// Reverse conversion is not available; a two-way binding would throw here.
			throw new NotImplementedException();
		}
	}
}
