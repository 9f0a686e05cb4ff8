/*
 * One selectable enum entry: its value and the text shown for it.
 */
using System;

namespace Gemini.Framework.Inspector.Inspectors
{
    public class EnumValueViewModel<TEnum>
        where TEnum : struct, Enum
    {

        public TEnum Value { get; set; }

        public string Text { get; set; }

    }
}
