/*
 * Holds the bytes an inbound transfer received together with the result of starting it.
 */
namespace ELROLIA.Common.IO.CANTunneling;

public class InXferResult
{
    public required byte[] Data { get; init; }
    public int Length => Data.Length;
    public required StartInXferResult StartResult { get; init; }
}
