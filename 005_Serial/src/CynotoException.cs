using System;

namespace Serial;

/// <summary>
/// A null message is rejected with ArgumentNullException after the base constructor has run.
/// </summary>
public class CynotoException : Exception
{
    public CynotoException(string message)
        : base(message)
    {
        if (message == null)
        {
            throw new ArgumentNullException(nameof(message));
        }
    }
}
