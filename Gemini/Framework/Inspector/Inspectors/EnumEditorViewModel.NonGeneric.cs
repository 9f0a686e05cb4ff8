/*
 * Builds the list of choices for an enum-valued inspector property, where each entry pairs a raw
 * enum value with display text from the global resource cache, or from Enum.GetName when the cache
 * returns null. The constructor starts from the values listed in an include attribute, or from
 * every value of the enum when there is none. It then removes the values named by an except
 * attribute, and, outside debug mode, those named by the debug attribute. The list is not changed
 * after construction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Caliburn.Micro;
using Gemini.Framework.Localization;
using NullGuard;
using Util.Inspection;
using Util.Inspection.Attributes;

namespace Gemini.Framework.Inspector.Inspectors
{
    public class EnumEditorViewModel : SingleValueEditor<Enum>
    {
        private readonly IApp _app;
        /// <summary>
        /// Items returns this same list, so the RemoveAll calls below shrink it in place.
        /// </summary>
        private readonly List<EnumValueViewModel> _items;

        public List<EnumValueViewModel> Items
        { 
            get { return _items; }
        }

        public EnumEditorViewModel(IEditable editable) : base(editable)
        {
            _app = IoC.Get<IApp>();

            var enumType = editable.Type;

            // If there is an Include attribute, only include the listed items
            var inclusionAttr = editable.GetAttribute<InspectorIncludeAttribute>();
            if (inclusionAttr != null)
                _items = inclusionAttr.IncludeItems.Select(e => new EnumValueViewModel { Value = e, Text = ResourceCache.Global.GetEnumName(e, enumType) ?? Enum.GetName(enumType, e) }).ToList();
            else
                _items = Enum.GetValues(enumType).Cast<object>().Select(e => new EnumValueViewModel { Value = e, Text = ResourceCache.Global.GetEnumName(e, enumType) ?? Enum.GetName(enumType, e) }).ToList();

            // If there is an Except attribute, remove items those listed in Except attribute
            var excludeAttr = editable.GetAttribute<InspectorExceptAttribute>();
            if (excludeAttr != null)
                Items.RemoveAll(item => excludeAttr.ExceptItems.Contains(item.Value));

            var debugAttr = editable.GetAttribute<InspectorIfDebugAttribute>();
            // In debug mode this step is skipped, so values listed only for debugging stay in the
            // list.
            if (debugAttr != null && !_app.InDebugMode)
                Items.RemoveAll(item => debugAttr.ExceptItems.Contains(item.Value));
        }
    }

    public class EnumValueViewModel
    {
        public object Value { get; set; }
        public string Text { get; set; }
    }
}
