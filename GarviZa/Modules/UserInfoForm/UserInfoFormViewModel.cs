/*
 * Runs as a startup task that makes sure a user name and company are set. OnStartup loads both
 * values from settings and, if they already pass validation, finishes without showing anything.
 * Otherwise it points the inspector at the values and shows this dialog, which offers a single OK
 * button. Clicking it saves and closes only once the values validate, so the dialog cannot be
 * dismissed through OK while either field fails.
 */
using Gemini;
using Gemini.Framework.Dialogs;
using Gemini.Framework.Inspector;
using NullGuard;
using GarviZa.Modules.SettingsEditor;
using System;
using System.Threading.Tasks;
using System.Windows;
using CancellationToken = System.Threading.CancellationToken;

// ReSharper disable ArgumentsStyleLiteral

namespace GarviZa.Modules.UserInfoForm
{
    public class UserInfoFormViewModel : DialogBase, IUserInfoForm, IStartupTask
    {
        private readonly IDialogManager   _dialogManager;
        private readonly ISettingsManager _settingsManager;
        private UserProfileValues? _values;

        public InspectorViewModel Inspector { get; } = new InspectorViewModel
        {
            ValidateManually = true
        };

        public UserInfoFormViewModel(IDialogManager dialogManager, ISettingsManager settingsManager)
        {
            _dialogManager   = dialogManager  ?? throw new System.ArgumentNullException(nameof(dialogManager));
            _settingsManager = settingsManager ?? throw new System.ArgumentNullException(nameof(settingsManager));

            // OK is the only button added, so every click goes through the validity check below.
            BottomButtons.Add(new OkButton());
        }

        protected override async Task<bool> ButtonClickedHandlerAsync(DialogButtonBase button)
        {
            // _values is assigned in OnStartup, which must run before any button click reaches
            // this handler.
            if (_values!.Invalid)
            {
                // Returning false here skips both Save and the base handler while validation still
                // reports an error.
                return false;
            }

            _values.Save();

            return await base.ButtonClickedHandlerAsync(button);
        }

        public Task OnStartup(
            string?                          []args,
            IProgress<string> progress)
        {
            // Fresh values are read from settings on every startup, replacing any earlier
            // instance.
            _values = new UserProfileValues(_settingsManager);

            if (!_values.Invalid)
            {
                return Task.CompletedTask;
            }

            // Inspection is set up before the dialog is shown, so the form opens already filled
            // with the current values.
            Inspector.Inspect(_values);
            return _dialogManager.ShowDialogAsync(this);
        }
    }
}
