/*
 * Holds one entry of the releasesToApply JSON array: its version and release notes.
 */
using System.Text.Json;
using ELROLIA.Common.Util;
using SemanticVersion = Util.SemanticVersion;

namespace GarviZa.Modules.AutomaticUpdate
{
	public class Release
	{
		public SemanticVersion Version { get; set; }
		public string ReleaseNotes { get; set; }

		public Release(JsonElement jsonElement)
		{
			// If the version value is JSON null, Version stays unset; a missing key throws from
			// GetProperty.
			var version = jsonElement.GetProperty("version").GetString(); if (version != null) Version = new SemanticVersion(version);
			ReleaseNotes = jsonElement.GetProperty("releaseNotes").GetString()!;
		}
	}

}
