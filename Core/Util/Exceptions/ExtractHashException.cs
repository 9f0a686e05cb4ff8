/*
 * Serializable exception carrying only a message about a failed hash extraction.
 */
using System;

namespace Util.Exceptions
{
    [Serializable]
    public class ExtractHashException : Exception
    {
        public ExtractHashException(string s) : base(s)
        {
        }
    }
}
