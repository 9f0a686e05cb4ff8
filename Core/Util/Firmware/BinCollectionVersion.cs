/*
 * Verify passes if SemanticVersion parses, or else if OtherVersion or GitHash is non-blank;
 * CreatedUtc is never checked.
 */
using System;

namespace Util.Firmware;

public class BinCollectionVersion
{
	public string? CreatedUtc { get; set; }

	public string? GitHash { get; set; }

	public string? OtherVersion { get; set; }

	public string? SemanticVersion { get; set; }

	public void Verify()
	{
		// The namespace prefix is needed because, inside this class, SemanticVersion refers to the
		// string property.
		if (Util.SemanticVersion.TryParse(SemanticVersion, out var _))
		{
			return;
		}
		if (!string.IsNullOrWhiteSpace(OtherVersion))
		{
			return;
		}
		if (!string.IsNullOrWhiteSpace(GitHash))
		{
			return;
		}
		throw new InvalidOperationException("Invalid version: needs at least SemanticVersion, OtherVersion, or GitHash.");
	}
}
