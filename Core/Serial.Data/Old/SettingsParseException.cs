/*
 * Exception type that SettingsMemberDefinition throws when a definition entry cannot be parsed.
 */
using System;

namespace Serial.Data.Old
{
    public class SettingsParseException : Exception
    {
        public SettingsParseException(string message) : base(message)
        {
            
        }
    }
}
