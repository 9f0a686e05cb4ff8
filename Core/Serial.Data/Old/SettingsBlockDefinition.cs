/*
 * Builds a settings block's layout from a JSON object: its type name, number, base64 default
 * payload and a member list keyed by name. The identifier, description, index and hash are
 * supplied by the caller. SettingsBlock uses it to find member offsets and types and to obtain
 * default bytes.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Newtonsoft.Json.Linq;
using Util;


namespace Serial.Data.Old
{
		[DebuggerDisplay("{Identifier}: {Description}")]
		public class SettingsBlockDefinition
		{
				private readonly Dictionary<string, SettingsMemberDefinition> _members = new Dictionary<string, SettingsMemberDefinition>();
				private readonly byte[] _defaultData;

				public IEnumerable<SettingsMemberDefinition> Members => _members.Values.ToList().AsReadOnly();
				public string TypeName { get; }
				/// <summary>
				/// Returns a new copy on each call, so callers cannot change the stored defaults.
				/// </summary>
				public byte[] DefaultData => _defaultData.ToArray();
				/// <summary>
				/// Counts the index and length header bytes on top of the payload.
				/// </summary>
				public int Size => _defaultData.Length + 2;
				public int Nr { get; }
				public string Identifier { get; }
				public string Description { get; }
				public int Index { get; }
				public Sha1 SettingsSHA1 { get; }

				public SettingsBlockDefinition(JObject definition, string identifier, string description, int index, Sha1 settingsSha1)
				{
						this.Identifier = identifier;
						this.Description = description;
						this.Index = index;
						this.SettingsSHA1 = settingsSha1;

						TypeName = (string)definition["typName"];
						Nr = (int)definition["nr"];
						_defaultData = Convert.FromBase64String((string)definition["defaultData"]);
						ParseMembers(definition);
				}

				public byte[] GetDefaultSettingsData()
				{
						byte[] payloadData = DefaultData;
						// Header plus payload fill Size exactly; for example, a 6-byte payload
						// gives 8 bytes. No CRC is computed here; the payload bytes are copied as
						// stored.
						byte[] data = new byte[Size];
						data[0] = (byte)Index;
						data[1] = (byte)payloadData.Length;
						payloadData.CopyTo(data, 2);
						return data;
				}

				public int GetIndexOfMember(string memberKey)
				{
						var member = _members[memberKey] ?? throw new ArgumentException("key " + memberKey + " does not exist.");
						return member.Index;
				}

				public SettingsMemberDefinition GetMember(string memberName)
				{
						if (!_members.ContainsKey(memberName))
						{
								throw new ArgumentException($"Member {memberName} does not exist in block {Identifier}.");
						}
						else
						{
								return _members[memberName];
						}
				}

				public bool IsDefined(string memberKey) => this._members.ContainsKey(memberKey);

				private void ParseMembers(JObject definition)
				{
						foreach (var memberToken in (JArray)definition["members"])
						{
								JArray member = (JArray)memberToken;
								string name = (string)member[2];

								// Members whose name (the third array element) starts with "__"
								// are left out, so they cannot be read or set by name. A repeated
								// name keeps the later entry.
								if (name.StartsWith("__"))
								{
										continue;
								}

								var payload = new SettingsMemberDefinition(member);
								_members[payload.Name] = payload;
						}
				}
		}
}
