/*
 * Holds two CPU versions fixed at construction and a firmware-file map keyed by software id, which
 * starts empty for callers to fill.
 */
using Serial.Data.Old;
using System.Collections.Generic;
using Util.Versioning;

namespace Serial.V06
{
	public class FirmwareCollection
	{
		public JTVersion VersionCPU1 { get; }
		public JTVersion VersionCPU2 { get; }

		public Dictionary<JTSoftwareId, FirmwareFile> Files { get; } = new();

		public FirmwareCollection(JTVersion versionCPU1, JTVersion versionCPU2)
		{
			VersionCPU1 = versionCPU1;
			VersionCPU2 = versionCPU2;
		}
	}
}
