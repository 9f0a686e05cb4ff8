/*
 * Non-generic enum editor for editables whose enum type is known only at run time, with each
 * choice kept as a boxed value. It reads the type from the editable and unwraps Nullable<T>, so a
 * nullable enum property lists its enum's members. The list is filled from an
 * InspectorIncludeAttribute when present, or else from all enum values. An
 * InspectorExceptAttribute then removes entries. Texts come from the resource cache, with the
 * member name as fallback.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Gemini.Framework.Localization;
using Util.Inspection;
using Util.Inspection.Attributes;

namespace Gemini.Framework.Inspector.Inspectors
{
	public class EnumEditorViewModel : SingleValueEditor<Enum>
	{
		private readonly List<EnumValueViewModel> _items;

		public List<EnumValueViewModel> Items
		{
			get
			{
				List<EnumValueViewModel> result;
				if ((result = this._items) == null)
				{
					throw new InvalidOperationException("[NullGuard] Return value of property 'System.Collections.Generic.List`1<Gemini.Framework.Inspector.Inspectors.EnumValueViewModel> Gemini.Framework.Inspector.Inspectors.EnumEditorViewModel::Items()' is null.");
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
			Type type = editable.Type;
			// GetUnderlyingType returns null for a non-nullable type, so type stays as it is; for
			// MyEnum? it yields MyEnum.
			Type underlyingType = Nullable.GetUnderlyingType(type);
			if (underlyingType != null)
			{
				type = underlyingType;
			}
			InspectorIncludeAttribute inspectorIncludeAttribute = editable.GetAttribute<InspectorIncludeAttribute>();
			if (inspectorIncludeAttribute != null)
			{
				this._items = (from e in inspectorIncludeAttribute.IncludeItems
				select new EnumValueViewModel
				{
					Value = e,
					Text = (ResourceCache.Global.GetEnumName(e, type) ?? Enum.GetName(type, e))
				}).ToList<EnumValueViewModel>();
			}
			else
			{
				// Enum.GetValues throws ArgumentException when type is not an enum, so this branch
				// needs an enum-typed editable.
				this._items = (from e in Enum.GetValues(type).Cast<object>()
				select new EnumValueViewModel
				{
					Value = e,
					Text = (ResourceCache.Global.GetEnumName(e, type) ?? Enum.GetName(type, e))
				}).ToList<EnumValueViewModel>();
			}
			InspectorExceptAttribute excludeAttr;
			excludeAttr = editable.GetAttribute<InspectorExceptAttribute>();
			if (excludeAttr != null)
			{
				this.Items.RemoveAll((EnumValueViewModel item) => excludeAttr.ExceptItems.Contains(item.Value));
			}
		}
	}

	public class EnumValueViewModel
	{
		/// <summary>
		/// Kept as object because the enum type is known only at run time.
		/// </summary>
		public object Value { get; set; }

		public string Text { get; set; }
	}
}
