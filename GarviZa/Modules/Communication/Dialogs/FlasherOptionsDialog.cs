/*
 * Options dialog for a flash run. It wraps each node's options in a view model that writes edits
 * straight back into the shared FlasherOptions objects, so pressing OK needs no copy step.
 */
using Caliburn.Micro;

using Gemini.Framework.Dialogs;

using ELROLIA.Common.IO.Flashing;
using ELROLIA.Common.Util;
using SerialNumber = Util.SerialNumber;

namespace GarviZa.Modules.Communication.Dialogs;

public class FlasherOptionsDialog : DialogBase
{
    public FlasherOptions Options { get => field ?? throw new InvalidOperationException(); }

    public IObservableCollection<FlasherNodeOptionsVM> NodeOptions { get => field ?? throw new InvalidOperationException(); }
    
    public FlasherOptionsDialog(FlasherOptions options)
    {
        NodeOptions = new BindableCollection<FlasherNodeOptionsVM>();
        Options = options;
        // Creates one view model per node, in the same order as options.Nodes.
        NodeOptions.AddRange(options.Nodes.Select(n => new FlasherNodeOptionsVM(n)));
        BottomButtons.Add(new OkButton());
    }
}

public class FlasherNodeOptionsVM : AdonisUI.ViewModels.PropertyChangedBase
{
    public FlasherNodeOptions Options { get => field ?? throw new InvalidOperationException(); }

    public string Name { get => Options.DisplayName; }

    /// <summary>
    /// The setter validates before storing. An invalid value throws ArgumentException and leaves
    /// both the field and the options unchanged.
    /// </summary>
    public long ID
    {
        get => field;
        set
        {
            if (field == value)
                return;

            if (!SerialNumber.IsValid(value))
                throw new ArgumentException($"{value} is not a valid ID number.");

            field = value;
            // Stores a new SerialNumber in the node options, keeping them in step with the edited
            // ID.
            Options.SerialNumber = new SerialNumber(value);
            NotifyPropertyChanged(nameof(ID));
        }
    }

    /// <summary>
    /// Has no backing field of its own; reads and writes go directly to Options.ReadoutDiagnostic.
    /// </summary>
    public bool ReadLogs
    {
        get => Options.ReadoutDiagnostic;
        set
        {
            if (ReadLogs == value)
                return;

            Options.ReadoutDiagnostic = value;
            NotifyPropertyChanged(nameof(ReadLogs));
        }
    }

    public FlasherNodeOptionsVM(FlasherNodeOptions options)
    {
        Options = options;
        // Runs through the ID setter, so a stored serial that fails validation throws here.
        // Because the field starts at 0, a stored value of 0 returns early, with no validation and
        // no write-back.
        ID = options.SerialNumber.Value;
    }
}
