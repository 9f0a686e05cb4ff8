/*
 * Extension helpers that build specific dialogs and hand them to the IDialogManager's
 * ShowResultDialogAsync or ShowDialogAsync, returning the task that completes with the dialog's
 * result. The file pickers turn FileDialogFilter arrays into one filter string and replace null
 * paths and extensions with empty strings before constructing LoadFileDialog or SaveFileDialog.
 * The Error, Warning, Info and Question helpers pass a fixed title and dialog type into the
 * general ShowMessage overload, which puts the first button ahead of the rest and builds a
 * MessageDialog. Every helper throws ArgumentNullException for a null manager before any dialog is
 * created.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Gemini.Framework.Localization;
using Execute = Caliburn.Micro.Execute;

namespace Gemini.Framework.Dialogs
{
    public static class DialogManagerExtensions
    {
        /// <summary>
        /// Shorthand that shows every file: the single filter ("All files", "*") formats as "All
        /// files|*.*", and no default extension is set.
        /// </summary>
        public static Task<FileDialogResult> ShowLoadFileDialog(
            this IDialogManager dialogManager,
            string initialDirectory = null)
        {
            if (dialogManager == null)
                throw new ArgumentNullException("dialogManager");

            return dialogManager.ShowLoadFileDialog(initialDirectory, "", new FileDialogFilter("All files", "*"));
        }

        public static Task<FileDialogResult> ShowLoadFileDialog(
            this IDialogManager dialogManager,
            string initialDirectory = null,
            string fileExtensionWithoutDot = null,
            params FileDialogFilter[] filters)
        {
            if (dialogManager == null)
                throw new ArgumentNullException("dialogManager");
            if (filters == null)
                throw new ArgumentNullException("filters");

            // Null arguments become empty strings, so LoadFileDialog always receives non-null
            // values here.
            if (initialDirectory == null)
                initialDirectory = "";
            if (fileExtensionWithoutDot == null)
                fileExtensionWithoutDot = "";

            // Each filter's ToString gives "Description|*.ext", so joining with "|" yields the
            // combined filter string; e.g. ("Text", "txt") and ("All", "*") become
            // "Text|*.txt|All|*.*". An empty array gives an empty string.
            var filtersString = string.Join("|", filters);

            return dialogManager.ShowResultDialogAsync<FileDialogResult>(
                new LoadFileDialog(initialDirectory, fileExtensionWithoutDot, filtersString));
        }

        public static Task<FileDialogResult> ShowSaveFileDialog(
            this IDialogManager dialogManager,
            string initialDirectory = null,
            string fileName = null,
            string fileExtensionWithoutDot = null,
            params FileDialogFilter[] filters)
        {
            if (dialogManager == null)
                throw new ArgumentNullException("dialogManager");
            if (filters == null)
                throw new ArgumentNullException("filters");

            // SaveFileDialog passes its values to the native dialog without its own null handling,
            // so this replacement is what keeps them non-null.
            if (initialDirectory == null)
                initialDirectory = "";
            if (fileExtensionWithoutDot == null)
                fileExtensionWithoutDot = "";
            if (fileName == null)
                fileName = "";

            // Same joining as the load picker; filters are listed in array order.
            var filtersString = string.Join("|", filters);

            return dialogManager.ShowResultDialogAsync<FileDialogResult>(
                new SaveFileDialog(initialDirectory, fileName, fileExtensionWithoutDot, filtersString));
        }

        /// <summary>
        /// Unlike the file pickers, a null directory is rejected here instead of being replaced.
        /// </summary>
        public static Task<FolderDialogResult> ShowFolderBrowserDialog(
            this IDialogManager dialogManager,
            string initialDirectory)
        {
            if (dialogManager == null)
                throw new ArgumentNullException("dialogManager");
            if (initialDirectory == null)
                throw new ArgumentNullException("initialDirectory");

            return dialogManager.ShowResultDialogAsync<FolderDialogResult>(
                new SelectFolderDialog(initialDirectory));
        }

        /// <summary>
        /// Builds a message dialog from an enum type: the message is the type's display name from
        /// ResourceCache.Global, and each enum value gets one bottom button.
        /// </summary>
        public static async Task<MessageDialogResult<TEnum>> ShowMessage<TEnum>(this IDialogManager dialogManager)
            where TEnum : struct, Enum
        {
            if (dialogManager == null)
                throw new ArgumentNullException("dialogManager");

            var dialogType = typeof(TEnum);
            var dialog = new MessageDialog<TEnum>
                {
                    Message = ResourceCache.Global.GetTypeDisplayName(dialogType),
                };

            // Enum.GetValues returns values sorted by their underlying numeric value, so the
            // buttons appear in that order rather than in declaration order.
            var enumValues = Enum.GetValues(dialogType).Cast<TEnum>();

            foreach (var enumValue in enumValues)
                dialog.BottomButtons.Add(new EnumButton<TEnum>(enumValue));

            return await dialogManager.ShowResultDialogAsync<MessageDialogResult<TEnum>>(dialog);
        }

        /// <summary>
        /// button1 defaults to OK, so ShowErrorMessage(text) shows a single OK button under the
        /// title "Error"; any extra buttons follow in the order given.
        /// </summary>
        public static Task<MessageDialogResult<DefaultButtonType>> ShowErrorMessage(
            this IDialogManager dialogManager, string message, DefaultButtonType button1 = DefaultButtonType.OK,
            params DefaultButtonType[] buttons)
        {
            if (dialogManager == null)
                throw new ArgumentNullException("dialogManager");
            if (message == null)
                throw new ArgumentNullException("message");
            if (buttons == null)
                throw new ArgumentNullException("buttons");

            return dialogManager.ShowMessage("Error", message, MessageDialogType.Error, button1, buttons);
        }

        /// <summary>
        /// button1 has no default here or in ShowQuestion, so callers must name at least one
        /// button.
        /// </summary>
        public static Task<MessageDialogResult<DefaultButtonType>> ShowWarningMessage(
            this IDialogManager dialogManager, string message, DefaultButtonType button1,
            params DefaultButtonType[] buttons)
        {
            if (dialogManager == null)
                throw new ArgumentNullException("dialogManager");
            if (message == null)
                throw new ArgumentNullException("message");
            if (buttons == null)
                throw new ArgumentNullException("buttons");

            return dialogManager.ShowMessage("Warning", message, MessageDialogType.Warning, button1, buttons);
        }

        public static Task<MessageDialogResult<DefaultButtonType>> ShowInfoMessage(
            this IDialogManager dialogManager, string message, DefaultButtonType button1 = DefaultButtonType.OK,
            params DefaultButtonType[] buttons)
        {
            if (dialogManager == null)
                throw new ArgumentNullException("dialogManager");
            if (message == null)
                throw new ArgumentNullException("message");
            if (buttons == null)
                throw new ArgumentNullException("buttons");

            return dialogManager.ShowMessage("Info", message, MessageDialogType.Info, button1, buttons);
        }

        public static Task<MessageDialogResult<DefaultButtonType>> ShowQuestion(
            this IDialogManager dialogManager, string question, DefaultButtonType button1,
            params DefaultButtonType[] buttons)
        {
            if (dialogManager == null)
                throw new ArgumentNullException("dialogManager");
            if (question == null)
                throw new ArgumentNullException("question");
            if (buttons == null)
                throw new ArgumentNullException("buttons");

            // Questions get an empty title rather than a caption word.
            return dialogManager.ShowMessage("", question, MessageDialogType.Question, button1, buttons);
        }

        public static Task<MessageDialogResult<DefaultButtonType>> ShowMessage(
            this IDialogManager dialogManager, string title, string message, MessageDialogType type,
            DefaultButtonType button1, params DefaultButtonType[] buttons)
        {
            if (dialogManager == null)
                throw new ArgumentNullException("dialogManager");
            if (title == null)
                throw new ArgumentNullException("title");
            if (message == null)
                throw new ArgumentNullException("message");
            if (buttons == null)
                throw new ArgumentNullException("buttons");

            // Puts button1 first and copies the params array after it; e.g. button1 = Yes and
            // buttons = [No, Cancel] give [Yes, No, Cancel]. With no extra buttons the array holds
            // only button1.
            DefaultButtonType[] allButtons = new DefaultButtonType[buttons.Length + 1];
            allButtons[0] = button1;
            buttons.CopyTo(allButtons, 1);

            var dialog = new MessageDialog<DefaultButtonType>(allButtons)
            {
                DisplayName = title,
                Message = message,
                Type = type
            };
            return dialogManager.ShowResultDialogAsync<MessageDialogResult<DefaultButtonType>>(dialog);
        }

        /// <summary>
        /// Starts showing progress dialog asynchronously.
        /// </summary>
        public static IProgressDialogController StartProgressDialogAsync(this IDialogManager dialogManager)
        {
            // The ProgressDialog itself is returned as the IProgressDialogController, so the
            // caller gets it while the dialog is still showing.
            if (dialogManager == null)
                throw new ArgumentNullException("dialogManager");

            ProgressDialog dialog = new ProgressDialog();
            // ShowDialogAsync starts displaying the dialog; this method does not wait for it to
            // close.
            Task task = dialogManager.ShowDialogAsync(dialog);

            // The show task is awaited inside a UI-thread callback instead of being returned, so
            // this method hands back the controller at once without blocking on the dialog.
            Execute.OnUIThreadAsync(async () =>
                {
                    await task;
                });

            return dialog;
        }

        public static Task<PasswordDialogResult> ShowEnterPasswordDialog(this IDialogManager dialogManager)
        {
            if (dialogManager == null)
                throw new ArgumentNullException("dialogManager");

            var dialog = new PasswordDialog();

            return dialogManager.ShowResultDialogAsync<PasswordDialogResult>(dialog);
        }
    }
}
