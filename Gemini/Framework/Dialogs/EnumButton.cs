/*
 * Builds a dialog button from one enum value, taking its text from localized enum names and its
 * default and cancel roles from field attributes.
 */
using System;
using System.Linq;
using System.Reflection;
using Gemini.Framework.Localization;
using Gemini.Properties;

namespace Gemini.Framework.Dialogs
{
	public class EnumButton<TEnum> : DialogButtonBase where TEnum : struct, Enum
	{
		public TEnum Value { get; }

		public EnumButton(TEnum value)
		{
			Value = value;

			Text = ResourceCache.Global.GetEnumName(Value) ?? Value.ToString();

			// Single throws when the value's text names no single member, such as an undefined
			// number.
			var info = typeof(TEnum).GetMember(value.ToString()).Single();
			IsDefault = info.GetCustomAttribute<DialogDefaultAttribute>() != null;
			IsCancel = info.GetCustomAttribute<DialogCancelAttribute>() != null;

			// Common texts are replaced by shared button resources, and "cancel" also forces the
			// cancel role.
			switch (Text.ToLower())
			{
				case "cancel":
					Text = Resources.Button_Cancel;
					IsCancel = true;
					return;
				case "ok":
					Text = Resources.Button_Ok;
					return;
				case "yes":
					Text = Resources.Button_Yes;
					return;
				case "no":
					Text = Resources.Button_No;
					return;
			}
		}
	}
}
