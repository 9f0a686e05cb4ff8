/*
 * Describes one member of a settings block: its data type, start index, name, element count and
 * total size. It can be built directly or from one JSON array entry of a definition.
 */
using System;
using System.Diagnostics;
using Newtonsoft.Json.Linq;

namespace Serial.Data.Old
{
    [DebuggerDisplay("{Name}:{SettingDataType}")]
    public class SettingsMemberDefinition
    {
        public SettingDataType SettingDataType { get; }
        public Type DataType => SettingDataType.UnderlyingType();
        public int Index { get; }
        public string Name { get; }
        public int Array { get; }
        public int TotalSize { get; }
        /// <summary>
        /// A member counts as an array only with more than one element, so a count of 1 is a
        /// scalar.
        /// </summary>
        public bool IsArray => Array > 1;
        
        public int SizePer => SettingDataType.SizeOf();

        /// <summary>
        /// This constructor leaves TotalSize at 0.
        /// </summary>
        public SettingsMemberDefinition(SettingDataType settingDataType, int index, string name, int array)
        {
            SettingDataType = settingDataType;
            Index = index;
            Name = name;
            Array = array;
        }

        /// <summary>
        /// Expects an array shaped [type, (unused), name, count, [baseIndex, totalSize]]. The type
        /// name is matched case-insensitively, and element 1 is never read.
        /// </summary>
        public SettingsMemberDefinition(JArray definition)
        {
            var typeString = (string)definition[0];
            if (!Enum.TryParse(typeString, true, out SettingDataType dataType))
            {
                throw new SettingsParseException("Could not parse type.");
            }

            var nameString = (string)definition[2];
            var arrayString = (string)definition[3];

            var baseIndex = (int)definition[4][0];
            var totalSize = (int)definition[4][1];
            // A count string that is not an integer falls back to 1, so the member is treated as a
            // scalar.
            if (!int.TryParse(arrayString, out var count))
            {
                count = 1;
            }
            
            SettingDataType = dataType;
            Index = baseIndex;
            Name = nameString;
            Array = count;
            TotalSize = totalSize;
        }
    }
}
