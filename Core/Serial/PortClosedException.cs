/*
 * SerialException with the fixed message "Port was closed." and no other state.
 */
using System;

namespace Serial
{
    [Serializable]
    public class PortClosedException : SerialException
    {
        public PortClosedException()
            : base("Port was closed.")
        {
        }
    }
}
