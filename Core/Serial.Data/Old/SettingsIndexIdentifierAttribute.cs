/*
 * Marks a property with a settings identifier string, kept by the attribute and read through
 * Identifier. Only properties can carry it.
 */
using System;
using System.Diagnostics;
using NullGuard;

namespace Serial.Data.Old
{
    [AttributeUsage(AttributeTargets.Property)]
    public class SettingsIndexIdentifierAttribute : Attribute
    {
        /// <summary>
        /// Backing field set by the constructor. Identifier throws InvalidOperationException if it
        /// is null.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly string _identifier;
        /// <see cref="Identifier"/>
        /// <value>The backing value of the <see cref="Identifier"/> property.</value>
        public string Identifier => _identifier ?? throw new InvalidOperationException();

        public SettingsIndexIdentifierAttribute(string identifier)
        {
            _identifier = identifier;
        }
    }
}
