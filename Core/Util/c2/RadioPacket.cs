/*
 * Represents one 128-byte radio packet as a union: a raw byte array and five typed packet layouts
 * all start at the same bit of the same buffer. This class does not decide which layout is valid.
 * Callers pick the view, and a write through any view changes what the others read.
 */
namespace Util.c2
{
    using System;

    public class RadioPacket : StructWrapper
    {
        public const int SizeBits = 1024;
        public const int SizeBytes = 128;

        protected override int SizeBytesLocal => SizeBytes;


        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly ArrayWrapper<byte> _u8;
        public ArrayWrapper<byte> u8 => _u8 ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.Byte> Util.c2.RadioPacket::u8()' is null.");

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly RadioEnterCfgPacket _enterCfg;
        public RadioEnterCfgPacket enter_cfg => _enterCfg ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.c2.RadioEnterCfgPacket Util.c2.RadioPacket::enter_cfg()' is null.");

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly RadioEnterCfgReply _replyCfg;
        public RadioEnterCfgReply reply_cfg => _replyCfg ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.c2.RadioEnterCfgReply Util.c2.RadioPacket::reply_cfg()' is null.");

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly RadioCfgCynotoTunnelPacket _cynotoTunnel;
        public RadioCfgCynotoTunnelPacket cynoto_tunnel => _cynotoTunnel ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.c2.RadioCfgCynotoTunnelPacket Util.c2.RadioPacket::cynoto_tunnel()' is null.");

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly RadioNormalPacket _nrml;
        public RadioNormalPacket nrml => _nrml ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.c2.RadioNormalPacket Util.c2.RadioPacket::nrml()' is null.");

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly RadioSmallPacket _small;
        public RadioSmallPacket small => _small ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.c2.RadioSmallPacket Util.c2.RadioPacket::small()' is null.");


        public RadioPacket(Memory<byte> underlying, int bitIdx)
            : base(underlying, bitIdx)
        {
            // The raw view spans SizeBytes, so it covers the whole 1024-bit packet and can read or
            // set any byte whatever typed layout is in use.
            _u8 = new ArrayWrapper<byte>(bitIdx, underlying, new[] { SizeBytes });
            // Every typed view gets the same bitIdx, not a running offset, which is what makes
            // them overlap. For example, the byte at u8 index 0 is also the first byte under
            // enter_cfg, nrml and small.
            _enterCfg = new RadioEnterCfgPacket(underlying, bitIdx);
            _replyCfg = new RadioEnterCfgReply(underlying, bitIdx);
            _cynotoTunnel = new RadioCfgCynotoTunnelPacket(underlying, bitIdx);
            _nrml = new RadioNormalPacket(underlying, bitIdx);
            _small = new RadioSmallPacket(underlying, bitIdx);
        }
        /// <summary>
        /// Allocates a zeroed 128-byte buffer, so every view starts out reading zeros.
        /// </summary>
        public RadioPacket() : this(new byte[SizeBytes], 0) { }

    }
}
