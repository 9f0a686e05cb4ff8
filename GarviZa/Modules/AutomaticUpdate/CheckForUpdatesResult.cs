/*
 * Holds the result of one update check, built from the JSON that the updater prints. It takes the
 * running version from the caller and reads the target version and the list of pending releases
 * from the JSON. UpdateAvailable compares the two versions.
 */
using System.Text;
using System.Text.Json;
using Newtonsoft.Json.Linq;
using ELROLIA.Common;
using ELROLIA.Common.Util;
using SemanticVersion = Util.SemanticVersion;

namespace GarviZa.Modules.AutomaticUpdate
{
	public class CheckForUpdatesResult
	{
		private readonly SemanticVersion currentVersion;
		private readonly SemanticVersion futureVersion;
		private readonly List<Release> releasesToApply;

		/// <summary>
		/// True only when the target version is strictly greater than the running version; equal
		/// versions mean no update.
		/// </summary>
		public bool UpdateAvailable { get => currentVersion < futureVersion; }

		public SemanticVersion CurrentVersion { get => currentVersion ?? throw new InvalidOperationException(nameof(currentVersion)); }
		public SemanticVersion FutureVersion { get => futureVersion ?? throw new InvalidOperationException(nameof(futureVersion)); }
		public List<Release> ReleasesToApply { get => releasesToApply ?? throw new InvalidOperationException(nameof(releasesToApply)); }
		/// <summary>
		/// Delta count used by UpdateManager: a value of 3 or more triggers a second check that
		/// asks for the full package.
		/// </summary>
		public int NumDeltas { get; set; }

		/// <summary>
		/// GetProperty throws KeyNotFoundException if currentVersion, futureVersion or
		/// releasesToApply is absent; UpdateManager catches this and treats the check as failed.
		/// </summary>
		public CheckForUpdatesResult(SemanticVersion currentVersion, JsonDocument json)
		{
			ArgumentNullException.ThrowIfNull(currentVersion);
			ArgumentNullException.ThrowIfNull(json);

			this.releasesToApply = [];
			var root = json.RootElement;

			var currentVerRes = new SemanticVersion(root.GetProperty("currentVersion").GetString()!);
			// The running version comes from the argument, not from the JSON's currentVersion
			// field.
			this.currentVersion = currentVersion;
			futureVersion = new SemanticVersion(root.GetProperty("futureVersion").GetString()!);
			var jList = root.GetProperty("releasesToApply").EnumerateArray();
			foreach (var jr in jList)
			{
				ReleasesToApply.Add(new Release(jr));
			}
		}
	}
}
