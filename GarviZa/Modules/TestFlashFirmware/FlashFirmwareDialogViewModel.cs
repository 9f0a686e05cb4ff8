/*
 * Dialog view model holding a nullable file path that raises a change notification only when the
 * value differs under ordinal comparison.
 */
using System;
using Gemini.Framework.Dialogs;
using NullGuard;

namespace GarviZa.Modules.TestFlashFirmware
{
	public class FlashFirmwareDialogViewModel : DialogBase
	{
		private string _filePath;

		[AllowNull]
		public string FilePath {
			get => _filePath;
			set {
				if (string.Equals(_filePath, value, StringComparison.Ordinal))
					return;
				_filePath = value;
				OnPropertyChanged(nameof(FilePath));
			}
		}
	}
}
