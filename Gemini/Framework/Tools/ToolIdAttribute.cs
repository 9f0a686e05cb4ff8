/*
 * Class attribute that stores a tool's identifier parsed from a string. A null string throws
 * ArgumentNullException, and a malformed one makes Guid.Parse throw FormatException.
 */
using System;

namespace Gemini.Framework.Tools
{
    [AttributeUsage(AttributeTargets.Class)]
    public class ToolIdAttribute : Attribute
    {
        public ToolIdAttribute(string guid)
        {
            if (guid == null) throw new ArgumentNullException(nameof(guid));

            Guid = Guid.Parse(guid);
        }

        public Guid Guid { get; }
    }
}
