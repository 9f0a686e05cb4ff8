/*
 * A 16-byte view with a one-byte STATE_RADIO_SYNC at byte 0 and u32 fields at bytes 4, 8 and 12.
 * Bytes 1–3 have no accessor. Every field is read and written in place in the underlying buffer.
 * PrettyPrint prints the enum by name, or as its raw byte in hex mode, followed by the three u32
 * values.
 */
#nullable enable

using ELROLIA.Common.Dsg;
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;
using System;
using System.Text;

namespace ELROLIA.Common.Dsg.Generated._main
{
/// <summary>
/// CPU1의 state machine 상태를 그대로 공유함
/// </summary>
public class StateMachines : StructWrapper
{
	/// <summary>
	/// 128 bits = 16 bytes, which matches the last u32 ending at byte 16.
	/// </summary>
	public const int SizeBits = 128;
	public const int SizeBytes = SizeBits / 8;

	protected override int SizeBytesLocal => SizeBytes;

	/// <summary>
	/// master type 하고는 다르다 sync, async 밖에 없음
	/// </summary>
	public STATE_RADIO_SYNC radio_sync { get => (STATE_RADIO_SYNC)Underlying.Get<byte>(BytePtr); set => Underlying.Set<byte>(BytePtr, (byte)value); }
	/// <summary>
	/// CPU1의 radio_sync_keep_sync_counter_ms 를 그대로 사용
	/// </summary>
	public uint radio_sync_dtz_keep_sync_ms { get => Underlying.Get<uint>(BytePtr+4); set => Underlying.Set<uint>(BytePtr+4, value); }
	/// <summary>
	/// CPU1의 cpu2_flags 를 그대로 사용
	/// </summary>
	public uint radio_sync_cpu2_flags { get => Underlying.Get<uint>(BytePtr+8); set => Underlying.Set<uint>(BytePtr+8, value); }
	/// <summary>
	/// Final u32 at bytes 12–15. It is printed like any other field.
	/// </summary>
	public uint pad { get => Underlying.Get<uint>(BytePtr+12); set => Underlying.Set<uint>(BytePtr+12, value); }

	public StateMachines(Memory<byte> underlying, int bitIdx):
		base(underlying, bitIdx)
	{}
	public StateMachines(byte[] data): this(new Memory<byte>(data), 0) {}
	/// <summary>
	/// Zeroed 16-byte buffer, so radio_sync starts as the enum value 0.
	/// </summary>
	public StateMachines(): this(new Memory<byte>(new byte[16]), 0) {}

	public override string PrettyPrint(int indent = 0, bool hex = false)
	{
		var ind = new string(' ', indent);
		var sb = new StringBuilder();

		// Hex mode casts to byte, e.g. underlying value 1 prints 0x01.
		var hexStr = hex ? $"0x{(byte)radio_sync:X2}" : radio_sync.ToString();
		sb.AppendFormat((ind+"radio_sync:").PadRight(40) + "{0,-30} # u8\n", hexStr );

		hexStr = hex ? $"0x{radio_sync_dtz_keep_sync_ms:X8}" : radio_sync_dtz_keep_sync_ms.ToString();
		sb.AppendFormat((ind+"radio_sync_dtz_keep_sync_ms:").PadRight(40) + "{0,-30} # u32\n", hexStr );

		hexStr = hex ? $"0x{radio_sync_cpu2_flags:X8}" : radio_sync_cpu2_flags.ToString();
		sb.AppendFormat((ind+"radio_sync_cpu2_flags:").PadRight(40) + "{0,-30} # u32\n", hexStr );

		hexStr = hex ? $"0x{pad:X8}" : pad.ToString();
		sb.AppendFormat((ind+"pad:").PadRight(40) + "{0,-30} # u32\n", hexStr );

		return sb.ToString().Trim('\n');
	}
}
}
