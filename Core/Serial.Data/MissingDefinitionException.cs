using System;
using Util;

namespace Serial.Data
{
    /// <summary>
    /// The exception thrown when the definition with a given Sha1 is neither on disk nor in storage.
    /// </summary>
    public class MissingDefinitionException : Exception
    {
        public MissingDefinitionException(Sha1 sha1) : base($"Definition {sha1} was not found.") { }
    }
}
