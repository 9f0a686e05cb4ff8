/*
 * Code-behind that passes a file drop and two button clicks to the dialog's view model. Each
 * handler does nothing when DataContext is not an ExceptionReportViewerDialog.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace GarviZa.Modules.Debugging.ExceptionReportViewer;

/// <summary>
/// Interaction logic for ExceptionReportViewerDialogView.xaml
/// </summary>
public partial class ExceptionReportViewerDialogView : UserControl
{
    public ExceptionReportViewerDialogView()
    {
        InitializeComponent();
    }

    private void ExceptionReportViewerDialogView_OnDrop(object sender, DragEventArgs e)
    {
        if (DataContext is not ExceptionReportViewerDialog viewModel)
            return;

        // GetData returns null when the drop carries no file list, for example dragged text.
        var items = e.Data.GetData(DataFormats.FileDrop) as string[];
        if (items == null)
            return;

        if (!items.Any())
            return;

        // Only the first dropped file is opened, through the synchronous path overload, and any
        // others are ignored.
        viewModel.OpenReport(items[0]);
    }

    private async void OpenReport_OnClick(object sender, RoutedEventArgs e)
    {
        if (DataContext is ExceptionReportViewerDialog viewModel)
            await viewModel.OpenReport();
    }

    private async void LoadProject_OnClick(object sender, RoutedEventArgs e)
    {
        // Only a report that carried a project has one to load.
        if (DataContext is ExceptionReportViewerDialog viewModel && viewModel.CanLoadProject())
            await viewModel.LoadProject();
    }
}
