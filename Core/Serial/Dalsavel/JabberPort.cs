/*
 * Carries request/answer packets to a device over a serial port. SendPkt prefixes each packed
 * request with two 0xFF bytes and stamps it with the current DstCpu. ReadAns polls the port and
 * offers the buffered bytes to AnsFactory until it parses an answer or ReadTimeout runs out.
 * CmdAsync pairs the two and resends only on timeout. The device calls build specific requests on
 * top of CmdAsync and cast the answer to the expected type. Probe can rewrite DstCpu and
 * MainCpuProbeData, and Reset closes and reopens the port mid-sequence, so later calls depend on
 * both.
 */
using System;
using System.Buffers;
using System.Buffers.Binary;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Threading.Tasks;
using Serial.Data;
using Serial.Data.Dsg;
using Serial.Data.Garvevex;
using Serial.Data.Structs;
using Util;
using Util.Exceptions;
using Util.Logging;

#nullable enable

namespace Serial.Dalsavel
{
    public class JabberPort: IDisposable
    {
        /// <summary>
        /// Logger bound to the declaring type through reflection, used only to report a failed
        /// close of the old port.
        /// </summary>
        static private readonly ILogger Log = Logging.GetLogger(System.Reflection.MethodBase.GetCurrentMethod()!.DeclaringType!);
        
        
        private readonly int _baud;
        /// <summary>
        /// Replaced by OpenPort on each reopen; it stays null only if creating the very first port
        /// threw.
        /// </summary>
        private SerialPort? _port = null;
        /// <summary>
        /// Throws instead of returning null, so any member that uses Port before a port object
        /// exists fails with UnexpectedNullException.
        /// </summary>
        public SerialPort Port => _port ?? throw new UnexpectedNullException("Should never be possible.");
        /// <summary>
        /// Set only by a Probe made while DstCpu is 100, so it stays null if DstCpu was set
        /// elsewhere.
        /// </summary>
        public CynotoAnswerProbe_Data? MainCpuProbeData { get; private set; } = null;
        
        /// <summary>
        /// Receives one hex dump line per packet sent and per read; the default TextWriter.Null
        /// discards them.
        /// </summary>
        public TextWriter RxTxDebugOutput { get; set; } = TextWriter.Null;
        /// <summary>
        /// Copied onto every request in SendPkt; the value 100 makes the next Probe replace it with
        /// the main CPU number from the answer.
        /// </summary>
        public int DstCpu { get; set; } = 0;
        public CynotoAnsFactory AnsFactory { get; }
        public string PortName { get; }

        /// <summary>
        /// Applies to each ReadAns call separately, so a command with retries can take several
        /// times this long.
        /// </summary>
        public TimeSpan ReadTimeout { get; set; } = TimeSpan.FromMilliseconds(1000);

        /// <summary>
        /// Each timeout after the first attempt uses up one of these; a value of zero or less is
        /// rewritten to 1 by the public CmdAsync.
        /// </summary>
        public int CmdTries { get; set; } = 3;
        
        public JabberPort(CynotoAnsFactory ansFactory, string portName, int baud)
        {
            AnsFactory = ansFactory;
            PortName = portName;
            _baud = baud;
            // The result is ignored, so construction succeeds even when the port could not be
            // opened.
            OpenPort();
        }

        /// <summary>
        /// False when no main CPU probe data has been stored.
        /// </summary>
        public bool InBootloader => MainCpuProbeData?.op_flags.HasFlag(PROBE_OP_FLAGS.IN_BIG_BOOTLOADER) == true;
        
        
        
        /// <summary>
        /// Closes and disposes any existing port, then creates and opens a new one, returning false
        /// rather than throwing if create or open fails.
        /// </summary>
        public bool OpenPort()
        {
            if (_port != null)
            {
                try
                {
                    _port.Close();
                    _port.Dispose();
                }
                catch (Exception)
                {
                    Log.Error("Failed to close/dispose old port.");
                }
                // Short pause after releasing the old port before opening it again; this also
                // slows each retry in Reset's reopen loop.
                Thread.Sleep(20);
            }
            try
            {
                _port = SimpleSerialPort.CreateSerialPort(PortName, _baud);
                Port.Open();
                return Port.IsOpen;
            }
            catch
            {
                return false;
            }
        }

        public void Dispose()
        {
            try
            {
                // Goes through Port, which throws when no port exists; that exception is swallowed
                // here too.
                Port.Dispose();
            }
            catch
            {
                // ignored
            }
        }

        public Task<TAns> CmdAsync<TAns>(CynotoPktBase req, CancellationToken ct = default)
            where TAns : CynotoPktBase
        {
            if (req == null) throw new ArgumentNullException(nameof(req));
            // The correction is written back to the property, so it persists for later calls.
            if (CmdTries <= 0) CmdTries = 1;
            return CmdAsync<TAns>(req, CmdTries, ct);
        }

        /// <summary>
        /// Only TimeoutException leads to a resend; other errors, including a wrong answer type,
        /// propagate at once. Trace with tries 3: timeouts at 3, 2 and 1 each decrement, and the
        /// fourth timeout, at 0, rethrows, so there are up to four sends.
        /// </summary>
        private async Task<TAns> CmdAsync<TAns>(CynotoPktBase req, int tries, CancellationToken ct = default)
            where TAns : CynotoPktBase
        {
            if (tries <= 0) tries = 1;
            while (true)
            {
                await SendPkt(req, ct);
                try
                {
                    // An answer of another packet type fails this cast with InvalidCastException,
                    // which is not retried.
                    return (TAns)await ReadAns(ct);
                }
                catch (TimeoutException)
                {
                    if (tries <= 0)
                    {
                        throw;
                    }
                }

                --tries;
            }
        }

        public async Task SendPkt(CynotoPktBase req, CancellationToken ct = default)
        {
            if (req == null) throw new ArgumentNullException(nameof(req));

            const int preambleLen = 2;
            // DstCpu is set before TotalLength is read and before packing, so the packed bytes
            // carry the current target.
            req.DstCpu = DstCpu;
            int tot_len = req.TotalLength + preambleLen;
            // The pool may hand back a larger array, so every write and dump below is bounded by
            // tot_len.
            byte[] arr = ArrayPool<byte>.Shared.Rent(tot_len);
            try
            {
                arr[0] = arr[1] = 0xFF;
                req.Pack(arr.AsSpan(preambleLen, tot_len-preambleLen));   // Pack to span, first 2 are reserved for preamble
                
                Stopwatch xmitSw = Stopwatch.StartNew();
                await Port.BaseStream.WriteAsync(arr, 0, tot_len, ct);
                xmitSw.Stop();
                string str;
                // Long packets are dumped as the first and last 16 bytes; for example, 40 bytes
                // show as a...(8 bytes)...b.
                if (tot_len > 32)
                {
                    string a = arr.Take(16).Hexlify();
                    string b = arr.Skip(tot_len - 16).Take(16).Hexlify();
                    
                    str = $"{a}...({tot_len-32} bytes)...{b}";
                }
                else
                    str = arr.Take(tot_len).Hexlify();

                await RxTxDebugOutput.WriteLineAsync($"tx({req.Name}): {str} (tx {tot_len} bytes to CPU{DstCpu} took {xmitSw.Elapsed.TotalMilliseconds:f2}ms)");
            }
            finally
            {
                ArrayPool<byte>.Shared.Return(arr);
            }
        }

        public async Task<CynotoPktBase> ReadAns(CancellationToken ct = default)
        {
            TimerStopwatch timer = TimerStopwatch.StartNew(ReadTimeout);
            // The rented buffer may be larger than this; a read never goes past the buffer's end, so a
            // device that keeps sending ends in a timeout.
            const int bufSz = 65802;
            byte[] arr = ArrayPool<byte>.Shared.Rent(bufSz);
            int arrIdx = 0;
            CynotoPktBase? ans = null;
            object? err = null;
            try
            {
                while (true)
                {
                    int avail = Port.BytesToRead;
                    if (avail > 0)
                    {
                        // Reads no more than the port reports and no more than the buffer has room
                        // for, so arrIdx never passes arr.Length.
                        int len = await Port.BaseStream.ReadAsync(arr, arrIdx, Math.Min(avail, arr.Length - arrIdx), ct);
                        arrIdx += len;
                        // Parsing starts only once six bytes are buffered, and after each later
                        // read it reruns over the whole buffer from index 0. Each call starts with
                        // an empty buffer.
                        if (arrIdx >= 6)
                        {
                            ReadOnlySequence<byte> rec = new ReadOnlySequence<byte>(arr, 0, arrIdx);
                            if (AnsFactory.TryReadAnswer(rec, out ans, out SequencePosition pos))
                            {
                                timer.Stop();
                                break;
                            }
                        }
                    }
                    if (!timer.Running)
                    {
                        // Caught just below like any other error, so the debug line is still
                        // written before it is rethrown.
                        throw new TimeoutException("Read ans timed out.");
                    }
                }
            }
            catch (Exception e)
            {
                err = e;
            }
            timer.Stop();
            
            ArrayPool<byte>.Shared.Return(arr);

            // Do debug after return char buffer
            string ansName = ans?.Name ?? "No ans";
            string pkt;
            if (arrIdx > 32)
            {
                string a = arr.Take(16).Hexlify();
                string b = arr.Skip(arrIdx - 16).Take(16).Hexlify();
                pkt = $"{a}...({arrIdx-32} bytes)...{b}";
            }
            else pkt = arr.Take(arrIdx).Hexlify();
            await RxTxDebugOutput.WriteLineAsync($"rx({ansName}): {pkt} (rx {arrIdx} bytes to CPU{DstCpu} took {timer.Elapsed.TotalMilliseconds:f2} ms)");
            
            if (err != null)
            {
                // Rethrows with the original stack trace kept, so callers such as CmdAsync still
                // see a TimeoutException as such.
                if (err is Exception e)
                    ExceptionDispatchInfo.Capture(e).Throw();
                else 
                    throw (Exception)err;
            }

            if (ans == null)
            {
                // Reached only if the loop ended without error and without a parsed answer.
                throw new InvalidOperationException();
            }
            return ans;
        }

        /// <summary>
        /// Sends a run of 0xFF bytes, the same byte used for the packet preamble, and flushes the
        /// stream.
        /// </summary>
        public async Task WritePreambles(int numPreambles = 100)
        {
            byte[] arr = ArrayPool<byte>.Shared.Rent(numPreambles);
            try
            {
                for (int i = 0; i < numPreambles; i++)
                    arr[i] = 0xFF;
                await Port.BaseStream.WriteAsync(arr, 0, numPreambles);
                await Port.BaseStream.FlushAsync();
            }
            finally
            {
                ArrayPool<byte>.Shared.Return(arr);
            }
        }


        public async Task<CynotoAnswerProbe_Data> Probe()
        {
            CynotoRequestProbe req = new CynotoRequestProbe();
            CynotoAnswerProbe ans = await CmdAsync<CynotoAnswerProbe>(req);
            // The first probe at DstCpu 100 redirects all later packets to the main CPU and
            // records its probe data.
            if (DstCpu == 100)
            {
                DstCpu = ans.Data.main_cpu_nr;
                MainCpuProbeData = ans.Data;
            }

            return ans.Data;
        }
        public async Task<CynotoAnswerProbe_Data> Reset(RESET_MAGIC_TYPE resetMagic = RESET_MAGIC_TYPE.RESTART_WARM)
        {
            // Flags from this probe, taken before the reset, decide below whether a 0xFF byte must
            // follow the reopen.
            CynotoAnswerProbe_Data pd = await Probe();
            
            var op_flags = pd.op_flags;
            
            CynotoRequestReset req = new CynotoRequestReset()
            {
                Data =
                {
                    magic = 0x55AA5AA5,
                    
                    reset_magic = resetMagic,
                }
            };
            await SendPkt(req);
            await Port.BaseStream.FlushAsync();

            // The timer starts before the fixed delays, so those 300 ms count against the 2000 ms
            // reopen limit.
            var timer = TimerStopwatch.StartNew(2000);
            
            await Task.Delay(200);

            Port.Close();
            Port.Dispose();
            
            // some delays, then try open
            await Task.Delay(100);
            // Tries to reopen every 50 ms, plus OpenPort's own 20 ms pause, until it opens or the
            // timer expires.
            while (!OpenPort() && timer.Running)
            {
                await Task.Delay(50);   // retry
            }
            
            if (!Port.IsOpen)
            {
                throw new TimeoutException($"Failed to open port after reset {resetMagic}");
            }

            if (op_flags.HasFlag(PROBE_OP_FLAGS.RESTART_NEEDS_FF))
                await WritePreambles(1);

            {
                CynotoPktBase ansBase = await ReadAns();
                // The first packet after reopening must be a reset answer echoing the requested
                // reset magic; anything else throws.
                if (!(ansBase is CynotoAnswerReset ans) || ans.Data.reset_reasonmagic != resetMagic)
                {
                    throw new NotImplementedException("TODO how to handle?");
                }
            }
            
            // This probe only updates MainCpuProbeData while DstCpu is still 100; the value
            // returned is the data from this probe's own answer.
            return await Probe();  // another probe to get data
        }

        
        
        public async Task<byte[]> ReadMem(uint addr, int len)
        {
            // Lengths at or above 0x7FFF are cut to 0x7FFF, so for example 40000 requests 32767
            // bytes.
            if (len >= 0x7FFF)  // Clamp
            {
                len = 0x7FFF;
            }
            // for large sizes, could do chunks instead
            CynotoRequestReadMem req = new CynotoRequestReadMem()
            {
                Data =
                {
                    addr = addr,
                    length = (ushort)len,
                }
            };
            CynotoAnswerReadMem ans = await CmdAsync<CynotoAnswerReadMem>(req);
            return ans.ExtData!;
        }


        /// <summary>
        /// Sends data tagged with the given address and returns the extended data from the answer.
        /// </summary>
        public async Task<byte[]> EchoExt(uint address, byte[] data)
        {
            if (data == null) throw new ArgumentNullException(nameof(data));
            CynotoRequestEchoExt req = new CynotoRequestEchoExt()
            {
                Header = { ext_address = address },
                ExtData = data
            };
            
            CynotoAnswerEchoExt ans = await CmdAsync<CynotoAnswerEchoExt>(req);
            return ans.ExtData!;
        }
        
        
        
        public async Task<uint> Echo(uint value)
        {
            CynotoRequestEcho req = new CynotoRequestEcho();
            // Stores the value least significant byte first; for example, 0x11223344 becomes 44,
            // 33, 22, 11.
            req.Data.data[0] = (byte)value;
            value >>= 8;
            req.Data.data[1] = (byte)value;
            value >>= 8;
            req.Data.data[2] = (byte)value;
            value >>= 8;
            req.Data.data[3] = (byte)value;

            var ans = await CmdAsync<CynotoAnswerEcho>(req);
            // The answer's four data bytes are converted back to a uint by GetUInt32 at offset 0.
            return ans.Data.data.ToArray().GetUInt32(0);
        }
        public async Task<ProductDescrTableV01> GetProductDescriptionTable()
        {
            CynotoAnswerProbe_Data probeData = await Probe();
            const int len = 128 - 16;
            // The pointer and size come from a fresh probe, and the read must return exactly 112
            // bytes (128 - 16) for the table to be built.
            byte[] arr = await ReadMem(probeData.cdata.product_table_ptr, probeData.cdata.product_table_size);
            if (arr.Length != len)
            {
                throw new SerialException($"Read ext data did not match size of {nameof(ProductDescrTableV01)}! Ptr: 0x{probeData.cdata.product_table_ptr:x8}, Len: 0x{probeData.cdata.product_table_size:x8}");
            }

            return new ProductDescrTableV01(arr.ToArray());
        }

        /// <summary>
        /// Writes data at the address through the extended data field and returns the answer's data
        /// block.
        /// </summary>
        public async Task<CynotoAnswerWriteMem_Data> WriteMem(uint address, byte[] data)
        {
            if (data == null) throw new ArgumentNullException(nameof(data));
            CynotoRequestWriteMem req = new CynotoRequestWriteMem()
            {
                ExtData = data,
                Header = { ext_address = address }
            };
            CynotoAnswerWriteMem ans = await CmdAsync<CynotoAnswerWriteMem>(req);
            return ans.Data;
        }
        
        
    }
}
