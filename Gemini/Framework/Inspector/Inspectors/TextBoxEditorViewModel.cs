/*
 * Text editor whose Watermark is chosen at construction from the edited member. A property named
 * DisplayName gets the owner type's localized display name, or the type name split into words. A
 * RequiredAttribute replaces either value with "Required", because it is checked last.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Gemini.Framework.Localization;
using ELROLIA.Common.Util;
using Util;
using Util.Inspection;

namespace Gemini.Framework.Inspector.Inspectors
{
	public class TextBoxEditorViewModel<TValue> : SingleValueEditor<TValue>
	{
		private string _watermark;

		public string Watermark
		{
			get => _watermark;
			set
			{
				// The comparison is ordinal, so a value differing only in case still counts as a
				// change.
				if (string.Equals(_watermark, value, StringComparison.Ordinal))
					return;

				_watermark = value;
				OnPropertyChanged("Watermark");
			}
		}


		public TextBoxEditorViewModel(IEditable editable)
			: base(editable)
		{
			if (editable == null) throw new ArgumentNullException(nameof(editable));

			if (editable is BoundPropertyDescriptor descriptor)
			{
				if (descriptor.PropertyDescriptor.Name == "DisplayName")
				{
					Watermark = ResourceCache.Global.GetTypeDisplayName(editable.Owner.GetType()) 
						?? StringConversions.SplitWords(editable.Owner.GetType().Name, true);
				}
			}

			var attribute = editable.GetAttribute<RequiredAttribute>();
			if (attribute != null)
				Watermark = "Required";
		}
	}
}
