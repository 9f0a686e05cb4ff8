/*
 * Dialog model where the user types one serial ID per line for the project's nodes, with a live
 * preview that maps each line to a node name. The text starts out with the current serial numbers
 * of the project's real nodes, and every change to IdNumbersString rebuilds NodeNumberLinesText.
 * On OK the text is parsed again and checked for bad values, too few IDs, duplicates and clashes
 * with listener IDs. The user is asked to confirm if any ID changed, and only then are the IDs
 * written into the node settings. ReadViaUsb appends IDs read from devices found by the device
 * factory.
 */
using System.Text;
using Caliburn.Micro;
using Gemini.Framework.Dialogs;
using JetBrains.Annotations;
using GarviZa.Modules.ProjectManager;
using ELROLIA.Common.Util;
using Util;

namespace GarviZa.Modules.Communication;

public class EnterIdNumbersDialog : DialogBase
{
    private readonly ProjectViewModel _project;
    private readonly IDialogManager _dialogManager;
    private readonly ELROLIA.Common.IO.IDeviceFactory _deviceFactory;

    public IObservableCollection<SerialNrViewModel> IdNumbers => _idNumbers;

    private readonly BindableCollection<SerialNrViewModel> _idNumbers;

    private string _idNumbersString = null!;

    public string IdNumbersString
    {
        get => _idNumbersString;
        set
        {
            if (string.Equals(_idNumbersString, value, StringComparison.Ordinal)) return;
            _idNumbersString = value;
            // The preview is rebuilt before this property's own change is raised.
            OnIdNumbersStringChanged();
            NotifyOfPropertyChange(nameof(IdNumbersString));
        }
    }

    private string _nodeNumberLinesText = null!;

    public string NodeNumberLinesText
    {
        get => _nodeNumberLinesText;
        set
        {
            if (string.Equals(_nodeNumberLinesText, value, StringComparison.Ordinal)) return;
            _nodeNumberLinesText = value;
            NotifyOfPropertyChange(nameof(NodeNumberLinesText));
        }
    }

    /// <summary>
    /// True when the constructor found at least one listener ID.
    /// </summary>
    public bool AnyListeners => !string.IsNullOrEmpty(ListenerIds);
    public string ListenerIds { get; }

    private void OnIdNumbersStringChanged()
    {
        UpdateNodeNumberLinesText();
    }

    /// <summary>
    /// Builds one preview line per input line. Blank lines stay blank, and a parsed ID that is
    /// valid or zero shows the next node's name and number and moves on to the following node. A
    /// parsed but invalid ID shows the invalid marker without moving on, while unparsable text
    /// shows the marker with the node number and moves on. Example with two nodes and lines "0",
    /// "", "abc", "0": the output is node 1's name with (N01), a blank line, the marker with N02,
    /// and the fourth line is not shown.
    /// </summary>
    private void UpdateNodeNumberLinesText()
    {
        var result = new StringBuilder();
        var lines = (IdNumbersString ?? "").Split(Environment.NewLine);
        var nodeNumberCounter = 1;
        foreach (var line in lines)
        {
            var lineTrimmed = line.Trim();
            if (string.IsNullOrWhiteSpace(lineTrimmed))
            {
                result.AppendLine();
                continue;
            }
            if (long.TryParse(lineTrimmed, out var id))
            {
                var isValid = SerialNumber.IsValid(id) || id == 0;
                // Single throws unless exactly one node has the current number, so nodes must be
                // numbered from 1 up to NumNodes with no gaps or repeats. The lookup runs even for
                // an invalid ID.
                var name = _project.Nodes.Single(n => n.NodeNumber == nodeNumberCounter).Name;
                if (!isValid)
                {
                    result.AppendLine($"-- {Properties.Resources.InvalidID} --");
                }
                else
                {
                    result.AppendLine($"{name} (N{nodeNumberCounter:d2})");
                    // Once the last node has been given a line, the remaining input is not
                    // previewed.
                    if (nodeNumberCounter >= _project.NumNodes) break;
                    nodeNumberCounter++;
                }
            }
            else
            {
                result.AppendLine($"({Properties.Resources.InvalidID}) N{nodeNumberCounter:d2}");
                if (nodeNumberCounter >= _project.NumNodes) break;
                nodeNumberCounter++;
            }
        }
        NodeNumberLinesText = result.ToString();
    }

    public EnterIdNumbersDialog(ProjectViewModel project, IDialogManager dialogManager)
    {
        if (project == null) throw new ArgumentNullException(nameof(project));
        if (dialogManager == null) throw new ArgumentNullException(nameof(dialogManager));
        // The device factory comes from the IoC container rather than from the constructor
        // parameters, and only the USB read uses it.
        _deviceFactory = Caliburn.Micro.IoC.Get<ELROLIA.Common.IO.IDeviceFactory>();
        _idNumbers = new BindableCollection<SerialNrViewModel>();
        _project = project;
        _dialogManager = dialogManager;
        BottomButtons.Add(new OkButton());
        BottomButtons.Add(new CancelButton());
        var sb = new StringBuilder();
        foreach (var node in project.RealNodes)
        {
            IdNumbers.Add(new SerialNrViewModel(node));
            sb.AppendLine(node.Node.Settings.SerialNumber.Value.ToString());
        }
        // The starting text has one serial per real node. Assigning it runs the preview, which
        // needs _project to be set already.
        IdNumbersString = sb.ToString();
        var foundListenerIds = new List<string>();
        foreach (var listenerNode in _project.Project.Listeners)
        foreach (var listenerId in listenerNode.Settings.ListenerIds)
            foundListenerIds.Add($"{listenerId} ({listenerNode.NodeName})");
        // Each listener ID is tagged with its listener's node name, and the entries are joined
        // with newlines.
        ListenerIds = string.Join('\n', foundListenerIds);
    }

    protected override async Task<bool> ButtonClickedHandlerAsync(DialogButtonBase button)
    {
        // OK reaches the base handler only when validation succeeds, and returns false otherwise.
        if (button is OkButton)
            if (!await ValidateAndUpdateIds())
                return false;
        return await base.ButtonClickedHandlerAsync(button);
    }

    /// <summary>
    /// Parses the text like the preview does, but strictly. Blank lines are skipped, and any other
    /// unparsable line or any ID that fails SerialNumber.IsValid shows an error naming the node and
    /// returns false. Collecting stops after NumNodes IDs, so lines after that are not checked.
    /// </summary>
    private async Task<bool> ValidateAndUpdateIds()
    {
        var lines = (IdNumbersString ?? "").Split(Environment.NewLine);
        var nodeNumberCounter = 1;
        var ids = new List<SerialNumber>();
        foreach (var l in lines)
        {
            if (long.TryParse(l.Trim(), out var id))
            {
                if (!SerialNumber.IsValid(id))
                {
                    var m = string.Format(Properties.Resources.IdNumberNotValid, $"N{nodeNumberCounter:d2}");
                    await _dialogManager.ShowErrorMessage(m);
                    return false;
                }
                ids.Add(new SerialNumber(id));
                if (nodeNumberCounter >= _project.NumNodes) break;
                nodeNumberCounter++;
            }
            else if (!string.IsNullOrWhiteSpace(l))
            {
                var m = string.Format(Properties.Resources.IdNumberNotValid, $"N{nodeNumberCounter:d2}");
                await _dialogManager.ShowErrorMessage(m);
                return false;
            }
        }
        // Fewer IDs than nodes is rejected with the expected count in the message.
        if (ids.Count < _project.NumNodes)
        {
            await _dialogManager.ShowErrorMessage(string.Format(Properties.Resources.TooFewIds, _project.NumNodes));
            return false;
        }
        // Zero IDs are exempt from the duplicate and listener checks. Any other ID may appear only
        // once and must not equal an ID that a listener already uses.
        foreach (var id in ids.Where(i => !i.IsZero))
        {
            if (ids.Count(i => i == id) > 1)
            {
                await _dialogManager.ShowErrorMessage(string.Format(Properties.Resources.IdNumberEnterMoreThanOnce, id));
                return false;
            }
            foreach (var node in _project.Listeners)
                foreach (var listenerId in node.Node.Settings.ListenerIds)
                    if (id.Value == listenerId)
                    {
                        await _dialogManager.ShowErrorMessage(string.Format(Properties.Resources.IdNumberEnterMoreThanOnce, id));
                        return false;
                    }
        }
        var sb = new StringBuilder();
        sb.AppendLine();
        var idDifferentFromNode = false;
        foreach (var (id, node) in ids.Zip(_project.Nodes))
        {
            var existingId = node.Node.Settings.SerialNumber;
            sb.AppendLine($"N{node.NodeNumber:d2}: \t{id}");
            if (!existingId.Equals(id)) idDifferentFromNode = true;
        }
        // The summary of node numbers and IDs is shown for confirmation only when at least one ID
        // differs from the node's stored serial. If all IDs match, the IDs are written without
        // asking.
        if (idDifferentFromNode)
        {
            var result = await _dialogManager.ShowQuestion(Properties.Resources.AreTheseIdsCorrect + sb, DefaultButtonType.Yes, DefaultButtonType.No);
            if (result.Result == DefaultButtonType.No)
                return false;
        }
        // Zip pairs the IDs with the real nodes in order and stops at the shorter of the two.
        foreach (var (id, node) in ids.Zip(_project.RealNodes))
            node.Node.Settings.SerialNumber = id;
        return true;
    }

    /// <summary>
    /// Appends each USB-read ID whose value text does not already occur in the box. The text is
    /// trimmed first so that a new ID starts on its own line, and each append reassigns
    /// IdNumbersString, which refreshes the preview.
    /// </summary>
    public async Task ReadViaUsb()
    {
        var usbId = await ReadAllCynotoIds();
        var idsString = IdNumbersString ?? "";
        idsString = idsString.Trim();
        foreach (var idUsb in usbId)
        {
            if (idsString.Contains(idUsb.Value.ToString())) continue;
            if (!string.IsNullOrWhiteSpace(idsString))
                idsString += Environment.NewLine;
            idsString += idUsb.ToString() + Environment.NewLine;
            IdNumbersString = idsString;
        }
    }

    /// <summary>
    /// Collects an ID from each entry in the scan's Simplifiers list whose TryGetIDFromSerial
    /// succeeds, and skips entries without one.
    /// </summary>
    private async Task<List<SerialNumber>> ReadAllCynotoIds()
    {
        var result = new List<SerialNumber>();
        var usbDevices = await _deviceFactory.ScanDevices();
        foreach (var deviceInfo in usbDevices.Simplifiers)
            if (deviceInfo.TryGetIDFromSerial(out var id))
                result.Add(id);
        return result;
    }
}

/// <summary>
/// Only rejects a null node and keeps no state.
/// </summary>
public class SerialNrViewModel
{
    public SerialNrViewModel(ProjectManager.NodeViewModel node)
    {
        if (node == null) throw new ArgumentNullException(nameof(node));
    }
}
