/*
 * Drives a device over a serial link by sending request/reply packets through the base class's
 * CmdAsync, with command codes taken from the nested Cmd table. It reads product, configuration
 * and debug information, sets and reads auxiliary signals, reads and writes settings blocks,
 * flashes configuration images and relays memcard requests. Flashing fills a 64 KiB device RAM
 * buffer in chunks with FillBufferAsync and then issues ProgramBufferAsync for one CPU. Extended
 * memcard answers are read back from the same buffer with ReadBufferAsync. SettingsDefinition must
 * be set before ReadSettings, and ReadSettings must run before WriteSettings. Programming-mode and
 * program-buffer calls raise ReadTimeout for their exchange and set it back afterwards.
 */
using Serial.Data.Dsg;
using Serial.Data.Old;
using Serial.Data.Structs;
using Serial.Dalsavel;
using Serial.Simplifier;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Threading.Tasks;
using Util;
using Util.c1;
using Util.Logging;
using Util.Versioning;
using ILogger = Util.Logging.ILogger;

namespace Serial.V06;

public class SimplifierPort2 : PortSalut
{
    private static class Cmd
    {
        public const ushort PROD_INFO = 0x101; // Requests PROD_INFO block. Currently says CPU1 and “3ph” serial_number, just copyed from CPU2.
        public const ushort RESTART = 0x102; // Restarts both CPU1 and CPU2. However this reply the command is sent via L3.
        public const ushort ENTER_PRG_MODE = 0x104; // Writes data to request programming mode. This is not needed to program when JTS is running due to L3 being set of high priority.
        public const ushort ERASE_FLASH_BLK = 0x105;
        public const ushort GET_PROD_INFO_NEW = 0x106;
        public const ushort GET_SETTINGS_INFO = 0x110; // Is requesting info about Setting block.
        public const ushort OLD_READ_SETTING_BLOCK = 0x111; // Requests settings block with data and used names as in V05. 
        public const ushort OLD_WRITE_SETTING_BLOCK = 0x112; // Writes to settings Setting block with data and used names as in V05.
        public const ushort STD_READ_SETTING_BLOCK = 0x113; // Requests Setting block in a format that is common in new Simplifier Software. 
        public const ushort STD_WRITE_SETTING_BLOCK = 0x114; // Writes to Setting block in a format that is common in new Simplifier Software.
        public const ushort READ_MEMORY = 0x200; // Reads Memories from CPU1 and CPU2.   Example: 02 00 07 02 01 01 80 01 00
        public const ushort CFG_PRG_INFO = 0x8000;
        public const ushort FILL_BUFFER = 0x8004; // Fills Buffer with data to be programmed to CPU1 or CPU2. Afterwards use CMD_PRG_BUFFER to program.
        public const ushort READ_BUFFER =     0x8006;  // Reads back data from Buffer to be programmed to CPU1 or CPU2.
        public const ushort PRG_BUFFER =      0x8005;   // Initializes the Programming for new configuration data for CPU1 or CPU2
        public const ushort GET_DBG_INFO =    0x8100;
        public const ushort READ_WRITE_AUX_SIGNALS = 0x8200; //from addr 8200-0180, R always 0
        public const ushort GET_FATAL_ERROR_INFO = 0x8201; //from addr 8201-01FE, R
        public const ushort COMMUNICATE_WITH_MEMORY = 0x8800; //Samlet set & get funktion til u0. if(int [7:6] & 02) .int &= ~02; else buffer_u8[ 98 ]++; 8800-01FF, W
        public const ushort FAKE_EVENT_ERROR =   0x8808; //from addr 8808-01AC, R
    }

    /// <summary>
    /// Size in bytes of the device RAM buffer. FillBufferAsync and ReadBufferAsync reject any range
    /// whose end passes it, for example start 65000 with 600 bytes.
    /// </summary>
    public const int RamBufferSize = 65536;

    /// <summary>
    /// Must be set before ReadSettings, which builds Settings from it on the first call.
    /// </summary>
    public SettingsDefinition? SettingsDefinition { get; set; }

    /// <summary>
    /// Created by the first ReadSettings and reused after that, so later reads refill the same
    /// blocks. WriteSettings throws while this is null.
    /// </summary>
    public Simplifier.SimplifierSettings? Settings { get; private set; }

    /// <remarks>Internal USR sets to <c>0x100</c>, from <c>0x101</c>, but <c>0x101</c> should be fixed to V06pre26+, so ignore.</remarks>
    private const ushort FillBufferMaxData = 1024;

    /// <summary>
    /// Set only by GetProdInfoCPU2.
    /// </summary>
    public ProdInfo? ProdInfoCPU2 { get; private set; }

    /// <summary>
    /// A null port name throws ArgumentNullException.
    /// </summary>
    public SimplifierPort2(string portName) : base(portName)
    {
        ArgumentNullException.ThrowIfNull(portName);
    }

    public async Task<DeviceInformation> GetDeviceInformation()
    {
        var info = await GetProdInfo();
        // Sends PROD_INFO and builds the DeviceInformation from the raw reply data.
        var reply = await CmdAsync(new SerialPacket(Cmd.PROD_INFO));
        return new DeviceInformation(reply.Data);
    }

    public async Task<bool> CanGetCPU2ProdInfo()
    {
        // Loads ProdInfo on first use. The result is true only when the reported software version
        // is newer than v06pre26.
        if (ProdInfo is null)
            await GetProdInfo();

        return ProdInfo!.SoftwareVersion.Version.IsNewerThan((JTVersion)"v06pre26");
    }

    /// <remarks>
    ///     Use <see cref="SimplifierPort2.CanGetCPU2ProdInfo"/> to check if this can be done. Takes at least 2 seconds when
    ///     usual command only take 10 ms.
    /// </remarks>
    public async Task<ProdInfo> GetProdInfoCPU2()
    {
        // Version gate: an older device gets InvalidOperationException before any
        // GET_PROD_INFO_NEW request is sent.
        bool newerThanPre27 = await CanGetCPU2ProdInfo();
        if (!newerThanPre27)
            throw new InvalidOperationException("Requires at least version v06pre27!");
            
        // The single byte 2 is the whole payload. The parsed reply is returned and also kept in
        // ProdInfoCPU2.
        var reply = await CmdAsync(new SerialPacket(Cmd.GET_PROD_INFO_NEW, new byte[] { 2 }));

        return ProdInfoCPU2 = new ProdInfo(reply);
    }

    public async Task<SimplifierConfigInfo> GetConfigInfo(CancellationToken ct = default)
    {
        // A reply whose length differs from SimplifierConfigInfo.SizeBytes throws SerialException
        // with a hex dump instead of being parsed.
        var reply = await CmdAsync(new SerialPacket(Cmd.CFG_PRG_INFO), 0, ct);
        if (reply.Data.Length != SimplifierConfigInfo.SizeBytes)
            throw new SerialException($"reply.Data.Length != SimplifierConfigInfo.SizeBytes ({reply.Data.Hexlify()})");
        return new SimplifierConfigInfo(reply.Data);
    }

    public async Task<Sha1> GetConfigSha1(CancellationToken ct = default)
    {
        // Each call sends a fresh CFG_PRG_INFO request; nothing is cached between calls.
        var info = await GetConfigInfo(ct);
        return new Sha1(info.config_sha1);
    }

    public async Task<int> GetNodeNumber(CancellationToken ct = default)
    {
        var info = await GetConfigInfo(ct);
        // The node number is the first element of the something_2 field of the config info.
        return info.something_2[0];
    }

    public async Task<Sha1> GetMemmapSha1(CancellationToken ct = default)
    {
        // Sub-argument 5 of GET_DBG_INFO. The whole reply data becomes the hash.
        var reply = await CmdAsync(new SerialPacket(Cmd.GET_DBG_INFO, new byte[] { 5 }), 0, ct);

        return new Sha1(reply.Data);
    }

    public async Task<byte[]> GetGlobalMemories()
    {
        var reply = await CmdAsync(new SerialPacket(Cmd.GET_DBG_INFO, new byte[] { 1 }));
        // Drops the first reply byte and keeps at most the next 64, so a shorter reply gives a
        // shorter array.
        return reply.Data.Skip(1).Take(64).ToArray();
    }

    public async Task<FatalErrorInfo> GetFatalErrorInfo()
    {
        var reply = await CmdAsync(new SerialPacket(Cmd.GET_FATAL_ERROR_INFO));
        return new FatalErrorInfo(reply.Data);
    }

    public async Task UpdateDebugData(int nodeIndex, NodeRadioInfo onlineNode)
    {
        ArgumentNullException.ThrowIfNull(onlineNode);

        // Sub-argument 3 is followed by 0x80, 0, 0 and the node index cut to one byte, so index
        // 256 is sent as 0.
        var reply = await CmdAsync(new SerialPacket(Cmd.GET_DBG_INFO, new byte[] { 3, 0x80, 0, 0, (byte)nodeIndex }));
        // The first three reply bytes are skipped, and the rest is copied into the node's
        // debug_data segment.
        byte[] debugData = reply.Data.Skip(3).ToArray();
        debugData.CopyTo(onlineNode.debug_data.Segment);
    }

    public async Task UpdateDebugDataMemories(NodeRadioInfo onlineNode)
    {
        ArgumentNullException.ThrowIfNull(onlineNode);

        byte[] memories = await GetGlobalMemories();
        // Reads 16 values at byte offsets 0, 4, …, 60 of the 64 memory bytes, so every other
        // 16-bit word is used. Entry 3, for example, comes from bytes 12 and 13.
        for (int i = 0; i < 16; i++)
        {
            onlineNode.all_memories[i] = memories.GetUInt16(i * 4);
        }
    }

    /// <summary>
    /// Last static-input word sent. ReadAuxOutputs replays it, so reading outputs leaves the static
    /// inputs as they were.
    /// </summary>
    public ushort CurrentStaticSignals { get; private set; }
    public async Task<ushort> WriteAuxInputs(ushort staticInputs, ushort tempInputs = 0)
    {
        // Stored before sending, so it keeps the new value even if the command then throws.
        CurrentStaticSignals = staticInputs;

        // The payload is the temporary word followed by the static word, each as two bytes in
        // BitConverter's platform byte order.
        byte[] data = BitConverter.GetBytes(tempInputs).Concat(BitConverter.GetBytes(CurrentStaticSignals)).ToArray();
        var reply = await CmdAsync(new SerialPacket(Cmd.READ_WRITE_AUX_SIGNALS, data));
        // The first two reply bytes are read low byte first, so 0x34, 0x12 gives 0x1234.
        return (ushort) (reply.Data[0] | (reply.Data[1] << 8));
    }
    /// <summary>
    /// Re-sends the current static inputs with temporary inputs 0, so the outputs are read without
    /// changing the static state.
    /// </summary>
    public Task<ushort> ReadAuxOutputs() => WriteAuxInputs(CurrentStaticSignals)!;

    public async Task<SimplifierSettingsInfo> GetSettingsInfo(CancellationToken ct = default)
    {
        var reply = await CmdAsync(new SerialPacket(Cmd.GET_SETTINGS_INFO), 0, ct);
        // The settings info reply must be exactly 22 bytes; any other length throws with a hex
        // dump.
        if (reply.Data.Length != 22)
            throw new SerialException($"Wrong reply len: {reply.Data.Hexlify()}");
        var settingsInfo = new SimplifierSettingsInfo(reply.Data);
        Log.Debug($"NumSettings={settingsInfo.num_settings}");
        return settingsInfo;
    }

    /// <summary>
    /// Reads 128 bytes from CPU 1 at a fixed address with READ_MEMORY and parses them as
    /// ProdDataType2.
    /// </summary>
    public async Task<ProdDataType2> ReadProdDataLowLevel() => new ProdDataType2((await CmdAsync(new SerialPacket(Cmd.READ_MEMORY, new CmdReadMem() { cpu = 1, addr = 0x08000044, len = 128 }.ToArray()))).Data.ToArray());

    /// <summary>
    /// Same request and parsing as GetFatalErrorInfo.
    /// </summary>
    public async Task<FatalErrorInfo> ReadErrorInfo() => new FatalErrorInfo((await CmdAsync(new SerialPacket(Cmd.GET_FATAL_ERROR_INFO))).Data);

    /// <summary>
    /// The logger is named after the declaring type of the current method, which is this class.
    /// </summary>
    private static readonly ILogger Log = Logging.GetLogger(MethodBase.GetCurrentMethod()!.DeclaringType!);

    #region Flash programming
    public Task FlashConfig(CfgZipV06 configZip, int nodeNumber, IProgress<double>? progress = null)
    {
        ArgumentNullException.ThrowIfNull(configZip);
        // Extracts the per-CPU configuration binaries for the node and hands them to the stream
        // overload, which disposes them.
        var (cpu1Stream, cpu2Stream) = configZip.GetCfgBinaries(nodeNumber);
        return FlashConfig(cpu1Stream, cpu2Stream, progress)!;
    }

    public async Task FlashConfig(byte[] cpu1, byte[] cpu2, IProgress<double>? progress = null)
    {
        ArgumentNullException.ThrowIfNull(cpu1);
        ArgumentNullException.ThrowIfNull(cpu2);

        // CPU 2 is programmed before CPU 1. Each image is loaded into the RAM buffer at offset 0
        // and then programmed with its length, so every fill must come before its own program
        // command.
        await FillBufferAsync(cpu2);
        await ProgramBufferAsync(2, CMD_PRG_TYPE.CONFIGURATION, (uint)cpu2.Length);

        await FillBufferAsync(cpu1);
        await ProgramBufferAsync(1, CMD_PRG_TYPE.CONFIGURATION, (uint) cpu1.Length);
    }

    public async Task FlashConfig(Stream cpu1, Stream cpu2, IProgress<double>? progress = null)
    {
        ArgumentNullException.ThrowIfNull(cpu1);
        ArgumentNullException.ThrowIfNull(cpu2);
        // Any failure is held here so that both streams are disposed before the error surfaces.
        Exception? exceptionFromFlash = null;
        try
        {
            await FillBufferAsync(cpu2);
            await ProgramBufferAsync(2, CMD_PRG_TYPE.CONFIGURATION, (uint)cpu2.Length);

            await FillBufferAsync(cpu1);
            await ProgramBufferAsync(1, CMD_PRG_TYPE.CONFIGURATION, (uint)cpu1.Length);
        }
        catch (Exception e)
        {
            exceptionFromFlash = e;
        }

        await cpu1.DisposeAsync();
        await cpu2.DisposeAsync();

        // ExceptionDispatchInfo rethrows the original exception with its original stack trace.
        if (exceptionFromFlash is not null)
            ExceptionDispatchInfo.Capture(exceptionFromFlash).Throw();
    }
    #endregion Flash programming

    #region Memcard
    public async Task<MemcardControllerV06?> GetMemcardIfInstalled(CancellationToken ct = default)
    {
        // Makes up to five probes. A NOK reply or no reply moves on to the next attempt, other
        // exceptions propagate, and five failures return null.
        for (int i = 0; i < 5; i++)
        {
            try
            {
                var response = await MemcardCmd<CynotoAnswerProbe>(new CynotoRequestProbe());
                // The probe answer is not inspected: any probe that completes counts as an
                // installed memcard.
                return new MemcardControllerV06(this);
            }
            catch (SerialGotNOKException)
            {
                continue;
            }
            catch (SerialNoReplyException)
            {
                continue;
            }
        }

        return null;
    }

    public async Task<T> MemcardCmd<T>(CynotoReqBase req) where T : CynotoPktBase
    {
        ArgumentNullException.ThrowIfNull(req);

        SSPCynotoAnsFactory factory = new SSPCynotoAnsFactory();

        // Extended requests are refused before anything is sent.
        if (req.IsExtended)
            throw new ArgumentException($"Extended reqs not implemented in FW.");

        // Every request is addressed to CPU 3 before packing, overwriting any value the caller
        // set.
        req.DstCpu = 3;

        byte[] request = new byte[req.TotalLength];
        req.Pack(request);

        // The packed request travels as the payload of command 0x422.
        var command = new SerialPacket(0x422, request);
        var replySer = await CmdAsync(command);

        byte[] replyData = replySer.Data;

        // Replies shorter than four bytes, or whose byte 1 length differs from the received
        // length, are reported as SerialNoReplyException.
        if (replyData.Length < 4)
            throw new SerialNoReplyException($"No reply from Memcard.");

        byte actualLen = replyData[1];

        if (actualLen != replyData.Length)
            throw new SerialNoReplyException($"Memcard invalid reply.");

        // Bytes 2–3 hold the answer's command code, which the factory uses to choose the answer
        // type.
        ushort cmd = replyData.GetUInt16(2);

        var replyBase = factory.FromCmd(cmd)!;
        replyBase.Unpack(replyData);

        // A NOK answer becomes CynotoNOKException carrying the request name, CPU 3 and the request
        // id.
        if (replyBase is CynotoAnswerNOK)
            throw new CynotoNOKException(req.Name, 3, req.Id, 0);

        if (replyBase is CynotoAnsBaseExt ext)
        {
            // An extended payload waits in the device RAM buffer as ext_length data bytes followed
            // by a 4-byte checksum, read from offset 0. With ext_length 100, 104 bytes are read:
            // 0–99 are data and 100–103 are the checksum.
            uint len = ext.Header.ext_length;
            byte[] raw = await ReadBufferAsync(0, (int)(len + 4));
            uint receivedChecksum = raw[^4..].GetUInt32();
            ext.ExtData = raw[..^4];

            // Fletcher-32 is computed over the data and must match the received value.
            uint computedChecksum = CRC.Fletcher32(ext.ExtData);

            if (receivedChecksum != computedChecksum)
            {
                throw new CynotoException($"Invalid FCS32 checksum.");
            }
        }

        // The cast throws InvalidCastException when the answer type does not match T.
        return (T)replyBase;
    }

    #endregion Memcard

    /// <remarks>Max size is <c>0x10000</c>, 64 KiB.</remarks>
    public async Task FillBufferAsync(byte[] data, int startIndex=0, CancellationToken ct=default)
    {
        ArgumentNullException.ThrowIfNull(data);
        // The end offset must stay within RamBufferSize.
        if (data.Length + startIndex > RamBufferSize)
            throw new ArgumentOutOfRangeException("data.Length + startIndex > BufferSize");
        
        // Each FILL_BUFFER packet is a 16-bit buffer offset followed by up to 1024 bytes. For
        // example, 2500 bytes at startIndex 0 go to offsets 0, 1024 and 2048 with 1024, 1024 and
        // 452 bytes.
        for (int i = startIndex; i < data.Length + startIndex; i += FillBufferMaxData)
        {
            var args = BitConverter.GetBytes((ushort)i).Concat(data.Skip(i - startIndex).Take(FillBufferMaxData))
                .ToArray();
            await CmdAsync(new SerialPacket(Cmd.FILL_BUFFER, args), ct: ct);
        }
    }
    
    public async Task FillBufferAsync(Stream stream, int startIndex = 0, CancellationToken ct = default)
    {
        ArgumentNullException.ThrowIfNull(stream);
        // The bound uses the stream's total Length, while reading starts at its current Position.
        if (stream.Length + startIndex > RamBufferSize)
            throw new ArgumentOutOfRangeException("data.Length + startIndex > BufferSize");

        var stopwatch = Stopwatch.StartNew();
        for (int i = startIndex; i < stream.Length + startIndex; i += FillBufferMaxData)
        {
            // The chunk size is the smaller of 1024 and the bytes left from the current position.
            int bytesToRead = (int)Math.Min(FillBufferMaxData, stream.Length - stream.Position);
            byte[] buffer = new byte[bytesToRead + 2];
            // The buffer offset is written low byte first, ahead of the chunk data.
            buffer[0] = (byte) i;
            buffer[1] = (byte) (i >> 8);
            // Read may return fewer bytes than requested, so reading continues until this chunk
            // is full.
            stream.ReadExactly(buffer.AsSpan()[2..]);
            await CmdAsync(new SerialPacket(Cmd.FILL_BUFFER, buffer), ct: ct);
        }

        stopwatch.Stop();
        // The total fill time is logged at Info level.
        Log.Info($"Fill buffer took {stopwatch.Elapsed.TotalMilliseconds:f3} ms");
    }

    public async Task<byte[]> ReadBufferAsync(int startIndex, int length)
    {
        // startIndex must fit the 16-bit IDX field of the request.
        if (startIndex > ushort.MaxValue || startIndex < 0)
            throw new ArgumentOutOfRangeException(nameof(startIndex));
        if (length+startIndex > RamBufferSize)
            throw new ArgumentOutOfRangeException(nameof(length));

        // ReadBuffer args are:
        //   IDX (u16):
        //   LEN (u16): length to read
        byte[] data = new byte[length];

        if (startIndex + length > RamBufferSize)
            throw new ArgumentOutOfRangeException();

        ushort idx = (ushort) startIndex;
        int done = 0;

        // idx is a ushort and wraps to zero at RamBufferSize, so the loop is bounded by the
        // count of bytes done.
        while (done < length)
        {
            int togo = length - done;
            // Reads in chunks of at most 0xc8 (200) bytes. For example, 450 bytes from index 0 are
            // requested as (0, 200), (200, 200) and (400, 50).
            int thisTime = Math.Min(togo, 0xc8);

            // Index and count are each sent low byte first.
            byte[] req = [(byte)idx, (byte) (idx >> 8), (byte)thisTime, (byte) (thisTime >> 8)];

            SerialPacket ans = await CmdAsync(new SerialPacket(Cmd.READ_BUFFER, req));
            
            // The reply must echo the index and count in its first four bytes. The data after them
            // is copied in at position done.
            if (ans.Data.GetUInt16(0) != idx || ans.Data.GetUInt16(2) != thisTime)
                throw new SerialException("Got wrong reply to ReadBuffer!");
            ans.Data.Skip(4).ToArray().CopyTo(data, done);

            idx += (ushort)thisTime;
            done += thisTime;
        }
        
        return data;
    }

    #region SSPs "dext" functions

    public async Task<byte[]> ReadMemmap(int index, int length)
    {
        // Uses GET_DBG_INFO sub-argument 4 with a byte count and a 16-bit index sent low byte
        // first, in chunks of at most 200 bytes. Reply data after the first three bytes is copied
        // at the running offset.
        byte[] data = new byte[length];
        int finalIdxExcl = index + length;
        int offset = 0;
        while (index < finalIdxExcl)
        {
            const byte maxBytes = 0xc8;
            int nBytes = Math.Min(maxBytes, finalIdxExcl-index);
            var ans = await CmdAsync(new SerialPacket(Cmd.GET_DBG_INFO, [0x04, (byte)nBytes, (byte)index, (byte)(index >> 8)]));
            Array.Copy(ans.Data, 3, data, offset, ans.Data.Length - 3);
            offset += nBytes;
            index += nBytes;
        }

        return data;
    }

    public async Task<Simplifier.SimplifierSettings> ReadSettings()
    {
        if (SettingsDefinition == null)
            throw new InvalidOperationException("Set settings definition first!");
        if (Settings == null)
            Settings = new Simplifier.SimplifierSettings(SettingsDefinition);

        // Each block is read with its own request, in the order of Settings.Blocks.
        foreach (SettingsBlock settingsBlock in Settings.Blocks)
        {
            await ReadSettingsBlock(settingsBlock);
        }

        return Settings;
    }

    private async Task ReadSettingsBlock(SettingsBlock settingsBlock)
    {
        int idx = settingsBlock.Index;
        // The block index, cut to one byte, is the only argument. The reply data replaces the
        // block's contents.
        var reply = await CmdAsync(new SerialPacket(Cmd.STD_READ_SETTING_BLOCK, new byte[] { (byte)idx }));
        settingsBlock.SetData(reply.Data);
    }

    public async Task<byte[]> ReadSettingsBlockRaw(int index)
    {
        // The same request as ReadSettingsBlock, but it needs no Settings and returns the reply
        // unparsed.
        var reply = await CmdAsync(new SerialPacket(Cmd.STD_READ_SETTING_BLOCK, [(byte)index]));
        return reply.Data;
    }

    public async Task WriteSettings(bool force = false)
    {
        if (Settings == null)
            throw new InvalidOperationException("Read settings first!");

        if (force)
            Log.Debug("Force writing settings, even if not changed.");

        // Unchanged settings cause no traffic unless force is set. Otherwise only changed blocks
        // are written, or all blocks when force is set.
        if (!Settings.HasChanged && !force)
        {
            Log.Debug("Settings not changed, skipping write.");
            return;
        }

        foreach (var settingsBlock in Settings.Blocks)
        {
            if (!settingsBlock.HasChanged && !force)
            {
                Log.Debug($"Skip write {settingsBlock.SettingsBlockTypeName}");
                continue;
            }

            Log.Debug($"Write {settingsBlock.SettingsBlockTypeName}");

            // Each block's bytes form the whole payload of one STD_WRITE_SETTING_BLOCK request.
            await CmdAsync(new SerialPacket(Cmd.STD_WRITE_SETTING_BLOCK, settingsBlock.GetBytes()));
        }
    }

    public async Task EnterProgrammingMode()
    {
        // The timeout is raised to 2 s for this exchange. It is restored on success and after all
        // five attempts fail.
        TimeSpan oldReadTimeout = ReadTimeout;

        ReadTimeout = TimeSpan.FromMilliseconds(2000);

        for (int attempt = 1; attempt <= 5; attempt++)
        {
            try
            {
                // One try per send, so retries come from this loop. The port is reopened after
                // every reply, before the reply is checked.
                var reply = await CmdAsync(new SerialPacket(Cmd.ENTER_PRG_MODE, new byte[] { 1 }), tries: 1);

                await Reopen();

                if (reply.Data.Length != 1)
                {
                    Log.Error("Enter programming mode returned len != 1!");
                    continue;
                }

                int state = reply.Data[0];
                Log.Debug($"EnterProgrammingMode replied {state} on try {attempt}");
                // State 1 resets the device and moves to the next attempt. State 0 or 2 finishes.
                // Any other value throws SerialInvalidReplyException.
                switch (state)
                {
                    case 0x01:
                        await ResetAsync();
                        break;
                    case 0x00:
                    case 0x02:
                        ReadTimeout = oldReadTimeout;
                        return;
                    default:
                        throw new SerialInvalidReplyException($"Got wrong reply to enter prg mode: {state}");
                }
            }
            catch (SerialException e)
            { Log.Error(e); }
            catch (TimeoutException e)
            { Log.Error(e); }
        }

        ReadTimeout = oldReadTimeout;
        // Reached only after five attempts end without state 0 or 2.
        throw new SerialException("Failed to put device in configuration mode.");
    }

    public override async Task ResetAsync()
    {
        // Sends RESTART, discards the reply and reopens the port.
        var _ = await CmdAsync(new SerialPacket(Cmd.RESTART));
        await Reopen();
    }

    public async Task ProgramBufferAsync(int cpu, CMD_PRG_TYPE type, uint size)
    {
        // cpu must be 1 to 3, and type must be a defined enum member.
        if (cpu is < 1 or > 3)
            throw new ArgumentException(nameof(cpu));
        if (!Enum.IsDefined(type))
            throw new ArgumentException(nameof(type));

        CmdPrgBufferData data = new()
        {
            cpu = (byte)cpu,
            prg_type = type,
            size = size,
        };

        TimeSpan prevTimeout = ReadTimeout;
        // The program command gets an 8-second timeout, restored once the reply arrives.
        ReadTimeout = TimeSpan.FromSeconds(8);
        // Only firmware on CPU 1 is treated as restarting the device. It uses the default retries,
        // then waits 1 s and reopens the port. Other cases use one try and no reopen.
        bool willRestart = cpu == 1 && type == CMD_PRG_TYPE.FIRMWARE;
        SerialPacket reply;
        if (willRestart)
        {
            SerialPacket req = new SerialPacket(Cmd.PRG_BUFFER, data.ToArray());
            reply = await CmdAsync(req);
            await Task.Delay(1000);
            await Reopen();
        }
        else
        {
            reply = await CmdAsync(new SerialPacket(Cmd.PRG_BUFFER, data.ToArray()), tries: 1);
        }

        Log.Debug($"prg CPU{cpu} {type} reply: {reply.Data.Hexlify()}");

        ReadTimeout = prevTimeout;
        // The restart path waits another 500 ms after restoring the timeout.
        if (willRestart)
            await Task.Delay(500);
    }
    #endregion SSPs "dext" functions
}
