/*
 * Drives the cynoto protocol over a serial port, writing to and reading from the port's base
 * stream directly, and logging traffic as truncated hex when debug logging is on. Opening runs
 * SerialPort.Open on a worker with a 500 ms limit. Reopening closes, disposes and recreates the
 * port under the same name at 115200 baud. After a device reset, HandleAfterReset closes the port
 * and retries reopening for up to 8 s, then writes 0xFF preambles. ResetCynotoStack writes 100
 * preambles.
 */
using System.Buffers;
using System.IO.Ports;
using Microsoft.Extensions.Logging;
using ELROLIA.Common.Framework;
using ELROLIA.Common.Util;
using Util.Exceptions;

namespace ELROLIA.Common.IO.Drivers;

/// <summary>
/// Serial-port driver for the cynoto protocol. The wrapped SerialPort is replaced on reopen, so
/// callers must go through Port rather than keep their own reference.
/// </summary>
public class CynotoSerialPort : ICynotoDriver, IDisposable
{
    private readonly ILogger<CynotoSerialPort> _logger = Logging.GetLogger<CynotoSerialPort>();
    private readonly ILogger _usbLogger = Logging.GetUSBLogger();
    private SerialPort _port;
    public string DriverSpecificName => PortName;
    public TimeSpan DriverTimeout => TimeSpan.FromMilliseconds(100);
    public SerialPort Port => _port ?? throw new UnexpectedNullException("Should never be possible.");

    public string PortName { get; }

    public bool IsOpen
    {
        get
        {
            // Any exception while reading the state is treated as closed.
            try
            {
                return Port.IsOpen;
            }
            catch
            {
                return false;
            }
        }
    }

    public CynotoSerialPort(SerialPort port)
    {
        _port = port;
        // Captured once so ReopenPortAsync can recreate the port under this name after the old
        // instance is disposed.
        PortName = _port.PortName;
    }

    private async Task<bool> OpenPortAsyncSafe(SerialPort port, TimeSpan timeout, CancellationToken ct = default)
    {
        // Open blocks, so it runs on the thread pool, and racing it against a delay bounds the
        // wait.
        var openTask = Task.Run(port.Open, ct);

        // A cancelled delay also completes WhenAny, so cancellation falls into the timeout branch
        // and disposes the port.
        var completed = await Task.WhenAny(openTask, Task.Delay(timeout, ct)) == openTask;

        if (completed)
        {
            // Awaiting the finished task rethrows any exception Open raised; the catch in
            // OpenPortAsync turns that into false.
            await openTask;
            return true;
        }

        _logger.LogError("Timeout opening serial port {PortName}, disposing.", PortName);

        try { port.Dispose(); }
        catch (Exception ex) {
            _logger.LogError(ex, "Failed to dispose port after timeout open. {PortName}", PortName);
        }

        return false;
    }

    public async Task<bool> OpenPortAsync()
    {
        if (IsOpen) return true;

        try
        {
            // Success needs both the open to finish within 500 ms and IsOpen to report true
            // afterwards.
            if (await OpenPortAsyncSafe(_port, TimeSpan.FromMilliseconds(500)) && IsOpen)
            {
                _logger.LogDebug("Port opened: {name}", PortName);
            }
            else
            {
                _logger.LogWarning("Failed to open port: {name}", PortName);
            }

            return IsOpen;
        }
        catch (Exception)
        {
            return false;
        }
    }

    public async Task<bool> ReopenPortAsync()
    {
        try { _port.Close(); } catch (Exception ex) { _logger.LogWarning(ex, "An exception was thrown when closing port."); }
        try { _port.Dispose(); } catch (Exception ex) { _logger.LogWarning(ex, "An exception was thrown when disposing port."); }

        await Task.Delay(200);

        _logger.LogDebug("Opening port...");
        // The new port is always 115200 baud, whatever the original port used.
        _port = DeviceHelper.CreateSerialPort(PortName, 115200);

        return await OpenPortAsync();
    }

    public void Dispose()
    {
        try { _port?.Dispose(); } catch { /* ignored */ }
    }
    
    public Task Tx(ReadOnlyMemory<byte> toTx, CancellationToken ct = default)
    {
        // Hex formatting runs only when debug logging is enabled.
        if (_usbLogger.IsEnabled(LogLevel.Debug))
        {
            _usbLogger.LogDebug("[{port}] tx: {data}", PortName, toTx.Span.HexlifyTruncate(64));
        }
        return Port.BaseStream.WriteAsync(toTx, ct).AsTask();
    }

    public async Task<int> Rx(Memory<byte> rxBuffer, CancellationToken ct = default)
    {
        try
        {
            var len = Port.BytesToRead;
            // Rx never waits for data: with nothing buffered it returns 0 at once. Otherwise it
            // reads at most min(BytesToRead, buffer length); for example, 300 buffered bytes with
            // a 256-byte buffer read up to 256.
            if (len <= 0)
            {
                return 0;
            }
            
            if (len > rxBuffer.Length) len = rxBuffer.Length;
            var count = await Port.BaseStream.ReadAsync(rxBuffer.Slice(0, len), ct);
            if (_usbLogger.IsEnabled(LogLevel.Debug))
            {
                _usbLogger.LogDebug("[{port}] rx: {data} ({count})", PortName, rxBuffer.Slice(0, count).Span.HexlifyTruncate(64), count);
            }

            return count;
        }
        catch (OperationCanceledException ex)
        {
            _logger.LogError(ex, "Rx operation cancelled");
            throw;
        }
        catch (InvalidOperationException ex)
        {
            throw new IOException($"An error occurred when receiving data from {PortName}.", ex);
        }
    }

    public async Task HandleAfterReset(CancellationToken ct = default)
    {
        _logger.LogDebug("Closing port after reset...");
        try
        {
            // Close and Dispose failures are logged at debug level and ignored, so the reopen
            // below still runs.
            Port.Close();
        }
        catch (Exception ex)
        {
            _logger.LogDebug(ex, "Got an exception when closing port, ignore it.");
        }

        await Task.Delay(10, ct);
        
        try
        {
            Port.Dispose();
        }
        catch (Exception ex)
        {
            _logger.LogDebug(ex, "Got an exception when disposing port, ignore it.");

        }
        
        _logger.LogDebug("Waiting...");
        await Task.Delay(500, ct);

        var sw = Common.Util.TimerStopwatch.StartNewFromMilliseconds(8000);
        // This acts on the port just disposed; ReopenPortAsync in the loop is what creates a fresh
        // instance.
        await OpenPortAsync();

        int tries = 0;
        while (!IsOpen && sw.Running)
        {
            tries++;
            
            ct.ThrowIfCancellationRequested();
            
            _logger.LogDebug("Port not open, waiting a bit...");
            // The back-off grows linearly, 100, 200, 300 ms and so on, on top of ReopenPortAsync's
            // own 200 ms pause.
            await Task.Delay(100 * tries, ct);

            if (await ReopenPortAsync())
            {
                await Task.Delay(100, ct);
                // A port opened inside the loop gets 4 preambles here and 4 more after the loop.
                // If the first open succeeded, only the later burst is sent.
                await WritePreambles(4);
                await Task.Delay(100, ct);
                break;
            }
        }

        // Reached when 8 s pass without the port opening.
        if (!IsOpen)
        {
            throw new CynotoException("Failed to reopen " + PortName + " after reset.");
        }
        
        await Task.Delay(100, ct);

        try
        {
            await WritePreambles(4);
            _logger.LogDebug("Successfully reconnected to port after reset.");
            return;
        }
        catch (Exception ex)
        {
            // A failed preamble write is logged and falls through to the same failure exception
            // below.
            _logger.LogError(ex, "An exception occurred when trying to write preambles after reset.");
        }

        throw new CynotoException("Failed to reopen " + PortName + " after reset.");
    }

    public Task ResetCynotoStack(CancellationToken ct = default)
    {
        // Uses the default of 100 preambles.
        return WritePreambles();
    }

    public async Task WritePreambles(int numPreambles = 100)
    {
        // Rent may return a larger array, so only the first numPreambles bytes are filled and
        // written.
        var arr = ArrayPool<byte>.Shared.Rent(numPreambles);

        try
        {
            for (int i = 0; i < numPreambles; i++)
            {
                arr[i] = 0xFF;
            }
            await Port.BaseStream.WriteAsync(arr, 0, numPreambles);
            await Port.BaseStream.FlushAsync();
        }
        finally
        {
            // Returned in finally so a failed write still gives the pooled array back.
            ArrayPool<byte>.Shared.Return(arr);
        }
    }
}
