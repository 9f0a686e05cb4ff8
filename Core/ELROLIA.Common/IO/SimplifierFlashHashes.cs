using ELROLIA.Common.Dsg.Generated._main;

namespace ELROLIA.Common.IO;

/// <summary>
/// The flash hashes a device reports (GetFlashHashes), per CPU and hash type. The data is a run of
/// entries, each a cpu byte and a FLASH_HASH_TYPE byte followed by the hash: none for NO_HASH, 4
/// bytes for the types below 0x10 and 8 bytes for the others (FlashHashDataInfo0B/4B/8B).
/// </summary>
public class SimplifierFlashHashes
{
    public Dictionary<FLASH_HASH_TYPE, FlashHash> CPU1 { get; } = new();
    public Dictionary<FLASH_HASH_TYPE, FlashHash> CPU2 { get; } = new();
    public Dictionary<FLASH_HASH_TYPE, FlashHash> CPU3 { get; } = new();

    public SimplifierFlashHashes(byte[] data)
    {
        int i = 0;
        while (i + 2 <= data.Length)
        {
            byte cpu = data[i];
            var type = (FLASH_HASH_TYPE)data[i + 1];
            int size = type == FLASH_HASH_TYPE.NO_HASH ? 0 : (byte)type < 0x10 ? 4 : 8;
            i += 2;
            if (i + size > data.Length) break;
            var hash = new FlashHash(data[i..(i + size)]);
            i += size;
            switch (cpu)
            {
                case 1: CPU1[type] = hash; break;
                case 2: CPU2[type] = hash; break;
                case 3: CPU3[type] = hash; break;
            }
        }
    }
}

/// <summary>
/// One reported hash; AsUlong reads its (up to 8) bytes little-endian.
/// </summary>
public class FlashHash(byte[] hash)
{
    public byte[] Hash { get; } = hash;

    public ulong AsUlong
    {
        get
        {
            Span<byte> b = stackalloc byte[8];
            Hash.AsSpan(0, Math.Min(8, Hash.Length)).CopyTo(b);
            return System.Buffers.Binary.BinaryPrimitives.ReadUInt64LittleEndian(b);
        }
    }
}
