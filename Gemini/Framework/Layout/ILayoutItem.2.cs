/*
 * A Caliburn screen with extended property notifications, a close command and a selection state.
 */
using System.Windows.Input;
using Caliburn.Micro;

namespace Gemini.Framework.Layout
{
    public interface ILayoutItem : IScreen, INotifyPropertyChangedEx
    {
        ICommand CloseCommand { get; }
        bool IsSelected { get; set; }
    }
}
