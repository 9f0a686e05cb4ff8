/*
 * Holds one block of device settings as a byte payload laid out by a SettingsBlockDefinition, and
 * reads and writes typed member values at the offsets the definition gives. The wire form is an
 * index byte, a length byte and the payload, whose last two bytes are a CRC16 over the rest. The
 * parsing constructor and SetData(byte[]) check both header and CRC, and GetBytes rebuilds that
 * form with a fresh CRC. Three buffers are kept: the working data, an initial snapshot used for
 * change tracking and ResetToInitial, and the definition's defaults used for GetDefaultValue and
 * ResetToDefault.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Text.Json.Nodes;
using Util;

namespace Serial.Data.Old
{
		public class SettingsBlock
		{
				/// <summary>
				/// Working payload, including its trailing two CRC bytes. Every setter writes here
				/// in place, and the array's length stays fixed after construction.
				/// </summary>
				private readonly byte[] _data;
				/// <summary>
				/// Baseline that HasChanged and MemberHasChanged compare against; it is overwritten
				/// only by SetData(byte[]).
				/// </summary>
				private readonly byte[] _initialData;
				private readonly byte[] _defaultData;

				[DebuggerBrowsable(DebuggerBrowsableState.Never)]
				private readonly SettingsBlockDefinition _definition;

				public bool HasChanged => !_data.SequenceEqual(_initialData);
				public SettingsBlockDefinition Definition => _definition ?? throw new InvalidOperationException("[NullGuard] Return value of property '" + nameof(_definition) + "' is null.");
				public int Index => Definition.Index;
				public string Identifier => Definition.Identifier ?? throw new InvalidOperationException("[NullGuard] Return value of property '" + nameof(Definition.Identifier) + "' is null.");
				public string SettingsBlockTypeName => Definition.TypeName ?? throw new InvalidOperationException("[NullGuard] Return value of property '" + nameof(Definition.TypeName) + "' is null.");
				public int Size => Definition.Size;
				public IEnumerable<SettingsMemberDefinition> Members => Definition.Members ?? throw new InvalidOperationException("[NullGuard] Return value of property '" + nameof(Definition.Members) + "' is null.");
				public IEnumerable<SettingsMemberDefinition> Changed => Members.Where(x => MemberHasChanged(x.Name)) ?? throw new InvalidOperationException("[NullGuard] Return value of property '" + nameof(Changed) + "' is null.");

				public SettingsBlock(SettingsBlockDefinition definition, byte[] data)
				{
						if (data == null) throw new ArgumentNullException(nameof(data));

						// At least the index and length bytes are needed before the header can be
						// read.
						if (data.Length < 2) throw new ArgumentOutOfRangeException(nameof(data));
						this._definition = definition ?? throw new ArgumentNullException(nameof(definition));
						int index = data[0];
						if (index != definition.Index)
						{
								throw new SettingsParseException("Settings data id mismatch?");
						}

						int size = data[1];
						// The length byte counts the payload including its CRC, so data must hold
						// at least size + 2 bytes. For {5, 4, a, b, c1, c2}, index 5 must match,
						// _data becomes {a, b, c1, c2}, and the CRC16 of {a, b} must equal the
						// value read from c1, c2.
						_data = data[2..(size + 2)];
						ushort crc = Util.CRC.CRC16(_data[..^2]);
						if (crc != _data.GetUInt16(_data.Length - 2))
						{
								throw new SettingsParseException("CRC did not match.");
						}
						// A separate copy, so later edits to _data leave the baseline intact.
						_initialData = _data.ToArray();
						_defaultData = definition.DefaultData;
				}

				public SettingsBlock(SettingsBlockDefinition definition)
				{
						_definition = definition ?? throw new ArgumentNullException(nameof(definition));
						// DefaultData hands out a fresh copy on each call, so the working bytes,
						// the snapshot and _defaultData are three separate arrays.
						_data = Definition.DefaultData.ToArray();
						_initialData = _data.ToArray();

						_defaultData = definition.DefaultData;
				}

				public bool MemberHasChanged(string memberName)
				{
						if (memberName == null) throw new ArgumentNullException(nameof(memberName));
						// Values come back boxed, so Equals compares by value and type. Only array
						// index 0 is read, so for an array member just its first element decides.
						return !(GetValue(memberName).Equals(GetInitialValue(memberName)));
				}

				public byte[] GetData(string memberName)
				{
						if (memberName == null) throw new ArgumentNullException(nameof(memberName));
						ThrowIfNotSupportedMember(memberName);
						SettingsMemberDefinition member = Definition.GetMember(memberName);
						// Slices the member's full extent, all array elements included, into a new
						// array, so changing the result does not touch the block.
						byte[] memberData = _data[member.Index..(member.Index + member.TotalSize)];
						return memberData ?? throw new InvalidOperationException("[NullGuard] Return value of method '" + nameof(GetData) + "' is null.");
				}

				private void ThrowIfNotSupportedMember(string memberName)
				{
						if (!Definition.IsDefined(memberName))
						{
								throw new NotSupportedException($"The SettingsDefinitionMember {memberName} does not exist in {Definition.Identifier} of settings definition {Definition.SettingsSHA1}.");
						}
				}

				public T GetValue<T>(string memberName)
				{
						if (memberName == null) throw new ArgumentNullException(nameof(memberName));
						// The raw value is boxed as the member's storage type, or as double for
						// fixed-point types. A boxed T is returned directly; otherwise
						// Convert.ChangeType converts it (for example, a u8 member read as int)
						// and throws if the value does not fit.
						object val = GetValue(memberName, _data, 0);
						if (val is T typedValue)
						{
								return typedValue;
						}
						else
						{
								return (T)Convert.ChangeType(val, typeof(T), System.Globalization.CultureInfo.InvariantCulture);
						}
				}

				public object GetValue(string memberName)
				{
						if (memberName == null) throw new ArgumentNullException(nameof(memberName));
						return GetValue(memberName, _data, 0) ?? throw new InvalidOperationException("[NullGuard] Return value of method '" + nameof(GetValue) + "' is null.");
				}
				public object GetValue(string arrayMemberName, int index)
				{
						if (arrayMemberName == null) throw new ArgumentNullException(nameof(arrayMemberName));
						return GetValue(arrayMemberName, _data, index) ?? throw new InvalidOperationException("[NullGuard] Return value of method '" + nameof(GetValue) + "' is null.");
				}
				public object GetDefaultValue(string memberName)
				{
						if (memberName == null) throw new ArgumentNullException(nameof(memberName));
						return GetValue(memberName, _defaultData, 0) ?? throw new InvalidOperationException("[NullGuard] Return value of method '" + nameof(GetDefaultValue) + "' is null.");
				}

				public object GetDefaultValue(string arrayMemberName, int arrayIndex)
				{
						if (arrayMemberName == null) throw new ArgumentNullException(nameof(arrayMemberName));
						return GetValue(arrayMemberName, _defaultData, arrayIndex) ?? throw new InvalidOperationException("[NullGuard] Return value of method '" + nameof(GetDefaultValue) + "' is null.");
				}

				public object GetInitialValue(string memberName)
				{
						if (memberName == null) throw new ArgumentNullException(nameof(memberName));
						return GetValue(memberName, _initialData, 0) ?? throw new InvalidOperationException("[NullGuard] Return value of method '" + nameof(GetInitialValue) + "' is null.");
				}

				public object GetInitialValue(string arrayMemberName, int arrayIndex)
				{
						if (arrayMemberName == null) throw new ArgumentNullException(nameof(arrayMemberName));
						return GetValue(arrayMemberName, _initialData, arrayIndex) ?? throw new InvalidOperationException("[NullGuard] Return value of method '" + nameof(GetInitialValue) + "' is null.");
				}

				/// <summary>
				/// Reads element arrayIndex of a member from any of the three buffers at offset =
				/// member.Index + arrayIndex * SizePer. For example, Index 10, SizePer 2 and
				/// arrayIndex 3 read from byte 16. Callers must keep arrayIndex within the member's
				/// array length.
				/// </summary>
				private object GetValue(string memberName, byte[] data, int arrayIndex)
				{
						SettingsMemberDefinition member = Definition.GetMember(memberName);

						int offset = member.Index + (arrayIndex * (member.SizePer));

						switch (member.SettingDataType)
						{
								case SettingDataType.u8:
										return data[offset];

								case SettingDataType.u16:
										return data.GetUInt16(offset);

								case SettingDataType.u32:
										return data.GetUInt32(offset);

								case SettingDataType.i16:
										return data.GetInt16(offset);

								case SettingDataType.i32:
										return data.GetInt32(offset);

								case SettingDataType.fp1616:
										uint raw1616 = data.GetUInt32(offset);
										// Scaled as a double so the fraction is kept, e.g. raw
										// 0x00018000 yields 1.5.
										return raw1616 / (double)0x10000u;

								case SettingDataType.fp0824:
										uint raw0824 = data.GetUInt32(offset);
										// Likewise scaled as a double, e.g. raw 0x01800000 yields 1.5.
										return raw0824 / (double)0x1000000u;

								default:
										throw new ArgumentOutOfRangeException();
						}
				}

				/// <summary>
				/// Accepts the same header-plus-CRC form as the parsing constructor and copies the
				/// payload into both the working data and the initial snapshot. The loaded bytes
				/// thus become the new baseline that HasChanged reports against.
				/// </summary>
				public void SetData(byte[] data)
				{
						if (data == null) throw new ArgumentNullException(nameof(data));
						var index = data[0];
						if (index != Index)
						{
								throw new SettingsParseException($"Settings data id mismatch: {Index} != {data[0]}, 0x{data.Hexlify()}");
						}

						int size = data[1];
						var newData = data[2..(size + 2)];
						var crc = Util.CRC.CRC16(newData[..^2]);
						if (crc != newData.GetUInt16(newData.Length - 2))
						{
								throw new SettingsParseException("CRC did not match.");
						}

						newData.CopyTo(_data, 0);
						newData.CopyTo(_initialData, 0);
				}

				public void SetData(string memberName, byte[] data)
				{
						if (memberName == null) throw new ArgumentNullException(nameof(memberName));
						if (data == null) throw new ArgumentNullException(nameof(data));
						var member = Definition.GetMember(memberName);
						// The whole member, every array element included, must be replaced at
						// once.
						if (data.Length != member.TotalSize)
						{
								throw new ArgumentException($"Expected {member.TotalSize} bytes but was {data.Length}.");
						}

						this.SetData(data, member.Index);
				}

				/// <summary>
				/// Raw copy at a byte offset into the payload. No member or CRC check is made here;
				/// GetBytes recomputes the CRC later.
				/// </summary>
				public void SetData(byte[] data, int index)
				{
						if (data == null) throw new ArgumentNullException(nameof(data));
						data.CopyTo(_data, index);
				}

				public void SetValue(string memberName, object value)
				{
						if (memberName == null) throw new ArgumentNullException(nameof(memberName));
						if (value == null) throw new ArgumentNullException(nameof(value));
						this.SetValue(memberName, value, 0);
				}

				public void SetValue(string memberName, object value, int arrayIndex)
				{
						if (memberName == null) throw new ArgumentNullException(nameof(memberName));
						if (value == null) throw new ArgumentNullException(nameof(value));
						var member = Definition.GetMember(memberName);
						// Index 0 stays allowed for scalars, since the single-argument overload
						// passes it.
						if (!member.IsArray && (arrayIndex > 0))
						{
								throw new ArgumentException("Cannot index member " + memberName + " as array.", nameof(arrayIndex));
						}

						int offset = member.Index + (arrayIndex * (member.SizePer));

						// Text with a 0b or 0x prefix is parsed to a long first: "0b1010_0001"
						// gives 161 with underscores ignored, and "0x1F" gives 31. Other strings
						// reach Convert unchanged and are parsed as invariant-culture decimal
						// text.
						if (value is string valueStr)
						{
								if (valueStr.StartsWith("0b"))
								{
										value = System.Convert.ToInt64((valueStr.Substring(2, valueStr.Length - 2)).Replace("_", ""), 2);
								}
								else if (valueStr.StartsWith("0x"))
								{
										value = System.Convert.ToInt64(valueStr.Substring(2, valueStr.Length - 2), 16);
								}
						}

						// Only the integer types are written, and any other data type reaches the
						// default branch. Convert throws OverflowException for values outside the
						// target range, such as 300 for a u8.
						switch (member.SettingDataType)
						{
								case SettingDataType.u8:
										_data[offset] = Convert.ToByte(value, System.Globalization.CultureInfo.InvariantCulture);
										break;

								case SettingDataType.u16:
										ushort valueu16 = Convert.ToUInt16(value, System.Globalization.CultureInfo.InvariantCulture);
										this.SetData(valueu16.GetBytes(), offset);
										break;

								case SettingDataType.u32:
										uint valueu32 = Convert.ToUInt32(value, System.Globalization.CultureInfo.InvariantCulture);
										this.SetData(valueu32.GetBytes(), offset);
										break;

								case SettingDataType.i16:
										short vali16 = Convert.ToInt16(value, System.Globalization.CultureInfo.InvariantCulture);
										this.SetData(vali16.GetBytes(), offset);
										break;

								case SettingDataType.i32:
										int vali32 = Convert.ToInt32(value, System.Globalization.CultureInfo.InvariantCulture);
										this.SetData(vali32.GetBytes(), offset);
										break;

								default:
										throw new ArgumentOutOfRangeException();
						}
				}

				/// <summary>
				/// Both resets overwrite the working bytes in place and leave the initial snapshot
				/// unchanged.
				/// </summary>
				public void ResetToDefault()
				{
						_defaultData.CopyTo(_data, 0);
				}

				public void ResetToInitial()
				{
						_initialData.CopyTo(_data, 0);
				}

				/// <summary>
				/// Writes the index byte, the length byte and the payload, then overwrites the
				/// payload's last two bytes with a CRC16 of the rest. Edits made through the
				/// setters therefore leave a matching checksum; a 4-byte payload gives a 6-byte
				/// result with the CRC at bytes 4 and 5.
				/// </summary>
				public byte[] GetBytes()
				{
						var data = new byte[_data.Length + 2];
						data[0] = (byte)Index;
						data[1] = (byte)_data.Length;
						var crc = Util.CRC.CRC16(_data[..^0x02]);
						_data.CopyTo(data, 2);
						crc.GetBytes().CopyTo(data, data.Length - 2);
						return data ?? throw new InvalidOperationException("[NullGuard] Return value of method '" + nameof(GetBytes) + "' is null.");
				}

				/// <summary>
				/// Lists each member on its own line and expands arrays to one line per element, up
				/// to member.Array.
				/// </summary>
				public override string ToString()
				{
						StringBuilder sb = new StringBuilder();
						sb.AppendLine($"{Definition.TypeName}:");
						foreach (var member in Members)
						{
								if (member.IsArray)
								{

										for (int i = 0; i < member.Array; i++)
										{
												sb.AppendLine($"    {member.Name}[{i}]: {GetValue(member.Name, i)}");
										}
								}
								else
										sb.AppendLine($"    {member.Name}: {GetValue(member.Name)}");
						}
						var str = sb.ToString();
						return str ?? throw new InvalidOperationException("[NullGuard] Return value of method '" + nameof(ToString) + "' is null.");
				}
		}
}
