/*
 * Turns a serial JabberPort opened at 115200 baud into request/answer helpers for probing, memory
 * reads and writes, echo, reset and bootloader entry. Most methods build a request packet, send it
 * through the port's CmdAsync and return the typed answer. The port's DstCpu is shared state: it
 * decides which CPU later commands reach, Probe and SendPkt can change it, and Reset can replace
 * the whole port object.
 */
using Serial.Data.Dsg;
using Serial.Data.Garvevex;
using Serial.Data.Structs;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Util;

namespace Serial.Dalsavel;

#pragma warning disable CS1591
public class Jab4 : IDisposable {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly string portName;
    public string PortName => portName;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private JabberPort port;
    /// <summary>
    /// The setter is private because only Reset swaps in a new port, so a reference taken earlier
    /// may point to a disposed port.
    /// </summary>
    public JabberPort Port {
        get => port;
        private set => port = value;
    }

    /// <summary>
    /// This reads the current port, so no value is copied to a port rebuilt by Reset.
    /// </summary>
    public int DstCpu {
        get => Port.DstCpu;
        set => Port.DstCpu = value;
    }
    
    public TimeSpan ReadTimeout {
        get => Port.ReadTimeout;
        set => Port.ReadTimeout = value;
    }

    public Jab4([DisallowNull] string portName) {
        ArgumentNullException.ThrowIfNull(portName);
        this.portName = portName;
        Port = new JabberPort(new SSPCynotoAnsFactory(), portName, 115200);
    }

    /// <summary>
    /// Any exception from the port's Dispose is swallowed, so disposing never throws from here.
    /// </summary>
    public void Dispose() {
        try {
            Port.Dispose();
        } catch {
            // ignored
        }
    }

    public async Task<TAns> CmdAsync<TAns>([DisallowNull] CynotoPktBase req, int tries = 3,
                                           CancellationToken ct = default)
        where TAns : CynotoPktBase
        => await Port.CmdAsync<TAns>(req, ct);

    public Task SendPkt([DisallowNull] CynotoPktBase req,
                        CancellationToken ct = default,
                        int? dstCpu = null) {
        // The new destination stays on the port for all later calls, not just this packet.
        if (dstCpu.HasValue) {
            Port.DstCpu = dstCpu.Value;
        }
        return Port.SendPkt(req, ct) ?? throw new InvalidOperationException("failed");
    }

    public async Task<CynotoPktBase> ReadAns(CancellationToken ct = default) {
        return await Port.ReadAns(ct) ?? throw new InvalidOperationException("failed");
    }

    public async Task<CynotoAnswerProbe_Data> Probe(int dst = 100, CancellationToken ct = default) {
        var req = new CynotoRequestProbe();
        // The cast keeps only the low byte, so dst 300 becomes 44.
        Port.DstCpu = (byte)dst;
        var result = await Port.CmdAsync<CynotoAnswerProbe>(req, ct);
        
        // Only the default dst 100 retargets the port to the main CPU number reported in the
        // answer.
        if (dst == 100)
            Port.DstCpu = result.Data.main_cpu_nr;
        return result.Data ?? throw new InvalidOperationException("failed");
    }
    
    public async Task Reset(RESET_MAGIC_TYPE resetType, CancellationToken ct = default) {
        var resetReq = new CynotoRequestReset();
        resetReq.Data.magic = 0x55AA5AA5;
        resetReq.Data.reset_magic = resetType;

        await this.SendPkt(resetReq, ct);

        // For CPU 1 the port is closed for one second and reopened with the same name and baud.
        // Other CPUs get only the one-second wait.
        if (Port.DstCpu == 1) {
            Port.Dispose();
            await Task.Delay(1000, ct);
            Port = new JabberPort(new SSPCynotoAnsFactory(), this.PortName, 115200);
        } else {
            await Task.Delay(1000, ct);
        }
        // One preamble is written before the answer is read from the port that is now in use.
        await Port.WritePreambles(1);
        var ans = await Port.ReadAns(ct);
        if (ans is CynotoAnswerReset resetAns) {
            return;
        }
    }

    public async Task<ProductDescrTableV01> GetFirmwareInfo(int cpu,
        CynotoAnswerProbe_Data? probeData = null,
        CancellationToken ct = default) {
        // A probe runs only when the caller passes no probe data, and with cpu 100 it also
        // retargets the port.
        probeData ??= await Probe(cpu, ct);
        var ptr = probeData!.cdata.product_table_ptr;
        var len = probeData.cdata.product_table_size;
        var readMemAns = await ReadMem(ptr, len, ct);
        // The product table read must be exactly 112 bytes, or a SerialException reports the
        // pointer and length.
        if (readMemAns.ExtData.Length != 112)
            throw new SerialException(
                $"Read ext data did not match size of {nameof(ProductDescrTableV01)}! Ptr: 0x{ptr:x8}, Len: 0x{len:x8}");
        return new ProductDescrTableV01(readMemAns.ExtData) ??
               throw new InvalidOperationException("failed");
    }

    /// <summary>
    /// Because len is a ushort, one request reads at most 65535 bytes.
    /// </summary>
    public async Task<CynotoAnswerReadMem> ReadMem(uint addr, ushort len, CancellationToken ct = default) {
        var req = new CynotoRequestReadMem();
        req.Data.addr = addr;
        req.Data.length = len;
        return await Port.CmdAsync<CynotoAnswerReadMem>(req, ct) ?? throw new InvalidOperationException("failed");
    }

    public async Task<CynotoAnswerWriteMem> WriteMem(uint addr, [DisallowNull] byte[] data, CancellationToken ct = default) {
        ArgumentNullException.ThrowIfNull(data);
        var req = new CynotoRequestWriteMem();
        // The target address goes in the header's ext_address, and the payload is sent as extended
        // data.
        req.Data.header.ext_address = addr;
        req.ExtData = data;
        return await Port.CmdAsync<CynotoAnswerWriteMem>(req, ct) ?? throw new InvalidOperationException("failed");
    }

    private async Task<CynotoAnswerEchoExt> EchoExt(byte[] data) {
        return await Port.CmdAsync<CynotoAnswerEchoExt>(new CynotoRequestEchoExt() {
            ExtData = data
        });
    }

    public Task<CynotoAnswerEcho> Echo()
        => Port.CmdAsync<CynotoAnswerEcho>(new CynotoRequestEcho())
           ?? throw new InvalidOperationException("failed");

    public async Task EnsureInBootLoader(CancellationToken ct = default) {
        var probeAns = await Probe(ct: ct);
        if (probeAns.op_flags.HasFlag(PROBE_OP_FLAGS.IN_BIG_BOOTLOADER)) //if we are already in bootloader, we're done
            return;
            
        // There are at most three reset-and-probe rounds, each with a one-second delay, before the
        // CynotoException.
        for (int i = 0; i < 3; ++i) {
            await Reset(RESET_MAGIC_TYPE.RESTART_IN_BOOTLOADER, ct);
            probeAns = await Probe(ct: ct);
            if (probeAns.op_flags.HasFlag(PROBE_OP_FLAGS.IN_BIG_BOOTLOADER))
                return;
        }
        throw new CynotoException($"Failed to set {Port.DstCpu} in bootloader.");
    }
}
#pragma warning restore CS1591
