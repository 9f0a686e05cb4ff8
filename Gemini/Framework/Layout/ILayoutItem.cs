/*
 * A Caliburn.Micro screen placed in the layout, with a close command and a selection flag.
 */
using Caliburn.Micro;
using System.Windows.Input;

namespace Gemini.Framework.Layout;

public interface ILayoutItem : IScreen
{
    ICommand CloseCommand { get; }

    bool IsSelected { get; set; }
}
