/*
 * A named page wrapping exactly one LogicGraph, whose Page back-reference and LogicChanged
 * subscription are moved whenever the graph is replaced. Graph changes are forwarded as the page's
 * LogicChanged, which a LogicContainer listens to. IsHashVerified compares the graph's current
 * hash with the hash stored in PageVerificationInfo. Node is reached through the owning container,
 * which sets LogicContainer when the page joins or leaves its collection.
 */
using System;
using System.ComponentModel;
using GarviZa.Data.Logic;

namespace GarviZa.Data;

[AutoMapper.AutoMap(typeof(Protos.GarviZa.LogicPage_DTO), ReverseMap = true)]
public class LogicPage : INotifyPropertyChanged
{
    public LogicPage()
    {
        // Assigns through the setter, so after construction the getter never throws, and the graph
        // is already wired to this page.
        Logic = new LogicGraph();
    }

    public event PropertyChangedEventHandler? PropertyChanged;
    public event EventHandler? LogicChanged;

    public string Name
    {
        get;
        set
        {
            if (value is null)
                throw new ArgumentNullException(nameof(value));
            
            // Ordinal comparison: a name differing only in case still counts as a change.
            if (string.Equals(field, value, StringComparison.Ordinal))
                return;

            field = value;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Name)));
        }
    } = "";

    /// <summary>
    /// Read live from the graph, so it is never cached here.
    /// </summary>
    public uint Hash => Logic.Hash;

    public PageVerificationInfo? PageVerificationInfo
    {
        get;
        set
        {
            if (Equals(field, value))
                return;

            field = value;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsHashVerified)));
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(PageVerificationInfo)));
        }
    }

    /// <summary>
    /// Example: stored hash 42 and graph hash 42 give true; a null PageVerificationInfo gives
    /// false.
    /// </summary>
    public bool IsHashVerified => PageVerificationInfo != null && Hash == PageVerificationInfo.Hash;

    [AutoMapper.Configuration.Annotations.Ignore]
    public LogicContainer? LogicContainer
    {
        get;
        set
        {
            if (Equals(field, value))
                return;

            field = value;
            // Node is read through the container, so it changes with it.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Node)));
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(LogicContainer)));
        }
    }

    public Node? Node => LogicContainer?.Node;

    private LogicGraph? _logic;

    public LogicGraph Logic
    {
        get => _logic ?? throw new InvalidOperationException();
        set
        {
            if (value is null)
                throw new ArgumentNullException(nameof(value));
            
            if (Equals(_logic, value))
                return;

            // Detaches the old graph so its edits no longer reach this page and it no longer
            // points back here.
            if (_logic != null)
            {
                _logic.LogicChanged -= OnLogicLogicChanged;
                _logic.Page = null;
            }

            _logic = value;
            // Hash and IsHashVerified depend on the graph, so they are announced with it.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Hash)));
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsHashVerified)));
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Logic)));

            _logic.Page = this;
            _logic.LogicChanged += OnLogicLogicChanged;
            // Tells listeners that the page content is now a different graph.
            RaiseLogicChanged();
        }
    }

    private void OnLogicLogicChanged(object? sender, EventArgs e)
    {
        RaiseLogicChanged();
    }

    private void RaiseLogicChanged()
    {
        LogicChanged?.Invoke(this, EventArgs.Empty);
    }
}
