/*
 * Flashes firmware and configuration images to a device and reads some device tables, on top of
 * the request/answer protocol inherited from CynotoPort2. Each flashing path first calls
 * EnsureInBootLoader. It then probes the device to learn where the bootloader's external buffer is
 * and how large it is. It sends CynotoRequestBBLUpdateFirmware packets carrying a CRC32 of the
 * payload and checks the type of each answer. DstCpu and ReadTimeout are port state; the flash
 * paths change them and leave them changed for later calls, except that FlashConfig restores
 * ReadTimeout once both of its steps finish.
 */
using Protos;
using Serial.Data;
using Serial.Data.Dsg;
using Serial.Data.Garvevex;
using Serial.Data.Structs;
using System;
using System.Buffers.Binary;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO.Compression;
using System.IO.Pipelines;
using System.Linq;

using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;

using Util;
using Util.c2;
using Util.Logging;
using static Util.Ext;
namespace Serial.Dalsavel;
public class SimplifierCynotoPort : CynotoPort2 {
    /// <summary>
    /// The base constructor runs before this null check, so the base receives the stream even when
    /// it is null; the check then throws.
    /// </summary>
    public SimplifierCynotoPort(TransportStream transportStream) : base(transportStream) {
        if (transportStream == null) throw new ArgumentNullException("transportStream", "[NullGuard] transportStream is null.");
    }
    /// <summary>
    /// Chooses the CPU-specific routine by number. A null firmware or a cpu other than 1, 2 or 3
    /// throws at once rather than through the returned task. Errors inside the chosen async
    /// routine, including CPU3's NotSupportedException, surface only when the task is awaited.
    /// </summary>
    public Task FlashFirmware(JtFirmwareFileV07 firmware, int cpu, RESET_MAGIC_TYPE resetMagic = RESET_MAGIC_TYPE.Nothing, CancellationToken ct = default) {
        if (firmware == null) throw new ArgumentNullException("firmware", "[NullGuard] firmware is null.");
        Task flashTask;
        switch (cpu) {
            case 1:
            flashTask = FlashFirmwareCPU1(firmware, resetMagic, ct);
            break;
            case 2:
            flashTask = FlashFirmwareCPU2(firmware, ct);
            break;
            case 3:
            flashTask = FlashFirmwareCPU3(firmware, resetMagic, ct);
            break;
            default:
            throw new ArgumentException("Must be for CPU1, 2, or 3.");
        }

        return flashTask ?? throw new InvalidOperationException("[NullGuard] Return value of method 'System.Threading.Tasks.Task Serial.Dalsavel.SimplifierCynotoPort::FlashFirmware(Serial.Data.JtFirmwareFileV07,System.Int32,Serial.Data.Dsg.RESET_MAGIC_TYPE,System.Threading.CancellationToken)' is null.");
    }

    /// <summary>
    /// One logger shared by every instance of this class.
    /// </summary>
    static readonly ILogger Log = Logging.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
    /// <summary>
    /// Sends the image one buffer-sized chunk at a time but sends the first chunk last, with the
    /// Finalize flag and the caller's reset magic. For example, with boot_extbuf_size 0x400 and a
    /// 0x1000-byte address range, chunks go out at offsets 0x400, 0x800 and 0xC00, and offset 0
    /// follows last.
    /// </summary>
    private async Task FlashFirmwareCPU1(JtFirmwareFileV07 firmware, RESET_MAGIC_TYPE resetMagic, CancellationToken ct = default) {
        // flash cpu1 regular firmware:
        var bin = firmware.Binary;
        var prevCpu = DstCpu;
        // Packets are addressed to CPU 1 before the bootloader check and the probe, so both of
        // those calls go to that CPU.
        DstCpu = 1;
        var oldReadTimeout = ReadTimeout;
        // Every chunk waits for a flash write before its answer arrives, so the read timeout is
        // raised to 10 seconds.
        ReadTimeout = TimeSpan.FromSeconds(10);
        await EnsureInBootLoader(ct);

        // check product descriptor table for compatibility
        var probeAns = await Probe(100, ct);
        var currentCpu1FirmwareInfo = await GetFirmwareInfo(probeAns, ct);
        // The new image must carry the same software ID as the firmware already on the device;
        // otherwise nothing is sent.
        if (firmware.SoftwareVersion.ID != currentCpu1FirmwareInfo.SoftwareVersion().ID)
        {
            Log.Error($"New firmware has different Id (new: {firmware.SoftwareVersion.ID}, mine: {currentCpu1FirmwareInfo.SoftwareVersion().ID})");
            throw new ArgumentException($"Id mismatch: {firmware.SoftwareVersion.ID} != {currentCpu1FirmwareInfo.SoftwareVersion().ID}");
        }


        // upload BOOTROM portion
        int ptr = (int)currentCpu1FirmwareInfo.boot_extbuf_size;
        
        // The loop covers the address range from the second buffer onward. A chunk may start at
        // ptr only while its absolute address is below FileEndAddress.
        while (ptr + firmware.FileStartAddress < firmware.FileEndAddress)
        {
            // not the first iteration
            var notFirstChunk = bin
                    .Skip(ptr)
                    .Take((int)currentCpu1FirmwareInfo.boot_extbuf_size)
                    .ToArray();
            var reqChunk = new CynotoRequestBBLUpdateFirmware {
                ExtData = notFirstChunk
            }.Set(x => {
                // The payload is placed at the bootloader's buffer address. The declared length is
                // always the full buffer size, even for a shorter final chunk.
                x.Header.ext_address = currentCpu1FirmwareInfo.boot_extbuf_ptr;
                x.Data.length = currentCpu1FirmwareInfo.boot_extbuf_size;
                x.Data.cpu = 0;
                x.Data.flags = BBL_UF_FLAGS.None;
                x.Data.pad_val = 0xFF;
                x.Data.reset_magic = RESET_MAGIC_TYPE.Nothing;
                x.Data.flash_addr = (uint)(firmware.FileStartAddress + ptr);
            });

            // The CRC covers the chunk padded with pad_val to the declared length. For example, a
            // 300-byte chunk in a 1024-byte buffer gets 724 bytes of 0xFF before CRC32 is
            // computed.
            var crcChunk = new byte[currentCpu1FirmwareInfo.boot_extbuf_size];
            notFirstChunk.CopyTo(crcChunk, 0);
            for (int i = notFirstChunk.Length; i < currentCpu1FirmwareInfo.boot_extbuf_size; ++i) crcChunk[i] = reqChunk.Data.pad_val;
            reqChunk.Data.data_crc = CRC.CRC32(crcChunk);

            await SendPacketAsync(reqChunk, ct);

            var reply = await ReadAnswerAsync(ct);
            // Any answer other than the update-firmware answer aborts the flash.
            if (reply is not CynotoAnswerBBLUpdateFirmware) throw new CynotoException("Got wrong reply: " + reply.Name);

            // ptr advances by the number of bytes actually taken, so the next flash_addr follows
            // on directly.
            ptr += notFirstChunk.Length;
        }
        // The first buffer is held back until last. Finalize and the caller's reset magic are set
        // on this packet only.
        var chunk = bin.Take((int)currentCpu1FirmwareInfo.boot_extbuf_size)
            .ToArray();
        var req = new CynotoRequestBBLUpdateFirmware {
            ExtData = chunk,
        }.Set(x => {
            x.Header.ext_address = currentCpu1FirmwareInfo.boot_extbuf_ptr;
            x.Data.length = currentCpu1FirmwareInfo.boot_extbuf_size;
            x.Data.cpu = 0;
            x.Data.flags = BBL_UF_FLAGS.Finalize;
            x.Data.pad_val = 0xFF;
            x.Data.reset_magic = resetMagic;
            x.Data.flash_addr = firmware.FileStartAddress;
        });
        var crcChunkFirst = new byte[currentCpu1FirmwareInfo.boot_extbuf_size];
        chunk.CopyTo(crcChunkFirst, 0);
        for (
            int i = chunk.Length;
            i < currentCpu1FirmwareInfo.boot_extbuf_size;
            ++i
        ) crcChunkFirst[i] = req.Data.pad_val;
        req.Data.data_crc = CRC.CRC32(crcChunkFirst);

        await SendPacketAsync(req, ct);
        var reply2 = await ReadAnswerAsync(ct);

        // ignoring reset cause we can get reset.
        if (reply2 is CynotoAnswerReset reset) {}
        else if (reply2 is not CynotoAnswerBBLUpdateFirmware)  throw new CynotoException("Got wrong reply: " + reply2.Name);
    }

    /// <summary>
    /// Uploads the whole CPU2 image in one packet through the CPU 1 bootloader, with cpu = 2 in the
    /// packet data. Here the CRC covers the unpadded binary, and the declared length is 0 while the
    /// header's ext_length holds the real size.
    /// </summary>
    private async Task FlashFirmwareCPU2(JtFirmwareFileV07 firmware, CancellationToken ct = default) {
        // flash cpu2 regular firmware:
        var bin = firmware.Binary;
        DstCpu = 1;
        await EnsureInBootLoader(ct);

        var probeAns = await Probe(100, ct);
        var currentCpu1FirmwareInfo = await GetFirmwareInfo(probeAns, ct);

        var bblUpdatePkt = new CynotoRequestBBLUpdateFirmware {
            Data = {
                reset_magic = RESET_MAGIC_TYPE.Nothing,
                cpu = 2,
                length = 0,
                data_crc = CRC.CRC32(bin),
                pad_val = 0xff,
                flash_addr = firmware.FileStartAddress
            }
        }.Set((x) => {
            x.Header.ext_address = currentCpu1FirmwareInfo.boot_extbuf_ptr;
            x.Header.ext_length = (uint)bin.Length;
            x.ExtData = bin;
            // CardFlash is used when the buffer pointer is exactly 0x800_0000; any other buffer
            // address uses Finalize.
            x.Data.flags = x.Header.ext_address == 0x800_0000 ? BBL_UF_FLAGS.CardFlash : BBL_UF_FLAGS.Finalize;
        });

        // The timeout is raised only after the bootloader check and the probe, so those two calls
        // run with the previous timeout.
        ReadTimeout = TimeSpan.FromSeconds(10);
        await SendPacketAsync(bblUpdatePkt, ct);
        var ans = await ReadAnswerAsync(ct);
        if (ans is CynotoAnswerBBLUpdateFirmware bblFlashReply) {
            return;
        }
        // Only the update-firmware answer counts as success.
        throw new CynotoException("Failed to flash CPU2, got ans: " + ans.Name + ".");
    }

    /// <summary>
    /// This path always throws. Because the method is async, the exception is stored in the
    /// returned task.
    /// </summary>
    private async Task FlashFirmwareCPU3(JtFirmwareFileV07 firmware, RESET_MAGIC_TYPE resetMagic, CancellationToken ct = default) {
        // flash cpu3 fpga firmware

        throw new NotSupportedException("Flash memory card firmware.");
    }

    /// <summary>
    /// Flashes compiler generated configuration for a node.
    /// </summary>
    /// <param name="compilerData"></param>
    /// <param name="nodeIndex"></param>
    /// <param name="resetMagic"></param>
    /// <param name="ct"></param>
    /// <returns></returns>
    /// <exception cref="ArgumentNullException"></exception>
    public async Task FlashConfig(CfgZipV07 compilerData, int nodeIndex, RESET_MAGIC_TYPE resetMagic, CancellationToken ct = default) {
        // Requires fixed start addresses for both configuration images. It flashes CPU2 first,
        // returns to the bootloader, and then flashes CPU1, which is the only step that receives
        // the caller's reset magic.
        if (compilerData == null) throw new ArgumentNullException("compilerData", "[NullGuard] compilerData is null.");
        ct.ThrowIfCancellationRequested();
        var cfg1 = compilerData.GetBinary(nodeIndex, 1);
        var cfg2 = compilerData.GetBinary(nodeIndex, 2);
        if (cfg1.StartAddress != 0x0803_C000) throw new CynotoException($"Unknown CPU1 cfg start address 0x{cfg1.StartAddress:x8}");
        if (cfg2.StartAddress != 0x0800_6000) throw new CynotoException($"Unknown CPU2 cfg start address 0x{cfg2.StartAddress:x8}");
        // make sure we are in bootloader:
        await EnsureInBootLoader(ct);
        // The buffer address comes from the product descriptor table of the CPU in DstCpu, which
        // was set by earlier calls on this port.
        var probeTable = await ReadProdDescrTable(ct);

        // update time, as flashing cfg takes really long
        var oldTimeout = ReadTimeout;
        ReadTimeout = TimeSpan.FromSeconds(10);

        // flash CPU2:
        {
            CynotoRequestBBLUpdateFirmware pkt = new();
            pkt.ExtData = cfg2.GetBytes();
            pkt.Header.ext_address = probeTable.boot_extbuf_ptr;
            pkt.Data.cpu = 2;
            pkt.Data.flags = BBL_UF_FLAGS.CardFlash;
            pkt.Data.reset_magic = RESET_MAGIC_TYPE.Nothing;
            pkt.Data.flash_addr = cfg2.StartAddress;
            // The CPU2 region is declared as 8192 bytes padded with 0x00. An image longer than
            // 8192 bytes makes the CopyTo below throw.
            pkt.Data.length = 8192;
            pkt.Data.pad_val = 0x00;

            var dataWithPad = new byte[8192];
            pkt.ExtData.CopyTo(dataWithPad, 0);
            for (int i = pkt.ExtData.Length; i < 8192; ++i) dataWithPad[i] = pkt.Data.pad_val;
            pkt.Data.data_crc = CRC.CRC32(dataWithPad);

            Log.Debug("Flashing CPU2 cfg", "FlashConfig");
            // CmdAsync is given the expected answer type for CPU2. CPU1 below reads its answer by
            // hand instead, so that a reset answer is also accepted.
            var ans = await CmdAsync<CynotoAnswerBBLUpdateFirmware>(pkt, ct);
            Log.Debug("CPU2 done", "FlashConfig");
        }

        // The bootloader is entered again before CPU1 is programmed.
        await EnsureInBootLoader(ct);

        // flash CPU1:
        {
            CynotoRequestBBLUpdateFirmware pkt = new();
            pkt.ExtData = cfg1.GetBytes();
            pkt.Header.ext_address = probeTable.boot_extbuf_ptr;
            pkt.Data.cpu = 0;
            pkt.Data.flags = BBL_UF_FLAGS.None;
            pkt.Data.reset_magic = resetMagic;
            pkt.Data.flash_addr = cfg1.StartAddress;
            // The CPU1 region is 16384 bytes, padded with 0x00 before its CRC is computed.
            pkt.Data.length = 16384;
            pkt.Data.pad_val = 0x00;

            var dataWithPad = new byte[16384];
            cfg1.GetBytes().CopyTo(dataWithPad, 0);
            for (int i = pkt.ExtData.Length; i < 16384; ++i) dataWithPad[i] = pkt.Data.pad_val;
            pkt.Data.data_crc = CRC.CRC32(dataWithPad);

            Log.Debug("Flashing CPU1 cfg", "FlashConfig");
            await SendPacketAsync(pkt, ct);

            var reply = await ReadAnswerAsync(ct);
            // ignoring reset cause we can get reset.
            if (reply is not (CynotoAnswerBBLUpdateFirmware or CynotoAnswerReset))
                throw new CynotoException($"Failed to program cfg: got invalid reply: {reply}");

            Log.Debug("CPU1 done", "FlashConfig");
        }

        // The earlier timeout is put back only when both steps complete without an exception.
        ReadTimeout = oldTimeout;
    }

    /// <summary>
    /// Probes the device when no probe answer is given. It then reads production_data_size bytes
    /// from the address just past the product table, that is product_table_ptr plus
    /// product_table_size.
    /// </summary>
    public async Task GetProdData(CynotoAnswerProbe_Data probe) {
        probe ??= await Probe(100);
        var fwData = await GetFirmwareInfo(probe);
        var reply = await ReadMem(probe.cdata.product_table_ptr + probe.cdata.product_table_size,
            fwData.header.production_data_size);
        var prodData = reply.ExtData;
    }

    /// <summary>
    /// Sends the online-mode-info request and returns the answer's data; a null Data throws
    /// InvalidOperationException.
    /// </summary>
    public async Task<CynotoAnswerSSP_GetOnlineModeInfo_Data> GetOnlineModeInfo(CancellationToken ct = default) {
        var ans = await CmdAsync<CynotoAnswerSSP_GetOnlineModeInfo>(new CynotoRequestSSP_GetOnlineModeInfo(), ct);
        return ans.Data ?? throw new InvalidOperationException("[NullGuard] Return value of method 'System.Threading.Tasks.Task`1<Serial.Data.Dsg.CynotoAnswerSSP_GetOnlineModeInfo_Data> Serial.Dalsavel.SimplifierCynotoPort::GetOnlineModeInfo(System.Threading.CancellationToken)' is null.");
    }

    /// <summary>
    /// Probes the CPU named in DstCpu, reads product_table_size bytes from product_table_ptr, and
    /// parses them into a ProductDescrTableV01.
    /// </summary>
    private async Task<ProductDescrTableV01> ReadProdDescrTable(CancellationToken ct = default) {
        var ans = await Probe(DstCpu, ct);
        var addr = ans.cdata.product_table_ptr;
        var size = ans.cdata.product_table_size;
        var readMemAns = await ReadMem(addr, size, ct);
        return new ProductDescrTableV01(readMemAns.ExtData);
    }
}
