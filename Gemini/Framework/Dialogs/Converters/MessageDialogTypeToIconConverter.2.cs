/*
 * Maps a MessageDialogType to an icon from Icons for a dialog header. Unlisted enum values and any
 * non-MessageDialogType input, including null, give null, so the bound target shows no icon.
 */
using System.Windows.Data;
using NullGuard;
using Util;

namespace Gemini.Framework.Dialogs.Converters;

public class MessageDialogTypeToIconConverter : IValueConverter
{
	#region Methods

	public object? Convert(object? value, [DisallowNull] Type targetType, object? parameter, [DisallowNull] System.Globalization.CultureInfo culture)
	{
		if (value is MessageDialogType messageType)
			return messageType switch
			{
				MessageDialogType.Error => Icons.Error,
				MessageDialogType.Warning => Icons.Warning,
				MessageDialogType.Info => Icons.Info,
				MessageDialogType.Question => Icons.Question,
				MessageDialogType.Success => Icons.CheckMark,
				_ => null,
			};

		return null;
	}

	public object ConvertBack([DisallowNull] object value, [DisallowNull] Type targetType, object? parameter, [DisallowNull] System.Globalization.CultureInfo culture)
	{
		throw new NotSupportedException();
	}

	#endregion
}
