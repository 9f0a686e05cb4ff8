using System.Diagnostics.CodeAnalysis;
using Util;

namespace Serial.Simplifier;

/// <summary>
/// Describes a decoded fatal error from the device.
/// </summary>
public class FatalErrorInfo
{
    private readonly byte[] _data;

    /// <summary>Raw data received from device.</summary>
    [NotNull]
    public byte[] Data => _data?.ToArray() ?? throw new InvalidOperationException();

    /// <summary>Error code in the error frame.</summary>
    public ushort ErrorCode { get; }

    
    /// <summary>
    /// Construct with error frame data. Decodes the frame data.
    /// </summary>
    internal FatalErrorInfo(byte[] data)
    {
        // The error code is read from the first two bytes of the frame, so frames shorter than two
        // bytes cannot be decoded.
        ErrorCode = data.GetUInt16(0);
        // A copy is stored, and Data returns yet another copy, so neither the caller's array nor
        // the result can change this frame.
        _data = data.ToArray();
    }
}
