/*
 * Holds an observable collection of logic pages and keeps each page's container back-reference and
 * change subscription in step with that collection. Any change to the collection, or to the logic
 * of a member page, is raised again as this container's own LogicChanged. The Node setter also
 * announces Project, because Project is read through Node. TranslateLocalMemories gives the memory
 * sources across all pages new GUIDs and points matching references at them.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using GarviZa.Data.Logic;
using GarviZa.Data.Logic.Blocks;

namespace GarviZa.Data;

[AutoMapper.AutoMap(typeof(Protos.GarviZa.LogicContainer_DTO), ReverseMap = true)]
public class LogicContainer : INotifyPropertyChanged
{
    public LogicContainer()
    {
        // The collection is empty here, so every page that is ever added goes through the
        // reconciliation handler.
        _pages.CollectionChanged += PagesChangedEventHandler;
    }

    /// <summary>
    /// Pages that currently carry this container's handler and back-reference; compared against
    /// _pages rather than read from event args, so a Reset from Clear, which lists no old items,
    /// still unhooks every page.
    /// </summary>
    private readonly List<LogicPage> _subscribedPages = [];
    private readonly ObservableCollection<LogicPage> _pages = [];

    public event PropertyChangedEventHandler? PropertyChanged;
    public event EventHandler? LogicChanged;
    public event NotifyCollectionChangedEventHandler PagesChanged
    {
        add => _pages.CollectionChanged += value;
        remove => _pages.CollectionChanged -= value;
    }

    public ICollection<LogicPage> Pages => _pages;

    [AutoMapper.Configuration.Annotations.Ignore]
    public IList<LogicPage> PagesList => _pages;

    [AutoMapper.Configuration.Annotations.Ignore]
    public IEnumerable<LogicBlock> Blocks => Pages.SelectMany(p => p.Logic.Blocks);

    [AutoMapper.Configuration.Annotations.Ignore]
    public Node? Node
    {
        get;
        set
        {
            if (Equals(field, value))
                return;

            field = value;
            // Project is derived from Node, so bindings on it must refresh too.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Project)));
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Node)));
        }
    }

    public Project? Project => Node?.Project;

    private void PagesChangedEventHandler(object? sender, NotifyCollectionChangedEventArgs e)
    {
        var toRemove = _subscribedPages.Where(p => !_pages.Contains(p)).ToList();
        var toAdd = _pages.Where(p => !_subscribedPages.Contains(p)).ToList();

        // Removals run first, so a page taken out has its back-reference cleared and stops
        // forwarding events.
        foreach (var page in toRemove)
        {
            page.LogicChanged -= OnLogicPageChanged;
            page.LogicContainer = null;
            _subscribedPages.Remove(page);
        }

        foreach (var page in toAdd)
        {
            page.LogicChanged += OnLogicPageChanged;
            page.LogicContainer = this;
            _subscribedPages.Add(page);
        }
        
        // Raised for every collection event, including a Move where no page is hooked or unhooked.
        RaiseLogicChanged();
    }

    private void OnLogicPageChanged(object? sender, EventArgs e)
    {
        RaiseLogicChanged();
    }

    private void RaiseLogicChanged()
    {
        LogicChanged?.Invoke(this, EventArgs.Empty);
    }
    
    public void TranslateLocalMemories()
    {
        // Maps each source's old GUID to its new one; if two sources share an old GUID, the later
        // one's new GUID wins.
        var changedMemoryGuids = new Dictionary<Guid, Guid>();
        
        // Update Memory GUIDs
        foreach (var block in Blocks.OfType<MemorySource>())
        {
            var originalGuid = block.MemoryGuid;
            var newGuid = Guid.NewGuid();
            changedMemoryGuids[originalGuid] = newGuid; // Save the new GUID
            block.MemoryGuid = newGuid;
        }

        // Update Reference GUIDs
        foreach (var block in Blocks.OfType<MemoryReference>())
        {
            // References whose GUID is not a source in this container are left untouched. For
            // example, a source A renamed to A' turns a reference to A into a reference to A'.
            if (changedMemoryGuids.ContainsKey(block.SourceMemoryGuid))
                block.SourceMemoryGuid = changedMemoryGuids[block.SourceMemoryGuid];
        }
    }
}
