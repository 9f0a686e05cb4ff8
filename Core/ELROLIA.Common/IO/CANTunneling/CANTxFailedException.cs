namespace ELROLIA.Common.IO.CANTunneling;

/// <summary>
/// Signals that a CAN frame could not be sent. It derives from CynotoException, so existing cynoto
/// error handling also catches it.
/// </summary>
public class CANTxFailedException : CynotoException
{
    public CANTxFailedException() : base("Failed to TX.")
    {
    }
}
