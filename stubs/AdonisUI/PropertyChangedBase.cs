// Stand-in for AdonisUI.ViewModels.PropertyChangedBase: INotifyPropertyChanged with a raise method.
using System.ComponentModel;

namespace AdonisUI.ViewModels;

public abstract class PropertyChangedBase : INotifyPropertyChanged
{
    public event PropertyChangedEventHandler? PropertyChanged;

    protected void NotifyPropertyChanged(string propertyName) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
}
