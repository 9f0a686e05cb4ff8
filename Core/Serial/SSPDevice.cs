/*
 * Drives a request/reply packet protocol over an ISerialPort. The port is either handed in
 * directly, or found by scanning candidate ports through an IDeviceFinder and keeping the first
 * one whose reported software ID is in the connection info. Outgoing packets go through Send,
 * which writes their raw bytes. ReadBytes hunts for a 0xAA start byte and then reads a
 * length-prefixed frame, and Read or TryRead turn those bytes into a SerialPacket. Cmd pairs one
 * Send with one Read and checks the reply, CmdWithRetry repeats Cmd, and product info, restart and
 * programming mode are built on top of them. The port held in _port is the shared state, and most
 * port operations first check, directly or through Cmd, that the object is not disposed and the
 * port is open.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Serial.Data.Old;
using Util;
using Util.Logging;
using Util.Versioning;

#nullable enable

namespace Serial;

public class SSPDevice : ISSPDevice {

    private static readonly ILogger Log = Logging.GetLogger(MethodBase.GetCurrentMethod()!.DeclaringType!);
    /// <summary>
    /// A separate logger whose name ends in ".TxRx" carries the per-packet traces, so they can be
    /// switched on apart from the main log; LogTx and LogRx return early unless its debug level is
    /// enabled.
    /// </summary>
    private static readonly ILogger LogTxRx = Logging.GetLogger(MethodBase.GetCurrentMethod()!.DeclaringType?.ToString() + ".TxRx");

    private const ushort CMD_PROD_INFO = 0x0101;
    private const ushort CMD_RESTART = 0x0102;
    private const ushort CMD_ENTER_PRG_MODE = 0x0104;
    /// <summary>
    /// Used as the default attempt count by the CmdWithRetry overloads, and as the threshold past
    /// which each extra attempt logs an error.
    /// </summary>
    private const int DEFAULT_TRIES = 3;

    /// <summary>
    /// Set only by the scanning constructor; while it is null, ConnectToFirstFound cannot run and
    /// throws InvalidOperationException.
    /// </summary>
    private readonly SSPDeviceConnectInfo? _connectionInfo;

    public IDeviceFinder? DeviceFinder { get; }

    /// <summary>
    /// Stays null until a port is given or chosen, and is set back to null after a rejected
    /// candidate. Code that must work with no port reads _port directly, because the Port getter
    /// throws InvalidOperationException when it is null.
    /// </summary>
    private ISerialPort? _port;

    public ISerialPort Port {
        get => _port ?? throw new InvalidOperationException("Not connected.");
        private set => _port = value;
    }

    public string PortName {
        get {
            ThrowIfDisposed();
            // Returns an empty string instead of throwing when closed, so the TxRx log lines can
            // call it in any state.
            return IsOpen ? Port.PortName : "";
        }
    }

    public bool IsConnected => IsOpen;

    /// <summary>
    /// False when no port has been assigned yet, so it never throws.
    /// </summary>
    public bool IsOpen => _port?.IsOpen ?? false;

    /// <summary>
    /// The getter has no guards and goes through Port, so it throws if no port is assigned.
    /// ReadBytes also compares elapsed milliseconds against this value, so it limits whole read
    /// phases and not only single reads.
    /// </summary>
    public int ReadTimeout {
        get => Port.ReadTimeout;
        set {
            ThrowIfDisposed();
            ThrowIfClosed();
            Port.ReadTimeout = value;
        }
    }

    public int WriteTimeout {
        get => Port.WriteTimeout;
        set {
            ThrowIfDisposed();
            ThrowIfClosed();
            Port.WriteTimeout = value;
        }
    }

    /// <summary>
    /// The port is stored but not opened; Connect opens it later, and without a finder no scanning
    /// ever happens.
    /// </summary>
    public SSPDevice(ISerialPort port) {
        Port = port ?? throw new ArgumentNullException(nameof(port));
    }

    /// <summary>
    /// No port exists yet; the first Connect scans for one through the finder.
    /// </summary>
    public SSPDevice(SSPDeviceConnectInfo connectionInfo, IDeviceFinder deviceFinder) {
        _connectionInfo = connectionInfo ?? throw new ArgumentNullException(nameof(connectionInfo));
        DeviceFinder = deviceFinder ?? throw new ArgumentNullException(nameof(deviceFinder));
    }

    #region IDisposable Support
    ///<summary>
    /// To detect redundant calls to Dispose
    ///</summary>
    public bool Disposed { get; private set; }

    ~SSPDevice() {
        // The finalizer passes false, so the managed port is not touched and only the Disposed
        // flag is set.
        Dispose(false);
    }

    private void Dispose(bool disposing) {
        // Makes repeated Dispose calls harmless.
        if(Disposed) return;
        if(disposing) {
            _port?.Dispose();
        }
        Disposed = true;
    }

    public void Dispose() {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    #endregion


    /// <summary>
    /// With no port assigned, this hands off to the scan. Once a port is held, including one left
    /// by a successful scan, it reopens that same port instead of scanning again. Restart and
    /// EnterProgrammingMode rely on this to reconnect.
    /// </summary>
    public SerialConnectResult Connect() {
        ThrowIfDisposed();
        if(IsOpen) {
            Log.Debug("Already connected.");
            return SerialConnectResult.Success;
        }

        if(_port == null) {
            return ConnectToFirstFound();
        }

        try {
            Port.Open();
        }
        catch(OpenPortFailedException e) {
            // Maps open failures to result codes, for example NoSuchPortName to NoDeviceFound;
            // exceptions of any other type propagate to the caller.
            return e.OpenPortFailedExceptionType switch {
                OpenPortFailedExceptionType.Exception => SerialConnectResult.UnknownError,
                OpenPortFailedExceptionType.AccessDenied => SerialConnectResult.AccessDenied,
                OpenPortFailedExceptionType.NoDeviceFound => SerialConnectResult.NoDeviceFound,
                OpenPortFailedExceptionType.NoSuchPortName => SerialConnectResult.NoDeviceFound,
                OpenPortFailedExceptionType.OtherError => SerialConnectResult.UnknownError,
                _ => throw new ArgumentOutOfRangeException()
            };
        }

        // Open can return without throwing and still leave the port closed, which is reported as
        // UnknownError.
        return IsOpen ? SerialConnectResult.Success : SerialConnectResult.UnknownError;
    }

    /// <summary>
    /// Requires both the connection info and the finder. Each candidate port is assigned, opened
    /// through Connect, and asked for its device information. The first candidate whose SoftwareID
    /// equals any configured ID is kept open and wins; all others are disposed and cleared.
    /// </summary>
    private SerialConnectResult ConnectToFirstFound() {
        if(_connectionInfo == null || DeviceFinder == null) throw new InvalidOperationException("Must have ConnectionInfo and DeviceFinder to be able to connect to first found.");

        Log.Debug("Connecting to first found " + string.Join(",", _connectionInfo.SoftwareIDs.Select(x => x.ToString())));

        var jtSoftwareIds = _connectionInfo.SoftwareIDs.ToList();

        var vidPids = _connectionInfo.VidPidPairs.ToList();
        var invalidProductId = false;
        var candidatePortNames = DeviceFinder.GetAllCandidatePortNames(vidPids);
        Log.Debug("Candidates: " + string.Join(",", candidatePortNames));

        var connectResult = SerialConnectResult.NoDeviceFound;
        foreach(var candidate in candidatePortNames) {
            try {
                Port = DeviceFinder.GetPort(candidate);
                if(Port == null) throw new ArgumentNullException();
                // Connect now sees a non-null _port, so it opens this candidate instead of
                // recursing into the scan.
                connectResult = Connect();
                if(connectResult == SerialConnectResult.Success) {
                    // GetDeviceInformation retries, so a silent device costs several timed-out
                    // attempts before its exception drops this candidate.
                    var connectedProdId = GetDeviceInformation().SoftwareID;
                    if(jtSoftwareIds.Any(x => connectedProdId.Equals(x))) {
                        return SerialConnectResult.Success;
                    }
                }

                Port.Dispose();
                // Clearing the port lets a later Connect scan again instead of reopening a
                // rejected device.
                Port = null!;
                // Once set, this flag survives later iterations. Example: if A opens but reports a
                // foreign ID and B then fails with AccessDenied, the result is InvalidProductID.
                // With no candidates at all, the result stays NoDeviceFound.
                if(connectResult == SerialConnectResult.Success) invalidProductId = true;
            }
            catch(IOException ioe) {
                Log.Error("Got IOException when creating SimpleSerialPort.", ioe);
                _port?.Dispose();
                _port = null;
            }
            catch(OpenPortFailedException ope) {
                Log.Error(ope);
                _port?.Dispose();
                _port = null;
            }
            catch(SerialException se) {
                Log.Error(se);
                _port?.Dispose();
                _port = null;
            }
        }

        // Otherwise the result is whatever the last candidate's Connect returned.
        return invalidProductId ? SerialConnectResult.InvalidProductID : connectResult;
    }

    public void Disconnect() {
        // Closing keeps the port object, so a later Connect reopens the same port.
        if(!IsOpen) return;
        Port.Close();
    }

    /// <summary>Enters programming mode</summary>
    /// <param name="param">Sent to device without inspection. Default is 1</param>
    /// <returns>True on success, False on repeated failure</returns>
    public bool EnterProgrammingMode(int param = 1) {
        ThrowIfDisposed();
        ThrowIfClosed();
        Log.Debug("Setting device in programming mode");
        // Each attempt uses a 100 ms read timeout, so up to 10 quick tries are made. The saved
        // value is put back on both success paths and after the loop.
        int old_timeout = ReadTimeout;
        ReadTimeout = 100;
        const int maxTries = 10;
        for(var i = 1; i <= maxTries; i++) {
            try {
                Log.Debug($"Try {i}");
                var reply = RequestEnterProgrammingMode(param);
                switch(reply) {
                    // Replies 0 and 2 both count as success; reply 1 restarts the device and tries
                    // again; any other value throws SerialInvalidReplyException.
                    case 0:
                        Log.Debug($"Got 0 on try {i}");
                        ReadTimeout = old_timeout;
                        return true;
                    case 1:
                        Log.Debug($"Got 1 on try {i}, restarting");
                        // Restart(true) sleeps and reconnects, so one reply of 1 can add several
                        // seconds to this loop.
                        Restart();
                        break;
                    case 2:
                        Log.Debug($"Got 2 on try {i} (bootloader)");
                        ReadTimeout = old_timeout;
                        return true;
                    default:
                        throw new SerialInvalidReplyException($"Enter PRG mode replied with unknown value: {reply}");
                }
            }
            catch(PortClosedException e) {
                Log.Error(e);
                Disconnect();
                Thread.Sleep(50);
                // This used to call _port.Open() but the device might have been forced closed
                // by detecting the device being bound or unbound on the host platform.
                // This resulted in 2 ports with the same name either existing in the process or open against the device,
                // hijacking the Close and Reopen routine.
                Connect();
            }
            catch(SerialException e) {
                Log.Error($"Try {i} failed.", e);
            }
        }

        // After the last try, a closed port raises PortClosedException. A false return therefore
        // means the port is open but no accepted reply came back.
        ThrowIfClosed();
        ReadTimeout = old_timeout;
        return false;
    }

    public int RequestEnterProgrammingMode(int param) {
        // Send command
        var arrParam = new[] { (byte)param };
        var reply = Cmd(CMD_ENTER_PRG_MODE, arrParam);

        // Process reply
        if(reply.Data.Length != 1) {
            // A reply of the wrong length is only logged. Extra bytes are ignored, and empty data
            // makes the index below throw IndexOutOfRangeException.
            Log.Fatal("Got invalid data: " + reply.Data.Hexlify());
        }

        return reply.Data[0];
    }

    public void Restart(bool sleep) {
        // The port must be open on entry. Send failures are only logged, and the method still goes
        // on to reconnect.
        ThrowIfClosed();
        try {
            Send(CMD_RESTART);
        }
        catch(PortClosedException e) {
            Log.Info("Restart failed.", e);
        }
        catch(SerialException e) {
            Log.Info("Restart failed.", e);
        }

        if(sleep) {
            Thread.Sleep(400);
        }

        // Polls Connect up to 20 times and throws PortClosedException if none succeeds. With sleep
        // on, the worst case is 400 + 20 × 200 = 4400 ms of sleeping. If the port still reports
        // open, the first Connect returns Success at once.
        var limit = 20;
        while(limit-- > 0) {
            if(sleep) {
                Thread.Sleep(200);
            }
            if(Connect() != SerialConnectResult.Success) continue;
            if(sleep) {
                Thread.Sleep(100);
            }
            return;
        }
        ThrowPortClosed();
    }

    public void Restart() {
        Restart(true);
    }

    /// <summary>
    /// Sends the restart command, logs any failure, and always closes the port; the caller must
    /// Connect again afterwards.
    /// </summary>
    public void RequestRestart() {
        ThrowIfClosed();
        try {
            Send(CMD_RESTART);
        }
        catch(PortClosedException pce) {
            Log.Info("Tried to restart but port was closed.", pce);
        }
        catch(SerialException se) {
            Log.Info("Tried to restart but got SerialException.", se);
        }

        Disconnect();
        // Does not try to reopen port.
    }

    public DeviceInformation GetDeviceInformation() {
        // Asks for product info with a single data byte 1 and retries on failure; parsing the
        // reply data is left to DeviceInformation.
        var reply = CmdWithRetry(CMD_PROD_INFO, new byte[] { 1 });
        return new DeviceInformation(reply.Data);
    }

    public void Send(ushort command) {
        Send(new SerialPacket(command));
    }

    public void Send(ushort command, byte[] data) {
        if(data == null) throw new ArgumentNullException(nameof(data));
        Send(new SerialPacket(command, data));
    }

    /// <summary>
    /// Nothing is written for a null packet or a closed port. Write exceptions propagate, and the
    /// logging runs only after a successful write.
    /// </summary>
    public void Send(SerialPacket command) {
        if(command == null) {
            throw new ArgumentNullException(nameof(command));
        }

        ThrowIfDisposed();
        ThrowIfClosed();

        Port.Write(command.Raw);
        Log.Debug("tx: " + command.Raw.Hexlify());
        LogTx(command);
    }

    /// <summary>Reads bytes cut to length from port</summary>
    public byte[] ReadBytes() {
        // A frame is 0xAA, then a 4-byte command-and-length header holding a 16-bit length at
        // header offset 2, then the rest of the body. The length counts the header but not the
        // 0xAA byte. Example: length 8 gives 4 header bytes plus 4 more, and a returned array of 9
        // bytes that starts with 0xAA.
        ThrowIfDisposed();
        ThrowIfClosed();
        var stopwatch = Stopwatch.StartNew();
        // Read until start of preamble is found
        bool found = false;
        while(!found) {
            try {
                // Only bytes already buffered are scanned, and any byte that is not 0xAA is thrown
                // away. When nothing is buffered, the loop spins until the elapsed time exceeds
                // ReadTimeout.
                var bytesToRead = Port.BytesToRead;
                // We want to avoid just reading one byte and then end up
                // having to run a lot of loops to receive the whole packet.
                // So we trust the name in BytesToRead and loop until we find
                // the start marker (0xAA). This avoids a lot of looping and
                // overhead.as well as timeouts.
                for(var i = bytesToRead; i > 0; i--) {
                    var one = Port.ReadByte();
                    if(one != 0xAA) continue;
                    found = true;
                    break;
                }
                // If we found what we were looking for.. we're done here.
                if(found) {
                    break;
                }
            }
            catch(IOException ioe) {
                Log.Error("Read failed.", ioe);
                // A failed read is reported as a closed port, not as a missing reply.
                ThrowPortClosed();
            }
            catch(TimeoutException) {
                // A closed port takes precedence, so PortClosedException is thrown instead of
                // SerialNoReplyException.
                ThrowIfClosed();
                throw new SerialNoReplyException($"Timed out while reading preamble. Timeout = {ReadTimeout}");
            }

            if(stopwatch.ElapsedMilliseconds > ReadTimeout) {
                ThrowIfClosed();
                throw new SerialNoReplyException($"Timed out while reading preamble. Timeout = {ReadTimeout}");
            }
        }

        // Have command and length now
        byte[] arrlen = new byte[4];
        int cmdlenByteCount = 0;
        ushort length;
        while(true) {
            try {
                // Read may return fewer bytes than asked for, so the offset moves forward until
                // all 4 header bytes have arrived. The stopwatch was not restarted, so this phase
                // shares its time budget with the preamble search.
                cmdlenByteCount += Port.Read(arrlen, cmdlenByteCount, 4 - cmdlenByteCount);
            }
            catch(TimeoutException) {
                Log.Error("Timed out 1", "ReadBytes");
                throw new SerialNoReplyException("Read cmd+len timed out(1).");
            }

            if(cmdlenByteCount == 4) {
                length = arrlen.GetUInt16(2);
                break;
            }

            if(stopwatch.ElapsedMilliseconds > ReadTimeout) {
                Log.Error("Timed out 2", "ReadBytes");
                throw new SerialNoReplyException("Read cmd+len timed out(2).");
            }
        }

        // A length under 6 is reported as no reply, not as an invalid reply, so TryRead turns it
        // into null.
        if(length < 6) {
            Log.Debug("Got len < 6", "ReadBytes");
            throw new SerialNoReplyException($"Len was less than 6.");
        }

        // We already have 4 bytes, so lets read the rest len-4
        var bytesToRead1 = length - 4;

        // The returned buffer rebuilds the whole frame: the 0xAA byte, the 4 header bytes, and
        // then the body read into it from offset 5.
        var full = new byte[length + 1];
        full[0] = 0xAA;
        arrlen.CopyTo(full, 1);

        var offset = 5;
        // The body gets a fresh ReadTimeout budget of its own.
        stopwatch.Restart();
        while(bytesToRead1 > 0) {
            try {
                int read = Port.Read(full, offset, bytesToRead1);
                bytesToRead1 -= read;
                offset += read;
            }
            catch(TimeoutException) {
                Log.Error("Read timed out(1)", "ReadBytes");
                throw new SerialNoReplyException("Read timed out(1).");
            }

            if(bytesToRead1 == 0) {
                break;
            }

            if(stopwatch.ElapsedMilliseconds > ReadTimeout) {
                Log.Error("Read timed out(2)", "ReadBytes");
                throw new SerialNoReplyException("Read timed out(2).");
            }
        }

        return full;
    }

    /// <summary>Tries to read a packet from serial port</summary>
    public SerialPacket? TryRead() {
        // Returns null for a missing or malformed reply; exceptions of other types still
        // propagate.
        ThrowIfDisposed();
        ThrowIfClosed();
        SerialPacket packet;
        try {
            var bytes = ReadBytes();
            packet = new SerialPacket(bytes);
        }
        catch(SerialInvalidReplyException) {
            return null;
        }
        catch(SerialNoReplyException) {
            return null;
        }
        LogRx(packet);
        return packet;
    }

    public SerialPacket Read() {
        ThrowIfDisposed();
        ThrowIfClosed();

        // Read errors from ReadBytes propagate unchanged; a packet that cannot be parsed is logged
        // and then rethrown.
        var bytes = ReadBytes();
        SerialPacket packet;
        try {
            packet = new SerialPacket(bytes);
        }
        catch(SerialInvalidReplyException e) {
            Log.Debug("Got invalid reply.", e);
            throw;
        }
        LogRx(packet);
        Log.Debug("rx: " + packet.Raw.Hexlify());

        return packet;
    }

    public SerialPacket Cmd(ushort command) => Cmd(command, Array.Empty<byte>());

    public SerialPacket Cmd(ushort command, byte[] bytes) {
        if(bytes == null) throw new ArgumentNullException(nameof(bytes));
        return Cmd(new SerialPacket(command, bytes));
    }

    public Task<SerialPacket> CmdAsync(ushort command, byte[]? bytes = null) {
        // Null data becomes an empty array. The synchronous Cmd runs on the thread pool, and its
        // exceptions surface when the task is awaited.
        bytes ??= Array.Empty<byte>();
        return Task.Run(() => Cmd(command, bytes));
    }

    /// <summary>Equivalent of successful Send + Read</summary>
    public SerialPacket Cmd(SerialPacket packet) {
        // The port must be open. The reply is checked in this order: ERROR, then NOK, then the
        // command echo. Example: sending 0x0101 and getting back command 0x0102 throws
        // SerialInvalidReplyException.
        if(packet == null) {
            throw new ArgumentNullException(nameof(packet));
        }

        ThrowIfDisposed();
        ThrowIfClosed();

        Send(packet);
        var reply = Read();

        if(reply.IsERROR) {
            Log.Error($"Got ERROR to command 0x{packet.Command:X4}");
            throw new SerialGotERRORException(packet.Command);
        }

        if(reply.IsNOK) {
            Log.Error($"Got NOK to command 0x{packet.Command:X4}");
            throw new SerialGotNOKException(packet.Command);
        }

        if(reply.Command != packet.Command) {
            Log.Error($"Got invalid reply to command {packet.Command:X4}, got {reply.Command:X4}");
            throw new SerialInvalidReplyException($"Got invalid reply to command {packet.Command:X4}, got {reply.Command:X4}");
        }

        return reply;
    }

    /// <summary>Keep retrying a command until it succeeds or reaches the amount of retries</summary>
    /// <param name="command">Command to send</param>
    public SerialPacket CmdWithRetry(ushort command) {
        return CmdWithRetry(command, DEFAULT_TRIES);
    }

    /// <summary>Keep retrying a command until it succeeds or reaches the amount of retries</summary>
    /// <param name="command">Command to send</param>
    /// <param name="tries">Amount of tries before chcking the port, sending restart and then last ditch effort</param>
    public SerialPacket CmdWithRetry(ushort command, int tries) {
        return CmdWithRetry(new SerialPacket(command), tries);
    }

    /// <summary>Keep retrying a command until it succeeds or reaches the amount of retries</summary>
    /// <param name="command">Command to send</param>
    /// <param name="bytes">Data of command</param>
    public SerialPacket CmdWithRetry(ushort command, byte[] bytes) {
        if(bytes == null) throw new ArgumentNullException(nameof(bytes));
        return CmdWithRetry(command, bytes, DEFAULT_TRIES);
    }

    /// <summary>Keep retrying a command until it succeeds or reaches the amount of retries</summary>
    /// <param name="command">Command to send</param>
    /// <param name="bytes">Data of command</param>
    /// <param name="tries">Amount of tries before chcking the port, sending restart and then last ditch effort</param>
    public SerialPacket CmdWithRetry(ushort command, byte[] bytes, int tries) {
        if(bytes == null) throw new ArgumentNullException(nameof(bytes));
        return CmdWithRetry(new SerialPacket(command, bytes), tries);
    }

    /// <summary>Keep retrying a command until it succeeds or reaches the amount of retries</summary>
    /// <param name="packet">Command to send</param>
    /// <param name="tries">Amount of tries before chcking the port, sending restart and then last ditch effort</param>
    public SerialPacket CmdWithRetry(SerialPacket packet, int tries = DEFAULT_TRIES) {
        // Makes tries attempts in the loop plus one final attempt after it, so the default of 3
        // sends the packet up to 4 times. A value of 0 or less still makes exactly one attempt.
        if(packet == null) throw new ArgumentNullException(nameof(packet));

        ThrowIfDisposed();
        ThrowIfClosed();

        for(var i = 1; i <= tries; i++) {
            if(i > DEFAULT_TRIES) {
                Log.Error("WHY SO MANY RETRIES??");
            }

            try {
                return Cmd(packet);
            }
            catch(SerialException se) {
                // NOK is rethrown at once and never retried; exception types other than
                // SerialException escape without any retry.
                if(se is SerialGotNOKException) throw;
                Log.Debug($"Attempt {i} failed.", se);
                Thread.Sleep(100);
            }

            // Between attempts, the port must still be open, otherwise PortClosedException ends
            // the retries; then Port.Flush is called before the next send.
            ThrowIfClosed();
            Port.Flush();
        }

        try {
            return Cmd(packet);
        }
        catch(SerialException se) {
            Log.Error($"Failed CmdWithRetry {DEFAULT_TRIES} times Throwing.", se);
            throw;
        }
    }

    private void LogTx(SerialPacket command) {
        if(!LogTxRx.IsDebugEnabled) return;
        var data = command.Data.Hexlify();
        // Empty data is logged as "none", so that line still shows a value.
        if(string.IsNullOrEmpty(data)) data = "none";
        LogTxRx.Debug($"cmd={command.Command:X4}, data={data}", PortName);
    }

    private void LogRx(SerialPacket reply) {
        if(!LogTxRx.IsDebugEnabled) return;
        var data = reply.Data.Hexlify();
        if(string.IsNullOrEmpty(data)) data = "none";
        LogTxRx.Debug($"cmd={reply.Command:X4}, data={data}", PortName);
    }

    /// <summary>
    /// Checks disposal first, so a disposed object raises ObjectDisposedException rather than
    /// PortClosedException.
    /// </summary>
    public void ThrowIfClosed() {
        ThrowIfDisposed();
        if(IsOpen) return;
        Log.Error("Not connected. Throwing PortClosedException");
        ThrowPortClosed();
    }

    /// <summary>
    /// Always throws, so code after a call to it never runs.
    /// </summary>
    public static void ThrowPortClosed() {
        throw new PortClosedException();
    }

    public void ThrowIfDisposed() {
        if(!Disposed) return;
        Log.Fatal("ThrowIfDisposed: something tried to use the object after it was disposed");
        // Disposed is set by Dispose or by the finalizer; after that, every guarded member fails
        // here.
        throw new ObjectDisposedException(GetType().FullName);
    }
}
