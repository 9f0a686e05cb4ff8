/*
 * Reads, writes and prints one scalar member at its byte window. Value converts by Type on read
 * and by TotalSize on write, and an Enum or Bitdef format can replace the hex text when printing.
 */
using System;
using System.IO;
using Protos.Dsg;
using Util;

namespace Serial.Data.Structs.Dynamic
{
    /// <summary>
    /// Member class for all non-compound members.
    /// </summary>
    public class SimpleMember : MemberBase
    {
        public EnumFormat? Enum { get; set; }
        public BitdefFormat? Bitdef { get; set; }
        public Unit? Unit { get; set; }

        public long Value
        {
            get => GetValue();
            set => SetValue(value);
        }

        public SimpleMember(Memory<byte> underlying, MemberDef memberDef, int addrOffset) : base(underlying, memberDef, addrOffset) { }

        private long GetValue()
        {
            switch (Type)
            {
                case DataType.Enum:
                    // Enums are read unsigned by width, and widths other than 1, 2 or 4 read as 0.
                    return TotalSize switch
                    {
                        1 => MySegment.Span[0],
                        2 => MySegment.Get<UInt16>(),
                        4 => MySegment.Get<UInt32>(),
                        _ => 0L
                    };
                case DataType.U8:
                    return MySegment.Get<byte>();
                case DataType.I8:
                    return MySegment.Get<sbyte>();
                case DataType.U16:
                    return MySegment.Get<UInt16>();
                case DataType.I16:
                    return MySegment.Get<Int16>();
                case DataType.U32:
                    return MySegment.Get<UInt32>();
                case DataType.I32:
                    return MySegment.Get<Int32>();
                // All four time kinds are read as raw unsigned 32-bit counts.
                case DataType.LongTime:
                case DataType.LongSpan:
                case DataType.ShortTime:
                case DataType.ShortSpan:
                    return MySegment.Get<UInt32>();
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
        
        /// <summary>
        /// Writes go by size only, so the long is truncated to the member width; for example, 300
        /// written into a 1-byte member stores 44. Sizes other than 1, 2, 4 or 8 write nothing.
        /// </summary>
        private void SetValue(long value)
        {
            if (TotalSize == 1)
                MySegment.Span[0] = (byte)value;
            else if (TotalSize == 2)
                MySegment.Set((UInt16)value);
            else if (TotalSize == 4)
                MySegment.Set((UInt32)value);
            else if (TotalSize == 8)
                MySegment.Set(value);
        }
    
        public override void Print(TextWriter w, int indents)
        {
            if (w == null) throw new ArgumentNullException(nameof(w));

            // The raw value is read unsigned whatever the Type, so an I8 holding -1 prints as ff.
            var val = 0L;
            if(TotalSize == 1) val = MySegment.Span[0];
            if(TotalSize == 2) val = MySegment.Get<UInt16>();
            if(TotalSize == 4) val = MySegment.Get<UInt32>();
            var hexVal = val.ToString("x");
            var enumName = "";
            // An Enum format takes precedence over a Bitdef when both are set.
            if (Enum != null)
            {
                enumName = Enum.Name;
                hexVal = Enum.FormatValue(val);
            }
            else if (Bitdef != null)
            {
                enumName = Bitdef.Name;
                hexVal = Bitdef.FormatValue(val);
            }

            // The padding shrinks as the indent grows so the name columns line up. At indent 4 the
            // format name is right-aligned in 16 characters.
            var namePadded = (enumName??"").PadLeft(Math.Max(0, 20-indents));
            w.WriteLine($"{Ind(indents)}{Type,-5} {namePadded} {Name,-20}: {hexVal,-10}");
        }
    }
}
