/*
 * Implements the cynoto driver over the CAN tunnel. Tx sends a CRC-flagged CYNOTO transfer with
 * argument 0, and Rx reads one CYNOTO transfer. After a reset the node retries session assignment,
 * and a stack reset is handed to the protocol.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using ELROLIA.Common.Dsg.Generated._main;
using ELROLIA.Common.IO.Drivers;
using ELROLIA.Common.Util;
using SerialNumber = Util.SerialNumber;

namespace ELROLIA.Common.IO.CANTunneling;

/// <summary>
/// A simplifier node that acts as a cynoto driver, so cynoto traffic runs inside CAN tunnel transfers
/// instead of over a serial port.
/// </summary>
public class CANTunnelSimplifier : CANTunnelNode, ICynotoDriver, IDisposable
{
    public override CAN_CFG_DEVICE_TYPE DeviceType => CAN_CFG_DEVICE_TYPE.SIMPLIFIER;
    public string DriverSpecificName => "";
    public TimeSpan DriverTimeout => Timeout;

    public SerialNumber SerialNumber => SerialNumber.FromActual(ID);

    public override TimeSpan Timeout { get; } = TimeSpan.FromMilliseconds(100);

    public CANTunnelSimplifier(CANTunnelProtocol protocol, byte sessionID, uint id) : base(protocol, sessionID, id)
    {
    }

    public void Dispose()
    {
    }

    /// <summary>
    /// Builds a new CynotoSimplifier on every access instead of caching one.
    /// </summary>
    public CynotoSimplifier Jab => GetJab();

    public CynotoSimplifier GetJab() => new CynotoSimplifier(this);

    public Task Tx(ReadOnlyMemory<byte> toTx, CancellationToken ct = default)
    {
        return Protocol.SendRaw(this, toTx, CAN_XFER_TYPE.CYNOTO, CAN_XFER_FLAGS.CRC, 0, true, ct);
    }

    public async Task<int> Rx(Memory<byte> rxBuffer, CancellationToken ct = default)
    {
        var resNullable = await Protocol.ReadRaw(this, CAN_XFER_TYPE.CYNOTO, 0, ct);
        var res = resNullable.Data;
        // The whole transfer is copied into rxBuffer. A transfer longer than the buffer makes
        // CopyTo throw rather than truncate.
        res.CopyTo(rxBuffer);
        return res.Length;
    }

    public async Task HandleAfterReset(CancellationToken ct = default)
    {
        // Makes up to 20 tries with a 200 ms pause after each, about 4 s in all, and returns on
        // the first success. Cancellation is checked before each try.
        for (int i = 0; i < 20; i++)
        {
            ct.ThrowIfCancellationRequested();
            if (await Protocol.CmdAssignSessionID(this)) return;
            await Task.Delay(200, ct);
        }

        throw new CynotoException($"Failed to reconnect to CAN node with session ID {SessionID}, SerialNumber={ID}.");
    }

    public Task ResetCynotoStack(CancellationToken ct = default)
    {
        return Protocol.ResetCynotoStack(this, ct);
    }
}
