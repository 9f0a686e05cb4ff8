/*
 * Picks a brush for each MessageDialogType so a dialog can be tinted by its kind. The brushes are
 * public fields that can be swapped per converter instance, and ConvertBack is not supported.
 */
using System.Windows.Data;
using System.Windows.Media;
using NullGuard;

namespace Gemini.Framework.Dialogs.Converters;

public class MessageDialogTypeToColorConverter : IValueConverter
{
	#region Properties

	/// <summary>
	/// Each converter instance builds its own brushes at construction; being fields rather than
	/// properties, replacements are made from code and raise no change notification.
	/// </summary>
	public Brush ErrorBrush = new SolidColorBrush(Colors.Red);
	public Brush WarningBrush = new SolidColorBrush(Colors.Orange);
	public Brush InfoBrush = new SolidColorBrush(Colors.DodgerBlue);
	public Brush SuccessBrush = new SolidColorBrush(Colors.ForestGreen);

	#endregion


	#region Methods

	public object Convert([DisallowNull] object value, [DisallowNull] Type targetType, object? parameter, [DisallowNull] System.Globalization.CultureInfo culture)
	{
		if (value is MessageDialogType messageType)
			switch (messageType)
			{
				case MessageDialogType.Error:
					return ErrorBrush;
				case MessageDialogType.Warning:
					return WarningBrush;
				case MessageDialogType.Info:
					return InfoBrush;
				// Question has no brush of its own and shares InfoBrush, as do enum values outside
				// the listed cases.
				case MessageDialogType.Question:
					return InfoBrush;
				case MessageDialogType.Success:
					return SuccessBrush;
				default:
					return InfoBrush;
			}

		return ErrorBrush;                          // note: this is a potential null, but it will not happen anyway, if incorrect type was supplied, then it's Error after all
	}

	public object ConvertBack([DisallowNull] object value, [DisallowNull] Type targetType, object? parameter, [DisallowNull] System.Globalization.CultureInfo culture)
	{
		throw new NotSupportedException();
	}

	#endregion
}
