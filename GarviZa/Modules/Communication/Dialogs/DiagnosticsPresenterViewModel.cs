/*
 * View models that show diagnostics for a set of nodes. The presenter copies the node diagnostics
 * it is given into its own list and preselects the first entry for display. SelectedItem and
 * IsLogsAvailable raise change notifications only when their value really changes. The node view
 * model exposes a node's ID, its name and a log list for binding.
 */
using Caliburn.Micro;


using ELROLIA.Common.IO.Flashing;
using ELROLIA.Common.Util;
using SerialNumber = Util.SerialNumber;


namespace GarviZa.Modules.Communication.Dialogs;

public class DiagnosticsPresenterViewModel : PropertyChangedBase
{
    private readonly List<NodeDiagnostics> _diagnostics;

    public List<NodeDiagnostics> Diagnostics
    {
        get => _diagnostics;
    }

    public NodeDiagnostics? SelectedItem
    {
        get => field;
        set
        {
            // Returns early on an equal value, so setting the same item again raises no change
            // notification.
            if (value == field)
                return;

            field = value;
            NotifyOfPropertyChange("SelectedItem");
        }
    }

    public bool IsLogsAvailable
    {
        get => field;
        set
        {
            if (value == field)
                return;
            field = value;
            NotifyOfPropertyChange("IsLogsAvailable");
        }
    }

    public DiagnosticsPresenterViewModel(List<NodeDiagnostics> diags)
    {
        // Copies the entries into a new list, so later changes to the caller's list do not reach
        // the view. SelectedItem becomes null when the input is empty.
        _diagnostics = [];
        Diagnostics.AddRange(diags);
        SelectedItem = Diagnostics.FirstOrDefault();
    }
};


public class NodeDiagnosticsViewModel : PropertyChangedBase
{
    private string? _nodeName;
    public SerialNumber ID { get; }

    public string? NodeName
    {
        get => _nodeName;
        set
        {
            // Ordinal comparison means names differing only in case still count as a change and
            // notify.
            if (string.Equals(_nodeName, value, StringComparison.Ordinal))
                return;
            _nodeName = value;
            NotifyOfPropertyChange(nameof(NodeName));
        }
    }

    readonly LogListViewModel _logList;
    public LogListViewModel LogList
    {
        get => _logList;
    }
    public NodeDiagnosticsViewModel(NodeDiagnostics diag)
    {
    }
}
