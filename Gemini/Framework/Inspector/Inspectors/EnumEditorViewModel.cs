/*
 * Generic enum editor that builds the list of choices for a TEnum value. The list comes from the
 * values named by an InspectorIncludeAttribute on the editable when one is present, and otherwise
 * from every value of the enum. Values listed by an InspectorExceptAttribute are then removed.
 * Each choice's text is the localized name from the global resource cache, falling back to the
 * enum member name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Gemini.Framework.Localization;
using Util.Inspection;
using Util.Inspection.Attributes;

namespace Gemini.Framework.Inspector.Inspectors
{
	public class EnumEditorViewModel<TEnum> : SingleValueEditor<TEnum> where TEnum : struct, Enum
	{
		private readonly List<EnumValueViewModel<TEnum>> _items;

		public IEnumerable<EnumValueViewModel<TEnum>> Items
		{
			get
			{
				IEnumerable<EnumValueViewModel<TEnum>> result;
				if ((result = this._items) == null)
				{
					throw new InvalidOperationException("[NullGuard] Return value of property 'System.Collections.Generic.IEnumerable`1<Gemini.Framework.Inspector.Inspectors.EnumValueViewModel`1<TEnum>> Gemini.Framework.Inspector.Inspectors.EnumEditorViewModel`1::Items()' is null.");
				}
				return result;
			}
		}

		public EnumEditorViewModel(IEditable editable) : base(editable)
		{
			if (editable == null)
			{
				throw new ArgumentNullException("editable", "[NullGuard] editable is null.");
			}
			Type enumType = typeof(TEnum);
			InspectorIncludeAttribute inspectorIncludeAttribute = editable.GetAttribute<InspectorIncludeAttribute>();
			if (inspectorIncludeAttribute != null)
			{
				this._items = (from e in inspectorIncludeAttribute.IncludeItems
				select new EnumValueViewModel<TEnum>
				{
					Value = (TEnum)e,
					Text = (ResourceCache.Global.GetEnumName(e, enumType) ?? Enum.GetName(enumType, e))
				}).ToList<EnumValueViewModel<TEnum>>();
			}
			else
			{
				// Enum.GetValues yields one entry per declared member, ordered by underlying
				// value, so an alias repeats another member's value.
				this._items = (from e in Enum.GetValues(enumType).Cast<object>()
				select new EnumValueViewModel<TEnum>
				{
					Value = (TEnum)e,
					Text = (ResourceCache.Global.GetEnumName(e, enumType) ?? Enum.GetName(enumType, e))
				}).ToList<EnumValueViewModel<TEnum>>();
			}
			InspectorExceptAttribute attr;
			attr = editable.GetAttribute<InspectorExceptAttribute>();
			if (attr != null)
			{
				// Exclusion runs after inclusion, so a value named in both attributes ends up left
				// out.
				this._items.RemoveAll((EnumValueViewModel<TEnum> item) => attr.ExceptItems.Contains(item.Value));
			}
		}
	}

	public class EnumValueViewModel<TEnum> where TEnum : struct, Enum
	{
		public TEnum Value { get; set; }

		public string Text { get; set; }
	}
}
