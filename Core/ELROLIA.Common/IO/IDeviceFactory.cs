/*
 * Factory contract that opens devices by port or device name and scans for or collects connected
 * devices, mostly asynchronously.
 */
using ELROLIA.Common.IO.Drivers;
using ELROLIA.Common.IO.Old;
using ELROLIA.Common.Util;
using SerialNumber = Util.SerialNumber;

namespace ELROLIA.Common.IO;

public interface IDeviceFactory
{
    /// <summary>
    /// Baud defaults to 115200 when the caller leaves it out. RadioDongle is the only creator here
    /// that does not return a Task.
    /// </summary>
    Task<CynotoSerialPort> CynotoSerialPort(string portName, int baud = 115200);
    Task<CynotoSimplifier> CynotoSimplifier(string portName);
    RadioDongle RadioDongle(string portName);
    public Task<USBScanInfo> ScanDevices();
    
    public Task<RadioDongle> GetDongle();
    public Task<Dictionary<SerialNumber, CynotoSimplifier>> GetAllCynotoSimplifiers();
    public Task<IDPico> IDPico(string deviceName);


    public Task<SimplifierPortCollection> GetAllSimplifiers();
}
