/*
 * Is the base for dynamic struct members. Each member views a window of a shared byte buffer that
 * starts at Address and spans TotalSize bytes, both set from the member definition.
 */
using System;
using System.Diagnostics;
using System.Dynamic;
using Protos.Dsg;

namespace Serial.Data.Structs.Dynamic
{
    /// <summary>
    /// Base class for all struct members.
    /// </summary>
    [DebuggerDisplay("{Name}")]
    public abstract class MemberBase : DynamicObject, IMember
    {
        public Memory<byte> Underlying { get; }

        /// <summary>
        /// Slice throws if Address plus TotalSize runs past the buffer. Writes through this segment
        /// change the shared buffer.
        /// </summary>
        public Memory<byte> MySegment => Underlying.Slice(Address, TotalSize);

        public string Name { get; set; }

        public int Address { get; set; }
        public int TotalSize { get; set; }
        
        public bool IsExpanded { get; set; }
        
        public DataType Type { get; set; } = DataType.NoType;

        protected MemberBase(Memory<byte> underlying) {
            Underlying = underlying;
        }
        
        protected MemberBase(Memory<byte> underlying, MemberDef memberDef, int addrOffset): this(underlying)
        {
            Type = memberDef.DataTyp;
            Name = memberDef.VarName;
            Address = addrOffset;
            // Sizes are defined in bits and divided down to bytes with truncation, so 32 bits give
            // 4 and 12 bits give 1.
            TotalSize = memberDef.BitTotalSize / 8;
        }

        public virtual void Print(System.IO.TextWriter w, int indents) =>
            w.WriteLine($"{Ind(indents)}{Name}: {this.GetType()}");

        public virtual void Print(System.IO.TextWriter w) =>
            Print(w, 0);

        protected string Ind(int dents) => new string(' ', dents);
    }
}
