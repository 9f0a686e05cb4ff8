/*
 * Base for tunnel nodes: each keeps its protocol, session ID and node ID, while subclasses supply
 * device type and timeout; connecting asks the protocol to assign the session ID.
 */
using ELROLIA.Common.Dsg.Generated._main;
using ELROLIA.Common.Util;

namespace ELROLIA.Common.IO.CANTunneling;

public abstract class CANTunnelNode
{
    public CANTunnelProtocol Protocol { get; }
    public byte SessionID { get; }
    public uint ID { get; }

    public abstract CAN_CFG_DEVICE_TYPE DeviceType { get; }
    
    public abstract TimeSpan Timeout { get; }

    protected CANTunnelNode(CANTunnelProtocol protocol, byte sessionID, uint id)
    {
        Protocol = protocol;
        SessionID = sessionID;
        ID = id;
    }

    public Task<bool> TryConnect(CancellationToken ct = default) => Protocol.CmdAssignSessionID(this);
}
