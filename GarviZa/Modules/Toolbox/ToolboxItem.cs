/*
 * View model for one toolbox entry, holding its display text, icon, category, sort keys, the type
 * it drags and a factory delegate. Each setter compares the new value with the old one and raises
 * PropertyChanged only on a real change, so bindings are not refreshed for repeated assignments.
 * RefreshIcon derives TextIcon and IconSource from DragObject through the injected icon locator,
 * picking the image variant that matches the theme manager's current theme key. It must run after
 * DragObject is set, and again after a theme switch, for the icon to follow.
 */
using Gemini.Framework.Themes;
using NullGuard;
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Input;
using Size = System.Windows.Size;

// ReSharper disable CheckNamespace

namespace GarviZa.Modules.Toolbox
{
    using global::Caliburn.Micro;
    using global::System.Windows.Media;

    public class ToolboxItem : PropertyChangedBase
    {
        private readonly ITypeIconLocator _iconLocator;
        private readonly IThemeManager _themeManager;

        public ToolboxItem(ITypeIconLocator iconLocator, IThemeManager themeManager)
        {
            _iconLocator  = iconLocator  ?? throw new ArgumentNullException(nameof(iconLocator));
            _themeManager = themeManager ?? throw new ArgumentNullException(nameof(themeManager));
            // A bool field starts false, so this assignment is what makes every new item visible
            // until something hides it.
            IsVisible = true;
        }

        private string? _displayName;
        public string? DisplayName
        {
            get => _displayName;
            set
            {
                // The ordinal comparison treats a change of letter case alone as a change, so it
                // notifies.
                if ( string.Equals( _displayName , value , System.StringComparison.Ordinal ) )
                    return;

                _displayName = value;
                OnPropertyChanged( new PropertyChangedEventArgs( nameof(DisplayName) ) );
            }
        }

        private Uri? _iconSource;
        public Uri? IconSource
        {
            get => _iconSource;
            set
            {
                // Uri overloads ==, so assigning an equal URI held in a different instance is
                // ignored rather than re-raised.
                if ( _iconSource == value )
                    return;

                _iconSource = value;
                OnPropertyChanged( new PropertyChangedEventArgs( nameof(IconSource) ) );
            }
        }

        private string? _textIcon;
        public string? TextIcon
        {
            get => _textIcon;
            set
            {
                if ( string.Equals( _textIcon , value , System.StringComparison.Ordinal ) )
                    return;

                _textIcon = value;
                OnPropertyChanged( new PropertyChangedEventArgs( nameof(TextIcon) ) );
            }
        }

        private string? _category;
        public string? Category
        {
            get => _category;
            set
            {
                if ( string.Equals( _category , value , System.StringComparison.Ordinal ) )
                    return;

                _category = value;
                OnPropertyChanged( new PropertyChangedEventArgs( nameof(Category) ) );
            }
        }

        private double _categorySortOrder;
        public double CategorySortOrder
        {
            get => _categorySortOrder;
            set
            {
                // Doubles compare by value here, so NaN never equals itself: assigning NaN twice
                // raises the event both times.
                if ( _categorySortOrder == value )
                    return;

                _categorySortOrder = value;
                OnPropertyChanged( new PropertyChangedEventArgs( nameof(CategorySortOrder) ) );
            }
        }

        private double _sortOrder;
        public double SortOrder
        {
            get => _sortOrder;
            set
            {
                if ( _sortOrder == value )
                    return;

                _sortOrder = value;
                OnPropertyChanged( new PropertyChangedEventArgs( nameof(SortOrder) ) );
            }
        }

        private Type? _dragObject;
        public Type? DragObject
        {
            get => _dragObject;
            set
            {
                if ( _dragObject == value )
                    return;

                _dragObject = value;
                OnPropertyChanged( new PropertyChangedEventArgs( nameof(DragObject) ) );
            }
        }

        private bool _isVisible;
        public bool IsVisible
        {
            get => _isVisible;
            set
            {
                if ( _isVisible == value )
                    return;

                _isVisible = value;
                OnPropertyChanged( new PropertyChangedEventArgs( nameof(IsVisible) ) );
            }
        }

        private Func<object>? _objectConstructor;
        public Func<object>? ObjectConstructor
        {
            get => _objectConstructor;
            set
            {
                // Delegate equality compares target and method, so a new delegate wrapping the
                // same method on the same target counts as unchanged and does not notify.
                if ( Equals( _objectConstructor , value ) )
                    return;

                _objectConstructor = value;
                OnPropertyChanged( new PropertyChangedEventArgs( nameof(ObjectConstructor) ) );
            }
        }

        public void RefreshIcon()
        {
            // Without a drag type there is nothing to look up, so TextIcon and IconSource keep
            // their current values.
            if ( DragObject == null )
                return;

            IconInfo icon = _iconLocator.GetIconForType( DragObject );

            // TextIcon is copied whatever the theme, even when neither theme branch below matches.
            TextIcon = icon.TextIcon;
            
            // Only the keys "dark" and "light" choose an image; any other key or a null theme
            // leaves IconSource as it was.
            if (_themeManager.CurrentTheme?.Key == "dark")
            {
                IconSource = icon.ImageSourceDarkTheme;
            }
            if (_themeManager.CurrentTheme?.Key == "light")
            {
                IconSource = icon.ImageSourceLightTheme;
            }
        }
    }
}
