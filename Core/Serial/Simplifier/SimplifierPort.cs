using System.Diagnostics;
using System.Reflection;
using System.Runtime.CompilerServices;
using Serial;
using Serial.Data.Old;
using Util;
using Util.Logging;
using Util.Versioning;
// ReSharper disable AssignNullToNotNullAttribute
// ReSharper disable UnusedMember.Local

namespace Serial.Simplifier;

/// <summary>
/// <para>
/// Interface to the standard software offered by all JT units.
/// </para>
/// </summary>
public sealed class SimplifierPort : IDisposable
{
    private static readonly ILogger Log = Logging.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

    /// <summary>
    /// Firmware version 7.2 marks the point from which the split flash layout applies.
    /// </summary>
    private static readonly JTVersion
        SplitFlashFirmwareVersion = new(7, 2);

    // All known commands for the Simplifier interface.
    private static class Cmd
    {
        public const ushort PROD_INFO = 0x0101; // 257.
        public const ushort RESTART = 0x0102; // 258.
        public const ushort ENTER_PRG_MODE = 0x0104; // 260.
        public const ushort ERASE_FLASH_BLK = 0x0105; // 261.
        public const ushort GET_PROD_INFO_NEW = 0x0106; // 262.

        public const ushort GET_SETTINGS_INFO = 0x0110; // 272.
        public const ushort OLD_READ_SETTING_BLOCK = 0x0111; // 273.
        public const ushort OLD_WRITE_SETTING_BLOCK = 0x0112; // 274.

        public const ushort STD_READ_SETTING_BLOCK = 0x0113; // 275. data[0] = idx.
        public const ushort STD_WRITE_SETTING_BLOCK = 0x0114; // 276. data[0] = idx, ... blockdata

        public const ushort READ_MEMORY = 0x0200; // 512.

        public const ushort CFG_PRG_INFO = 0x8000; // 32768.
        public const ushort FILL_BUFFER = 0x8004; // 32772.
        public const ushort READ_BUFFER = 0x8006; // 32774.
        public const ushort PRG_BUFFER = 0x8005; // 32773.

        public const ushort GET_DBG_INFO = 0x8100; // 33024.
        public const ushort READ_WRITE_AUX_SIGNALS = 0x8200; // 33280.
        public const ushort GET_FATAL_ERROR_INFO = 0x8201; // 33281.

        public const ushort COMMUNICATE_WITH_MEMORY = 0x8800; // 34816.

        public const ushort FAKE_EVENT_ERROR = 0x8808;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly ISSPDevice device;

    /// <summary>
    /// Gets the JTUnit to which the object is connected.
    /// </summary>
    public ISSPDevice Port => device ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Serial.ISSPDevice Serial.Simplifier.SimplifierPort::Port()' is null.");

    /// <summary>
    /// Gets the name of the JT device.
    /// </summary>
    public string PortName => Port.PortName ?? throw new InvalidOperationException("[NullGuard] Return value of property 'System.String Serial.Simplifier.SimplifierPort::PortName()' is null.");

    /// <summary>
    /// Gets a boolean indicating whether the JT device is open.
    /// </summary>
    public bool IsOpen => Port.IsOpen;

    public bool Disposed { get; private set; }

    /// <summary>
    /// Initializes a new instance of the <see cref="SimplifierPort"/> class. 
    /// </summary>
    public SimplifierPort(ISSPDevice device)
    {
        if (device == null)
            throw new ArgumentNullException(nameof(device), "[NullGuard] device is null.");
        this.device = device;
    }

    public SimplifierPort() : this(new SSPDevice(SSPDeviceConnectInfo.SimplifierConnectInfo, new DefaultDeviceFinder()))
    {
    }

    /// <summary>
    /// Releases resources associated with this object.
    /// </summary>
    ~SimplifierPort()
    {
        this.Dispose(false);
    }

    /// <summary>
    /// Releases resources associated with this object.
    /// </summary>
    public void Dispose()
    {
        this.Dispose(true);
        GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Releases resources associated with this object.
    /// </summary>
    private void Dispose(bool disposing)
    {
        if (this.Disposed)
            return;

        // The port is released only on an explicit Dispose; on the finalizer path it may already
        // have been finalized itself.
        if (disposing)
            // Dispose managed resources.
            this.Port.Dispose();

        this.Disposed = true;
    }

    /// <summary>
    /// Connects the port, and checks if the device is Simplifier.
    /// If it isn't a JT21/23/26, SerialConnectResult.InvalidProductID is returned.
    /// </summary>
    public SerialConnectResult Connect()
    {
        var connectResult = Port.Connect();
        if (connectResult != SerialConnectResult.Success)
            return connectResult;

        try
        {
            var prodInfo = GetDeviceInformation();
            // Only units whose software major ID is 2 are accepted; any other unit answers but is
            // reported as an invalid product.
            if (prodInfo.SoftwareID.Major != 2) // JTA-21/23/26
                return SerialConnectResult.InvalidProductID;
            Log.Debug("", "Connect");
            return connectResult;
        }
        catch (SerialNoReplyException)
        {
            return SerialConnectResult.GetProdInfoFailed;
        }
    }

    /// <summary>
    /// Enters programming mode.
    /// </summary>
    /// <returns>True for success, false for failure.</returns>
    /// <exception cref="SerialException">If an error occured while communicating with the JT unit.</exception>
    public bool EnterProgrammingMode() => Port.EnterProgrammingMode(param: 1);

    public Task<bool> EnterProgrammingModeAsync() => Task.Run(() => Port.EnterProgrammingMode(param: 1)) ?? throw new InvalidOperationException("[NullGuard] Return value of method 'System.Threading.Tasks.Task`1<System.Boolean> Serial.Simplifier.SimplifierPort::EnterProgrammingModeAsync()' is null.");

    /// <summary>
    /// Enters programming mode (undocumented variant).
    /// </summary>
    /// <returns>True for success, false for failure.</returns>
    public bool EnterProgrammingMode(int mode) => Port.EnterProgrammingMode(mode);

    /// <summary>
    /// Gets information about the JT device.
    /// </summary>
    public DeviceInformation GetDeviceInformation() => Port.GetDeviceInformation() ?? throw new InvalidOperationException("[NullGuard] Return value of method 'Serial.Data.Old.DeviceInformation Serial.Simplifier.SimplifierPort::GetDeviceInformation()' is null.");

    /// <summary>
    /// Enters programming mode with memory card.
    /// </summary>
    /// <returns>True for success, false for failure.</returns>
    /// <exception cref="SerialException">If an error occured while communicating with the JT unit.</exception>
    public bool EnterProgrammingModeMemoryCard() => Port.EnterProgrammingMode(param: 0xAA);

    /// <summary>
    /// Gets information about the JT device.
    /// </summary>
    /// <param name="cpu">The CPU to query.</param>
    private DeviceInformation GetProdInfoNew(int cpu)
    {
        // The CPU number is sent as a single byte, so values above 255 are truncated.
        var pack = Port.CmdWithRetry(Cmd.GET_PROD_INFO_NEW, new[] { (byte)cpu });

        return new DeviceInformation(pack.Data);
    }

    /// <summary>
    /// Gets a SHA1 object which identifies the currently running configuration file.
    /// </summary>
    public Sha1 GetSettingsSHA1()
    {
        var result = Port.CmdWithRetry(Cmd.GET_SETTINGS_INFO);
        // A valid reply is exactly 22 bytes: two leading bytes followed by a 20 byte SHA1, which
        // is why the first two are skipped below.
        if (result.Data.Length != 22)
            throw new SerialInvalidReplyException("GET_SETTINGS_INFO");

        var sha1 = new Sha1(result.Data.Skip(2).ToArray());
        Log.Debug($"SettingsSHA1={sha1}", "GetSettingsSHA1");
        return sha1 ?? throw new InvalidOperationException("[NullGuard] Return value of method 'Util.Sha1 Serial.Simplifier.SimplifierPort::GetSettingsSHA1()' is null.");
    }

    /// <summary>
    /// Gets a SHA1 object which identifies the currently running program.
    /// </summary>
    public Sha1 GetProgramSHA1()
    {
        var result = Port.CmdWithRetry(Cmd.CFG_PRG_INFO);
        if (result.Data.Length != 42)
            throw new SerialInvalidReplyException("CFG_PRG_INFO");

        // A valid reply is 42 bytes and the program SHA1 sits in bytes 18 through 37, giving
        // exactly 20 bytes.
        var sha1 = new Sha1(result.Data[18..38]);
        Log.Debug($"Cfg: {sha1.ShortSha1}", "GetProgramSHA1");
        return sha1 ?? throw new InvalidOperationException("[NullGuard] Return value of method 'Util.Sha1 Serial.Simplifier.SimplifierPort::GetProgramSHA1()' is null.");
    }

    /// <summary>
    /// Gets a SHA1 object which identifies the currently running memory map.
    /// </summary>
    public Sha1 GetMemmapSHA1() => new Sha1(Port.CmdWithRetry(Cmd.GET_DBG_INFO, new byte[] { 5 }).Data) ?? throw new InvalidOperationException("[NullGuard] Return value of method 'Util.Sha1 Serial.Simplifier.SimplifierPort::GetMemmapSHA1()' is null.");

    public byte[] ReadMemmap(int index, int length)
    {
        Log.Debug($"reading memmap {length} bytes starting from {index}", "ReadMemmap");
        var memmap = new byte[length];

        var firstIndex = index;
        // lastIndex is one past the final byte, so with index 100 and length 450 the loop reads
        // 100..299, 300..499 and 500..549, and a length of zero or less returns an empty array
        // without sending anything.
        var lastIndex = index + length;

        while (index < lastIndex)
        {
            // Each request asks for at most 200 bytes; the request frame carries the length in a
            // single byte, so a larger chunk would not fit.
            var len = Math.Min(val1: 200, val2: lastIndex - index);

            var data = ReadMemmapSection(index, len);

            // The copy offset is relative to the first requested address, so section data lands at
            // position zero of the result for the first chunk.
            data.CopyTo(memmap, index - firstIndex);

            index += len;
        }

        return memmap ?? throw new InvalidOperationException("[NullGuard] Return value of method 'System.Byte[] Serial.Simplifier.SimplifierPort::ReadMemmap(System.Int32,System.Int32)' is null.");
    }

    private byte[] ReadMemmapSection(int index, int len)
    {
        // 04 len addrLow addrHigh
        var fields = new[]
        {
            (byte)4, (byte)len, (byte)index, (byte)(index >> 8)
        };
        var reply = Port.CmdWithRetry(Cmd.GET_DBG_INFO, fields);

        // The reply starts with three header bytes before the memory contents; only the bytes
        // after them are returned.
        return reply.Data[3..];
    }

    /// <summary>
    /// Gets information from the unit's fatal error counter.
    /// </summary>
    /// <returns>A FatalErrorInfo object.</returns>
    public FatalErrorInfo GetFatalErrorInfo() => new FatalErrorInfo(Port.CmdWithRetry(Cmd.GET_FATAL_ERROR_INFO).Data) ?? throw new InvalidOperationException("[NullGuard] Return value of method 'Serial.Simplifier.FatalErrorInfo Serial.Simplifier.SimplifierPort::GetFatalErrorInfo()' is null.");

    /// <summary>
    /// Holds the last static signal word sent, so a later read can resend it unchanged instead of
    /// clearing the static outputs.
    /// </summary>
    public ushort CurrentStaticSignals { get; private set; }

    public ushort WriteAuxInputs(ushort staticSignals)
    {
        // writeData = 0000 + staticSignals
        var writeData = Enumerable.Concat(
            ByteConversions.GetBytes((ushort)0),
            ByteConversions.GetBytes(staticSignals))
            .ToArray();

        var pack = Port.CmdWithRetry(
            Cmd.READ_WRITE_AUX_SIGNALS,
            writeData);

        // Stored only after the command succeeded, so a failed write leaves the previously sent
        // value in place.
        this.CurrentStaticSignals = staticSignals;

        return pack.Data.GetUInt16(0);
    }

    public ushort ReadAuxOutputs()
    {
        // Resends the last written static signals because this command always writes them as well
        // as returning the dynamic state.
        var data = Enumerable.Concat(
            ByteConversions.GetBytes((ushort)0),
            ByteConversions.GetBytes(
            this.CurrentStaticSignals)).ToArray();

        var pack = Port.CmdWithRetry(
            Cmd.READ_WRITE_AUX_SIGNALS,
            data);

        return pack.Data.GetUInt16(0);
    }

    /// <summary>
    /// Reads the device settings
    /// </summary>
    public SimplifierSettings ReadSettings(SettingsDefinition definition)
    {
        if (definition == null)
            throw new ArgumentNullException(nameof(definition), "[NullGuard] definition is null.");

        // The unit's settings SHA1 must match the definition, otherwise block layouts would be
        // parsed with the wrong definition.
        var expectedSha1 = GetSettingsSHA1();

        if (!expectedSha1.Equals(definition.Sha1))
            throw new InvalidOperationException($"Expected {expectedSha1} but got {definition.Sha1}.");

        // The first byte of the settings info reply holds the number of blocks the unit has, and
        // each is read by index in order.
        var packet = Port.CmdWithRetry(Cmd.GET_SETTINGS_INFO);

        if (packet.Data.Length != 22)
            throw new SerialInvalidReplyException($"Expected len {22} but got {packet.Data.Length}.");

        var blocksLength = packet.Data[0];

        var blocks = new List<SettingsBlock>();

        for (var i = 0; i < blocksLength; i++)
        {
            var blockDefinition = definition.GetBlockByIndex(i);
            blocks.Add(ReadSettingsBlock(blockDefinition));
        }

        return new SimplifierSettings(definition, blocks) ?? throw new InvalidOperationException("[NullGuard] Return value of method 'Serial.Simplifier.SimplifierSettings Serial.Simplifier.SimplifierPort::ReadSettings(Serial.Data.Old.SettingsDefinition)' is null.");
    }

    public Task<SimplifierSettings> ReadSettingsAsync(SettingsDefinition definition)
    {
        if (definition == null)
            throw new ArgumentNullException(nameof(definition), "[NullGuard] definition is null.");

        return Task.Run(() => ReadSettings(definition)) ?? throw new InvalidOperationException("[NullGuard] Return value of method 'System.Threading.Tasks.Task`1<Serial.Simplifier.SimplifierSettings> Serial.Simplifier.SimplifierPort::ReadSettingsAsync(Serial.Data.Old.SettingsDefinition)' is null.");
    }

    /// <summary>
    /// Reads a setting block (input or output).
    /// </summary>
    /// <exception cref="SerialTimeoutException">If the unit does not respond to the command.</exception>
    /// <exception cref="SerialInvalidReplyException">If the unit responded, but with an invalid reply.</exception>
    /// <exception cref="InvalidOperationException">If an error occurs while serializing the block.</exception>
    public SettingsBlock ReadSettingsBlock(SettingsBlockDefinition blockDefinition)
    {
        if (blockDefinition == null)
            throw new ArgumentNullException(nameof(blockDefinition), "[NullGuard] blockDefinition is null.");

        // Ask for the inputSettings block
        var blockData = ReadSettingsBlockData(blockDefinition.Index);

        return new SettingsBlock(blockDefinition, blockData) ?? throw new InvalidOperationException("[NullGuard] Return value of method 'Serial.Data.Old.SettingsBlock Serial.Simplifier.SimplifierPort::ReadSettingsBlock(Serial.Data.Old.SettingsBlockDefinition)' is null.");
    }

    private byte[] ReadSettingsBlockData(int blockIndex)
    {
        var fields = new[]
        {
            (byte)blockIndex
        };

        var result = Port.CmdWithRetry(Cmd.STD_READ_SETTING_BLOCK, fields);

        return result.Data;
    }

    /// <summary>
    /// Writes the device's settings.
    /// </summary>
    public void WriteSettings(SimplifierSettings newSettings)
    {
        if (newSettings == null)
            throw new ArgumentNullException(nameof(newSettings), "[NullGuard] newSettings is null.");

        foreach (var block in newSettings.Blocks)
            WriteSettingsBlock(block);
    }

    public Task WriteSettingsAsync(SimplifierSettings newSettings)
    {
        if (newSettings == null)
            throw new ArgumentNullException(nameof(newSettings), "[NullGuard] newSettings is null.");

        return Task.Run(() => WriteSettings(newSettings)) ?? throw new InvalidOperationException("[NullGuard] Return value of method 'System.Threading.Tasks.Task Serial.Simplifier.SimplifierPort::WriteSettingsAsync(Serial.Simplifier.SimplifierSettings)' is null.");
    }

    /// <summary>
    /// Writes the provided settings block and sets the corresponding flags.
    /// </summary>
    /// <param name="block">The block to write.</param>
    public void WriteSettingsBlock(SettingsBlock block)
    {
        if (block == null)
            throw new ArgumentNullException(nameof(block), "[NullGuard] block is null.");

        WriteSettingsBlockData(block.GetBytes());
    }

    private void WriteSettingsBlockData(byte[] blockBytes)
    {
        Log.Debug($"Writing settings block idx={blockBytes[0]}", "WriteSettingsBlockData");
        Port.CmdWithRetry(Cmd.STD_WRITE_SETTING_BLOCK, blockBytes);
    }

    /// <summary>
    /// Fills the device's lower buffer with the provided bytes.
    /// </summary>
    /// <param name="data">Bytes to fill the buffer with.</param>
    /// <param name="startIndex">At what index in the buffer to start filling from.</param>
    public void FillBuffer(byte[] data, ushort startIndex = 0)
    {
        if (data is null)
            throw new ArgumentNullException(nameof(data));
        // The buffer is 64k, so with startIndex 0xFF00 at most 256 bytes are allowed.
        if (data.Length + startIndex > 0x10000)
            throw new ArgumentOutOfRangeException(nameof(startIndex));

        Log.Debug($"StartIndex={startIndex}, length={data.Length}", "FillBuffer");

        // Each packet carries the absolute buffer offset as a 16 bit value followed by up to 200
        // data bytes; an empty array sends nothing.
        for (int i = startIndex; i < data.Length + startIndex; i += 200)
        {
            // Send only 200 bytes at a time
            var fields = 2 + Math.Min(val1: data.Length - (i - startIndex), val2: 200);
            var outData = Enumerable.ToArray(
                Enumerable.Concat(
                    BitConverter.GetBytes((ushort)i),
                    Enumerable.Take(
                        Enumerable.Skip(data, i - startIndex),
                        200)
                )
            );
            Port.CmdWithRetry(Cmd.FILL_BUFFER, outData);
        }

        Log.Debug("Buffer filled successfully", "FillBuffer");
    }

    public Task FillBufferAsync(byte[] data, ushort startIndex = 0)
    {
        if (data == null)
            throw new ArgumentNullException(nameof(data), "[NullGuard] data is null.");

        return Task.Run(() => FillBuffer(data, startIndex)) ?? throw new InvalidOperationException("[NullGuard] Return value of method 'System.Threading.Tasks.Task Serial.Simplifier.SimplifierPort::FillBufferAsync(System.Byte[],System.UInt16)' is null.");
    }

    /// <summary>
    /// Reads the device's lower buffer.
    /// </summary>
    /// <param name="startIndex">The index in the buffer at which to start reading.</param>
    /// <param name="length">The number of bytes to read from the buffer.</param>
    /// <returns>The loaded bytes.</returns>
    /// <exception cref="ArgumentOutOfRangeException">startIndex parameter must be in the range of 0 to 0xFFFF</exception>
    /// <exception cref="ArgumentOutOfRangeException">length + startIndex parameter must be in the range of 0 to 0x10000 (65536)</exception>
    /// <exception cref="ArgumentOutOfRangeException">startIndex + length must be between 0 and 0x10000 (65536)</exception>
    public byte[] ReadBuffer(int startIndex, int length)
    {
        // There's only a 64k buffer
        if (startIndex > 0xFFFF || startIndex < 0)
            throw new ArgumentOutOfRangeException(nameof(startIndex));
        // Together with the startIndex check this keeps every chunk inside the 64k buffer, for
        // example start 0xFF38 allows at most 200 bytes.
        if (length + startIndex > 0x10000)
            throw new ArgumentOutOfRangeException(nameof(length));
        if (startIndex + length > 0x10000) // 64k buffer
            throw new ArgumentOutOfRangeException();

        var buffer = new byte[length];
        var index = startIndex;
        // The first request is capped at 200 bytes; later requests shrink to whatever remains
        // before totalLength.
        ushort currentLength = (ushort)Math.Min(val1: 200, val2: length);
        var totalLength = length + startIndex;
        var dataToSend = new byte[4];

        Log.Debug($"TotalIndex={startIndex}, length={length}", "ReadBuffer");
        while (index < totalLength)
        {
            // idx, len
            ByteConversions.GetBytes(index).CopyTo(dataToSend, 0);
            currentLength.GetBytes().CopyTo(dataToSend, 2);

            var pack = Port.CmdWithRetry(Cmd.READ_BUFFER, dataToSend);

            // Set the data correctly.
            if (pack.Data.GetUInt16(0) != index)
            {
                Log.Debug(
                    $"Got invalid reply index (should be {index}, was {pack.Data.GetUInt16(0)})",
                    "ReadBuffer");
                throw new SerialInvalidReplyException("READ_BUFFER replied with invalid index.");
            }

            if (pack.Data.GetUInt16(2) != currentLength)
            {
                Log.Debug(
                    $"Got invalid reply length (should be {currentLength}, was {pack.Data.GetUInt16(2)})",
                    "ReadBuffer");
                throw new SerialInvalidReplyException("READ_BUFFER replied with invalid length.");
            }

            Array.Copy(pack.Data, 4, buffer, index - startIndex, currentLength);

            // Increment index to prepare for the
            // next command.
            index += 200;
            // Set length to currentLength, adjusted to not read
            // more than totalLength.
            currentLength = Math.Min((ushort)200, (ushort)(totalLength - index));
        }
        return buffer;
    }

    public void ProgramBuffer(ProgramBufferCPU cpu,
        ProgramBufferType programBufferType, int size)
    {
        if (cpu is null)
            throw new ArgumentNullException(nameof(cpu));
        if (programBufferType is null)
            throw new ArgumentNullException(nameof(programBufferType));

        var lengthUInt32 = (uint)size;
        var oldTimeout = this.Port.ReadTimeout;
        // Flashing takes much longer than an ordinary command, so the read timeout is raised to
        // 10000 for this call and restored afterwards.
        Port.ReadTimeout = 10000;

        var data = new byte[6];
        data[0] = cpu.CPU;
        data[1] = programBufferType.Value;
        // The payload is CPU, buffer type, then the size as four bytes in the machine's byte
        // order.
        BitConverter.GetBytes(lengthUInt32).CopyTo(data, 2);

        Log.Debug($"Programming {cpu} with {programBufferType}", "ProgramBuffer");
        var reply = Port.CmdWithRetry(Cmd.PRG_BUFFER, data);
        Log.Debug(
            $"Programmed {cpu} with {programBufferType}. Reply data: {reply.Data.Hexlify()}",
            "ProgramBuffer");

        // This restore runs only when the command returns normally; an exception leaves the raised
        // timeout in place.
        Port.ReadTimeout = oldTimeout;
    }

    /// <summary>
    /// Asynchornously programs a the JT device with a program buffer.
    /// </summary>
    /// <param name="cpu">The CPU to program.</param>
    /// <param name="programBufferType">The type of program buffer.</param>
    /// <param name="size">The size of the buffer.</param>
    /// <exception cref="System.ArgumentNullException">cpu - Cpu cannot be null.</exception>
    /// <exception cref="System.ArgumentNullException">programBufferType - programBufferType cannot be null.</exception>
    public async Task ProgramBufferAsync(ProgramBufferCPU cpu, ProgramBufferType programBufferType, int size)
    {
        if (cpu is null)
            throw new ArgumentNullException(nameof(cpu));
        if (programBufferType is null)
            throw new ArgumentNullException(nameof(programBufferType));

        var lengthUInt32 = (uint)size;
        var oldTimeout = this.Port.ReadTimeout;
        Port.ReadTimeout = 10000;

        var data = new byte[6];
        data[0] = cpu.CPU;
        data[1] = programBufferType.Value;
        BitConverter.GetBytes(lengthUInt32).CopyTo(data, 2);

        Log.Debug($"Programming {cpu} with {programBufferType}", "ProgramBufferAsync");
        // This version sends the command once through CmdAsync rather than the retrying call used
        // by the synchronous version.
        var reply = await Port.CmdAsync(Cmd.PRG_BUFFER, data);
        Log.Debug(
            $"Programmed {cpu} with {programBufferType}. Reply data: {reply.Data.Hexlify()}",
            "ProgramBufferAsync");

        Port.ReadTimeout = oldTimeout;
    }

    /// <summary>
    /// Restarts the JT unit.
    /// </summary>
    /// <exception cref="SerialException">If an error occured while communicating with the JT unit.</exception>
    public void Restart() => Port.Restart();

    public Task RestartAsync() => Task.Run(Restart) ?? throw new InvalidOperationException("[NullGuard] Return value of method 'System.Threading.Tasks.Task Serial.Simplifier.SimplifierPort::RestartAsync()' is null.");

    /// <summary>
    /// Sends a memcard command and fetches its reply.
    /// </summary>
    /// <param name="memCommand">The memcard command to send.</param>
    /// <param name="data">Data to send, along with the command.</param>
    /// <returns>The reply data.</returns>
    public byte[] MemcardCmd(ushort memCommand, byte[]? data = null)
    {
        data ??= Array.Empty<byte>();

        // The payload is the two byte memory command followed by its data, and the first two reply
        // bytes are stripped before returning.
        var writeData = new byte[data.Length + 2];
        ByteConversions.GetBytes(memCommand).CopyTo(writeData, 0);
        data.CopyTo(writeData, 2);

        var response = Port.CmdWithRetry(Cmd.COMMUNICATE_WITH_MEMORY, writeData);
        return response.Data.Skip(2).ToArray() ?? throw new InvalidOperationException("[NullGuard] Return value of method 'System.Byte[] Serial.Simplifier.SimplifierPort::MemcardCmd(System.UInt16,System.Byte[])' is null.");
    }

    /// <summary>
    /// Sends a memcard command.
    /// </summary>
    /// <param name="memCommand">The memcard command to send.</param>
    /// <param name="data">Data to send, along with the command.</param>
    public void MemcardSend(ushort memCommand, byte[]? data = null)
    {
        data ??= Array.Empty<byte>();

        var writeData = new byte[data.Length + 2];
        ByteConversions.GetBytes(memCommand).CopyTo(writeData, 0);
        data.CopyTo(writeData, 2);

        // Sends without waiting for a reply; the answer is collected later with MemoryRawReadData.
        Port.Send(Cmd.COMMUNICATE_WITH_MEMORY, writeData);
    }

    /// <summary>
    /// Returns null when nothing arrives in time, otherwise splits the first two bytes off as the
    /// command word.
    /// </summary>
    public SerialPacket? MemoryRawReadData()
    {
        try
        {
            var response = Port.Read();
            return new SerialPacket(response.Data.GetUInt16(0), Enumerable.ToArray(Enumerable.Skip(response.Data, 2)));
        }
        catch (SerialNoReplyException)
        {
            return null;
        }
    }

    /// <summary>
    /// Tells the JT unit to log a fake event.
    /// </summary>
    public void InjectUserLog(bool isError, ushort eventCode, byte[] extraData)
    {
        if (extraData == null)
            throw new ArgumentNullException(nameof(extraData), "[NullGuard] extraData is null.");

        var messageData = new byte[3 + extraData.Length];
        // The first byte marks the event type: 0x55 for an error, 0xAA otherwise, followed by the
        // event code and any extra data.
        messageData[0] = isError ? (byte)0x55 : (byte)0xAA;
        eventCode.GetBytes().CopyTo(messageData, 1);
        extraData.CopyTo(messageData, 3);

        Port.CmdWithRetry(Cmd.FAKE_EVENT_ERROR, messageData);
    }
}
