/*
 * Exception for a negative acknowledge; it puts the command and code in its message as hex and
 * casts cmd to the gateway NACK enum and code to the simplifier NACK enum.
 */
using ELROLIA.Common.Dsg.Generated._main;

namespace ELROLIA.Common.IO.CANTunneling;

public class CANTunnelNACKException : CynotoException
{
    public CANTunnelGatewayNACK GatewayNack { get; }
    public CANTunnelSimplifierNACK SimplifierNack { get; }
    
    public CANTunnelNACKException(uint cmd, int code) : base($"Got NACK to cmd 0x{cmd:X3}: 0x{code:x2}")
    {
        GatewayNack = (CANTunnelGatewayNACK)cmd;
        SimplifierNack = (CANTunnelSimplifierNACK)code;
    }
}
