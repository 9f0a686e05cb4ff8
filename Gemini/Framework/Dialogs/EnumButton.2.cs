using Gemini.Framework.Localization;
using Gemini.Properties;
using Caliburn.Micro;
using System;
using System.Linq;
using System.Reflection;

namespace Gemini.Framework.Dialogs
{
	/// <summary>
	/// An enum button.
	/// </summary>
	/// <typeparam name="TEnum">The type of task dialog button enum</typeparam>
	public class EnumButton<TEnum> : DialogButtonBase
		where TEnum : struct, Enum
	{
        public TEnum Value { get; }

		/// <summary>
		/// Creates a new enum button.
		/// </summary>
		/// <param name="value">The button value.</param>
		public EnumButton(TEnum value)
		{
			Value = value;

			Text = ResourceCache.Global.GetEnumName(Value) ?? Value.ToString();

			// GetMember by name needs exactly one member; Single throws when the value is not a
			// defined member, such as a combined flag.
			var memberInfo = typeof(TEnum).GetMember(value.ToString()).Single();
			IsDefault = memberInfo.GetCustomAttribute<DialogDefaultAttribute>() != null;
			IsCancel = memberInfo.GetCustomAttribute<DialogCancelAttribute>() != null;

			switch (Text.ToLower())
			{
				// A button named cancel always acts as the cancel button, even without
				// DialogCancelAttribute.
				case "cancel":
					Text = Resources.Button_Cancel;
					IsCancel = true;
					break;
				case "ok":
					Text = Resources.Button_Ok;
					break;
				case "yes":
					Text = Resources.Button_Yes;
					break;
				case "no":
					Text = Resources.Button_No;
					break;
			}
		}
	}
}
