/*
 * Maps a bound boolean to one of two configurable Visibility values for one-way WPF bindings;
 * ConvertBack always throws NotSupportedException.
 */
using System.Windows;
using System.Windows.Data;
using NullGuard;

namespace Gemini.Framework.Converters;

public class ConfigurableBoolToVisibilityConverter : IValueConverter
{
	#region Properties

	public Visibility VisibilityIfTrue { get; set; } = Visibility.Visible;

	public Visibility VisibilityIfFalse { get; set; } = Visibility.Collapsed;

	#endregion


	#region Methods

	public object Convert([DisallowNull] object value, [DisallowNull] Type targetType, object? parameter, [DisallowNull] System.Globalization.CultureInfo culture)
	{
		// Any non-bool input, including null, yields Collapsed whatever VisibilityIfFalse is set
		// to, so a mistyped binding hides the element.
		if (value is not bool boolValue)
			return Visibility.Collapsed;

		return boolValue ? VisibilityIfTrue : VisibilityIfFalse;
	}

	public object ConvertBack([DisallowNull] object value, [DisallowNull] Type targetType, object? parameter, [DisallowNull] System.Globalization.CultureInfo culture)
	{
		throw new NotSupportedException();
	}

	#endregion
}
