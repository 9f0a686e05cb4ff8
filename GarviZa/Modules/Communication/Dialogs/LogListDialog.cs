/*
 * Dialog that lists logs. It keeps the given list and copies it into the bindable Logs collection
 * on the UI thread once the dialog has opened.
 */
using Caliburn.Micro;

using Gemini.Framework.Dialogs;

using MsgPack;

using ELROLIA.Common.IO.Online;



using ELROLIA.Common.Util;

namespace GarviZa.Modules.Communication.Dialogs;

public class LogListDialog : DialogBase
{
    public IObservableCollection<QLog> Logs { get => field ?? throw new InvalidOperationException(); }

    readonly List<QLog> _logs;

    public LogListDialog(List<QLog> logs)
    {
        Logs = new BindableCollection<QLog>();

        _logs = logs;

        BottomButtons.Add(new CloseButton());
    }
    protected override void OnOpened()
    {
        _ = Execute.OnUIThreadAsync(LoadLogsAsync);
    }

    async Task LoadLogsAsync()
    {
        // Waits 100 ms before copying. The caller's list is held by reference until then, so
        // changes made to it before the copy still appear.
        await Task.Delay(100);
        Logs.AddRange(_logs);
    }
}
