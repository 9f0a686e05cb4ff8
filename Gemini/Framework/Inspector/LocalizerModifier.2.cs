/*
 * Supplies an editor's display name and tooltip for one property from localized resources, looked
 * up once in the constructor through ResourceCache.Global. Modify only fills values the editor
 * still has as null, so names set elsewhere take precedence.
 */
using System.ComponentModel;
using JetBrains.Annotations;
using Gemini.Framework.Localization;
using Util;
using Util.Inspection;

namespace Gemini.Framework.Inspector
{
    public class LocalizerModifier : IEditorModifier
    {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly string _name;
        
        private readonly string? _localizedName;

        public string Name => _name;

        /// <summary>
        /// With no localized name, the raw property name is shown; ToolTip in turn falls back to
        /// DisplayName, so a property without resources shows its name as both label and tooltip.
        /// </summary>
        public string DisplayName => _localizedName ?? Name;

        private readonly string? _localizedToolTip;

        public string ToolTip => _localizedToolTip ?? DisplayName;

        public LocalizerModifier(PropertyDescriptor propertyDescriptor)
        {
            Guard.NotNull(propertyDescriptor, nameof(propertyDescriptor));

            _name = propertyDescriptor.Name;
            // Each lookup returns null when the declaring assembly has no resource class or the
            // key is missing, which triggers the fallbacks above.
            _localizedName = ResourceCache.Global.GetPropertyDisplayName(propertyDescriptor);
            _localizedToolTip = ResourceCache.Global.GetPropertyToolTip(propertyDescriptor);
        }

        public void Modify(IEditor editor)
        {
            Guard.NotNull(editor, nameof(editor));

            if (editor.DisplayName == null)
            {
                editor.DisplayName = DisplayName;
            }
            
            if (editor.ToolTip == null)
            {
                editor.ToolTip = ToolTip;
            }
        }
    }
}
