/*
 * SerialException for a radio that gave no reply; a null message throws ArgumentNullException.
 */
using System;

namespace Serial
{
    public class RadioNoReplyException : SerialException
    {
        public RadioNoReplyException(string s)
            : base(s)
        {
            if (s == null)
                throw new ArgumentNullException(nameof(s));
        }
    }
}
