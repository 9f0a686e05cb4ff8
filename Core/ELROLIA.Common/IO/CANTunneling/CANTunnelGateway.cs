/*
 * Wraps a gateway node and turns its requests into calls on the shared CANTunnelProtocol. Reads go
 * through ReadRaw with a transfer type and an argument. Uploads happen in three steps: open an
 * out-transfer, send an acknowledge frame directly on the tunnel, then stream the payload with
 * SendRaw. SendFile and ApproveConfig both follow this order. ApproveConfig sends only a CRC32 of
 * the config, not the config itself.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using ELROLIA.Common.Dsg.Generated._main;
using ELROLIA.Common.Util;
using CRC = Util.CRC;
using static Util.ByteConversions;

namespace ELROLIA.Common.IO.CANTunneling;

public class CANTunnelGateway : CANTunnelNode
{
    public override CAN_CFG_DEVICE_TYPE DeviceType => CAN_CFG_DEVICE_TYPE.GATEWAY;
    
    /// <summary>
    /// Gateway replies get 1000 ms, ten times the simplifier's 100 ms.
    /// </summary>
    public override TimeSpan Timeout { get; } = TimeSpan.FromMilliseconds(1000);

    public CANTunnelGateway(CANTunnelProtocol protocol, byte sessionID, uint id) : base(protocol, sessionID, id)
    {
    }

    public async Task<GatewayFirmwareVersions> GetFirmwareVersions(CancellationToken ct = default)
    {
        var fwVersionRes = await Protocol.ReadRaw(this, CAN_XFER_TYPE.GW_FIRMWARE_VERSIONS, (uint)CAN_XFER_ARG.GW_FIRMWARE_VERSIONS, ct);
        // Four versions of four bytes each start at offset 4, so bytes 4 to 19 must exist. Shorter
        // replies raise here instead of indexing past the end.
        if (fwVersionRes.Length < 20)
        {
            throw new InvalidOperationException("Bad length of firmware version reply.");
        }

        var data = fwVersionRes.Data;
        // Each Version takes major, minor, build and revision from four consecutive bytes. For
        // example, bytes 4..7 = 1,2,0,3 give 1.2.0.3.
        return new GatewayFirmwareVersions(
            new Version(data[4], data[5], data[6], data[7]),
            new Version(data[8], data[9], data[10], data[11]),
            new Version(data[12], data[13], data[14], data[15]),
            new Version(data[16], data[17], data[18], data[19]));
    }

    public Task Ping() => Protocol.Ping(this);

    public async Task<ReadGatewayConfigResult> GetConfig(CancellationToken ct = default)
    {
        var xfer = await Protocol.ReadRaw(this, CAN_XFER_TYPE.GW_FIRMWARE_VERSIONS, (uint)CAN_XFER_ARG.GW_CONFIG_CUR, ct);
        GatewayConfig? config = null;
        // Only a reply of exactly 428 bytes is parsed. Any other length leaves Config null, while
        // the transfer result and raw data are still returned.
        if (xfer.Length == 428)
        {
            config = new GatewayConfig(xfer.Data);
        }

        return new ReadGatewayConfigResult()
        {
            Config = config,
            InXferResult = xfer,
            Raw = xfer.Data
        };
    }

    public Task SendConfig(GatewayConfig config, CancellationToken ct = default)
    {
        return SendFile(GatewayFileType.SimpleCANConfig, config.Segment.ToArray(), ct);
    }

    public async Task SendFile(GatewayFileType type, byte[] raw, CancellationToken ct = default)
    {
        // The file type goes in the top 8 bits and the length in the low 24. For example, type 2
        // with 300 bytes gives 0x0200012C. A length of 2^24 or more would overlap the type bits.
        var arg = ((uint)type << 24) | (uint)raw.Length;
        await Protocol.StartOutXfer(this, CAN_XFER_TYPE.GW_FILE_START, CAN_XFER_FLAGS.None, arg);
        
        // ACK
        await Protocol.Tunnel.CANTx(Protocol.PackMsg((uint)CAN_CONFIG.SUX_ACKNOWLEDGE, ReadOnlySpan<byte>.Empty, false));
        
        // Send file data
        await Protocol.SendRaw(this, raw, CAN_XFER_TYPE.GW_FILE_DATA, CAN_XFER_FLAGS.CRC, (uint)type << 24, true, ct);
    }

    public async Task ApproveConfig(GatewayConfig config, CancellationToken ct = default)
    {
        // The start argument is the confirm command plus 4, mirroring how SendFile puts the
        // payload length in the low bits.
        await Protocol.StartOutXfer(this, CAN_XFER_TYPE.GW_FILE_START, CAN_XFER_FLAGS.None, (uint)CAN_XFER_ARG.GW_CONFIG_CONFIRM_COMMAND + 4);
        
        // ACK
        await Protocol.Tunnel.CANTx(Protocol.PackMsg((uint)CAN_CONFIG.SUX_ACKNOWLEDGE, ReadOnlySpan<byte>.Empty, false));

        // The CRC32 is seeded with 0xFFFFFFFF and skips the segment's last 4 bytes. For a 428-byte
        // config, as parsed by GetConfig, it covers bytes 0 to 423.
        var crc = CRC.CRC32SimpleCAN(config.Segment.Span[..^4], 0xFFFFFFFF);
        await Protocol.SendRaw(this, crc.GetBytes(), CAN_XFER_TYPE.GW_FILE_DATA, CAN_XFER_FLAGS.CRC, (uint)CAN_XFER_ARG.GW_CONFIG_CONFIRM_COMMAND, true, ct);
    }
}
