/*
 * Code-behind for the DialogButtons user control; its constructor only loads the component tree
 * defined in XAML.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Caliburn.Micro;
using Gemini.Framework.Services;

namespace Gemini.Framework.Dialogs
{
    public partial class DialogButtons : UserControl
    {
        public DialogButtons()
        {
            InitializeComponent();
        }
    }
}
