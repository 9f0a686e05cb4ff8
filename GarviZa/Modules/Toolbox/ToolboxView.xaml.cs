/*
 * Code-behind for the toolbox list. It starts drag-and-drop of toolbox items, filters and groups
 * the list from the search box, and collapses all category groups. A left press inside a list item
 * arms a drag and records the start point. A later move with the button still held, once it passes
 * the system drag distance, hands the item to DoDragDrop, while a move with the button released
 * disarms the drag. Each text change stores the search text, re-filters the default collection
 * view and groups it by Category only while the search is blank. The two static visual-tree
 * helpers let the collapse button reach the expander inside each group.
 */
using Gemini.Framework.Controls;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using MethodBase = System.Reflection.MethodBase;
using Size = System.Windows.Size;

// ReSharper disable CheckNamespace

namespace GarviZa.Modules.Toolbox
{
    using global::NullGuard;

    public partial class ToolboxView
    {
        /// <summary>
        /// True from a press that lands inside a list item until a move with the button up ends the
        /// drag.
        /// </summary>
        private bool _draggingItem;
        /// <summary>
        /// Press position in ListBox coordinates, compared against later moves to measure the drag
        /// distance.
        /// </summary>
        private Point _mouseStartPosition;

        public ToolboxView()
        {
            InitializeComponent();
            // Fires when the current item of the list's view changes.
            ListBox.Items.CurrentChanged += OnItemsChanged;
        }

        private void OnItemsChanged(object sender, EventArgs eventArgs)
        {
            SetExpandedStates();
        }

        private void SetExpandedStates()
        {
        }

        private void OnListItemMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            var parentListBoxItem = VisualTreeUtility.FindParent<ListBoxItem>( (DependencyObject)e.OriginalSource );
            // A press on empty list space or on a group header leaves this false, so later moves
            // start no drag.
            _draggingItem = parentListBoxItem != null;
            _mouseStartPosition = e.GetPosition( ListBox );
            Log.LogTrace("");
        }

        private void OnListItemMouseMove(object sender, MouseEventArgs e)
        {
            if ( !_draggingItem )
                return;

            Log.LogTrace("");

            // This position is taken relative to the ListBox, the same frame as the start point.
            Point currentPosition = e.GetPosition( ListBox );
            // Example: a press at (10,10) and a move to (13,20) give a difference of (-3,-10);
            // only the absolute values are tested below.
            Vector diff = _mouseStartPosition - currentPosition;

            // A move with the button released ends the drag and skips the checks below.
            if ( e.LeftButton != MouseButtonState.Pressed )
            {
                EndDragDrop();
                return;
            }

            // Start drag and drop if cursor has been dragged the minimum threshold in any direction
            if ( Math.Abs( diff.X ) < SystemParameters.MinimumHorizontalDragDistance && Math.Abs( diff.Y ) < SystemParameters.MinimumVerticalDragDistance )
                return;

            // The item is looked up again from the move's source element rather than reused from
            // the press.
            var listBoxItem = VisualTreeUtility.FindParent<ListBoxItem>( (DependencyObject)e.OriginalSource );

            if ( listBoxItem == null )
                return;

            // Determine the item that is being dragged
            ToolboxItem? item = listBoxItem.DataContext as ToolboxItem;
            // When the container's DataContext is not a ToolboxItem, the item is taken from the
            // container generator instead.
            if ( item == null )
            {
                item = (ToolboxItem)ListBox.ItemContainerGenerator.ItemFromContainer( listBoxItem );
            }

            // Items without a drag type are shown but cannot be dragged.
            if ( item.DragObject == null )
                return;

            // Initialize the drag & drop operation
            var dataObject = new DataObject( "GarviZaToolboxItem" , item );

            // Initiate the drag & drop operation
            try
            {
                // DoDragDrop blocks until the drop completes or is cancelled; only a copy effect
                // is offered.
                DragDrop.DoDragDrop( listBoxItem , dataObject , DragDropEffects.Copy );
            }
            catch ( System.Runtime.InteropServices.COMException ex )
            {
                // A COM failure during the drag is logged and swallowed, so the view stays usable.
                Log.LogError( ex , "COMException during drag/drop in ToolBox." );
            }
        }
        
        private void EndDragDrop()
        {
            Log.LogTrace("");
            // Only the flag is cleared; the start point is overwritten on the next press.
            _draggingItem = false;
        }

        private static readonly ILogger? Log = ELROLIA.Common.Framework.Logging.GetLogger(MethodBase.GetCurrentMethod()?.DeclaringType);

        /// <summary>
        /// Depth-first collection of the topmost T elements under parent: the search stops
        /// descending at each match, so a T nested inside another T is not returned. A null parent
        /// gives an empty list.
        /// </summary>
        public static IEnumerable<T> FindChildren<T>([AllowNull] DependencyObject parent) where T : DependencyObject
        {
            if ( parent is null )
            {
                return new List<T>( 0 );
            }

            var result = new List<T>();

            var childCount = VisualTreeHelper.GetChildrenCount( parent );
            for ( var i = 0 ; i < childCount ; i++ )
            {
                DependencyObject child = VisualTreeHelper.GetChild( parent , i );

                if ( child is not T t )
                {
                    result.AddRange( FindChildren<T>( child ) );
                }
                else
                {
                    result.Add( t );
                }
            }

            return result;
        }
        /// <summary>
        /// Depth-first search for the first visual whose runtime type is exactly the given type;
        /// derived types do not match. ApplyTemplate runs on each FrameworkElement first, so
        /// template parts exist as children before they are counted. Returns null for a null
        /// element or when nothing matches.
        /// </summary>
        public static Visual? GetDescendantByType([AllowNull] Visual element, Type type)
        {
            if ( type == null ) throw new ArgumentNullException(nameof(type));
            if ( element == null )
                return null;

            if ( element.GetType() == type )
                return element;

            Visual? foundElement = null;
            ( element as FrameworkElement )?.ApplyTemplate();
            for ( var i = 0 ; i < VisualTreeHelper.GetChildrenCount( element ) ; i++ )
            {
                // The loop stops at the first child subtree that yields a match, so siblings after
                // it are not searched.
                foundElement = GetDescendantByType( VisualTreeHelper.GetChild( element , i ) as Visual , type );
                if ( foundElement != null )
                    break;
            }

            return foundElement;
        }

        private void OnClickClearButton(object sender, RoutedEventArgs e)
        {
            // Setting Text raises TextChanged, which re-runs the filter and hides this button.
            SearchTextBox.Text = "";
        }

        private string? searchText = "";
        private void TextBoxBase_OnTextChanged(object sender, TextChangedEventArgs e)
        {
            searchText = SearchTextBox.Text;
            RefreshErrorListCollectionView();

            // Hidden keeps the button's layout space, so the search box does not shift when it
            // appears.
            ClearSearchButton.Visibility = string.IsNullOrEmpty( searchText ) ? Visibility.Hidden : Visibility.Visible;
        }

        private void RefreshErrorListCollectionView()
        {
            // The view is fetched again on each change, and the filter is reassigned before
            // Refresh re-evaluates every item.
            var collectionView = (CollectionView)CollectionViewSource.GetDefaultView( ListBox.ItemsSource );
            collectionView.Filter = SearchFilter;
            collectionView.Refresh();
            Categorize();
        }

        private void Categorize()
        {
            var collectionView = (CollectionView)CollectionViewSource.GetDefaultView( ListBox.ItemsSource );
            collectionView.GroupDescriptions.Clear();
            // Groups appear only while the search is blank, so search results show as one flat
            // list.
            if ( string.IsNullOrWhiteSpace( searchText ) )
            {
                collectionView.GroupDescriptions.Add( new PropertyGroupDescription( "Category" ) );
            }
        }

        private bool SearchFilter(object? item)
        {
            // Anything that is not a ToolboxItem is filtered out of the list.
            if ( item is not ToolboxItem info )
            {
                return false;
            }

            if ( string.IsNullOrWhiteSpace( searchText ) )
            {
                return true;
            }

            // Example: a search of "  pen " trims to "pen" and matches an item named "Pencil" or
            // any item in a category containing "pen", ignoring case.
            var filter = searchText.Trim();
            return info.DisplayName?.Contains( filter , StringComparison.OrdinalIgnoreCase ) == true ||
                   info.Category?.Contains( filter , StringComparison.OrdinalIgnoreCase ) == true;
        }

        private void CollapseButtonClick(object sender, RoutedEventArgs e)
        {
            SetAllExpanded(false);
        }

        private void SetAllExpanded(bool expanded)
        {
            // Only groups whose containers are already in the visual tree are found.
            var groupItems = FindChildren<GroupItem>(ListBox);
            foreach (var groupItem in groupItems)
            {
                // Matches a descendant of exactly type ExpanderEx; a result that does not cast to
                // Expander is skipped.
                var expander = GetDescendantByType(groupItem, typeof(ExpanderEx)) as Expander;
                if (expander != null)
                {
                    expander.IsExpanded = expanded;
                }
            }
        }
    }
}
