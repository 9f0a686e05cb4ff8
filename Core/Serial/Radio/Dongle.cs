/*
 * Drives a serial radio dongle. It keeps a local copy of the radio settings and sends the whole
 * block to the device through SET_RADIO_PARAMETERS_NEW whenever a setting property changes or a
 * connection is made. It also wraps device commands for sending packets, resetting the receive
 * FIFO and flashing firmware. Every command goes through Port, which is the ISSPDevice passed to
 * or created by the constructor. Connect opens the port, reads device information and then writes
 * the settings. Dispose releases the port once, and later calls do nothing.
 */
using Serial.Data;
using Serial.Data.Dsg;
using Serial.Data.Old;

using Util;
using Util.Logging;

namespace Serial.Radio;

public partial class Dongle : IDisposable
{
    /// <summary>
    /// Command codes sent to the device. The calls below pass the same numbers as literals, so if a
    /// value changes here it must also change at those call sites.
    /// </summary>
    private static class Cmd
    {
        public const ushort TXRX_PACKET = 4097;

        public const ushort FIFO_RESET = 4099;

        public const ushort SET_RADIO_PARAMETERS_NEW = 4096;

        public const ushort FILL_BUFFER = 32772;

        public const ushort FILL_CCA = 33028;
    }

    private static readonly ILogger Log = Logging.GetLogger(System.Reflection.MethodBase.GetCurrentMethod()?.DeclaringType);

    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private readonly ISSPDevice _device;

    /// <summary>
    /// Mutable settings that UpdateSettings sends whole to the device; each setter edits one field
    /// and then resends all of them.
    /// </summary>
    private readonly DongleSettings _settings;

    /// <summary>
    /// Wall-clock time at construction. Timestamps add the stopwatch's elapsed time to it, so they
    /// keep advancing steadily even if the system clock is changed later.
    /// </summary>
    private readonly DateTime _startTime;

    private readonly System.Diagnostics.Stopwatch _timer;

    public bool LogTxRx { get; set; }

    public bool Disposed { get; private set; }

    public ISSPDevice Port => _device ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Serial.ISSPDevice Serial.Radio.Dongle::Port()' is null.");

    public string PortName => Port.PortName ?? throw new InvalidOperationException("[NullGuard] Return value of property 'System.String Serial.Radio.Dongle::PortName()' is null.");

    public bool IsOpen => Port.IsOpen;

    /// <summary>
    /// Builds a new settings object on every read, so each Dongle gets its own copy and changing
    /// one instance does not affect another.
    /// </summary>
    public static DongleSettings DefaultSettings
    {
        get
        {
            DongleSettings obj = new DongleSettings
            {
                channel = 11,
                max_len = 255,
                filter = 0,
                power = 10,
                rx_wait_time = 0,
                scan_min_time = 300,
                scan_max_time = 700,
                flags = DONGLE_SETTINGS_FLAGS.OVERRIDE_FREQ_HOP_TABLE
            };
            if (obj == null)
            {
                throw new InvalidOperationException("[NullGuard] Return value of property 'Serial.Data.Dsg.DongleSettings Serial.Radio.Dongle::DefaultSettings()' is null.");
            }
            return obj;
        }
    }

    public int Channel
    {
        get
        {
            return _settings.channel;
        }
        set
        {
            // Accepts 11 to 26. Subtracting 11 and comparing as unsigned makes values below 11
            // wrap to large numbers, e.g. 27 gives 16 and 10 gives 4294967295, and both are above
            // 15.
            if ((uint)(value - 11) > 15u)
            {
                throw new ArgumentOutOfRangeException("value");
            }
            _settings.channel = (byte)value;
            // The local value is already changed before the settings are resent, so if the device
            // reply is bad the setter throws but the new value stays in place.
            UpdateSettings();
        }
    }

    public int MaxLen
    {
        get
        {
            return _settings.max_len;
        }
        set
        {
            // The cast keeps only the low 8 bits, e.g. 300 is stored as 44.
            _settings.max_len = (byte)value;
            UpdateSettings();
        }
    }

    public byte Filter
    {
        get
        {
            return _settings.filter;
        }
        set
        {
            _settings.filter = value;
            UpdateSettings();
        }
    }

    public int RxWaitTime
    {
        get
        {
            return _settings.rx_wait_time;
        }
        set
        {
            // The cast keeps only the low 16 bits, e.g. 70000 is stored as 4464.
            _settings.rx_wait_time = (ushort)value;
            UpdateSettings();
        }
    }

    public bool PrintRxTx { get; set; }

    public int Power
    {
        get
        {
            return _settings.power;
        }
        set
        {
            // The unsigned comparison rejects negative values as well as values above 10, which
            // leaves 0 to 10.
            if ((uint)value > 10u)
            {
                throw new ArgumentOutOfRangeException("value");
            }
            _settings.power = (byte)value;
            UpdateSettings();
        }
    }

    private uint LastDongleTimeStamp { get; set; }

    private TimeSpan LastDongleTimeSpanUpdate { get; set; }

    /// <summary>
    /// Current time, computed as the construction wall-clock time plus the stopwatch's elapsed
    /// time.
    /// </summary>
    private DateTime GetTimeStampManaged()
    {
        return _startTime.Add(_timer.Elapsed);
    }

    private DateTime GetDongleTimerMappedTimeStamp()
    {
        return _startTime.Add(_timer.Elapsed);
    }

    /// <summary>
    /// Creates the device from SSPDeviceConnectInfo.DongleConnectInfo and hands it to the
    /// ISSPDevice constructor.
    /// </summary>
    public Dongle()
        : this(new SSPDevice(SSPDeviceConnectInfo.DongleConnectInfo))
    {
    }

    /// <summary>
    /// Wraps an existing SerialPort in SimpleSerialPort and then SSPDevice. The timer starts here,
    /// so timestamps count from construction.
    /// </summary>
    public Dongle(System.IO.Ports.SerialPort p)
    {
        if (p == null)
        {
            throw new ArgumentNullException("p", "[NullGuard] p is null.");
        }
        _settings = DefaultSettings;
        _startTime = DateTime.Now;
        _timer = System.Diagnostics.Stopwatch.StartNew();
        _device = new SSPDevice(new SimpleSerialPort(p));
    }

    public Dongle(ISSPDevice device)
    {
        if (device == null)
        {
            throw new ArgumentNullException("device", "[NullGuard] device is null.");
        }
        _settings = DefaultSettings;
        _startTime = DateTime.Now;
        _timer = System.Diagnostics.Stopwatch.StartNew();
        _device = device;
    }

    /// <summary>
    /// The finalizer passes false, so the port is not touched during finalization; only the
    /// Disposed flag is set.
    /// </summary>
    ~Dongle()
    {
        Dispose(false);
    }

    public virtual void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Disposed turns repeated calls into no-ops, and the port is disposed only on an explicit
    /// Dispose.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
        if (Disposed)
        {
            return;
        }
        if (disposing)
        {
            Port.Dispose();
        }
        Disposed = true;
    }

    /// <summary>
    /// Connect to the dongle.
    /// </summary>
    public SerialConnectResult Connect()
    {
        // If the port is already open, this returns Success at once without re-reading device
        // information or resending settings.
        if (IsOpen)
        {
            return SerialConnectResult.Success;
        }
        SerialConnectResult serialConnectResult = Port.Connect();
        // Any nonzero result is logged and returned unchanged.
        if (serialConnectResult != 0)
        {
            Log.Error($"Failed: {serialConnectResult}", "Connect");
            return serialConnectResult;
        }
        // Device information is read before UpdateSettings. A SerialException from either call is
        // reported as GetProdInfoFailed, and the port is left connected.
        try
        {
            Port.GetDeviceInformation();
            UpdateSettings();
            return SerialConnectResult.Success;
        }
        catch (SerialException)
        {
            return SerialConnectResult.GetProdInfoFailed;
        }
    }

    public DeviceInformation GetDeviceInformation()
    {
        return Port.GetDeviceInformation() ?? throw new InvalidOperationException("[NullGuard] Return value of method 'Serial.Data.Old.DeviceInformation Serial.Radio.Dongle::GetDeviceInformation()' is null.");
    }

    public void Restart()
    {
        Port.Restart();
    }

    /// <summary>
    /// Listen (RX) for the specified amount of time and return any RadioPackets received during this time frame.
    /// </summary>
    /// <param name="time">Time to listen (in milliseconds).</param>
    public IEnumerable<RadioPacket> Listen(int time)
    {
        // Polls until the given number of milliseconds has passed. A read already in progress can
        // run past the limit, and a time of zero or less returns an empty list without reading.
        System.Diagnostics.Stopwatch stopwatch = System.Diagnostics.Stopwatch.StartNew();
        List<RadioPacket> list = new List<RadioPacket>();
        while (stopwatch.ElapsedMilliseconds < time)
        {
            RadioPacket radioPacket = RadioRead();
            if (radioPacket != null)
            {
                list.Add(radioPacket);
            }
            else
            {
                // Sleeps only when nothing arrived, so packets that arrive back to back are read
                // without delay.
                System.Threading.Thread.Sleep(1);
            }
        }
        IEnumerable<RadioPacket> result = list;
        return result ?? throw new InvalidOperationException("[NullGuard] Return value of method 'System.Collections.Generic.IEnumerable`1<Serial.Data.RadioPacket> Serial.Radio.Dongle::Listen(System.Int32)' is null.");
    }

    public uint RadioSend(byte[] dataToSend)
    {
        if (dataToSend == null)
        {
            throw new ArgumentNullException("dataToSend");
        }
        // A packet is a length byte followed by that many bytes, e.g. {3, 0xA1, 0xA2, 0xA3}, and
        // at least one byte must follow the length byte.
        if (dataToSend.Length < 2)
        {
            throw new ArgumentException("Send packet length must be at least 2 bytes.");
        }
        if (dataToSend[0] != dataToSend.Length - 1)
        {
            throw new ArgumentException("First byte must be the length of the following bytes in dataToSend.");
        }
        // Makes up to three attempts. Only an ERROR reply is retried, after a 100 ms pause; any
        // other exception leaves at once. After the third ERROR, a new SerialGotERRORException for
        // TXRX_PACKET is thrown.
        foreach (int item in Enumerable.Range(0, 3))
        {
            try
            {
                SerialPacket serialPacket = Port.CmdWithRetry(4097, dataToSend);
                // The reply data holds a 32-bit value at offset 2, which is returned. The sent
                // bytes are logged only after a successful reply.
                uint uInt = serialPacket.Data.GetUInt32(2);
                LogTx(dataToSend);
                return uInt;
            }
            catch (SerialGotERRORException ex)
            {
                Log.Error("Got ERROR to TXRX_PACKET!", ex);
                System.Threading.Thread.Sleep(100);
            }
        }
        throw new SerialGotERRORException(4097);
    }

    public void ClearBuffer()
    {
        // Resets the FIFO, then reads and discards up to 16 packets, stopping at the first empty
        // read, so packets already queued are dropped.
        Port.CmdWithRetry(4099);
        for (int i = 0; i < 16; i++)
        {
            if (RadioRead() == null)
            {
                break;
            }
        }
        Log.Debug("Fifo cleared", "ClearBuffer");
    }

    public void FlashFirmware(DongleFirmware firmware, bool alreadyInConfigMode = false)
    {
        if (firmware == null)
        {
            throw new ArgumentNullException("firmware", "[NullGuard] firmware is null.");
        }
        // Unless the device is already in configuration mode, it is put into programming mode and
        // the port is closed and reopened with up to 10 attempts 200 ms apart. The loop ends after
        // the tenth try whether or not an attempt succeeded.
        if (!alreadyInConfigMode)
        {
            Log.Debug($"Flashing firmware: {firmware.FirmwareVersion}", "FlashFirmware");
            Port.EnterProgrammingMode(1);
            Port.Disconnect();
            System.Threading.Thread.Sleep(500);
            for (int i = 0; i < 10; i++)
            {
                System.Threading.Thread.Sleep(200);
                if (Port.Connect() != 0)
                {
                    continue;
                }
                Log.Debug($"Reconnected to dongle after {i} tries", "FlashFirmware");
                break;
            }
            System.Threading.Thread.Sleep(100);
        }
        // After writing, the device is restarted and reconnected with up to three attempts 100 ms
        // apart. The reported software version is then compared with the firmware's, and a
        // mismatch is only logged, not thrown.
        WriteFirmwareData(firmware.Data);
        Log.Debug("Filled buffer, restarting", "FlashFirmware");
        Port.Restart();
        System.Threading.Thread.Sleep(200);
        for (int j = 0; j < 3; j++)
        {
            System.Threading.Thread.Sleep(100);
            if (Port.Connect() != 0)
            {
                continue;
            }
            Log.Debug($"Reconnected to dongle after {j} retries", "FlashFirmware");
            break;
        }
        DeviceInformation productInfo = Port.GetDeviceInformation();
        if (!productInfo.SoftwareVersion.Equals(firmware.FirmwareVersion))
        {
            Log.Error($"Something weird happened here because we should get version={firmware.FirmwareVersion} but got {productInfo.SoftwareVersion}.", "FlashFirmware");
        }
    }

    private void WriteFirmwareData(byte[] data, IProgress<double> progress = null)
    {
        // num is the byte offset and advances 64 bytes per chunk. num2 counts 2048-byte pages (32
        // chunks each) and is used only for the log; the first page logged is 1.
        int num = 0;
        int num2 = 1;
        while (num < data.Length)
        {
            if (num % 2048 == 0)
            {
                if (num < 61440)
                {
                    Log.Debug($"Erase and write at page {num2}", "WriteFirmwareData");
                }
                num2++;
            }
            // Each chunk is the 16-bit offset followed by up to 64 data bytes, and the final chunk
            // can be shorter.
            byte[] array = data.Skip(num).Take(64).ToArray();
            byte[] bytes = ByteConversions.GetBytes((ushort)num);
            byte[] data2 = bytes.Concat(array).ToArray();
            // From offset 131008, the chunk is sent with FILL_CCA as data only, with no offset,
            // and must be exactly 32 bytes; e.g. a 131040-byte image ends with 32 bytes at 131008.
            // Offsets from 61440 up to that point are not sent and only report progress as a
            // fraction of the image length.
            if (num >= 131008)
            {
                Log.Debug("Writing CCA section", "WriteFirmwareData");
                if (array.Length != 32)
                {
                    Log.Fatal($"CCA section was invalid length: {array.Length}", "WriteFirmwareData");
                    throw new Exception($"CCA section was invalid length: {array.Length}.");
                }
                Port.CmdWithRetry(33028, array);
            }
            else if (num >= 61440)
            {
                progress?.Report((double)num / (double)data.Length);
            }
            else
            {
                // Only offsets below 61440 are written with FILL_BUFFER, so the 16-bit offset
                // never wraps.
                Port.CmdWithRetry(32772, data2);
            }
            num += 64;
        }
    }

    /// <summary>
    /// Write all current radio settings to the dongle.
    /// </summary>
    public void UpdateSettings()
    {
        // The whole settings block is sent each time. The reply must be exactly 2 bytes, and its
        // first byte must echo the channel; otherwise SerialInvalidReplyException is thrown.
        byte[] data = _settings.ToArray();
        SerialPacket serialPacket = Port.CmdWithRetry(4096, data);
        if (serialPacket.Data.Length == 2)
        {
            if (serialPacket.Data[0] != _settings.channel)
            {
                string message = $"Got invalid reply channel to command {nameof(Cmd.SET_RADIO_PARAMETERS_NEW)} (expected {_settings.channel} but got {serialPacket.Data[0]})";
                Log.Error(message, "UpdateSettings");
                throw new SerialInvalidReplyException(message);
            }
            return;
        }
        string message2 = $"Got invalid reply length to command {nameof(Cmd.SET_RADIO_PARAMETERS_NEW)} (expected {2} but got {serialPacket.Data.Length})";
        Log.Error(message2, "UpdateSettings");
        throw new SerialInvalidReplyException(message2);
    }

    /// <summary>
    /// Log the raw sent bytes if <see cref="LogTxRx"/> is true.
    /// </summary>
    private void LogTx(byte[] bytesSent)
    {
        // Null is rejected even when logging is turned off.
        if (bytesSent == null)
        {
            throw new ArgumentNullException("bytesSent");
        }
        if (!LogTxRx)
        {
            return;
        }
        Log.Debug(bytesSent.Hexlify(), "LogTx");
    }

    /// <summary>
    /// Log the raw <see cref="RadioPacket"/> data bytes if <see cref="LogTxRx"/> is true.
    /// </summary>
    private void LogRx(RadioPacket packet)
    {
        if (packet == null)
        {
            throw new ArgumentNullException("packet");
        }
        if (!LogTxRx)
        {
            return;
        }
        Log.Debug(packet.Data.Hexlify(), "LogRx");
    }
}
