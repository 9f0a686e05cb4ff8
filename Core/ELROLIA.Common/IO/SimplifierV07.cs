using ELROLIA.Common.Dsg.Generated._main;
using CRC = Util.CRC;
using SerialNumber = Util.SerialNumber;

namespace ELROLIA.Common.IO;

/// <summary>
/// A V07 simplifier (Cynoto protocol, big bootloader without booty) on the driver of an opened
/// CynotoSimplifier. Entering the bootloader, reading the info and flashing firmware through the
/// bootloader follow Serial.Dalsavel.CynotoPort2 and SimplifierCynotoPort.
/// </summary>
public class SimplifierV07(CynotoSimplifier jab) : CynotoSimplifier(jab.Driver)
{
    /// <summary>
    /// Product table and production data of the current DstCpu; the production data follows the
    /// product table in memory.
    /// </summary>
    public async Task<SimplifierInfo> GetAllInfo(CancellationToken ct = default)
    {
        var (table, pdAddress) = await ReadProductTable(ct);
        var pd = await ReadMem(pdAddress, table.header.production_data_size, ct);
        return new SimplifierInfo(table, new ProductionDataType0xF437C2E6(pd));
    }

    /// <summary>
    /// Up to three restarts into the bootloader, probing after each; throws if it is still not there.
    /// </summary>
    public async Task EnsureInBootLoader(CancellationToken ct = default)
    {
        for (int i = 0; !(await Probe(ct)).OpFlags.HasFlag(PROBE_OP_FLAGS.IN_BIG_BOOTLOADER); i++)
        {
            if (i == 3) throw new CynotoException($"Failed to set {DstCpu} in bootloader.");
            await SendPkt(new CynotoRequestReset { Data = { magic = 0x55AA5AA5u, reset_magic = RESET_MAGIC_TYPE.RESTART_IN_BOOTLOADER }, DstCpu = DstCpu }, ct);
            // CPU1 restarting takes the USB port down with it.
            if (DstCpu == 1) await Driver.HandleAfterReset(ct);
            await ReadAns(TimeSpan.FromSeconds(5), ct);
        }
    }

    /// <summary>
    /// The whole image goes to CPU1's bootloader, which writes it to CPU2 (cpu 2, length 0, CRC over
    /// the image). The tree holds no flash address for these images: CPU2's own flash_start is used.
    /// </summary>
    public async Task UpgradeFirmwareCPU2(uint extBufPtr, byte[] firmware, CancellationToken ct = default)
    {
        DstCpu = 2;
        var flashStart = (await ReadProductTable(ct)).Table.flash_start;
        DstCpu = 1;
        await EnsureInBootLoader(ct);
        var oldReadTimeout = ReadTimeout;
        ReadTimeout = TimeSpan.FromSeconds(10);
        await CmdAsync<CynotoAnswerBBLUpdateFirmware>(new CynotoRequestBBLUpdateFirmware
        {
            Data = { header = { ext_address = extBufPtr }, cpu = 2, flags = extBufPtr == 0x800_0000 ? BBL_UF_FLAGS.CardFlash : BBL_UF_FLAGS.Finalize, pad_val = 0xFF, reset_magic = RESET_MAGIC_TYPE.NO_RESET, flash_addr = flashStart, length = 0, data_crc = CRC.CRC32(firmware) },
            ExtData = firmware
        }, 0, ct);
        ReadTimeout = oldReadTimeout;
    }

    /// <summary>
    /// The image goes in chunks of the bootloader's buffer size (CRC over the chunk padded with 0xFF)
    /// from CPU1's flash_start on. The first chunk goes last and alone carries Finalize and a restart,
    /// so the unit only runs the new image once the rest is written; the restart answer is read after
    /// the port comes back.
    /// </summary>
    public async Task UpgradeFirmwareCPU1(uint extBufPtr, byte[] firmware, CancellationToken ct = default)
    {
        DstCpu = 1;
        var oldReadTimeout = ReadTimeout;
        ReadTimeout = TimeSpan.FromSeconds(10);
        await EnsureInBootLoader(ct);
        var (table, _) = await ReadProductTable(ct);
        int size = (int)table.boot_extbuf_size;

        for (int ptr = size; ptr < firmware.Length; ptr += size)
            await CmdAsync<CynotoAnswerBBLUpdateFirmware>(Chunk(ptr, RESET_MAGIC_TYPE.NO_RESET), 0, ct);

        await SendPkt(Chunk(0, RESET_MAGIC_TYPE.RESTART_WARM), ct);
        await Driver.HandleAfterReset(ct);
        var ans = await ReadAns(TimeSpan.FromSeconds(5), ct);
        if (ans is not (CynotoAnswerBBLUpdateFirmware or CynotoAnswerReset or CynotoAnswerProbe))
            throw new CynotoException("Got wrong reply: " + ans.Name);
        ReadTimeout = oldReadTimeout;

        CynotoRequestBBLUpdateFirmware Chunk(int ptr, RESET_MAGIC_TYPE resetMagic)
        {
            var chunk = firmware.Skip(ptr).Take(size).ToArray();
            var padded = Enumerable.Repeat((byte)0xFF, size).ToArray();
            chunk.CopyTo(padded, 0);
            return new CynotoRequestBBLUpdateFirmware
            {
                Data = { header = { ext_address = extBufPtr }, cpu = 0, flags = ptr == 0 ? BBL_UF_FLAGS.Finalize : BBL_UF_FLAGS.None, pad_val = 0xFF, reset_magic = resetMagic, flash_addr = table.flash_start + (uint)ptr, length = (uint)size, data_crc = CRC.CRC32(padded) },
                ExtData = chunk
            };
        }
    }

    /// <summary>
    /// The product table of the current DstCpu, and the address right after it.
    /// </summary>
    private async Task<(ProductDescrTableV01 Table, uint End)> ReadProductTable(CancellationToken ct)
    {
        var cdata = (await Probe(ct)).Probe.Data.cdata;
        var table = new ProductDescrTableV01(await ReadMem(cdata.product_table_ptr, cdata.product_table_size, ct));
        return (table, cdata.product_table_ptr + cdata.product_table_size);
    }

    private async Task<byte[]> ReadMem(uint addr, ushort length, CancellationToken ct)
    {
        var ans = await CmdAsync<CynotoAnswerReadMem>(new CynotoRequestReadMem { Data = { addr = addr, length = length } }, 1, ct);
        return ans.ExtData ?? throw new CynotoException($"No data in the ReadMem answer at 0x{addr:x8}.");
    }
}

/// <summary>
/// What GetAllInfo reads from a V07 CPU: its product table and its production data.
/// </summary>
public record SimplifierInfo(ProductDescrTableV01 ProductDescrTable, ProductionDataType0xF437C2E6 ProductionData)
{
    public SerialNumber SerialNumber => SerialNumber.FromActual(ProductionData.id_code);
}
