/*
 * View model for one named toolbox library, with a display name, a name and a bindable list of its
 * items. Both string setters use ordinal comparison and raise PropertyChanged only when the value
 * really changes. The item list is created once and exposed without a setter, so views bind to a
 * single stable instance and watch its contents.
 */
using System.ComponentModel;
using Caliburn.Micro;

namespace GarviZa.Modules.Toolbox
{
    public class ToolboxLibraryViewModel : PropertyChangedBase
    {
        /// <summary>
        /// Created once here and never replaced, so a binding made to Items stays valid for the
        /// object's lifetime.
        /// </summary>
        private readonly IObservableCollection<ToolboxItem> _items = new BindableCollection<ToolboxItem>();
        private          string?                            _displayName;

        public string? DisplayName
        {
            get => _displayName;
            set
            {
                if ( string.Equals( _displayName , value , System.StringComparison.Ordinal ) )
                    return;

                _displayName = value;
                OnPropertyChanged( new PropertyChangedEventArgs( nameof(DisplayName) ) );
            }
        }

        public IObservableCollection<ToolboxItem> Items => _items;

        private string? _name;
        public string? Name
        {
            get => _name;
            set
            {
                if ( string.Equals( _name , value , System.StringComparison.Ordinal ) )
                    return;

                _name = value;
                OnPropertyChanged( new PropertyChangedEventArgs( nameof(Name) ) );
            }
        }
    }
}
