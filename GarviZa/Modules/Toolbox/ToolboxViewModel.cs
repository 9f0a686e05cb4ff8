/*
 * Toolbox tool pane that builds one library of items per definition at construction. It lists the
 * current library's items, sorted by category order and then item order, and grouped by category.
 * The pane becomes visible only while a logic editor document is selected. A theme change makes
 * every item in every library refresh its icon, and SetToolboxItems switches the library by name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Caliburn.Micro;
using Gemini.Framework.Localization;
using Gemini.Framework.Themes;
using Gemini.Framework.Tools;
using Gemini.Modules.Shell;
using Microsoft.Extensions.Logging;
using NullGuard;
using GarviZa.Data;
using GarviZa.Data.Logic.Blocks;
using GarviZa.Modules.LogicEditor.ViewModels;
using GarviZa.Properties;
using System.Diagnostics;
using System.Reflection;
using System.Windows;
using System.Windows.Data;

namespace GarviZa.Modules.Toolbox;

[NullGuard(ValidationFlags.Arguments | ValidationFlags.NonPublic | ValidationFlags.Properties)]
public class ToolboxViewModel : Tool, IToolbox
{
    private readonly ILogger<ToolboxViewModel> _logger;
    private readonly IAppInfo _appInfo;
    private readonly IShell _shell;
    private readonly IThemeManager _themeManager;
    private readonly ITypeIconLocator _typeIconLocator;
    private bool _visibility;
    private readonly IObservableCollection<ToolboxLibraryViewModel> _libraries = new BindableCollection<ToolboxLibraryViewModel>();
    private ToolboxLibraryViewModel _currentLibrary;
    /// <summary>
    /// Bound list of the current library's items; OnCurrentLibraryChanged replaces its whole
    /// contents on each library switch.
    /// </summary>
    private readonly BindableCollection<ToolboxItem> _items = new();
    private string _displayName = Resources.Toolbox;

    public override PaneLocation PreferredLocation => PaneLocation.Left;
    public override double PreferredWidth => 350;

    public bool Visibility
    {
        get => _visibility;
        set
        {
            if (_visibility == value)
            {
                return;
            }

            _visibility = value;
            this.OnPropertyChanged(nameof(Visibility));
        }
    }

    public IObservableCollection<ToolboxLibraryViewModel> Libraries => _libraries;

    public ToolboxLibraryViewModel CurrentLibrary
    {
        get => _currentLibrary;
        set
        {
            if (Equals(_currentLibrary, value))
            {
                return;
            }

            _currentLibrary = value;
            OnCurrentLibraryChanged();
            this.OnPropertyChanged(nameof(CurrentLibrary));
        }
    }

    public IObservableCollection<ToolboxItem> Items => _items;

    public ToolboxViewModel(
        ILogger<ToolboxViewModel> logger,
        IAppInfo appInfo,
        IShell shell,
        IThemeManager themeManager,
        ITypeIconLocator typeIconLocator,
        IEnumerable<IToolboxLibraryDefinition> libraryDefinitions)
    {
        _logger = logger;
        _appInfo = appInfo;
        _shell = shell;
        _themeManager = themeManager;
        _typeIconLocator = typeIconLocator;
        _shell.ActiveDocumentChanged += ShellOnActiveDocumentChanged;
        _themeManager.CurrentThemeChanged += OnThemeChanged;

        LoadLibraries(libraryDefinitions);
        // Setting CurrentLibrary fills Items through OnCurrentLibraryChanged. With no libraries, a
        // placeholder library that is not added to Libraries keeps CurrentLibrary non-null.
        CurrentLibrary = Libraries.FirstOrDefault() ?? new ToolboxLibraryViewModel {DisplayName = "**NO LIBRARY**"};

        // Sorting and grouping are set on the default view of _items, which bindings to Items
        // share. They stay in effect when the items are later cleared and refilled.
        var view = CollectionViewSource.GetDefaultView(_items);
        view.SortDescriptions.Add(new SortDescription(nameof(ToolboxItem.CategorySortOrder), ListSortDirection.Ascending));
        view.SortDescriptions.Add(new SortDescription(nameof(ToolboxItem.SortOrder), ListSortDirection.Ascending));
        view.GroupDescriptions.Add(new PropertyGroupDescription(nameof(ToolboxItem.Category)));
    }

    private void ShellOnActiveDocumentChanged(object sender, EventArgs e)
    {
        // Any selected document that is not a LogicEditorViewModel, or no document, hides the
        // toolbox.
        Visibility = _shell.SelectedDocument is LogicEditorViewModel;
    }

    private void OnThemeChanged(object sender, EventArgs e)
    {
        // Items in all libraries are refreshed, not only the current one, so a library chosen
        // later already shows icons for the new theme.
        foreach (var item in Libraries.SelectMany(l => l.Items))
        {
            item.RefreshIcon();
        }
    }

    public override string DisplayName
    {
        get => _displayName;
        set
        {
            if (string.Equals(_displayName, value, StringComparison.Ordinal))
            {
                return;
            }

            _displayName = value;
            this.OnPropertyChanged(nameof(DisplayName));
        }
    }

    public void SetToolboxItems(string name)
    {
        var library = Libraries.FirstOrDefault(l => l.Name == name);
        // An unknown name is ignored, and naming the library already shown skips rebuilding Items.
        if (library != null && CurrentLibrary != library)
        {
            CurrentLibrary = library;
        }
    }

    /// <summary>
    /// Until the view is attached, this reports PreferredWidth, which is 350.
    /// </summary>
    public double ActualWidth => (GetView() as ToolboxView)?.ActualWidth ?? PreferredWidth;

    private void OnCurrentLibraryChanged()
    {
        Items.Clear();
        Items.AddRange(CurrentLibrary.Items);
    }

    private void LoadLibraries(IEnumerable<IToolboxLibraryDefinition> libraryDefinitions)
    {
        foreach (var definition in libraryDefinitions)
        {
            var library = new ToolboxLibraryViewModel
            {
                DisplayName = definition.Library.DisplayName,
                Name = definition.Name
            };
            // Categories are numbered 0, 1, 2… in definition order. Within each category, sort
            // restarts at 0 and is pre-incremented, so the third item of the second category gets
            // CategorySortOrder 1 and SortOrder 3.
            double categorySort = 0;
            foreach (var c in definition.Library.Categories)
            {
                double sort = 0;
                foreach (var i in c.Items)
                {
                    // Entries without an object type are skipped before they consume a sort
                    // number.
                    if (i.ObjectType == null)
                    {
                        continue;
                    }
                    var item = new ToolboxItem(_typeIconLocator, _themeManager)
                    {
                        Category = c.CategoryName,
                        DisplayName = i.DisplayName ?? ResourceCache.Global.GetTypeDisplayName(i.ObjectType) ?? i.ObjectType.Name,
                        DragObject = i.ObjectType,
                        SortOrder = ++sort,
                        CategorySortOrder = categorySort,
                        ObjectConstructor = i.ObjectConstructor
                    };

                    // some elements are not suitable or not yet finished - hide them in release versions
                    var ca = i.ObjectType.GetCustomAttribute<VisibleAtReleaseLevelAttribute>();
                    // Drop-level blocks are hidden only when no debugger is attached, the app is not a
                    // debug build, and the version is a sharp or RC release. A hidden item keeps
                    // its consumed sort number, leaving a gap.
                    if (ca != null && !Debugger.IsAttached && !_appInfo.IsDebug &&
                        (_appInfo.Version.IsSharpRelease || _appInfo.Version.IsRcRelease) &&
                        ca.PreReleaseType == PreReleaseType.Drop)
                    {
                        continue; 
                    }
                    library.Items.Add(item);
                }
                // The category counter advances even when a category adds no items, so category
                // sort values can have gaps.
                categorySort++;
            }
            Libraries.Add(library);
        }
    }
}
