/*
 * Chooses the data template for an inspector entry. Items implementing IUnlabeledInspectorMember
 * get UnlabeledEditorTemplate, and every other non-null item gets LabeledEditorTemplate.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Util.Inspection;

namespace Gemini.Framework.Inspector
{
    public class EditorTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// Both templates are supplied through these setters. One left unset makes SelectTemplate
        /// return null for the items that would use it.
        /// </summary>
        public DataTemplate LabeledEditorTemplate { get; set; }
        public DataTemplate UnlabeledEditorTemplate { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            if (item == null)
            {
                throw new ArgumentNullException(nameof(item), "[NullGuard] item is null.");
            }

            if (container == null)
            {
                throw new ArgumentNullException(nameof(container), "[NullGuard] container is null.");
            }

            if (item is IUnlabeledInspectorMember)
            {
                return UnlabeledEditorTemplate;
            }

            return LabeledEditorTemplate;
        }
    }
}
