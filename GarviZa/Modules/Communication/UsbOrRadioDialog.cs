/*
 * Dialog that asks which link to use: radio, USB or CAN. Each click handler sets its own flag and
 * then closes the dialog, so the caller reads the three flags afterwards to learn the choice. If
 * the dialog is closed another way, all three flags stay false. UseCANEnabled is a separate
 * bindable flag with change notification.
 */
using Gemini.Framework.Dialogs;

namespace GarviZa.Modules.Communication;

public class UsbOrRadioDialog : DialogBase
{
    private readonly IDialogManager _dialogManager;

    public bool UseRadio
    {
        get => field;
        set
        {
            if (field == value)
                return;
            field = value;
            // The lambda form derives the property name from the expression, so renaming the
            // property keeps the notification correct.
            NotifyOfPropertyChange(() => UseRadio);
        }
    }

    public bool UseUsb
    {
        get => field;
        set
        {
            if (field == value)
                return;
            field = value;
            NotifyOfPropertyChange(() => UseUsb);
        }
    }

    public bool UseCAN
    {
        get => field;
        set
        {
            if (field == value)
                return;
            field = value;
            NotifyOfPropertyChange(() => UseCAN);
        }
    }

    public bool UseCANEnabled
    {
        get => field;
        set
        {
            if (field == value)
                return;
            field = value;
            NotifyOfPropertyChange(() => UseCANEnabled);
        }
    }

    public UsbOrRadioDialog(IDialogManager dialogManager)
    {
        _dialogManager = dialogManager;
    }

    public async Task OnRadioClick()
    {
        // The flag is set before closing, so it already holds the choice when the caller resumes
        // after the close.
        UseRadio = true;
        await TryCloseAsync().ConfigureAwait(true);
    }

    public async Task OnUsbClick()
    {
        UseUsb = true;
        await TryCloseAsync().ConfigureAwait(true);
    }

    public async Task OnCANClick()
    {
        UseCAN = true;
        await TryCloseAsync().ConfigureAwait(true);
    }
}
