/*
 * Declares serial port discovery: list all ports, filter by VID/PID pairs, or get a port by name.
 */
using Serial.Data.Old;

namespace Serial;

public interface IDeviceFinder
{
    string[] GetAllSerialPorts();
    string[] GetAllCandidatePortNames(IEnumerable<VidPid> vidpids);
    public ISerialPort GetPort(string portName);
}
