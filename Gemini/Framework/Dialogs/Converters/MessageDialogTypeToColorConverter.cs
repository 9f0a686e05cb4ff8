/*
 * Turns a MessageDialogType into a brush for WPF bindings. It picks one of four public brush
 * fields, which callers or XAML can replace on each converter instance.
 */
using System;
using System.Globalization;
using NullGuard;
using System.Windows.Data;
using System.Windows.Media;

namespace Gemini.Framework.Dialogs.Converters;

public class MessageDialogTypeToColorConverter : IValueConverter
{
	public Brush ErrorBrush = new SolidColorBrush(Colors.Red);

	public Brush WarningBrush = new SolidColorBrush(Colors.Orange);

	public Brush InfoBrush = new SolidColorBrush(Colors.DodgerBlue);

	public Brush SuccessBrush = new SolidColorBrush(Colors.ForestGreen);

	public object Convert(object value, Type targetType, [AllowNull] object parameter, CultureInfo culture)
	{
		if(value is MessageDialogType messageDialogType)
		{
			switch (messageDialogType)
			{
				case MessageDialogType.Error:
					return ErrorBrush;

				case MessageDialogType.Warning:
					return WarningBrush;

				case MessageDialogType.Info:
					return InfoBrush;

				// Question has no brush of its own and shares the info colour, as does any enum
				// value not listed here.
				case MessageDialogType.Question:
					return InfoBrush;

				case MessageDialogType.Success:
					return SuccessBrush;

				default:
					return InfoBrush;
			}
		}
		else
		{
			// Null or any value that is not a MessageDialogType falls back to the error brush, not
			// the info brush.
			return ErrorBrush;
		}
	}

	public object ConvertBack(object value, Type targetType, [AllowNull] object parameter, CultureInfo culture)
	{
		throw new NotImplementedException();
	}
}
