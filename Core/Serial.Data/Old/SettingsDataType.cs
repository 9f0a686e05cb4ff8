/*
 * Lists the storage types a settings member can have and gives each its CLR type and byte width.
 * Both fixed-point types are held as a 32-bit unsigned raw value. Values outside the enum throw
 * ArgumentOutOfRangeException.
 */
using System;
using System.Text.Json;
using System.Text.Json.Serialization;
using Newtonsoft.Json;
using YamlDotNet.Serialization;


namespace Serial.Data.Old
{
		public enum SettingDataType
		{
				u8,
				u16,
				u32,
				i16,
				i32,
				fp1616,
				fp0824,
		}
		public static class SettingDataTypeExt
		{
				public static Type UnderlyingType(this SettingDataType type)
				{
						Type t = type switch
						{
								SettingDataType.u8 => typeof(byte),
								SettingDataType.u16 => typeof(ushort),
								SettingDataType.u32 => typeof(uint),
								SettingDataType.i16 => typeof(short),
								SettingDataType.i32 => typeof(int),
								SettingDataType.fp1616 => typeof(uint),
								SettingDataType.fp0824 => typeof(uint),
								_ => throw new ArgumentOutOfRangeException(nameof(type), type, null),
						};

						return t ?? throw new InvalidOperationException("[NullGuard] Return value of method '" + nameof(UnderlyingType) + "(" + nameof(type) + " " + nameof(type) + ")' is null.");
				}

				/// <summary>
				/// The widths match the reads in SettingsBlock: 1 byte for u8, 2 for the 16-bit
				/// types and 4 for the rest.
				/// </summary>
				public static int SizeOf(this SettingDataType type)
				{
						return type switch
						{
								SettingDataType.u8 => 1,
								SettingDataType.u16 => 2,
								SettingDataType.u32 => 4,
								SettingDataType.i16 => 2,
								SettingDataType.i32 => 4,
								SettingDataType.fp1616 => 4,
								SettingDataType.fp0824 => 4,
								_ => throw new ArgumentOutOfRangeException(nameof(type), type, null),
						};
				}
		}
}
