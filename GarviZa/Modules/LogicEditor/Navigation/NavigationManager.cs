using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Gemini.Framework.Documents;
using Gemini.Modules.Shell;
using NullGuard;
using GarviZa.Modules.LogicEditor.ViewModels;
using GarviZa.Modules.ProjectManager;
using System.Diagnostics.CodeAnalysis;

namespace GarviZa.Modules.LogicEditor.Navigation;

/// <summary>
/// Keeps browser-style back and forward stacks of document and page pairs; the end of each list is
/// its top.
/// </summary>
public class NavigationManager : INavigationManager
{
    private readonly IShell _shell;
    private readonly IProjectManager _projectManager;
    private readonly List<NavData> _backward = [];
    private readonly List<NavData> _forward = [];
    /// <summary>
    /// Remembers which editors already have the page-change handler, so switching back to a
    /// document does not attach it twice.
    /// </summary>
    private readonly List<LogicEditorViewModel?> _subscribed = [];

    public NavigationManager([DisallowNull]IShell shell, [DisallowNull] IProjectManager projectManager)
    {
        _shell = shell;
        _projectManager = projectManager;
        // A new project starts with empty history, since old entries refer to the previous
        // project's documents.
        projectManager.CurrentProjectChanging += OnProjectChanged;
        _shell.ActiveDocumentChanging += OnActiveDocumentChanging;
        _shell.ActiveDocumentChanged += OnActiveDocumentChanged;
    }

    private void OnProjectChanged(object? sender, EventArgs e)
    {
        _backward.Clear();
        _forward.Clear();
    }

    private void OnActiveDocumentChanged(object? sender, EventArgs e)
    {
        if (_shell.SelectedDocument is LogicEditorViewModel logicEditor)
        {
            if (_subscribed.Contains(logicEditor))
                return;
                
            _subscribed.Add(logicEditor);
            logicEditor.GraphConductor.CurrentPageChanging += OnPageChanging;
        }
    }

    private void OnActiveDocumentChanging(object? sender, EventArgs e)
    {
        var current = GetCurrent();
        if (current != null)
        {
            // Ensure the previous doc is not the same as our current
            var previous = Peek(_backward);
            // Skips a push when the top of the back stack already holds this same document and
            // page, so there are no back-to-back duplicates.
            if (current.D != previous?.D || current.Page != previous?.Page)
            {
                Push(current, _backward);
            }
        }

        // As in a browser, any fresh navigation drops the forward history.
        _forward.Clear();
    }

    private void OnPageChanging(object? sender, EventArgs e)
    {
        var current = GetCurrent();
        if (current == null)
            return;

        Push(current, _backward);
        _forward.Clear();
    }

    /// <summary>
    ///     Gets the current Document -> Page combination
    /// </summary>
    /// <returns>NavData</returns>
    private NavData? GetCurrent()
    {
        // Documents that are not logic editors still get an entry, with a null page.
        if (_shell.SelectedDocument == null)
        {
            return null;
        }

        LogicPageViewModel? page = null;
        if (_shell.SelectedDocument is LogicEditorViewModel logicEditorViewModel)
        {
            page = logicEditorViewModel.CurrentPage;
        }

        return new NavData(_shell.SelectedDocument, page);
    }

    private static T? Peek<T>(List<T> list)
    {
        if (!list.Any())
        {
            return default;
        }

        return list[^1];
    }

    private static void Push<T>(T item, List<T> list)
    {
        list.Add(item);
    }

    /// <summary>
    ///     Removes the last item from the list and returns it.
    /// </summary>
    /// <param name="list">List</param>
    /// <typeparam name="T">Item Type</typeparam>
    /// <returns>item from the end of the list</returns>
    /// <exception cref="InvalidOperationException">List is empty</exception>
    private static T Pop<T>(List<T> list)
    {
        if (list.Count == 0)
        {
            throw new InvalidOperationException("List is empty.");
        }

        var prev = list[^1];
        list.RemoveAt(list.Count - 1);
        return prev;
    }

    /// <summary>
    ///     Takes a saved Doc -> Page combination and opens it.
    ///     Also adds the current page to the counter-list.
    /// </summary>
    /// <param name="prev">stack for backwards (undo) movement</param>
    /// <param name="next">stack for forwards (redo) movement</param>
    private async Task Navigate(List<NavData> prev, List<NavData> next)
    {
        var current = GetCurrent();

        NavData last;
        // Pops until it finds a valid entry that differs from where we are now; if the stack runs
        // out, nothing changes and current is not pushed.
        while (true)
        {
            if (prev.Count == 0)
            {
                return;
            }

            last = Pop(prev);
            if (!last.D.IsValid)
                continue;

            // If the item is the same as our current, try the next item...
            if (last.D != current?.D || last.Page != current.Page)
            {
                break;
            }
        }

        // Need to save our current state, then go back
        if (current != null)
        {
            // Current goes onto the opposite stack only after a target is found, so Back then
            // Forward comes back here.
            Push(current, next);
        }

        // Only change the current Document if the page will be valid on it.
        var page = last.Page;
        // A null project, as for a non-logic document, still opens the document.
        if (page?.Project == null || 
            page.Project.Nodes.Contains(page.Node))
        {
            // Detached while opening so this jump does not push itself onto the back stack or
            // clear the forward stack.
            _shell.ActiveDocumentChanging -= OnActiveDocumentChanging; 
            await _shell.OpenDocumentAsync(last.D);
            _shell.ActiveDocumentChanging += OnActiveDocumentChanging;  
        }

        // Only change the page if the page is valid on this doc
        var resolvedPage = last.Page;
        if (resolvedPage?.Project != null && resolvedPage.Project.Nodes.Contains(resolvedPage.Node))
        {
            var conductor = resolvedPage.Parent as LogicPageConductorViewModel;
            if (conductor != null)
            {
                // Detached for the same reason, so the page switch is not recorded as new
                // navigation.
                conductor.CurrentPageChanging -= OnPageChanging;
                conductor.ActiveItem = resolvedPage;
                conductor.CurrentPageChanging += OnPageChanging;
            }
        }
    }

    public Task NavigateBackward() => Navigate(_backward, _forward);

    public Task NavigateForward()  => Navigate(_forward, _backward);

    public bool CanNavigateBackward() => _backward.Any();

    public bool CanNavigateForward() => _forward.Any();
}
