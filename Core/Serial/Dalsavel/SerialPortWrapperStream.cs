/*
 * Adapts a serial port at 115200 baud into a stream for the transport layer. Synchronous reads and
 * writes go through EnsureIsOpen, which blocks in Reopen, while the async write path goes through
 * EnsureIsOpenAsync, which hands every concurrent caller the same in-flight reopen task. Each open
 * attempt throws away the current SerialPort object and builds a new one under _reopenLock, so
 * Port must be read afresh after any reopen. Dispose sets _isDisposed, which open, flush, read and
 * both retry loops check so they can stop quietly instead of throwing.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Util.Logging;

namespace Serial.Dalsavel
{
    /// <summary>
    /// Wrapper around standard .NET SerialPort
    /// </summary>
    public class SerialPortWrapperStream : CynotoTransportStream
    {
        private static readonly ILogger Log = Logging.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Set only in Dispose and checked inside every retry loop, so a dispose from another
        /// thread ends reopen attempts and pending reads.
        /// </summary>
        private bool _isDisposed;

        /// <summary>
        /// Reopen holds this lock across all of its attempts. Open takes it again through TryOpen
        /// on the same thread, which works because C# locks are reentrant.
        /// </summary>
        private readonly object _reopenLock;

        /// <summary>
        /// Forwards to whichever port object is current. Open sets the new port to -1 (infinite),
        /// so a value set here is lost after a reopen.
        /// </summary>
        public override int ReadTimeout
        {
            get => Port.ReadTimeout;
            set => Port.ReadTimeout = value;
        }

        public SerialPortWrapperStream(string portName) : base()
        {
            _isDisposed = false;
            _reopenLock = new Object();

            this.PortName = portName;
            Port = SimpleSerialPort.CreateSerialPort(PortName, 115200);
            Port.ReadTimeout = -1;
            Port.WriteTimeout = 100;

            // The port was just created closed, so Open disposes it, sleeps 100 ms and builds
            // another. Open failures throw out of the constructor.
            Open();
        }

        protected override void Dispose(bool disposing)
        {
            // Set before disposing the port, so a read that fails because of the disposal sees the
            // flag and returns 0 instead of retrying.
            _isDisposed = true;
            try { Port.Dispose(); }
            catch (IOException) { }
            base.Dispose(disposing);
        }

        public override bool IsOpen => Port.IsOpen;

        public override bool CanOpen => true;

        public SerialPort Port { get; private set; }

        public string PortName { get; }

        public sealed override bool Open()
        {
            Log.Trace();

            if (_isDisposed)
            {
                Log.Trace("Disposed!");
                return false;
            }

            // Fast path that skips the lock when the port is already open.
            if (Port.IsOpen)
                return true;

            lock (_reopenLock)
            {
                try
                {
                    // A SerialPort is not reused after closing. The old one is disposed and a
                    // fresh one gets its timeouts reapplied below.
                    Port.Dispose();
                } catch (IOException) { }

                Thread.Sleep(100);
                Port = SimpleSerialPort.CreateSerialPort(PortName, 115200);
                Port.WriteTimeout = 100;
                Port.Open();
                Port.ReadTimeout = -1;
                return Port?.IsOpen ?? false;
            }
        }

        /// <summary>
        /// Only IOException and UnauthorizedAccessException become false; any other exception from
        /// Open propagates.
        /// </summary>
        public override bool TryOpen()
        {
            Log.Trace();

            if (_isDisposed)
                return false;

            try
            {
                return Open();
            }
            catch (IOException e)
            {
                Log.Debug("Failed to open port: " + e.Message);
                return false;
            }
            catch (UnauthorizedAccessException e)
            {
                Log.Debug("Failed to open port: " + e.Message);
                return false;
            }
        }

        private void Reopen()
        {
            if (_isDisposed)
                return;

            Log.Debug("");

            lock (_reopenLock)
            {
                // Each failed try costs Open's 100 ms sleep plus 200 ms here, so 20 failures block
                // for about 6 seconds before the IOException.
                for (int tryNum = 1; tryNum <= 20; tryNum++)
                {
                    if (_isDisposed)
                        return;

                    // NOTE #1: on error do NOT use this.IsOpen, but the Port.IsOpen
                    if (TryOpen())
                    {
                        Log.Debug("Reopened");

                        if (IfReopenSendFF)
                        {
                            // Port is open at this point, so the EnsureIsOpen inside Write returns
                            // at once without recursing into Reopen.
                            WriteByte(0xFF);
                            Flush();
                        }

                        return;
                    }
                    else
                    {
                        Log.Debug($"Failed try #{tryNum}");

                        if (_isDisposed)
                            return;

                        Port.Dispose();
                        Thread.Sleep(200);
                    }
                }
            }

            throw new IOException("Failed to reopen port " + PortName);
        }

        /// <summary>
        /// This version is for sync code that must return from here right away.
        /// If not open, a blocking reopen is attempted.
        /// </summary>
        public void EnsureIsOpen()
        {
            // When Closed, returns without checking or opening the port, so the read or write that
            // follows may still fail.
            if (Closed)
                return;

            if (IsOpen)
                return;

            Reopen();

            if (!IsOpen)
                throw new IOException("Port is not open.");
        }

        /// <summary>
        /// For commands, so the app does not wait for the port to reopen.
        /// </summary>
        public Task EnsureIsOpenAsync()
        {
            Log.Trace();

            // Does not check AllowReopen itself; ReopenAsync throws InvalidOperationException when
            // reopening is not allowed.
            if (IsOpen)
            {
                Log.Trace("Port is open.");
                return Task.CompletedTask; ;
            }
            else
            {
                Log.Trace("Port is not open, reopening.");
                return ReopenAsync();
            }
        }

        private Task _reopenTask;
        private Task ReopenAsync()
        {
            Log.Trace();

            if (!AllowReopen) throw new InvalidOperationException();

            // Concurrent callers share one attempt. If ReopenInternal finishes synchronously, for
            // example on the first TryOpen with no 0xFF to send, its finally runs before this
            // assignment, and the stored task is already completed, so the IsCompleted check
            // replaces it next time.
            if (_reopenTask == null || _reopenTask.IsCompleted)
                _reopenTask = ReopenInternal();
            return _reopenTask;

            async Task ReopenInternal()
            {
                try
                {
                    // Ten tries, each failure costing 100 ms of blocking sleep inside Open plus a
                    // 200 ms delay, roughly 3 seconds in all.
                    for (int tryNum = 1; tryNum <= 10; tryNum++)
                    {
                        Log.Trace($"Try {tryNum}");

                        if (_isDisposed)
                            return;

                        // NOTE #1: on error do NOT use this.IsOpen, but the Port.IsOpen
                        if (TryOpen())
                        {
                            if (!IfReopenSendFF)
                            {
                                return;
                            }

                            Log.Trace("Writing 0xFF");

                            WriteByte(0xFF);
                            await FlushAsync();
                            // Completes only 100 ms after the 0xFF byte has been flushed.
                            await Task.Delay(100);
                            return;
                        }
                        else
                        {
                            Log.Debug($"Failed try #{tryNum}");

                            if (_isDisposed)
                                return;

                            Port.Dispose();
                            await Task.Delay(200);
                        }
                    }

                    // Stored in the returned task, so every awaiting caller sees this IOException.
                    throw new IOException("Failed to reopen port " + PortName);
                }
                finally
                {
                    _reopenTask = null;
                }
            }
        }

        public override void Flush()
        {
            Log.Trace();

            if (_isDisposed)
            {
                Log.Trace("Disposed!");
                return;
            }

            // Not an error: flushing a closed port is a silent no-op.
            if (!IsOpen)
            {
                Log.Trace("Tried to flush when closed. We just return?");
                return;
            }

            Port.BaseStream.Flush();
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            Log.Trace();

            // Loops until a read succeeds or the stream is closed or disposed. An IOException from
            // EnsureIsOpen is outside the try and ends the loop by propagating.
            while (true)
            {
                if (Closed)
                    return 0;

                if (_isDisposed)
                {
                    Log.Debug("Disposed during reading. No problem, just return 0 (no more data).");
                    return 0;
                }

                EnsureIsOpen();

                try
                {
                    if (Closed)
                        return 0;

                    if (_isDisposed)
                        return 0;

                    int res = Port.BaseStream.Read(buffer, offset, count);

                    Log.Trace($"Read {res} bytes to idx {offset}");

                    return res;
                }
                catch (ObjectDisposedException)
                {
                    // The port object was disposed during the blocking read, usually by Dispose or
                    // a reopen, so this is reported as end of data.
                    return 0;
                }
                catch (Exception)
                {
                    if (_isDisposed)
                    {
                        Log.Trace("Disposed during reading. No problem, just return 0 (no more data).");
                        return 0;
                    }
                    else
                    {
                        Log.Trace("We got error when reading. Just go back and try again.");
                        // Going round again calls EnsureIsOpen, which reopens the port if the
                        // error left it closed.
                        continue;
                    }
                }
            }
        }

        public override long Seek(long offset, SeekOrigin origin) => throw new NotSupportedException();

        public override void SetLength(long value) => throw new NotSupportedException();

        public override void Write(byte[] buffer, int offset, int count)
        {
            Log.Trace();
            Log.Debug($"Offset: {offset}, Count: {count}");

            EnsureIsOpen();
            // Unlike WriteAsync, errors here propagate, including a timeout after the 100 ms
            // WriteTimeout.
            Port.Write(buffer, offset, count);
        }

        public override bool CanRead => true;

        public override bool CanSeek => false;

        public override bool CanWrite => true;

        public override long Length => throw new NotSupportedException();

        public override long Position { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }


        /// <summary>
        /// Reopens the port first if allowed and it is closed.
        /// IO errors during the write are ignored.
        /// </summary>
        public override async ValueTask WriteAsync(ReadOnlyMemory<byte> buffer, CancellationToken cancellationToken = default)
        {
            Log.Trace();

            if (_isDisposed) return;

            // Without AllowReopen a closed port is not reopened, and the write below is skipped
            // with no error.
            if (AllowReopen && !Port.IsOpen)
                await EnsureIsOpenAsync();

            if (!Port.IsOpen) return;

            // Only IOException from the write itself is swallowed, dropping the bytes. A failed
            // reopen awaited above still throws.
            try
            {
                // We do not take a offset/count here, so the contract
                // is that the Memory slice is already correct.
                await Port.BaseStream.WriteAsync(buffer, cancellationToken);
            }
            catch (IOException)
            {
            }
        }
    }
}
