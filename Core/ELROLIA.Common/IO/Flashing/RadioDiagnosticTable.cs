/*
 * Holds the results of a radio diagnostic run as a flat list of cells, one per sender and receiver
 * node pair, in the order they were added. Rows turns that list into a grid with one row per
 * sender.
 */
using ELROLIA.Common.Dsg.Generated;
using System.Collections.Generic;
using System.Linq;
using ELROLIA.Common.Dsg.Generated._main;

namespace ELROLIA.Common.IO.Flashing;

public class RadioDiagnosticTable
{
    public List<RadioDiagnosticTableCell> Cells { get; } = new List<RadioDiagnosticTableCell>();
    public List<List<RadioDiagnosticTableCell>> Rows()
    {
        // Cells are grouped by sender node, and groups are sorted by sender SessionID. Each row's
        // cells are then sorted by receiver SessionID. For example, senders with session IDs 2 and
        // 1 yield the row for 1 first.
        return Cells.GroupBy(c => c.From).OrderBy(g => g.Key.SessionID).Select(g => g.OrderBy(ll => ll.To.SessionID).ToList()).ToList();
    }

    public void AddCell(RadioConfigNode srcNode, RadioConfigNode dstNode, RadioMisc_RadioDiagnostic diag, double percentage)
    {
        Cells.Add(new RadioDiagnosticTableCell(srcNode, dstNode, diag, percentage));
    }
}

public class RadioDiagnosticTableCell
{
    public RadioDiagnosticTableCell(RadioConfigNode from, RadioConfigNode to, RadioMisc_RadioDiagnostic diagnostic,
        double percentage)
    {
        From = from;
        To = to;
        Diagnostic = diagnostic;
        Percentage = percentage;
    }

    public RadioConfigNode From { get; }

    public RadioConfigNode To { get; }
    public RadioMisc_RadioDiagnostic Diagnostic { get; }

    public double Percentage { get; }
}
