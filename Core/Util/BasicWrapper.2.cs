#nullable enable

namespace Util;

/// <summary>
/// A wrapper for one number stored in the buffer, read and written as a long.
/// </summary>
public abstract class BasicWrapper : StructWrapper
{
    /// <summary>
    /// Gets a number representation of the wrapped data - should be overriden by primitive wrappers like BitWrapper.
    /// </summary>
    public abstract long GetLong();
    
    /// <summary>
    /// Sets a number representation of the wrapped data - should be overriden by primitive wrappers like BitWrapper.
    /// </summary>
    public abstract void SetLong(long value);
    
    public long ValueLong
    {
        get => GetLong();
        set => SetLong(value);
    }
    
    protected BasicWrapper(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
    }
}
