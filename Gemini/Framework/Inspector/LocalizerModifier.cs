/*
 * Resolves a property's localized display name and tooltip once, at construction, and copies them
 * onto an editor only where the editor has none yet. Missing resources fall back along a chain:
 * the tooltip falls back to the display name, which falls back to the property name.
 */
using System;
using System.ComponentModel;
using Gemini.Framework.Localization;
using Util.Inspection;

namespace Gemini.Framework.Inspector
{
    public class LocalizerModifier : IEditorModifier
    {
        readonly string _localizedName;
        readonly string _localizedToolTip;
        readonly string nameProperty;

        public string Name => nameProperty ?? throw new InvalidOperationException("[NullGuard] Return value of property 'System.String Gemini.Framework.Inspector.LocalizerModifier::Name()' is null.");

        public string DisplayName => _localizedName ?? Name ?? throw new InvalidOperationException("[NullGuard] Return value of property 'System.String Gemini.Framework.Inspector.LocalizerModifier::DisplayName()' is null.");

        /// <summary>
        /// For a property named Speed with no resources, both DisplayName and ToolTip become Speed.
        /// If only a display-name entry exists, the tooltip reuses that localized name.
        /// </summary>
        public string ToolTip => _localizedToolTip ?? DisplayName ?? throw new InvalidOperationException("[NullGuard] Return value of property 'System.String Gemini.Framework.Inspector.LocalizerModifier::ToolTip()' is null.");

        public LocalizerModifier(
            PropertyDescriptor propertyDescriptor)
        {
            if (propertyDescriptor == null)
            {
                throw new ArgumentNullException(nameof(propertyDescriptor), "[NullGuard] propertyDescriptor is null.");
            }

            this.nameProperty = propertyDescriptor.Name;
            // Both lookups go through ResourceCache.Global. They honour a ResourceKeyAttribute on
            // the property and return null when no resource is found.
            _localizedName = Gemini.Framework.Localization.ResourceCache.Global.GetPropertyDisplayName(propertyDescriptor);
            _localizedToolTip = Gemini.Framework.Localization.ResourceCache.Global.GetPropertyToolTip(propertyDescriptor);
        }

        public void Modify(
            IEditor editor)
        {
            if (editor == null)
            {
                throw new ArgumentNullException(nameof(editor), "[NullGuard] editor is null.");
            }

            // A value already set on the editor, for example by an earlier modifier, is kept.
            if (editor.DisplayName == null)
                editor.DisplayName = DisplayName;

            if (editor.ToolTip == null)
                editor.ToolTip = ToolTip;
        }
    }
}
