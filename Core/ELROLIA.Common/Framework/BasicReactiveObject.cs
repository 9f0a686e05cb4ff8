/*
 * Base for objects that notify listeners before and after a property changes; subclass setters
 * call RaiseAndSetIfChanged, which raises PropertyChanging, assigns the field, then raises
 * PropertyChanged.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace ELROLIA.Common.Framework;

public abstract class BasicReactiveObject: INotifyPropertyChanging, INotifyPropertyChanged
{
    public event PropertyChangedEventHandler? PropertyChanged;
    public event PropertyChangingEventHandler? PropertyChanging;

    protected bool RaiseAndSetIfChanged<T>(ref T field, T value, [CallerMemberName] string? propertyName = null)
    {
        // An equal value returns false and raises neither event, so writing the same value again
        // notifies nobody.
        if (EqualityComparer<T>.Default.Equals(field, value))
        {
            return false;
        }

        PropertyChanging?.Invoke(this, new PropertyChangingEventArgs(propertyName));
        field = value;
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

        return true;
    }

    protected BasicReactiveObject()
    {
    }
}
