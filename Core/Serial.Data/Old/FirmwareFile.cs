/*
 * Holds a firmware image as bytes, together with its software version and the path it came from.
 * The path constructor reads an S-record file into a byte image and takes the version from the
 * file name without its extension. The other constructor takes all three values as given. Size,
 * SizeAligned and Checksum are derived from the bytes on every access.
 */
using System;
using System.Diagnostics;
using System.IO;
using Util;
using Util.Versioning;

namespace Serial.Data.Old
{
		[DebuggerDisplay("{" + nameof(FirmwareVersion) + "}")]
		public class FirmwareFile
		{
				[DebuggerBrowsable(DebuggerBrowsableState.Never)]
				private readonly byte[] _data;

				[DebuggerBrowsable(DebuggerBrowsableState.Never)]
				private readonly string _originalSourcePath;

				public JTSoftwareVersion FirmwareVersion { get; }
				public byte[] Data => _data ?? throw new InvalidOperationException("[NullGuard] Return value of property '" + nameof(_data) + "' is null.");
				public int Size => Data.Length;
				/// <summary>
				/// Rounds the length up to a multiple of 4 by adding 3 and clearing the low two
				/// bits: 5 bytes give 8, and 8 bytes stay 8.
				/// </summary>
				public uint SizeAligned => (uint)((Data.Length + 3) & 0xFFFFFFFC);
				public string OriginalSourcePath => _originalSourcePath ?? throw new InvalidOperationException("[NullGuard] Return value of property '" + nameof(_originalSourcePath) + "' is null.");

				public uint Checksum => Util.CRC.CRC32(Data);

				public FirmwareFile(string fileName)
				{
						if (fileName == null) throw new ArgumentNullException(nameof(fileName));
						SrecFile srec = new SrecFile(System.IO.File.OpenRead(fileName));
						_data = srec.GetBytes();
						_originalSourcePath = fileName;
						string name = Path.GetFileNameWithoutExtension(fileName);
						FirmwareVersion = new JTSoftwareVersion(name);
				}

				public FirmwareFile(JTSoftwareVersion firmwareVersion, string originalSourcePath, byte[] data)
				{
						if (originalSourcePath == null) throw new ArgumentNullException(nameof(originalSourcePath));
						if (data == null) throw new ArgumentNullException(nameof(data));
						FirmwareVersion = firmwareVersion;
						_originalSourcePath = originalSourcePath;
						_data = data;
				}
		}
}
