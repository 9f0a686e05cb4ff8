/*
 * Wraps a loaded FirmwareFile and accepts it only when its software ID equals "003-001". Holders
 * of a DongleFirmware can therefore rely on that ID. Version and image bytes are forwarded from
 * the wrapped file on each access.
 */
using System;
using System.Diagnostics;
using Util.Versioning;

namespace Serial.Data.Old
{
		public class DongleFirmware
		{
				[DebuggerBrowsable(DebuggerBrowsableState.Never)]
				private readonly FirmwareFile _file;

				public FirmwareFile File => _file ?? throw new InvalidOperationException("[NullGuard] Return value of property '" + nameof(_file) + "' is null.");

				public JTVersion Version => File.FirmwareVersion.Version;
				public JTSoftwareVersion FirmwareVersion => File.FirmwareVersion;
				public byte[] Data => File.Data ?? throw new InvalidOperationException("[NullGuard] Return value of property '" + nameof(File.Data) + "' is null.");

				public DongleFirmware(FirmwareFile file)
				{
						if (file == null) throw new ArgumentNullException(nameof(file));
						_file = file;
						// The check reads through File, so it has to come after _file is assigned.
						// A mismatch throws ArgumentException.
						if (!File.FirmwareVersion.ID.Equals(new JTSoftwareId("003-001")))
						{
								throw new ArgumentException($"Dongle software ID must be 003-001 but was {File.FirmwareVersion.ID}.");
						}
				}
		}
}
