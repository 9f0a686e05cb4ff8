/*
 * Holds manifest-level metadata: an optional description and display name, plus a required
 * identity and version guarded like the other manifest types. Verify checks the required
 * properties, then the identity, then the version, so a missing property is reported before any
 * version rule.
 */
using System;

namespace Util.Firmware;

public class BinCollectionMetaData
{
	private BinCollectionIdentity? _identity;
	private BinCollectionVersion? _version;
	/// <summary>
	/// Description and DescriptiveName are nullable and not required, so a manifest may omit them,
	/// and no check reads them.
	/// </summary>
	public string? Description { get; set; }

	public string? DescriptiveName { get; set; }

	public required BinCollectionIdentity Identity
	{
		get
		{
			return _identity ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.Firmware.BinCollectionIdentity Util.Firmware.BinCollectionMetaData::Identity()' is null.");
		}
		set
		{
			if (value == null)
			{
				throw new ArgumentNullException("value", "[NullGuard] Cannot set the value of property 'Util.Firmware.BinCollectionIdentity Util.Firmware.BinCollectionMetaData::Identity()' to null.");
			}
			_identity = value;
		}
	}

	public required BinCollectionVersion Version
	{
		get
		{
			return _version ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.Firmware.BinCollectionVersion Util.Firmware.BinCollectionMetaData::Version()' is null.");
		}
		set
		{
			if (value == null)
			{
				throw new ArgumentNullException("value", "[NullGuard] Cannot set the value of property 'Util.Firmware.BinCollectionVersion Util.Firmware.BinCollectionMetaData::Version()' to null.");
			}
			_version = value;
		}
	}

	public void Verify()
	{
		RequiredMemberVerifier.VerifyObjectRequiredFields(this);
		Identity.Verify();
		Version.Verify();
	}
}
