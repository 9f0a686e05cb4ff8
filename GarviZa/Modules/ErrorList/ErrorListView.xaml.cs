/*
 * Code-behind for a list of validation errors that can be narrowed by severity. A checked-state
 * change handler installs ErrorListFilter on the default collection view of the list's items
 * source and refreshes it, so the view re-reads the error, warning and info toggle buttons. A
 * double click starts the selected item's OnDoubleClick without awaiting it.
 */
using GarviZa.Data.Validation;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using Util;

namespace GarviZa.Modules.ErrorList;

public partial class ErrorListView : UserControl
{
    public ErrorListView()
    {
        InitializeComponent();
    }

    /// <summary>
    /// An unchecked toggle (IsChecked false) hides its severity, while a null IsChecked counts as
    /// checked. Severities other than the three named ones always pass.
    /// </summary>
    private bool ErrorListFilter(object item)
    {
        // Items of any other type are hidden.
        if (item is not ErrorViewModel error)
            return false;

        return error.Severity switch
        {
            ValidationErrorSeverity.Error => ErrorToggleButton.IsChecked ?? true,
            ValidationErrorSeverity.Warning => WarningToggleButton.IsChecked ?? true,
            ValidationErrorSeverity.Info => MessageToggleButton.IsChecked ?? true,
            _ => true,
        };
    }

    /// <summary>
    /// A double click goes to the object the error is about.
    /// </summary>
    private void OnErrorsListViewMouseDoubleClick(object sender, MouseButtonEventArgs e)
    {
        if (ErrorsListView.SelectedItem is ErrorViewModel error)
            error.OnDoubleClick().FireAndForgetSafeAsync();
    }

    private void OnButtonCheckedChanged(object sender, RoutedEventArgs e)
    {
        RefreshErrorListCollectionView();
    }

    private void RefreshErrorListCollectionView()
    {
        var view = (CollectionView)CollectionViewSource.GetDefaultView(ErrorsListView.ItemsSource);
        // GetDefaultView returns null when ItemsSource is null, so nothing is filtered before the
        // list has a source.
        if (view is null)
            return;

        view.Filter = ErrorListFilter;
        view.Refresh();
    }
}
