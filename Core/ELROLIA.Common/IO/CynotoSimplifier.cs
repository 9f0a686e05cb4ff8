/*
 * Sends typed request packets to a device through the inherited command layer (CmdAsync, SendPkt,
 * ReadAns, Probe, Reset) and turns the answers into arrays, settings blocks, hashes or log
 * entries. It covers settings, memory areas, signatures, aux signals, queue logs and memory-card
 * sectors, plus flashing firmware packages either through the small bootloader or through CPU1's
 * big bootloader. The mutable DstCpu property picks which CPU each command reaches, and
 * ReadTimeout is also changed in one place. Several methods switch DstCpu and restore it in
 * finally blocks, while others leave it changed for later calls. Flashing follows a fixed order:
 * probe, get into the needed bootloader, read the booty info, check software ID and update need,
 * send the parts, then optionally reset to normal mode.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using ELROLIA.Common.Dsg;
using ELROLIA.Common.Dsg.Generated._main;
using ELROLIA.Common.Firmware;
using ELROLIA.Common.Framework;
using ELROLIA.Common.IO.CANTunneling;
using ELROLIA.Common.IO.Online;
using ELROLIA.Common.IO.Drivers;
using ELROLIA.Common.Properties;
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;
using CRC = Util.CRC;
using static Util.ByteConversions;
using static Util.CRC;
using Util.Exceptions;

namespace ELROLIA.Common.IO;

public class CynotoSimplifier : BootyDevice
{
    /// <summary>
    /// Logger shared by every method of this device; the flashing paths log progress and errors
    /// through it.
    /// </summary>
    readonly ILogger<CynotoSimplifier> _logger = Framework.Logging.GetLogger<CynotoSimplifier>();

    public CynotoSimplifier(ICynotoDriver driver) : base(driver) { }
    
    /// <summary>
    /// Empty string whenever the driver is not the serial-port driver type, so callers never get
    /// null.
    /// </summary>
    public string PortName => (Driver as Drivers.CynotoSerialPort)?.DriverSpecificName ?? string.Empty;

    public async Task<byte[]> ReadQLogs(int num = 128, CancellationToken ct = default)
    {
        // Only negatives are rejected here; the value is then cast to a byte, so only 0–255 reach
        // the device unchanged.
        ArgumentOutOfRangeException.ThrowIfNegative(num);

        // The answer is taken with "as", so an answer of another type becomes null and ends in the
        // empty-array return below.
        var ans = await CmdAsync(new CynotoRequestSSP_GetQLogMsgs
        {
            Data =
            {
                max_logs_to_read = (byte)num
            }
        }, 3, ct) as CynotoAnswerSSP_GetQLogMsgs;

        // A missing answer, missing ExtData or zero-length ExtData all mean "no logs" rather than
        // an error.
        if (ans?.ExtData == null || ans.ExtData.Length == 0)
        {
            return [];
        }

        // Each queue log entry is 16 bytes, so 48 bytes is three entries while 50 bytes throws.
        if (ans.ExtData.Length % 16 != 0)
        {
            throw new CynotoException($"Got bad QLogs length: {ans.ExtData.Length}");
        }

        return ans.ExtData;
    }

    public async Task<CynotoAnswerReadSettings> ReadSettingsBlock(int blockIndex, CancellationToken ct = default)
    {
        // The settings collection index is fixed at 0, and blockIndex is truncated to a byte.
        var ans = await CmdAsync<CynotoAnswerReadSettings>(new CynotoRequestReadSettings
        {
            Data =
            {
                block_index = (byte)blockIndex,
                settings_collection_idx = 0
            }
        }, 1, ct);

        return ans;
    }

    public async Task WriteSettings(DsgSettings settings, CancellationToken ct = default)
    {
        // Blocks are written one at a time in Blocks order; an exception stops the loop, leaving
        // earlier blocks already written on the device.
        foreach (var block in settings.Blocks)
        {
            await WriteSettingsBlock(block, ct);
        }
    }

    public Task WriteSettingsBlock(DsgSettingsBlock settingsBlock, CancellationToken ct = default)
    {
        // The block's own CRC is refreshed before serialising; the byte-array overload below also
        // recomputes the CRC over the serialised bytes.
        settingsBlock.UpdateCRC32();
        return WriteSettingsBlock(settingsBlock.Index, settingsBlock.ToByteArray(), ct);
    }

    public async Task WriteSettingsBlock(int blockIndex, byte[] settingsData, CancellationToken ct = default)
    {
        // CRC32 covers every byte except the last four, and the result is written into those last
        // four bytes of the caller's array in place. For a 64-byte block the CRC of bytes 0–59
        // lands in bytes 60–63; an array shorter than 4 bytes makes the range throw.
        var crc = CRC.CRC32Std(settingsData.AsSpan()[..^4]).GetBytes();
        crc.CopyTo(settingsData, settingsData.Length - 4);
        
        // The header ext_length carries the full length including the trailing CRC.
        await CmdAsync<CynotoAnswerWriteSettings>(new CynotoRequestWriteSettings
        {
            Data =
            {
                settings_collection_idx = 0,
                block_index = (byte)blockIndex,
            },
            ExtData = settingsData,
            Header =
            {
                ext_address = 0,
                ext_length = (uint)settingsData.Length,
            }
        }, 1, ct);
    }

    public async Task<string> GetDsgSignature(CancellationToken ct = default)
    {
        var req = new CynotoRequestGetDsgSignature();
        
        var ans = await CmdAsync<CynotoAnswerGetDsgSignature>(req, 1, ct);
        
        // Only a 16-byte signature is accepted and returned as hex text; any other length is
        // reported in the exception as hex.
        if(ans.Data.signature.Segment.Length == 16)
            return ans.Data.signature.Segment.Hexlify();
        
        throw new UnexpectedValueException("Got invalid DSG signature: " + ans.Data.signature.Segment.Hexlify());
    }

    public async Task<CynotoAnswerSSP_GetFatalErrorInfo_Data> GetFatalErrorInfo(CancellationToken ct = default)
    {
        var req = new CynotoRequestSSP_GetFatalErrorInfo();
        
        // Returns just the Data payload of the answer; the packet wrapper is dropped.
        var ans = await CmdAsync<CynotoAnswerSSP_GetFatalErrorInfo>(req, 1, ct);

        return ans.Data;
    }

    public async Task SetRuntimeParameters(byte[] runtimeParameters)
    {
        var req = new CynotoRequestSSP_SetRuntimeParameters
        {
            ExtData = runtimeParameters
        };
        
        // Uses CmdAsync's default arguments, so no cancellation token can be passed through.
        await CmdAsync<CynotoAnswerSSP_SetRuntimeParameters>(req);
    }

    public async Task<int> GetCurrentCANBaudKBits()
    {
        // Direct cast: an answer of any other type throws InvalidCastException instead of yielding
        // null.
        var ans = (CynotoAnswerSSP_GetCANStatus)await CmdAsync(new CynotoRequestSSP_GetCANStatus(), 3, default);
        return ans.Data.baud;
    }

    /// <summary>
    /// Creates a CAN tunnel bound to this device and configures it at the CAN rate the device
    /// currently reports.
    /// </summary>
    public async Task<CynotoSimplifierCANTunnel> GetCANTunnelConfigModeCurrentBaud(CancellationToken ct = default)
    {
        var baud = await GetCurrentCANBaudKBits();

        var can = new CynotoSimplifierCANTunnel(this);

        // A reported rate of 0 is replaced by 125 before configuring, so the tunnel always
        // receives a nonzero rate.
        if (baud == 0)
        {
            baud = 125;
        }
        
        // Both option flags are combined with a bitwise OR into one configuration call.
        await can.ConfigureCAN(baud, CAN_CONFIG_OPTIONS.TX_MAILBOX_FIFO | CAN_CONFIG_OPTIONS.DISABLE_ERROR_IRQS, ct);
        
        return can;
    }

    /// <summary>
    /// The four area readers below differ only in the MEMORY_AREA value passed on; offset and
    /// length default to 0 and go to the device unchanged.
    /// </summary>
    public Task<byte[]> ReadFirmwareMemmap(int offset = 0, int length = 0, CancellationToken ct = default)
    {
        return ReadMemoryArea(MEMORY_AREA.FIRMWARE_MEMMAP, offset, length, ct);
    }

    public Task<byte[]> ReadLogicMemmap(int offset = 0, int length = 0, CancellationToken ct = default)
    {
        return ReadMemoryArea(MEMORY_AREA.LOGIC_MEMMAP, offset, length, ct);
    }

    public Task<byte[]> ReadLogicHeader(int offset = 0, int length = 0, CancellationToken ct = default)
    {
        return ReadMemoryArea(MEMORY_AREA.LOGIC_HEADER, offset, length, ct);
    }

    public Task<byte[]> ReadLogicHeaderRaw(int offset = 0, int length = 0, CancellationToken ct = default)
    {
        return ReadMemoryArea(MEMORY_AREA.LOGIC_HEADER_RAW, offset, length, ct);
    }

    public async Task<byte[]> ReadMemoryArea(MEMORY_AREA area, int offset = 0, int length = 0, CancellationToken ct = default)
    {
        // Offset and length travel as ushort fields, so each must lie in 0–65535; for example
        // 70000 throws here rather than wrapping.
        if(offset > ushort.MaxValue || offset < 0)
            throw new ArgumentOutOfRangeException(nameof(offset));

        if (length > ushort.MaxValue || length < 0)
            throw new ArgumentOutOfRangeException(nameof(length));

        var ans = await CmdAsync<CynotoAnswerReadMemoryArea>(new CynotoRequestReadMemoryArea
        {
            Data =
            {
                which_area = area,
                offset = (ushort)offset,
                length = (ushort)length,
            }
        }, 1, ct);

        var data = ans.ExtData;
        
        // Missing ExtData is an error, but an empty array is returned as is.
        if (data == null)
        {
            throw new CynotoException($"Failed to read memory area {area}.");
        }

        return data;
    }

    public Task FlashMbd(MbdFile mbd, bool force = false, bool stayInBoot = false, CancellationToken ct = default)
    {
        // Every MBD goes through the CPU1 big-bootloader path whatever its target CPU; the target
        // only selects the routing inside that path.
        _logger.LogInformation("Flashing MBD, CPU: {cpu}", mbd.TargetCPU);
        return FlashMbdViaCPU1(mbd, force, stayInBoot, ct);
    }

    public async Task FlashMbdWithBooty(MbdFile mbd, bool force = false, byte[]? newPD = null, CancellationToken ct = default)
    {
        // ReSharper disable once RedundantAssignment
        DstCpu = mbd.TargetCPU;
        
        // The target CPU must advertise the BOOTY flag before anything is flashed through its
        // small bootloader.
        var info = await Probe(ct);

        if (!info.OpFlags.HasFlag(PROBE_OP_FLAGS.BOOTY))
        {
            throw new InvalidOperationException("Not booty.");
        }
        
        await EnsureInBooty(ct);

        // Booty info gives the software ID and hashes that every update check below compares
        // against.
        var bootyInfo = await GetBootyInfo(ct);
        
        if (mbd.HasPart(Protos.MbdFile.BinaryPart.Types.BinaryPartType.Bootloader))
        {
            // The software ID must match before the bootloader is touched; a mismatch aborts the
            // whole method.
            if (mbd.SoftwareID != bootyInfo.SoftwareID)
            {
                throw new InvalidOperationException($"Wrong software ID: {mbd.SoftwareID} != {bootyInfo.SoftwareID}");
            }
            
            if (force || mbd.NeedUpdate(Protos.MbdFile.BinaryPart.Types.BinaryPartType.Bootloader, bootyInfo.BootloaderHash))
            {
                var part = mbd.BootloaderPart;

                var flashReq = new CynotoRequestBootyFlash
                {
                    Data =
                    {
                        mode = newPD != null ? BOOTY_FLASH_MODE.BOOTLOADER_NEW_PD : BOOTY_FLASH_MODE.BOOTLOADER,
                        which_key = (byte)part.SecretKeyIdx,
                        counter = (uint)part.CtrCounterStart,
                    }
                };
                
                // The part's nonce is copied into the request's fixed nonce segment; the counter
                // field carries the part's starting counter.
                part.Nonce.Memory.CopyTo(flashReq.Data.nounce.Segment);

                // ExtData is the bootloader image followed by newPD, or the image alone when newPD
                // is null.
                flashReq.ExtData = part.Data.ToArray().Concat(newPD ?? []).ToArray();
            
                _logger.LogInformation("Flashing bootloader...");
            
                try
                {
                    // might get a reply but on the old PD...
                    var ans = await CmdAsync<CynotoAnswerProbe>(flashReq, 0, ct);
                    if (ans.Data.op_flags.HasFlag(PROBE_OP_FLAGS.ANS_AFTER_RESET))
                    {
                        _logger.LogInformation("Bootloader flashed.");
                    }
                }
                catch (Exception e)
                {
                    _logger.LogError(e, "Unexpected error occurred.");
                }
            }
            else
            {
                _logger.LogInformation("CPU {cpu} bootloader is up to date.", DstCpu);
            }
        }

        if (mbd.HasPart(Protos.MbdFile.BinaryPart.Types.BinaryPartType.Firmware00))
        {
            if (mbd.SoftwareID != bootyInfo.SoftwareID)
            {
                throw new InvalidOperationException($"Wrong software ID: {mbd.SoftwareID} != {bootyInfo.SoftwareID}");
            }
            
            // force skips the hash comparison and always flashes the main firmware.
            if (force || mbd.NeedUpdateMainFirmware(bootyInfo))
            {
                await FlashBinaryPart(bootyInfo, mbd.MainFirmwarePart, ct);
            }
            else
            {
                _logger.LogInformation("CPU {cpu} main firmware is up to date.", DstCpu);
            }
        }

        // Non-firmware parts are flashed every time, with no update check and no use of force.
        foreach (var part in mbd.GetNonFirmwareParts())
        {
            await FlashBinaryPart(bootyInfo, part, ct);
        }
    }

    /// <summary>
    /// Splits a part into chunks sized to the device's extra-data buffer, rounded down to whole
    /// partitions. The buffer size is bl_xdata_size_16B × 16 bytes, so a value of 64 with 256-byte
    /// partitions gives 1024 / 256 = 4 partitions, i.e. 1024-byte chunks.
    /// </summary>
    async Task FlashBinaryPart(BootyInfo bootyInfo, Protos.MbdFile.BinaryPart part, CancellationToken ct = default)
    {
        _logger.LogInformation("Flashing CPU {cpu} part {part}...", DstCpu, part.BinPartType);
        var numPartitionsPerRound = bootyInfo.UnitInfo.Header.bl_xdata_size_16B * 16 / part.DataPartitionSize;
        
        // The CTR counter starts at the part's start value and, after each chunk, advances by that
        // chunk's count of 16-byte blocks: a 1024-byte chunk adds 64.
        var counter = (uint)part.CtrCounterStart;
        
        // step counter: always add the number of 16 byte blocks we just flashed
        
        var fwAsMemory = part.Data.Memory;

        // A length that is a multiple of 16 keeps every chunk and every counter step whole.
        if(fwAsMemory.Length % 16 != 0)
            throw new ArgumentException("Main firmware length not multiple of 16.");
        
        int offset = 0;
        while (fwAsMemory.Length > 0)
        {
            // The final chunk may be shorter than a full round; Min keeps it within the remaining
            // data.
            var chunkSize = Math.Min(numPartitionsPerRound * part.DataPartitionSize, fwAsMemory.Length);
            
            var chunk = fwAsMemory[..chunkSize];
            fwAsMemory = fwAsMemory[chunkSize..];
            
            var request = new CynotoRequestBootyFlash
            {
                Data =
                {
                    mode = part.BinPartType == Protos.MbdFile.BinaryPart.Types.BinaryPartType.Bootloader ? BOOTY_FLASH_MODE.BOOTLOADER : BOOTY_FLASH_MODE.NORMAL,
                    which_key = (byte)part.SecretKeyIdx,
                    counter = counter
                }
            };
            
            // Every chunk carries the same nonce; only the counter differs between requests.
            part.Nonce.Memory.CopyTo(request.Data.nounce.Segment);

            request.ExtData = chunk.ToArray();
            
            _logger.LogDebug("Flashing with counter={counter}, length={length}, offset=0x{offset:X6}, nonce={nonce}",
                counter, chunk.Length, offset, request.Data.nounce.Segment.Hexlify());

            var ans = await CmdAsync<CynotoAnswerBootyFlash>(request, 1, ct);

            // ret is read as signed and any nonzero value is only logged; the loop keeps sending
            // the remaining chunks.
            if ((sbyte)ans.Data.ret != 0)
            {
                _logger.LogError("Got != OK return code: {ret}", ans.Data.ret);
            }

            counter += (uint)(chunk.Length / 16);
            // offset is used only in the debug log; each full chunk moves it by chunk length minus
            // numPartitionsPerRound × 16, e.g. 1024 − 64 = 960.
            offset += (chunk.Length - (numPartitionsPerRound * 16));
        }
        
        _logger.LogInformation("CPU {cpu} part {part} done.", DstCpu, part.BinPartType);
    }

    /// <summary>
    /// Drives DstCpu into its small bootloader by resetting and probing again. The BOOTY flag is
    /// required from the first probe; the IN_SMALL_BOOTLOADER check runs at the top of each pass,
    /// so at most three resets are made before throwing.
    /// </summary>
    async Task EnsureInBooty(CancellationToken ct = default)
    {
        var init = await Probe(ct);
        if(!init.OpFlags.HasFlag(PROBE_OP_FLAGS.BOOTY))
            throw new InvalidOperationException("CPU2 not booty.");
        
        for(int i = 0; i < 3; i++)
        {
            if(init.OpFlags.HasFlag(PROBE_OP_FLAGS.IN_SMALL_BOOTLOADER))
                return;
        
            await Reset(CynotoResetType.Booty, ct);
            
            init = await Probe(ct);
        }
        
        throw new CynotoException($"Failed to set CPU{DstCpu} in bootloader.");
    }

    /// <summary>
    /// Returns at once when the first probe already reports the big bootloader; otherwise runs up
    /// to three reset-then-probe cycles, checking after each, and throws if none succeeds.
    /// </summary>
    public async Task EnsureInBigBoot(CancellationToken ct = default)
    {
        var init = await Probe(ct);
        if(init.OpFlags.HasFlag(PROBE_OP_FLAGS.IN_BIG_BOOTLOADER))
            return;
        
        for(int i = 0; i < 3; i++)
        {
            await Reset(CynotoResetType.BigBootloader, ct);
            
            init = await Probe(ct);
            
            if(init.OpFlags.HasFlag(PROBE_OP_FLAGS.IN_BIG_BOOTLOADER))
                return;
        }
        
        throw new CynotoException($"Failed to set CPU{DstCpu} in bootloader.");
    }

    /// <summary>
    /// Order: put CPU1 into its big bootloader, read CPU2's booty info and flash CPU2's firmware,
    /// chosen by its software ID, through the small bootloader. Then read CPU1's info and flash
    /// CPU1's firmware through the big bootloader. DstCpu is left as the last flash set it.
    /// </summary>
    public async Task FlashBincoll(BinCollection bincoll, bool force = false, bool stayInBoot = false, CancellationToken ct = default)
    {
        DstCpu = 1;
        await EnsureInBigBoot(ct);
        DstCpu = 2;
        var bootyInfoCPU2 = await GetBootyInfo(ct);
        
        var cpu2Firmware = bincoll.GetFirmware(bootyInfoCPU2.SoftwareID);
        
        await FlashMbdWithBooty(cpu2Firmware, force, ct: ct);

        DstCpu = 1;
        var bootyInfoCPU1 = await GetBootyInfo(ct);
        
        var cpu1Firmware = bincoll.GetFirmware(bootyInfoCPU1.SoftwareID);

        await FlashMbdViaCPU1(cpu1Firmware, force, stayInBoot, ct);
    }

    public async Task FlashMbdViaCPU1(MbdFile mbd, bool force, bool stayInBoot, CancellationToken ct = default)
    {
        // ReSharper disable once RedundantAssignment
        DstCpu = mbd.TargetCPU;
        // The target's booty info is read while DstCpu still addresses that target; afterwards all
        // traffic goes to CPU1, which programs the target itself.
        var bootyInfoTargetCPU = await GetBootyInfo(ct);
        
        DstCpu = 1;

        // The software ID is checked only when the package has a main firmware part; packages with
        // data parts alone skip it.
        if (mbd.MainFirmwarePart != null && mbd.SoftwareID != bootyInfoTargetCPU.SoftwareID)
        {
            throw new InvalidOperationException($"Wrong software ID: {mbd.SoftwareID} != {bootyInfoTargetCPU.SoftwareID}");
        }

        // the CPU1 bootloader addresses itself as CPU0
        byte targetCPU = (byte)(mbd.TargetCPU == 1 ? 0 : mbd.TargetCPU);

        // Stays true until the first programming request is sent; after that the main-firmware
        // step no longer checks cancellation before sending.
        var canAbort = true;
        
        await Probe(ct);
        await EnsureInBigBoot(ct);

        // flash bboot/data parts
        foreach (var dataPart in mbd.GetNonFirmwareParts())
        {
            var data = mbd.GetNonFirmwarePartForBigBootloader(dataPart);
            
            var request = new CynotoRequestBigBootloaderBootyPrg
            {
                Data =
                {
                    mode = BBLBP_MODE.NORMAL,
                    cpu = targetCPU,
                    header =
                    {
                        ext_length = (ushort)data.Length,
                        ext_address = 0,
                    }
                },
                ExtData = data
            };
            
            // Cancellation is checked before each write, but the write itself runs with
            // CancellationToken.None so a started transfer is not cut off.
            ct.ThrowIfCancellationRequested();
            
            canAbort = false;
            
            _logger.LogInformation("Flashing CPU {cpu} part {part}...", targetCPU, dataPart.BinPartType);
            
            // may take a while...
            await CmdAsync<CynotoAnswerBigBootloaderBootyPrg>(request, ct: CancellationToken.None);
        }

        // flash upper part if we have any
        if (mbd.HasPart(Protos.MbdFile.BinaryPart.Types.BinaryPartType.Firmware01))
        {
            // Without force, the upper firmware is skipped when the target's booty info shows it
            // current.
            if (!force && !mbd.NeedUpdateUpperFirmware(bootyInfoTargetCPU))
            {
                _logger.LogInformation("CPU {cpu} upper firmware is up to date.", targetCPU);
            }
            else
            {
                _logger.LogInformation("Flashing CPU {cpu} upper part...", targetCPU);
                var upper = mbd.GetUpperFirmwarePart();
                
                var request = new CynotoRequestBigBootloaderBootyPrg
                {
                    Data =
                    {
                        mode = BBLBP_MODE.NORMAL,
                        cpu = targetCPU,
                        header =
                        {
                            ext_length = (ushort)upper.Length,
                            ext_address = 0,
                        }
                    },
                    ExtData = upper
                };
                
                ct.ThrowIfCancellationRequested();
                
                canAbort = false;
                
                await CmdAsync<CynotoAnswerBigBootloaderBootyPrg>(request, ct: CancellationToken.None);
                
                _logger.LogInformation("Upper part flashed.");
            }
        }
        else
        {
            _logger.LogDebug("No upper part to flash.");
        }

        // now the small fw/bootloader
        if (mbd.HasPart(Protos.MbdFile.BinaryPart.Types.BinaryPartType.Firmware00))
        {
            if (!force && !mbd.NeedUpdateMainFirmware(bootyInfoTargetCPU))
            {
                _logger.LogInformation("CPU {cpu} main firmware is up to date.", targetCPU);
            }
            else
            {
                _logger.LogInformation("Flashing CPU {cpu} main firmware...", targetCPU);

                byte[] firmwareData;
            
                // only for CPU1 and when skipping small bootloader update...
                if (mbd.Mbd.CanCombineBlFw)
                {
                    firmwareData = mbd.GetFirmwareMergedWithBootloader(bootyInfoTargetCPU);
                }
                else
                {
                    firmwareData = mbd.GetMainFirmwareWithoutBootloader();
                }

                var request = new CynotoRequestBigBootloaderBootyPrg
                {
                    Data =
                    {
                        mode = targetCPU == 0 ? 
                            (stayInBoot ? BBLBP_MODE.VIA_SMALL_INTO_BBL : BBLBP_MODE.VIA_SMALL_INTO_FW)
                            : BBLBP_MODE.NORMAL,
                        cpu = targetCPU
                    },
                    ExtData = firmwareData,
                };
                
                if(canAbort)
                    ct.ThrowIfCancellationRequested();
                
                // Other CPUs answer normally; CPU1 restarts while applying its own image, so it
                // gets the send-then-wait path.
                if (targetCPU != 0)
                {
                    var ans = await CmdAsync<CynotoAnswerBigBootloaderBootyPrg>(request, ct: ct);
                    _logger.LogInformation("Got ans: {ans}", ans.Name);
                }
                else
                {
                    // The packet is only sent, not awaited as a command, because the reply arrives
                    // after the device restarts.
                    await SendPkt(request, CancellationToken.None);

                    // give the device some time to restart
                    await Task.Delay(TimeSpan.FromMilliseconds(2000), ct);
                    
                    CynotoPktBase? shouldBeProbe = null;
                    
                    // Up to three attempts to let the driver recover from the reset and read one
                    // packet, with 1 s between attempts; only CynotoException is retried, other
                    // exceptions propagate.
                    for (int i = 0; i < 3; i++)
                    {
                        try
                        {
                            await Driver.HandleAfterReset(CancellationToken.None);
                            shouldBeProbe = await ReadAns(CancellationToken.None);
                            break;
                        }
                        catch (CynotoException je)
                        {
                            _logger.LogDebug(je, "Got exception while waiting for BBL programming to finish, retrying.");
                            await Task.Delay(TimeSpan.FromMilliseconds(1000), ct);
                        }
                    }
                    
                    // A probe answer without ANS_AFTER_RESET throws; a different packet or no
                    // packet at all is only logged and the method continues.
                    if (shouldBeProbe is CynotoAnswerProbe probeAns)
                    {
                        if (!probeAns.Data.op_flags.HasFlag(PROBE_OP_FLAGS.ANS_AFTER_RESET))
                        {
                            throw new CynotoException("Got reply after BBL programming, but it was not ANS_AFTER_RESET.");
                        }
                    }
                    else
                    {
                        _logger.LogError("Expected probe ans to BBL programming but got {ansName}", shouldBeProbe?.Name ?? "null");
                    }
                }
                
                _logger.LogInformation("CPU {targetCPU} main firmware flashed.", targetCPU);
            }
        }
        
        // A separate bootloader write happens only when it was not already merged into the
        // firmware image above.
        if(mbd.BootloaderPart != null && !mbd.Mbd.CanCombineBlFw)
        {
            if (!force && !mbd.NeedUpdateSmallBootloader(bootyInfoTargetCPU))
            {
                _logger.LogInformation("CPU {targetCPU} bootloader up to date.", targetCPU);
            }
            else
            {
                _logger.LogInformation("Flashing CPU {targetCPU} bootloader...", targetCPU);

                var blData = mbd.GetBootloaderData();

                var request = new CynotoRequestBigBootloaderBootyPrg
                {
                    Data =
                    {
                        mode = targetCPU == 0 ? 
                            (stayInBoot ? BBLBP_MODE.VIA_SMALL_INTO_BBL : BBLBP_MODE.VIA_SMALL_INTO_FW)
                            : BBLBP_MODE.NORMAL,
                        cpu = targetCPU,
                        header =
                        {
                            ext_address = 0
                        }
                    },
                    ExtData = blData
                };

                await CmdAsync<CynotoAnswerBigBootloaderBootyPrg>(request, ct: ct);
                
                _logger.LogInformation("CPU {targetCPU} bootloader flashed.", targetCPU);
            }
        }

        // Unless the caller asked to stay in boot, the device is reset to normal mode using
        // CancellationToken.None, so a cancelled ct does not skip it.
        if (!stayInBoot)
        {
            await Reset(CynotoResetType.NormalMode, CancellationToken.None);
        }
        _logger.LogInformation("CPU {targetCPU} up to date: {firmware}", targetCPU, mbd.SoftwareVersion);
    }

    /// <summary>
    /// Puts CPU1 in its big bootloader, reads booty info (result discarded), then flashes the
    /// node's CPU2 package before CPU1's. Each runs without force and with stayInBoot true, so no
    /// normal-mode reset follows either flash.
    /// </summary>
    public async Task FlashLogic(C3ResultZip zip, int nodeIndex)
    {
        _logger.LogInformation("Flashing logic {zip} node {nodeNumber}/{numNodes}", Path.GetFileName(zip.FileName), nodeIndex + 1, zip.NumNodes);
        
        DstCpu = 1;
        await EnsureInBigBoot();
        await GetBootyInfo();

        var sortedCpus = new[] { 2, 1 }; // CPU2 first! (logic + interpreter)

        foreach (var cpu in sortedCpus)
        {
            var mbd = zip.GetMbd(nodeIndex, cpu);
            
            _logger.LogInformation("Flashing CPU {cpu} logic {numBytes} bytes...", cpu, mbd.Mbd.Parts.Sum(p => p.Data.Length));
            
            await FlashMbd(mbd, false, true);
        }
    
        _logger.LogInformation("Logic flashed: {zip}", Path.GetFileName(zip.FileName));
    }
    
    public Task<CynotoAnswerSSP_GetOnlineModeInfo> GetOnlineModeInfo()
    {
        return CmdAsync<CynotoAnswerSSP_GetOnlineModeInfo>(new CynotoRequestSSP_GetOnlineModeInfo());
    }

    /// <summary>
    /// Returns null only when the device rejects the command with CynotoNOKException; a missing
    /// ExtData throws a CynotoException that this catch does not take. Hashes are logged for CPU1
    /// and CPU2, and for CPU3 only when it has entries.
    /// </summary>
    public async Task<SimplifierFlashHashes?> TryGetFlashHashes()
    {
        try
        {
            var ans = await CmdAsync<CynotoAnswerGetFlashHashes>(new CynotoRequestGetFlashHashes());
            
            if (ans.ExtData == null)
            {
                throw new CynotoException("No extdata.");
            }

            var parsedHashes = new SimplifierFlashHashes(ans.ExtData);

            _logger.LogDebug("CPU1 hashes:");
            foreach (var (type, hash) in parsedHashes.CPU1)
            {
                _logger.LogDebug($"  - {type}: 0x{hash.Hash.Hexlify()}");
            }
            
            _logger.LogDebug("CPU2 hashes:");
            foreach (var (type, hash) in parsedHashes.CPU2)
            {
                _logger.LogDebug($"  - {type}: 0x{hash.Hash.Hexlify()}");
            }

            if (parsedHashes.CPU3.Any())
            {
                _logger.LogDebug("CPU3 hashes:");
                foreach (var (type, hash) in parsedHashes.CPU3)
                {
                    _logger.LogDebug($"  - {type}: 0x{hash.Hash.Hexlify()}");
                }
            }
            
            return parsedHashes;
        }
        catch (CynotoNOKException e)
        {
            _logger.LogError(e, "Command not supported.");
        }
        
        return null;
    }

    public Task EraseSettings()
    {
        return CmdAsync<CynotoAnswerEraseSettings>(new CynotoRequestEraseSettings());
    }

    public Task WriteAuxSignals(byte[] bytes, CancellationToken ct = default)
    {
        // Performs the same exchange as ReadWriteAuxSignals and discards the 32 returned bytes.
        return ReadWriteAuxSignals(bytes, ct);
    }
    
    public async Task<byte[]> ReadWriteAuxSignals(byte[] bytes, CancellationToken ct = default)
    {
        // Both the sent input and the returned aux outputs must be exactly 32 bytes.
        Guard.Assert.IsTrue(32 == bytes.Length);
        
        var ans = await CmdAsync<CynotoAnswerSSP_ReadWriteAuxSignals>(new CynotoRequestSSP_ReadWriteAuxSignals
        {
            ExtData = bytes
        }, ct: ct);

        var data = ans.Data.aux_output.Segment.ToArray();
        
        if(data.Length != 32)
            throw new CynotoException("Expected 32 bytes of aux outputs.");

        return data;
    }

    public async Task<CynotoAnswerReadSettingsBasicInfo_Data> ReadSettingsInfo()
    {
        var bInfo = await CmdAsync<CynotoAnswerReadSettingsBasicInfo>(new CynotoRequestReadSettingsBasicInfo());
        return bInfo.Data;
    }
    
    public async Task<uint> Echo(uint u, CancellationToken ct = default)
    {
        var echoCmd = new CynotoRequestEcho();
        // The four bytes of u go into the echo payload and the answer is decoded with GetUInt32 at
        // offset 0, so a faithful echo returns u unchanged.
        var uH = u.GetBytes();
        echoCmd.Data.data[0] = uH[0];
        echoCmd.Data.data[1] = uH[1];
        echoCmd.Data.data[2] = uH[2];
        echoCmd.Data.data[3] = uH[3];
        var echo = await CmdAsync<CynotoAnswerEcho>(echoCmd, ct: ct);
        return echo.Data.data.ToArray().GetUInt32(0);
    }

    public async Task<XFlashInfo?> GetXFlashInfo()
    {
        // DstCpu is switched to 3 for this command and restored in finally, even when a timeout or
        // other error occurs.
        var prevCpu = DstCpu;
        DstCpu = 3;
        
        try
        {
            var ans = await CmdAsync<CynotoAnswerSSP_XFlashGetInfo>(new CynotoRequestSSP_XFlashGetInfo());
                
            // FirstLogSector is filled from next_erase_log_sector; TryReadRawMemoryCardLogs uses
            // it as the oldest sector to read.
            return new XFlashInfo
            {
                CurrentQLogSector = ans.Data.current_log_sector,
                FirstLogSector = ans.Data.next_erase_log_sector,
            };
        }
        catch (TimeoutException e)
        {
            // A timeout is taken to mean no memory card is fitted and yields null; other
            // exceptions propagate.
            _logger.LogInformation(e, "No memory card installed.");
            return null;
        }
        finally
        {
            DstCpu = prevCpu;
        }
    }

    /// <summary>
    /// erase all log entries in the memory card (current slot array)
    /// </summary>
    /// <param name="ct"></param>
    public async Task EraseAllQLogEntries(CancellationToken ct = default)
    {
        // Same save-switch-restore of DstCpu as GetXFlashInfo, so the caller's target is back in
        // place afterwards.
        var prevCpu = DstCpu;
        DstCpu = 3;
        
        try
        {
            await CmdAsync(new CynotoRequestSSP_XFlashEraseAllQlogEntries(), 3, ct);
        }
        finally
        {
            // ReSharper disable once RedundantAssignment
            DstCpu = prevCpu;
        }
    }
    
    /// <summary>
    /// erase all entities of the chip...
    /// </summary>
    /// <param name="ct"></param>
    public async Task EraseMemorycardChip(CancellationToken ct = default)
    {
        // The chip erase is addressed to CPU 3 and DstCpu is restored afterwards.
        var prevCpu = DstCpu;
        DstCpu = 3;
        
        try
        {
            await CmdAsync(new CynotoRequestSSP_XFlashEraseChip(), 3, ct);
        }
        finally
        {
            // ReSharper disable once RedundantAssignment
            DstCpu = prevCpu;
        }
    }
    
    /// <summary>
    /// read one log sector of the memory card
    /// </summary>
    /// <param name="index"></param>
    public async Task<byte[]?> GetXfQLogSector(int index)
    {
        var prevCpu = DstCpu;
        DstCpu = 3;
        // A sector read gets a 3 s read timeout; both ReadTimeout and DstCpu are restored in
        // finally.
        var prevTmo = ReadTimeout;
        ReadTimeout = TimeSpan.FromSeconds(3);
        
        try
        {
            var cmd = new CynotoRequestSSP_XFlashGetQlogEntries();
            cmd.Data.sector_nr = (ushort)index;
            var ans = await CmdAsync<CynotoAnswerSSP_XFlashGetQlogEntries>(cmd);
            // Never returns null in practice: missing ExtData throws instead.
            return ans.ExtData ?? throw new CynotoException("no extdata?");
        }
        finally
        {
            ReadTimeout = prevTmo;
            DstCpu = prevCpu;
        }
    }
    
    public async Task ReadSettings(DsgSettings settings, CancellationToken ct = default)
    {
        foreach (var block in settings.Blocks)
        {
            var ans = await ReadSettingsBlock(block.Index, ct);
            var data = ans.ExtData ?? throw new CynotoException("no extdata?");
            
            // Each device block must equal the local block size exactly; the first mismatch
            // throws, leaving earlier blocks already overwritten.
            if (data.Length != block.Size)
            {
                throw new CynotoException("Settings size mismatch, probably wrong dsg.");
            }
            
            data.CopyTo(block.Span);
        }
    }

    /// <summary>
    /// Returns null only on timeout; other exceptions propagate. DstCpu is restored in every case.
    /// </summary>
    public async Task<BootyInfo?> TryGetCpu3BootyInfo()
    {
        var oldDst = DstCpu;
        try
        {
            DstCpu = 3;
            await Probe();
            return await GetBootyInfo();
        }
        catch (TimeoutException)
        {
            
        }
        finally
        {
            // ReSharper disable once RedundantAssignment
            DstCpu = oldDst;
        }

        return null;
    }
    
    public async Task<List<byte[]>?> TryReadRawMemoryCardLogs(int numSectors, IProgress<ProgressMessage> progress, CancellationToken ct)
    {
        // DstCpu is set to 3 here and not restored when this method returns.
        DstCpu = 3;
                    
        const int logsMaxTotalSectors = 1024;
                
        var logs = new List<byte[]>();

        XFlashInfo? info;
        
        try
        {
            // Returns null when no card answers, on timeout or on any CynotoException during
            // setup.
            await Probe(ct);
            info = await GetXFlashInfo();

            if (info == null)
            {
                _logger.LogError("Failed to get X-Flash info. Memory card not installed.");
                return null;
            }
        }
        catch (TimeoutException)
        {
            return null;
        }
        catch (CynotoException)
        {
            return null;
        }

        var sectorIndex = info.CurrentQLogSector;
        var lastSector = info.FirstLogSector;

        // sectors to read == sectors written, wrapping at 1024
        var numSectorsToRead = (uint)((sectorIndex - lastSector) & 1023);

        if (numSectorsToRead > numSectors)
        {
            numSectorsToRead = (uint)numSectors;
        }
                
        _logger.LogInformation("Reading {count} log sectors, last: {last}, first: {first}", numSectorsToRead, sectorIndex, lastSector);
                    
        int read = 0;
                    
        // numSectorsToRead only scales the progress fraction; reading stops at an all-0xFF sector,
        // after reading the first-log sector, or after 1024 non-empty sectors.
        while (read < logsMaxTotalSectors)
        {
            ct.ThrowIfCancellationRequested();
                        
            // The index is decremented before reading, so with current sector 5 the reads go 4, 3,
            // 2, … and wrap from 0 to 1023.
            if (--sectorIndex < 0)
            {
                sectorIndex = logsMaxTotalSectors - 1;
            }
                        
            _logger.LogDebug("Reading sector index {idx} ({read}/{total})", sectorIndex, read + 1, numSectorsToRead);
                        
            var tBefore = Stopwatch.GetTimestamp();
                        
            var data = await GetXfQLogSector(sectorIndex);

            if (data.All(b => b == 0xFF))
            {
                // single-terminated
                _logger.LogDebug("Sector {sectorIndex} empty, done.", sectorIndex);
                break;
            }

            // read counts only non-empty sectors; the third of nine reports 3 / 9 ≈ 0.33.
            progress.Report(new ProgressMessage(Resources.StatusReadingLogsFromMemoryCard,
                ++read / (double)numSectorsToRead));

            var readTime = Stopwatch.GetElapsedTime(tBefore);

            _logger.LogDebug("Read sector {idx} took {t}", sectorIndex, readTime);
                        
            // The 4-byte sector header is only logged, then stripped before the entries are
            // parsed.
            var header = data[..4];
            _logger.LogDebug("Sector {index} header: 0x{header}", sectorIndex, header.AsSpan().Hexlify());
                        
            data = data[4..];
                        
            var gotLogs = new List<byte[]>();
                        
            // Entries are a 4-byte header followed by 16 log bytes. Header bytes 0 and 1 must both
            // be 0x10, and bytes 2–3 hold a Fletcher-16 of the 16 log bytes.
            while (data.Length != 0)
            {
                var logHeader = data[..4];
                data = data[4..];
                            
                if (logHeader[0] != 0x10 || logHeader[1] != 0x10)
                {
                    // A first byte of 0xFF is erased space and is skipped silently. After a
                    // rejected header or checksum only the 4 header bytes are consumed, so
                    // scanning resumes right after them.
                    if (logHeader[0] != 0xFF)
                    {
                        _logger.LogError("Got bad log length: {log}", logHeader.AsSpan().Hexlify());
                    }
                                
                    continue;
                }
                            
                var log = data[..16];
                var gotLogFcs = logHeader.GetUInt16(2);
                var calcLogFcs = CRC.Fletcher16(log);
                            
                if (gotLogFcs != calcLogFcs)
                {
                    _logger.LogError("Got bad log fcs: {log}", logHeader.AsSpan().Hexlify());
                    continue;
                }
                            
                gotLogs.Add(log);
                            
                data = data[16..];
            }

            // Sectors are read newest first, so each sector's entries are inserted as a block at
            // the front, keeping their own order. Sector 4's [a, b] followed by sector 3's [c, d]
            // yields [c, d, a, b].
            var insert = 0;
            foreach (var log in gotLogs)
            {
                logs.Insert(insert, log);
                insert++;
            }
                       
            // Reading ends once the sector recorded as the first log sector has been processed.
            if (sectorIndex == lastSector)
            {
                // single terminated
                _logger.LogDebug("Last sector read, done.");
                break;
            }
        }

        return logs;
    }
}
