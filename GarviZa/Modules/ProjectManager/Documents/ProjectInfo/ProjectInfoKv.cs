/*
 * WPF content control with a string KeyName dependency property, styled by a default style keyed
 * on its own type; the CLR wrapper for KeyName rejects null in both directions.
 */
using System.Windows;
using JetBrains.Annotations;
using NullGuard;

namespace GarviZa.Modules.ProjectManager.Documents.ProjectInfo
{
    public class ProjectInfoKv : System.Windows.Controls.ContentControl
    {
        public static readonly DependencyProperty KeyNameProperty =
            DependencyProperty.Register("KeyName", typeof(string), typeof(ProjectInfoKv), new PropertyMetadata(null));

        static ProjectInfoKv()
        {
            // Without this override the control would use the ContentControl style instead of
            // looking up a style for ProjectInfoKv.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ProjectInfoKv), new FrameworkPropertyMetadata(typeof(ProjectInfoKv)));
        }

        [NotNull]
        public string KeyName
        {
            // The registered default is null, so reading KeyName before it is set throws; bindings
            // and styles write through SetValue and skip the setter's null check.
            get => (string)GetValue(KeyNameProperty) ?? throw new System.InvalidOperationException($"[NullGuard] Return value of property '{nameof(KeyName)}' is null.");
            set
            {
                if (value == null)
                {
                    throw new System.ArgumentNullException(nameof(value), $"[NullGuard] Cannot set the value of property '{nameof(KeyName)}' to null.");
                }
                SetValue(KeyNameProperty, value);
            }
        }
    }
}
