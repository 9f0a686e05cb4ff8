/*
 * Builds the choice list for an enum editor. It takes the values named by an
 * InspectorIncludeAttribute on the editable, or every value of TEnum when there is none, and then
 * drops any listed by an InspectorExceptAttribute. Each item's text is the localized name from the
 * global resource cache, falling back to the enum member name when the cache returns null.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using elrolia.Util.Annotations;
using Util.Inspection;
using Util.Inspection.Attributes;
using Gemini.Framework.Localization;

namespace Gemini.Framework.Inspector.Inspectors
{
    public class EnumEditorViewModel<TEnum> : SingleValueEditor<TEnum>
        where TEnum : struct, Enum
    {
        private readonly List<EnumValueViewModel<TEnum>> _items;

        public IEnumerable<EnumValueViewModel<TEnum>> Items
        {
            get { return _items; }
        }

        public EnumEditorViewModel([NotNull] IEditable editable) : base(editable)
        {
            if (editable == null) throw new ArgumentNullException(nameof(editable));
            var enumType = typeof(TEnum);
            var include = editable.GetAttribute<InspectorIncludeAttribute>();
            if (include != null)
            {
                // Keeps the order given by the include attribute.
                _items = include.IncludeItems
                    .Select(e => new EnumValueViewModel<TEnum>
                    {
                        Value = (TEnum)e,
                        Text = ResourceCache.Global.GetEnumName(e, enumType) ?? Enum.GetName(enumType, e),
                    })
                    .ToList();
            }
            else
            {
                // Enum.GetValues orders values by their underlying number, and members sharing a
                // value each produce an entry.
                _items = Enum.GetValues(enumType).Cast<object>()
                    .Select(e => new EnumValueViewModel<TEnum>
                    {
                        Value = (TEnum) e,
                        Text = ResourceCache.Global.GetEnumName(e, enumType) ?? Enum.GetName(enumType, e),
                    })
                    .ToList();
            }
                
            var attr = editable.GetAttribute<InspectorExceptAttribute>();
            if (attr != null)
            {
                // Removes by value, so every entry equal to an excluded value goes, whether it
                // came from the include list or from the full set.
                _items.RemoveAll(item => attr.ExceptItems.Contains(item.Value));
            }
        }
        
    }
}
