/*
 * Code-behind for the inspector dialog view that only loads its XAML, with NullGuard checks turned
 * off.
 */
using System.Windows;
using System.Windows.Controls;
using Util;
using NullGuard;

namespace Gemini.Framework.Dialogs.InspectorDialog
{
    [NullGuard(ValidationFlags.None)]
    public partial class InspectorDialogView : UserControl
    {
        public InspectorDialogView()
        {
            InitializeComponent();
        }
    }
}
