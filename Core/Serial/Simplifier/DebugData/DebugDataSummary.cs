/*
 * Bundles device information, simplifier settings, a fatal error record, a node number and a radio
 * channel captured for debugging, and turns them into JSON. The constructor rejects null for the
 * three reference inputs, so the guarded properties return what was passed in. GetDebugJsonData
 * nests two objects: device_info, built from the node number, channel and device fields, and
 * error_info, built from the error code and the hex-encoded raw error data.
 */
using Newtonsoft.Json.Linq;

using Serial.Data.Old;

using Util;

namespace Serial.Simplifier.DebugData;

public class DebugDataSummary
{
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private readonly DeviceInformation _deviceInfo;

    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private readonly SimplifierSettings _simplifierSettings;

    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private readonly FatalErrorInfo _errorInfo;

    public DeviceInformation DeviceInfo => _deviceInfo ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Serial.Data.Old.DeviceInformation Serial.Simplifier.DebugData.DebugDataSummary::DeviceInfo()' is null.");
    public SimplifierSettings Settings => _simplifierSettings ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Serial.Simplifier.SimplifierSettings Serial.Simplifier.DebugData.DebugDataSummary::Settings()' is null.");
    public FatalErrorInfo ErrorInfo => _errorInfo ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Serial.Simplifier.FatalErrorInfo Serial.Simplifier.DebugData.DebugDataSummary::ErrorInfo()' is null.");
    public int NodeNumber { get; }
    public RadioChannel RadioChannel { get; }

    public DebugDataSummary(DeviceInformation deviceInfo, SimplifierSettings settings, FatalErrorInfo errorInfo, int nodeNumber, RadioChannel radioChannel)
    {
        _deviceInfo = deviceInfo ?? throw new ArgumentNullException("deviceInfo", "[NullGuard] deviceInfo is null.");
        _simplifierSettings = settings ?? throw new ArgumentNullException("settings", "[NullGuard] settings is null.");
        _errorInfo = errorInfo ?? throw new ArgumentNullException("errorInfo", "[NullGuard] errorInfo is null.");
        NodeNumber = nodeNumber;
        RadioChannel = radioChannel;
    }

    /// <summary>
    /// Builds a new JObject on each call. The serial number appears twice, once as its Value and
    /// once as the actual number.
    /// </summary>
    public JToken GetDebugJsonData()
    {
        JToken deviceInfoJson = new JObject
        {
            ["node_number"] = NodeNumber,
            ["radio_channel"] = RadioChannel.Channel,
            ["hardware_version"] = DeviceInfo.HardwareVersion,
            ["serial_number"] = DeviceInfo.SerialNumber.Value,
            ["serial_number_actual"] = DeviceInfo.SerialNumberActual,
            ["firmware_cpu1"] = DeviceInfo.SoftwareVersion.ToString()
        };
        // raw holds the error data as a hex string from Hexlify, so the binary bytes can be
        // carried as JSON text.
        JToken errorInfoJson = new JObject
        {
            ["error_code"] = ErrorInfo.ErrorCode,
            ["raw"] = ErrorInfo.Data.Hexlify()
        };
        JToken jToken = new JObject
        {
            ["device_info"] = deviceInfoJson,
            ["error_info"] = errorInfoJson
        };
        return jToken ?? throw new InvalidOperationException("[NullGuard] Return value of method 'Newtonsoft.Json.Linq.JToken Serial.Simplifier.DebugData.DebugDataSummary::GetDebugJsonData()' is null.");
    }
}
