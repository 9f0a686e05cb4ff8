/*
 * Maps a MessageDialogType to the matching icon from Icons for WPF bindings, with Success using
 * the check mark. An enum value not listed, null, or input of another type makes the binding
 * receive null.
 */
using System;
using System.Globalization;
using NullGuard;
using System.Windows.Data;
using ELROLIA.Common.Framework;

namespace Gemini.Framework.Dialogs.Converters;

public class MessageDialogTypeToIconConverter : IValueConverter
{
	public object? Convert([AllowNull] object value, Type targetType, [AllowNull] object parameter, CultureInfo culture)
	{
		if(value is MessageDialogType messageDialogType)
		{
			return messageDialogType switch
			{
				MessageDialogType.Error => Icons.Error,
				MessageDialogType.Warning => Icons.Warning,
				MessageDialogType.Info => Icons.Info,
				MessageDialogType.Question => Icons.Question,
				MessageDialogType.Success => Icons.CheckMark,
				_ => (string?) null,
			};
		}

		return null;
	}

	public object? ConvertBack(object value, Type targetType, [AllowNull] object parameter, CultureInfo culture)
	{
		throw new NotImplementedException();
	}
}
