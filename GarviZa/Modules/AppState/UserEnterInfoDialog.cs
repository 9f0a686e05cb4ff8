/*
 * Collects a user's name, company and e-mail, requests an activation e-mail, and accepts the
 * activation code sent back. The constructor seeds the form from the stored activation info and
 * falls back to the general settings for name and company. Requesting a code copies the form into
 * that activation info, calls the SMAPI service, and then keeps the request button disabled for 30
 * seconds. A valid code is stored in the app state as a 64-bit number. Accepting or closing the
 * dialog is refused while the form has validation errors.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using Caliburn.Micro;
using Gemini.Framework.Dialogs;
using Gemini.Framework.Inspector;
using NullGuard;
using Protos.GarviZa;
using Protos.GarviZaWebApi;
using GarviZa.Services;
using Util.Inspection;
using Util.Inspection.Attributes;
using Resources = GarviZa.Properties.Resources;
// ReSharper disable ExplicitCallerInfoArgument

namespace GarviZa.Modules.AppState;

public class UserEnterInfoDialog : DialogBase
{
    private readonly IAppState _appState;
    private readonly IDialogManager _dialogManager;
    private readonly UserInfo _userInfoField = new();
    private readonly InspectorViewModel _userInfoInspector = new();
    private bool _canClose;
    private string? _activationCode;
    private bool _codeRequested;
    private bool _canClickRequestEmail = true;
    private bool _canClickValidateCode;
    private string _sendButtonText = "Request code";
    private CheckActivationCodeReply? _checkActivationReply;
    /// <summary>
    /// Same object as the app state's ActivationInfo, so edits made through this field persist in
    /// that state.
    /// </summary>
    private readonly ActivationInfo_DTO _activationInfo;

    public UserInfo UserInfoField =>
        _userInfoField;

    public InspectorViewModel UserInfoInspector =>
        _userInfoInspector;

    public string? ActivationCode
    {
        get => _activationCode;
        set
        {
            if (string.Equals(_activationCode, value, StringComparison.Ordinal))
            {
                return;
            }

            _activationCode = value;
            OnActivationCodeChanged();
            NotifyOfPropertyChange();
        }
    }

    /// <summary>
    /// The validate button is enabled only while the typed code passes the format check.
    /// </summary>
    private void OnActivationCodeChanged() =>
        CanClickValidateCode = IsValidActivationCode(ActivationCode);

    public bool CodeRequested
    {
        get => _codeRequested;
        set
        {
            if (_codeRequested == value)
            {
                return;
            }

            _codeRequested = value;
            NotifyOfPropertyChange();
        }
    }

    public bool CanClickRequestEmail
    {
        get => _canClickRequestEmail;
        set
        {
            if (_canClickRequestEmail == value)
            {
                return;
            }

            _canClickRequestEmail = value;
            NotifyOfPropertyChange();
        }
    }

    public bool CanClickValidateCode
    {
        get => _canClickValidateCode;
        set
        {
            if (_canClickValidateCode == value)
            {
                return;
            }

            _canClickValidateCode = value;
            NotifyOfPropertyChange();
        }
    }
    public string SendButtonText
    {
        get => _sendButtonText;
        set
        {
            if (string.Equals(_sendButtonText, value, StringComparison.Ordinal))
            {
                return;
            }

            _sendButtonText = value;
            NotifyOfPropertyChange();
        }
    }

    /// <summary>
    /// NullGuard's AllowNull lets this property hold null.
    /// </summary>
    [AllowNull]
    public CheckActivationCodeReply CheckActivationReply
    {
        get => _checkActivationReply;
        private set
        {
            if (Equals(_checkActivationReply, value))
            {
                return;
            }

            _checkActivationReply = value;
            NotifyOfPropertyChange();
        }
    }

    public UserEnterInfoDialog(IAppState appState, IDialogManager dialogManager)
    {
        if (appState is null)
        {
            throw new ArgumentNullException(nameof(appState));
        }

        if (dialogManager is null)
        {
            throw new ArgumentNullException(nameof(dialogManager));
        }

        _appState = appState;
        _dialogManager = dialogManager;

        AppState_DTO stateDto = _appState.State;
        // When the state has no activation record, this creates an empty one and stores it there,
        // so this field and _appState.State.ActivationInfo refer to one object.
        _activationInfo = stateDto.ActivationInfo
            ??= new ActivationInfo_DTO();

        // Fix user guid
        if (!Guid.TryParse(_activationInfo.UserGuid, out Guid guid))
        {
            // A stored GUID that is missing or cannot be parsed is replaced with a fresh one,
            // written back into the activation info.
            _activationInfo.UserGuid = Guid.NewGuid().ToString();
        }

        // Fill name
        _userInfoField.Name = _activationInfo.Name;
        // An empty stored name falls back to the user name from the general settings, and the
        // company below follows the same rule. The e-mail has no fallback.
        if (_userInfoField.Name.Length == 0)
        {
            _userInfoField.Name = appState.State.Settings.General.UserName;
        }

        // Fill Company
        _userInfoField.Company = _activationInfo.Company;
        if (_userInfoField.Company.Length == 0)
        {
            _userInfoField.Company = appState.State.Settings.General.UserCompany;
        }

        // Fill e-mail
        _userInfoField.Email = _activationInfo.Email;

        // The inspected object is the same one later passed to Validation.Validate.
        _userInfoInspector.Inspect(_userInfoField);
    }

    protected override async Task<bool> ButtonClickedHandlerAsync(DialogButtonBase button)
    {
        // Only accept buttons are checked: any validation message keeps the dialog open by
        // returning false. All other buttons pass straight to the base handler.
        if (button.IsAccept)
        {
            if (Validation.Validate(_userInfoField).Any())
            {
                return false;
            }
        }

        return await base.ButtonClickedHandlerAsync(button);
    }

    /// <summary>
    /// Closing is allowed only when validating the form returns no messages.
    /// </summary>
    public override Task<bool> CanCloseAsync(System.Threading.CancellationToken ct = default) =>
        Task.FromResult(!Validation.Validate(_userInfoField).Any())!;

    public async Task OnUserClickRequestCode()
    {
        IEnumerable<string> validationResults = Validation.Validate(_userInfoField);


        if (validationResults.Any())
        {
            return;
        }

        // The button is disabled and relabelled before the request, so it cannot be clicked again
        // while the request is in progress.
        CanClickRequestEmail = false;

        string prevText = SendButtonText;
        SendButtonText = "Check your email";

        // The form is copied into the activation info before the call, so the service receives the
        // current entries and they remain in the app state.
        _activationInfo.Name = _userInfoField.Name;
        _activationInfo.Company = _userInfoField.Company;
        _activationInfo.Email = _userInfoField.Email;

        CodeRequested = true;
        await IoC.Get<ISmapiService>().RequestSendActivationEmail(_activationInfo);

        // Waits 30 seconds after the request completes, then re-enables the button and restores
        // its previous text.
        await Task.Delay(30000);
        CanClickRequestEmail = true;

        SendButtonText = prevText;
    }


    public async Task OnUserClickValidateCode()
    {
        // Null or malformed input shows an error dialog and stores nothing.
        string code = ActivationCode!;
        if (!IsValidActivationCode(code))
        {
            await _dialogManager.ShowErrorMessage(Resources.InvalidActivationCode);
            return;
        }

        long parsedCode = LongFromCode(code);
        // Written through the app state, which holds the same record as _activationInfo.
        _appState.State.ActivationInfo.ActivationCode = parsedCode;
        _canClose = true;
    }

    private static bool IsValidActivationCode([AllowNull] string code)
    {
        if (code is null)
        {
            return false;
        }

        // A valid code is four dash-separated groups of four characters, whose 16 joined
        // characters parse as hexadecimal. Example: 0000-0000-0000-00ff joins to 00000000000000ff,
        // which parses to 255.
        string[] parts = code.Split('-');
        if (parts.Length != 4 || parts.Any(s => s.Length != 4))
        {
            return false;
        }
        string date = string.Join("", parts);
        try
        {
            // Sixteen hex digits fill all 64 bits, so a first digit from 8 to f gives a negative
            // number rather than an overflow.
            System.Convert.ToInt64(date, 16);
            return true;
        }
        catch (FormatException)
        {
            return false;
        }
    }

    private static long LongFromCode(string code)
    {
        // The format is checked again, so a malformed code throws ArgumentException with the code
        // in its message instead of reaching the parse.
        if (!IsValidActivationCode(code))
        {
            throw new ArgumentException("Invalid code: " + code);
        }
        
        string[] parts = code.Split('-');
        string date = string.Join("", parts);
        return System.Convert.ToInt64(date, 16);
    }

    /// <summary>
    /// Form object shown in the inspector. It carries the validation attributes that
    /// Validation.Validate reads.
    /// </summary>
    public class UserInfo : PropertyChangedBase
    {
        private bool _isNotifying;
        
        /// <summary>
        /// Marked non-browsable, so property views that honour the attribute do not show it.
        /// </summary>
        [Browsable(false)]
        public override bool IsNotifying
        {
            get => _isNotifying;
            set
            {
                if (_isNotifying == value)
                {
                    return;
                }

                _isNotifying = value;
                NotifyOfPropertyChange();
            }
        }

        private string? _email;

        [ValidateAsEmail]
        public string? Email
        {
            get => _email;
            set
            {
                if (string.Equals(_email, value, StringComparison.Ordinal))
                {
                    return;
                }

                _email = value;
                NotifyOfPropertyChange();
            }
        }

        private string? _name;

        [MinLength(2)]
        public string? Name
        {
            get => _name;
            set
            {
                if (string.Equals(_name, value, StringComparison.Ordinal))
                {
                    return;
                }

                _name = value;
                NotifyOfPropertyChange();
            }
        }

        private string? _company;

        [MinLength(2)]
        public string? Company
        {
            get => _company;
            set
            {
                if (string.Equals(_company, value, StringComparison.Ordinal))
                {
                    return;
                }

                _company = value;
                NotifyOfPropertyChange();
            }
        }
    }
}
