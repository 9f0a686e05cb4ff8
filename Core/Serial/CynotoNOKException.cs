namespace Serial;

/// <summary>
/// A device answered a request with NOK.
/// </summary>
public class CynotoNOKException : CynotoException
{
    public CynotoNOKException(string requestName, int cpu, ushort cmdId, int errorCode)
        : base($"CPU{cpu} replied NOK to cmd {requestName} (0x{cmdId:x4}), error_code: {errorCode}")
    {
    }
}
