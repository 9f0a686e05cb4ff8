/*
 * Describes one file entry of a bin-collection manifest: an identity, a platform string, a type
 * string and a version. Each of these is null-guarded, so its getter throws while it is unset and
 * its setter rejects null. GetFileType maps the free-form Typ text onto BinCollectionFileType and
 * keeps blank text apart from text that matches no member. Verify runs after deserialization: it
 * checks required properties first, then hands off to the version check and then the identity
 * check.
 */
using System;
using ELROLIA.Common.Firmware;

namespace Util.Firmware;

public class BinCollectionFile
{
	private BinCollectionIdentity? _identity;
	private string? _platform;
	private string? _typ;
	private BinCollectionVersion? _version;
	public required BinCollectionIdentity Identity
	{
		get
		{
			return _identity ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.Firmware.BinCollectionIdentity Util.Firmware.BinCollectionFile::Identity()' is null.");
		}
		set
		{
			if (value == null)
			{
				throw new ArgumentNullException("value", "[NullGuard] Cannot set the value of property 'Util.Firmware.BinCollectionIdentity Util.Firmware.BinCollectionFile::Identity()' to null.");
			}
			_identity = value;
		}
	}

	public required string Platform
	{
		get
		{
			return _platform ?? throw new InvalidOperationException("[NullGuard] Return value of property 'System.String Util.Firmware.BinCollectionFile::Platform()' is null.");
		}
		set
		{
			if (value == null)
			{
				throw new ArgumentNullException("value", "[NullGuard] Cannot set the value of property 'System.String Util.Firmware.BinCollectionFile::Platform()' to null.");
			}
			_platform = value;
		}
	}
	public required string Typ
	{
		get
		{
			return _typ ?? throw new InvalidOperationException("[NullGuard] Return value of property 'System.String Util.Firmware.BinCollectionFile::Typ()' is null.");
		}
		set
		{
			if (value == null)
			{
				throw new ArgumentNullException("value", "[NullGuard] Cannot set the value of property 'System.String Util.Firmware.BinCollectionFile::Typ()' to null.");
			}
			_typ = value;
		}
	}
	public required BinCollectionVersion Version
	{
		get
		{
			return _version ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.Firmware.BinCollectionVersion Util.Firmware.BinCollectionFile::Version()' is null.");
		}
		set
		{
			if (value == null)
			{
				throw new ArgumentNullException("value", "[NullGuard] Cannot set the value of property 'Util.Firmware.BinCollectionVersion Util.Firmware.BinCollectionFile::Version()' to null.");
			}
			_version = value;
		}
	}

	/// <summary>
	/// Blank or whitespace Typ yields Undefined, text that Enum.TryParse accepts yields that
	/// member, and anything else yields Unknown. TryParse here is case-sensitive and accepts any
	/// integer string, so "3" parses even if no member has the value 3.
	/// </summary>
	public BinCollectionFileType GetFileType()
	{
		// Typ is read through its guarded getter, so calling this before Typ is set throws
		// InvalidOperationException instead of returning Undefined.
		if (string.IsNullOrWhiteSpace(Typ))
		{
			return BinCollectionFileType.Undefined;
		}
		if (Enum.TryParse<BinCollectionFileType>(Typ, out BinCollectionFileType result))
		{
			return result;
		}
		return BinCollectionFileType.Unknown;
	}

	public void Verify()
	{
		RequiredMemberVerifier.VerifyObjectRequiredFields(this);
		Version.Verify();
		Identity.Verify();
	}
}
