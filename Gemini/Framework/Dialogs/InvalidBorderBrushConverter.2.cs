/*
 * WPF value converter that maps a validity flag to a border brush for highlighting invalid input.
 * Convert returns IsInvalidBrush, red by default, only when the bound value is a boxed true. It
 * returns IsValidBrush, transparent by default, for false or any non-bool value. Both brushes can
 * be replaced, for example from XAML, but never set to null. The conversion is one-way:
 * ConvertBack always throws.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

namespace Gemini.Framework.Dialogs
{
	public class InvalidBorderBrushConverter : IValueConverter
	{
		public SolidColorBrush IsInvalidBrush
		{
			get => _isInvalidBrush ??
				   throw new InvalidOperationException(
					   "[NullGuard] Return value of property 'System.Windows.Media.SolidColorBrush Gemini.Framework.Dialogs.InvalidBorderBrushConverter::IsInvalidBrush()' is null.");
			set => _isInvalidBrush = value ??
									 throw new ArgumentNullException(nameof(value),
										 "[NullGuard] Cannot set the value of property 'System.Windows.Media.SolidColorBrush Gemini.Framework.Dialogs.InvalidBorderBrushConverter::IsInvalidBrush()' to null.");
		}

		public SolidColorBrush IsValidBrush
		{
			get => _isValidBrush ??
				   throw new InvalidOperationException(
					   "[NullGuard] Return value of property 'System.Windows.Media.SolidColorBrush Gemini.Framework.Dialogs.InvalidBorderBrushConverter::IsValidBrush()' is null.");
			set => _isValidBrush = value ??
								   throw new ArgumentNullException(nameof(value),
									   "[NullGuard] Cannot set the value of property 'System.Windows.Media.SolidColorBrush Gemini.Framework.Dialogs.InvalidBorderBrushConverter::IsValidBrush()' to null.");
		}

		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// A null bound value throws instead of falling back to the valid brush, so the binding
			// source must always supply a value.
			if (value == null)
				throw new ArgumentNullException(nameof(value), "[NullGuard] value is null.");
			if (targetType == null)
				throw new ArgumentNullException(nameof(targetType), "[NullGuard] targetType is null.");
			if (culture == null)
				throw new ArgumentNullException(nameof(culture), "[NullGuard] culture is null.");

			// Example: true gives the red brush, while false or the string "true" gives the
			// transparent one.
			var result = value is bool && (bool) value
				? IsInvalidBrush
				: IsValidBrush;

			return result ??
				   throw new InvalidOperationException(
					   "[NullGuard] Return value of method 'System.Object Gemini.Framework.Dialogs.InvalidBorderBrushConverter::Convert(System.Object,System.Type,System.Object,System.Globalization.CultureInfo)' is null.");
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (value == null)
				throw new ArgumentNullException(nameof(value), "[NullGuard] value is null.");
			if (targetType == null)
				throw new ArgumentNullException(nameof(targetType), "[NullGuard] targetType is null.");
			if (culture == null)
				throw new ArgumentNullException(nameof(culture), "[NullGuard] culture is null.");

			// Reached after the null checks; every back-conversion attempt ends here.
			throw new NotSupportedException();
		}

		/// <summary>
		/// Defaults used until a setter replaces them.
		/// </summary>
		private SolidColorBrush? _isInvalidBrush = new(Colors.Red);
		private SolidColorBrush? _isValidBrush = new(Colors.Transparent);
	}
}
