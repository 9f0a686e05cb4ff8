namespace Util;

/// <summary>
/// Checksums of the device protocols and files. The Fletcher sums follow the Cynoto packet code:
/// the 16-bit sum is seeded from the first header word and the command id (each mod 255), the
/// 32-bit sum runs over little-endian 16-bit words. CRC32 is the raw reflected CRC-32 register
/// (seed 0 unless given, no final inversion, so leading zero bytes count only with a non-zero
/// seed); CRC32Std is the usual CRC-32 with seed and final inversion 0xFFFFFFFF.
/// </summary>
public static class CRC
{
    private static readonly uint[] Crc32Table = MakeTable();

    private static uint[] MakeTable()
    {
        var table = new uint[256];
        for (uint i = 0; i < 256; i++)
        {
            uint c = i;
            for (int k = 0; k < 8; k++)
                c = (c & 1) != 0 ? 0xEDB88320u ^ (c >> 1) : c >> 1;
            table[i] = c;
        }
        return table;
    }

    public static uint CRC32(this ReadOnlySpan<byte> data, uint crc = 0)
    {
        foreach (byte b in data)
            crc = Crc32Table[(crc ^ b) & 0xFF] ^ (crc >> 8);
        return crc;
    }

    public static uint CRC32Std(ReadOnlySpan<byte> data, uint crc = uint.MaxValue)
    {
        return CRC32(data, crc) ^ uint.MaxValue;
    }

    /// <summary>
    /// CRC-32 of the SimpleCAN gateways: polynomial 0x04C11DB7, most significant bit first, no
    /// final inversion.
    /// </summary>
    public static uint CRC32SimpleCAN(ReadOnlySpan<byte> data, uint crc)
    {
        foreach (byte b in data)
        {
            crc ^= (uint)b << 24;
            for (int k = 0; k < 8; k++)
                crc = (crc & 0x80000000) != 0 ? (crc << 1) ^ 0x04C11DB7u : crc << 1;
        }
        return crc;
    }

    /// <summary>
    /// CRC-24 of the radio packets: polynomial 0x864CFB, most significant bit first.
    /// </summary>
    public static uint CRC24(uint crc, ReadOnlySpan<byte> data)
    {
        foreach (byte b in data)
        {
            crc ^= (uint)b << 16;
            for (int k = 0; k < 8; k++)
                crc = (crc & 0x800000) != 0 ? (crc << 1) ^ 0x864CFBu : crc << 1;
        }
        return crc & 0xFFFFFF;
    }

    /// <summary>
    /// CRC-16 of the JT serial protocol and the old settings blocks: polynomial 0x8005 reflected
    /// (0xA001).
    /// </summary>
    public static ushort CRC16(this ReadOnlySpan<byte> data, ushort crc = 0xFFFF)
    {
        foreach (byte b in data)
        {
            crc ^= b;
            for (int k = 0; k < 8; k++)
                crc = (crc & 1) != 0 ? (ushort)((crc >> 1) ^ 0xA001) : (ushort)(crc >> 1);
        }
        return crc;
    }

    /// <summary>
    /// CRC-16-CCITT of the radio dongle packets: polynomial 0x1021, most significant bit first.
    /// </summary>
    public static ushort CRC16CCITT(this ReadOnlySpan<byte> data, ushort crc = 0)
    {
        foreach (byte b in data)
        {
            crc ^= (ushort)(b << 8);
            for (int k = 0; k < 8; k++)
                crc = (crc & 0x8000) != 0 ? (ushort)((crc << 1) ^ 0x1021) : (ushort)(crc << 1);
        }
        return crc;
    }

    /// <summary>
    /// Fletcher-16 (sums mod 255), low sum in the low byte. A packet is checked in pieces by
    /// passing the previous result back as (result &amp; 0xFF, result &gt;&gt; 8).
    /// </summary>
    public static ushort Fletcher16(ReadOnlySpan<byte> payload, int len = 0, int cmd = 0)
    {
        int sum1 = len % 255;
        int sum2 = cmd % 255;
        foreach (byte b in payload)
        {
            sum1 = (sum1 + b) % 255;
            sum2 = (sum2 + sum1) % 255;
        }
        return (ushort)(sum1 | (sum2 << 8));
    }

    /// <summary>
    /// Fletcher-32 (sums mod 65535) over little-endian 16-bit words; an odd last byte counts as a
    /// word with a zero high byte.
    /// </summary>
    public static uint Fletcher32(ReadOnlySpan<byte> data, uint sum1 = 0, uint sum2 = 0)
    {
        sum1 %= 0xFFFF;
        sum2 %= 0xFFFF;
        for (int i = 0; i < data.Length; i += 2)
        {
            uint word = i + 1 < data.Length ? (uint)(data[i] | (data[i + 1] << 8)) : data[i];
            sum1 = (sum1 + word) % 0xFFFF;
            sum2 = (sum2 + sum1) % 0xFFFF;
        }
        return sum1 | (sum2 << 16);
    }
}
