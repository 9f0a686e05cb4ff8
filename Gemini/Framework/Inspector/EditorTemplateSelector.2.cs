/*
 * WPF template selector: items implementing IUnlabeledInspectorMember get UnlabeledEditorTemplate,
 * all others LabeledEditorTemplate, and either result is null if that template was never set.
 */
using System.Windows;
using System.Windows.Controls;
using JetBrains.Annotations;
using Util;

namespace Gemini.Framework.Inspector
{
    [UsedImplicitly]
    public class EditorTemplateSelector : DataTemplateSelector
    {
        public DataTemplate? LabeledEditorTemplate { get; set; }
        public DataTemplate? UnlabeledEditorTemplate { get; set; }

        public override DataTemplate? SelectTemplate(object item, DependencyObject container)
        {
            Guard.NotNull(item, nameof(item));
            Guard.NotNull(container, nameof(container));

            return item is IUnlabeledInspectorMember
                ? UnlabeledEditorTemplate
                : LabeledEditorTemplate;
        }
    }
}
