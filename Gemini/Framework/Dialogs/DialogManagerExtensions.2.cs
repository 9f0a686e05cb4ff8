/*
 * Extension methods on IDialogManager that build file, folder, message, progress and password
 * dialogs and hand each one to the manager to show. The file dialogs turn FileDialogFilter records
 * into one pipe-separated filter string. The message helpers put a required first button ahead of
 * any extra buttons. The error, warning, info and question variants all go through the general
 * ShowMessage with a fixed title and dialog type. Most methods return the manager's task without
 * awaiting it, so the caller awaits the user's choice. The progress helper instead starts its
 * dialog and returns the dialog at once, so the caller can work with it while it is open.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Util;

namespace Gemini.Framework.Dialogs
{
    public static class DialogManagerExtensions
    {
        /// <summary>
        /// Shortcut that offers a single filter whose extension "*" becomes the pattern "*.*". It
        /// passes an empty default extension and forwards to the overload that takes filters.
        /// </summary>
        public static Task<FileDialogResult> ShowLoadFileDialog(this IDialogManager dialogManager,
            string initialDirectory = null)
        {
            if (dialogManager == null) throw new ArgumentNullException(nameof(dialogManager));
            return dialogManager.ShowLoadFileDialog(initialDirectory, "", new FileDialogFilter("All files", "*"));
        }

        public static Task<FileDialogResult> ShowLoadFileDialog(this IDialogManager dialogManager,
            string? initialDirectory = null,
            string? fileExtensionWithoutDot = null,
            params FileDialogFilter[] filters)
        {
            if (dialogManager == null) throw new ArgumentNullException(nameof(dialogManager));
            if (filters == null) throw new ArgumentNullException(nameof(filters));
            // Nulls become empty strings, so LoadFileDialog always receives strings here.
            initialDirectory ??= "";
            fileExtensionWithoutDot ??= "";
            // Join uses each filter's ToString, so the filters ("Text", "txt") and ("All files",
            // "*") give "Text|*.txt|All files|*.*". An empty filters array gives an empty filter
            // string.
            var filterStr = string.Join("|", filters);
            return dialogManager.ShowResultDialogAsync<FileDialogResult>(
                new LoadFileDialog(initialDirectory, fileExtensionWithoutDot, filterStr));
        }

        public static Task<FileDialogResult> ShowSaveFileDialog(this IDialogManager dialogManager,
            string? initialDirectory = null,
            string? fileName = null,
            string? fileExtensionWithoutDot = null,
            params FileDialogFilter[] filters)
        {
            if (dialogManager == null) throw new ArgumentNullException(nameof(dialogManager));
            if (filters == null) throw new ArgumentNullException(nameof(filters));
            initialDirectory ??= "";
            fileExtensionWithoutDot ??= "";
            // SaveFileDialog's constructor rejects null, so these defaults must be applied before
            // it is built.
            fileName ??= "";

            var filterStr = string.Join("|", filters);
            return dialogManager.ShowResultDialogAsync<FileDialogResult>(new SaveFileDialog(initialDirectory, fileName,
                fileExtensionWithoutDot, filterStr));
        }

        public static Task<FolderDialogResult> ShowFolderBrowserDialog(this IDialogManager dialogManager,
            string initialDirectory)
        {
            if (dialogManager == null) throw new ArgumentNullException(nameof(dialogManager));
            // Unlike the file dialogs, a null directory is rejected here rather than replaced with
            // an empty string.
            if (initialDirectory == null) throw new ArgumentNullException(nameof(initialDirectory));
            return dialogManager.ShowResultDialogAsync<FolderDialogResult>(new SelectFolderDialog(initialDirectory));
        }

        /// <summary>
        /// Offers every value of TEnum as a button, and the result carries the value the user
        /// picked.
        /// </summary>
        public static async Task<MessageDialogResult<TEnum>> ShowMessage<TEnum>(this IDialogManager dialogManager)
            where TEnum : struct, Enum
        {
            if (dialogManager == null) throw new ArgumentNullException(nameof(dialogManager));
            var enumType = typeof(TEnum);
            MessageDialog<TEnum> confirmDialog = new MessageDialog<TEnum>();
            // The prompt text is the display name of the enum type itself, looked up in the global
            // resource cache. No title is set on this dialog.
            confirmDialog.Message =
                Framework.Localization.ResourceCache.Global.GetTypeDisplayName(enumType);

            var values = Enum.GetValues(enumType);
            // Adds one EnumButton per enum value, in the order Enum.GetValues returns them.
            foreach (TEnum value in values.Cast<TEnum>()) 
            {
                confirmDialog.BottomButtons.Add(new EnumButton<TEnum>(value));
            }

            var res = await dialogManager.ShowResultDialogAsync<MessageDialogResult<TEnum>>(confirmDialog);
            return res;
        }

        /// <summary>
        /// The separate button1 parameter makes at least one button mandatory, and the params array
        /// holds the optional extras.
        /// </summary>
        public static Task<MessageDialogResult<DefaultButtonType>> ShowErrorMessage(this IDialogManager dialogManager,
            string message,
            DefaultButtonType button1, params DefaultButtonType[] buttons)
        {
            if (dialogManager == null) throw new ArgumentNullException(nameof(dialogManager));
            if (message == null) throw new ArgumentNullException(nameof(message));
            if (buttons == null) throw new ArgumentNullException(nameof(buttons));
            var res = dialogManager.ShowMessage("Error", message, MessageDialogType.Error, button1, buttons);
            return res;
        }

        public static Task<MessageDialogResult<DefaultButtonType>> ShowWarningMessage(
            this IDialogManager dialogManager, string message,
            DefaultButtonType button1, params DefaultButtonType[] buttons)
        {
            if (dialogManager == null) throw new ArgumentNullException(nameof(dialogManager));
            if (message == null) throw new ArgumentNullException(nameof(message));
            if (buttons == null) throw new ArgumentNullException(nameof(buttons));
            var res = dialogManager.ShowMessage("Warning", message, MessageDialogType.Warning, button1, buttons);
            return res;
        }

        public static Task<MessageDialogResult<DefaultButtonType>> ShowInfoMessage(this IDialogManager dialogManager,
            string message,
            DefaultButtonType button1, params DefaultButtonType[] buttons)
        {
            if (dialogManager == null) throw new ArgumentNullException(nameof(dialogManager));
            if (message == null) throw new ArgumentNullException(nameof(message));
            if (buttons == null) throw new ArgumentNullException(nameof(buttons));
            var res = dialogManager.ShowMessage("Info", message, MessageDialogType.Info, button1, buttons);
            return res;
        }

        public static Task<MessageDialogResult<DefaultButtonType>> ShowQuestion(this IDialogManager dialogManager,
            string question,
            DefaultButtonType button1, params DefaultButtonType[] buttons)
        {
            if (dialogManager == null) throw new ArgumentNullException(nameof(dialogManager));
            if (question == null) throw new ArgumentNullException(nameof(question));
            if (buttons == null) throw new ArgumentNullException(nameof(buttons));
            // Questions get an empty title, while the error, warning and info variants pass fixed
            // English titles.
            var res = dialogManager.ShowMessage("", question, MessageDialogType.Question, button1, buttons);
            return res;
        }

        public static Task<MessageDialogResult<DefaultButtonType>> ShowMessage(this IDialogManager dialogManager,
            string title,
            string message, MessageDialogType type, DefaultButtonType button1, params DefaultButtonType[] buttons)
        {
            if (dialogManager == null) throw new ArgumentNullException(nameof(dialogManager));
            if (title == null) throw new ArgumentNullException(nameof(title));
            if (message == null) throw new ArgumentNullException(nameof(message));
            if (buttons == null) throw new ArgumentNullException(nameof(buttons));
            // Merges button1 and the extras into one array with button1 first. With two extras the
            // array has three elements: button1 at index 0, then the extras at 1 and 2 in their
            // given order.
            DefaultButtonType[] allButtons = new DefaultButtonType[buttons.Length + 1];
            allButtons[0] = button1;
            buttons.CopyTo(allButtons, 1);
            var dialog = new MessageDialog<DefaultButtonType>(allButtons)
            {
                DisplayName = title,
                Message = message,
                Type = type,
            };

            // Not awaited here; the caller awaits this task to learn which button was chosen.
            var task = dialogManager.ShowResultDialogAsync<MessageDialogResult<DefaultButtonType>>(dialog);
            return task;
        }

        /// <summary>
        /// Returns no task. The dialog is started through ShowDialogAsync, and the dialog object
        /// itself is returned as the controller for the caller to use while it is shown.
        /// </summary>
        public static IProgressDialogController StartProgressDialogAsync(this IDialogManager dialogManager)
        {
            if (dialogManager == null) throw new ArgumentNullException(nameof(dialogManager));
            var dialog = new ProgressDialog();
            
            var task = dialogManager.ShowDialogAsync(dialog);
            // The show task is not awaited but handed to FireAndForgetSafeAsync, so this method
            // can return the dialog immediately.
            task.FireAndForgetSafeAsync();
            return dialog;
        }

        public static Task<PasswordDialogResult> ShowEnterPasswordDialog(this IDialogManager dialogManager)
        {
            if (dialogManager == null) throw new ArgumentNullException(nameof(dialogManager));
            var res = dialogManager.ShowResultDialogAsync<PasswordDialogResult>(new PasswordDialog());
            return res;
        }
    }
}
