/*
 * Exposes a radio network's nodes and links as bindable collections for the diagnostic grid. Both
 * collections are filled once at construction and not refreshed from the network afterwards.
 */
namespace GarviZa.Modules.OnlineMode.Views;

using Caliburn.Micro;
using ELROLIA.Common.IO.Online;
using System;
using System.Linq;

public class RadioDiagnosticGridViewModel : PropertyChangedBase
{
    private readonly BindableCollection<OnlineNode> _nodes;
    private readonly IObservableCollection<OnlineLink> _links;

    public BindableCollection<OnlineNode> Nodes => this._nodes ?? throw new InvalidOperationException();
    public IObservableCollection<OnlineLink> Links => this._links ?? throw new InvalidOperationException();

    public RadioDiagnosticGridViewModel(RadioNetwork network)
    {
        ArgumentNullException.ThrowIfNull(network);

        this._nodes = new BindableCollection<OnlineNode>();
        this._links = new BindableCollection<OnlineLink>();

        this.Nodes.AddRange(network.Nodes.Values);
        // Each node contributes at most its first NumNodes raw links, in node order; with 4 nodes
        // holding 4 or more links each, the grid gets 4 × 4 = 16 links.
        this.Links.AddRange(
            from OnlineNode n in this.Nodes
            from l in n.RawLinks.Take(network.NumNodes)
            select l);
    }

    /// <summary>
    /// Clears the calculated maximum age on every link currently in the grid.
    /// </summary>
    public void ResetMaxTimeouts()
    {
        foreach (var link in this.Links)
        {
            link.ResetCalculatedMaxAge();
        }
    }
}
