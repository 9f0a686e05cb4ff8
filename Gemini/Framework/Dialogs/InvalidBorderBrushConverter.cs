/*
 * Converts a boolean flag into a border brush for binding. True selects the invalid brush, red by
 * default, and anything else selects the valid brush, transparent by default. Both brushes can be
 * replaced but never set to null, and conversion works in one direction only.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;
using JetBrains.Annotations;

namespace Gemini.Framework.Dialogs
{
	public class InvalidBorderBrushConverter : IValueConverter
	{
		private SolidColorBrush _isInvalidBrush = new SolidColorBrush(Colors.Red);
		private SolidColorBrush _isValidBrush = new SolidColorBrush(Colors.Transparent);

		public SolidColorBrush IsInvalidBrush
		{
			get => _isInvalidBrush;
			set
			{
				if (value == null) throw new ArgumentNullException("value");
				_isInvalidBrush = value;
			}
		}

		public SolidColorBrush IsValidBrush
		{
			get => _isValidBrush;
			set
			{
				if (value == null) throw new ArgumentNullException("value");
				_isValidBrush = value;
			}
		}

		public object Convert([NotNull] object value, [NotNull] Type targetType, object parameter, [NotNull] CultureInfo culture)
		{
			if (value == null) throw new ArgumentNullException("value");
			if (targetType == null) throw new ArgumentNullException("targetType");
			if (culture == null) throw new ArgumentNullException("culture");

			// Non-boolean values fall through to the valid brush, so only an actual true marks the
			// input invalid.
			if (value is bool && (bool)value)
				return IsInvalidBrush;
			return IsValidBrush;
		}

		/// <summary>
		/// The argument checks run first, so null arguments throw ArgumentNullException before the
		/// NotSupportedException is reached.
		/// </summary>
		public object ConvertBack([NotNull] object value, [NotNull] Type targetType, object parameter, [NotNull] CultureInfo culture)
		{
			if (value == null) throw new ArgumentNullException("value");
			if (targetType == null) throw new ArgumentNullException("targetType");
			if (culture == null) throw new ArgumentNullException("culture");

			throw new NotSupportedException();
		}
	}
}
