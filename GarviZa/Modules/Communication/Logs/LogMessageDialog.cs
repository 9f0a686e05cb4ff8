/*
 * Shows a list of log messages in a dialog with Export and Close buttons. Export asks for a save
 * path and writes each message as one semicolon-separated line under a fixed header, in list
 * order. If the user cancels the file dialog nothing is written. Access and I/O errors are
 * reported in an error message box instead of being thrown.
 */
using System.IO;
using Caliburn.Micro;
using Gemini.Framework.Dialogs;
using NullGuard;
using Serial.Dalsavel.Logs;

namespace GarviZa.Modules.Communication.Logs;

public class LogMessageDialog : DialogBase
{
    public List<LogMessage> Logs { get; }
    private readonly DialogButtonBase _exportButton;

    public LogMessageDialog(List<LogMessage> logs)
    {
        // Logs is kept by reference, so the dialog shows and exports whatever the list holds when
        // Export is clicked.
        if (logs is null) throw new ArgumentNullException(nameof(logs));
        Logs = logs;
        // The button is kept in a field so the click handler can tell it apart by reference.
        BottomButtons.Add(_exportButton = new DialogButtonBase() { Text = "Export" });
        BottomButtons.Add(new CloseButton());
    }

    protected override async Task<bool> ButtonClickedHandlerAsync(DialogButtonBase button)
    {
        // Export is handled here and returns false without reaching the base handler; every other
        // button, including Close, goes to the base handler.
        if (button == _exportButton)
        {
            await ExportLogs();
            return false;
        }
        else
        {
            return await base.ButtonClickedHandlerAsync(button);
        }
    }

    private async Task ExportLogs()
    {
        try
        {
            var settings = await IoC.Get<IDialogManager>().ShowSaveFileDialog(
                Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments),
                fileName: "logs.csv",
                fileExtensionWithoutDot: "csv",
                filters: new FileDialogFilter("CSV files", "CSV"));

            if (!settings.YesWasClicked) return;
            await using var f = File.Create(settings.FullPath);
            var w = new StreamWriter(f);
            await w.WriteLineAsync("nr;cpu;timestamp_cpu_ticks;timestamp_cpu_seconds;event_id;event_name;message;data");
            foreach (var log in Logs)
            {
                // ID is written as four lowercase hex digits, so 26 becomes 0x001a, and
                // CpuTickSeconds gets five decimals, so 1.5 becomes 1.50000; field text is written
                // as is.
                await w.WriteLineAsync($"{log.SequenceNumber};{log.CPU};{log.CPUTick};{log.CpuTickSeconds:f5};0x{log.ID:x4};{log.Name};{log.Message};0x{log.HexData}");
            }
            // The writer is never disposed, so this flush is what pushes the buffered lines into
            // the file before the stream is disposed.
            await w.FlushAsync();
        }
        catch (UnauthorizedAccessException ex)
        {
            await IoC.Get<IDialogManager>().ShowErrorMessage($"Could not export logs: {ex.Message}");
        }
        catch (IOException ex)
        {
            await IoC.Get<IDialogManager>().ShowErrorMessage($"Could not export logs: {ex.Message}");
        }
    }
}
