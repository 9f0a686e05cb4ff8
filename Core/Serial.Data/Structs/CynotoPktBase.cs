/*
 * Gives all packets a common shape: each subclass supplies a name, an Id and a StructWrapper whose
 * byte size sets the packet length, plus two more bytes after the struct. Unpacking copies bytes
 * into that struct.
 */
using System;
using Util;

namespace Serial.Data.Structs
{
    /// <summary>
    /// Base class for all Cynoto pkts.
    /// </summary>
    public abstract class CynotoPktBase
    {
        public int DstCpu { get; set; } = 1;

        public abstract string Name { get; }
        public abstract ushort Id { get; }
        
        public virtual int TotalLength => PktData.Size + 2;
        public int MainPktLen => PktData.Size + 2;
        public bool IsExtended => (Id & 1) > 0;

        public virtual byte[]? ExtData { get; set; }
        
        protected abstract StructWrapper PktData { get; }

        public virtual void Unpack(ReadOnlySpan<byte> span) => PktData.Unpack(span);
        public abstract void Pack(Span<byte> span);
    }
}
