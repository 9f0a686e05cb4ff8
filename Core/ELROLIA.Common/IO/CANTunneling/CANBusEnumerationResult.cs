/*
 * Holds the CAN tunnel simplifier and gateway nodes in two separate lists that start empty.
 */
using System.Collections.Generic;

namespace ELROLIA.Common.IO.CANTunneling;

public class CANBusEnumerationResult
{
    public List<CANTunnelSimplifier> Simplifiers { get; } = new List<CANTunnelSimplifier>();
    public List<CANTunnelGateway> Gateways { get; } = new List<CANTunnelGateway>();
}
