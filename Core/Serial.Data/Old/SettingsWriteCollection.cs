/*
 * Collects WriteSetting entries, added directly or parsed from "block.member[index]=value" text.
 * CanWriteTo checks the entries against a SettingsDefinition, and WriteTo then applies them to a
 * SettingsCollection in list order.
 */
using System;
using System.Collections.Generic;
using NullGuard;
using YamlDotNet.Serialization.NodeDeserializers;

namespace Serial.Data.Old
{
    public class SettingsWriteCollection
    {
        public IEnumerable<WriteSetting> Settings => _settingsToWrite.AsReadOnly() ?? throw new InvalidOperationException();
        private readonly List<WriteSetting> _settingsToWrite = new();

        public SettingsWriteCollection()
        {
        }
        public SettingsWriteCollection(IEnumerable<WriteSetting> settings)
        {
            // Replaces the list created by the field initializer before copying the given settings
            // in.
            _settingsToWrite = new List<WriteSetting>();
            _settingsToWrite.AddRange(settings);
        }
        
        /// <summary>
        /// Each entry looks up its block by name, which throws unless exactly one block matches. An
        /// unindexed entry writes to position 0. Entries are applied in list order, so a later
        /// entry for the same member is applied after an earlier one.
        /// </summary>
        public void WriteTo(SettingsCollection settings)
        {
            foreach (var setting in _settingsToWrite)
            {
                var block = settings.GetBlock(setting.BlockName);
                block.SetValue(setting.MemberName, setting.NewValue, setting.Indexed ? setting.Index : 0);
            }
        }

        public void Add(WriteSetting setting)
        {
            _settingsToWrite.Add(setting);
        }
        
        public void Add(IEnumerable<WriteSetting> settings)
        {
            foreach (var setting in settings)
            {
                _settingsToWrite.Add(setting);
            }
        }

        public void ParseSetting(string formattedSetting)
        {
            _settingsToWrite.Add(WriteSetting.Parse(formattedSetting));
        }

        /// <summary>
        /// Checks only that each block and member name exists, not the index or the value. It
        /// returns false at the first miss, and true for an empty list.
        /// </summary>
        public bool CanWriteTo(SettingsDefinition definition)
        {
            if (definition == null)
            {
                throw new ArgumentNullException(nameof(definition));
            }

            foreach (var setting in _settingsToWrite)
            {
                if (!definition.HasBlock(setting.BlockName))
                {
                    return false;
                }

                if (!definition.GetBlockByName(setting.BlockName).IsDefined(setting.MemberName))
                {
                    return false;
                }
            }

            return true;
        }
    }
}
