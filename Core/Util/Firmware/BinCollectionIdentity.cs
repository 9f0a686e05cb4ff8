/*
 * Holds the identity fields of a bin collection or of one of its files: two required integers and
 * two required strings, whose getters throw while unset and whose setters reject null.
 */
using System;

namespace Util.Firmware;

public class BinCollectionIdentity
{
	private string? _typ;
	private string? _ending;
	public required int Major { get; set; }

	public required int Minor { get; set; }

	public required string Typ
	{
		get
		{
			return _typ ?? throw new InvalidOperationException("[NullGuard] Return value of property 'System.String Util.Firmware.BinCollectionIdentity::Typ()' is null.");
		}
		set
		{
			if (value == null)
			{
				throw new ArgumentNullException("value", "[NullGuard] Cannot set the value of property 'System.String Util.Firmware.BinCollectionIdentity::Typ()' to null.");
			}
			_typ = value;
		}
	}

	public required string Ending
	{
		get
		{
			return _ending ?? throw new InvalidOperationException("[NullGuard] Return value of property 'System.String Util.Firmware.BinCollectionIdentity::Ending()' is null.");
		}
		set
		{
			if (value == null)
			{
				throw new ArgumentNullException("value", "[NullGuard] Cannot set the value of property 'System.String Util.Firmware.BinCollectionIdentity::Ending()' to null.");
			}
			_ending = value;
		}
	}

	/// <summary>
	/// Contains no checks, so any identity that got this far passes. BinCollectionFile.Verify and
	/// BinCollectionMetaData.Verify still call it.
	/// </summary>
	public void Verify()
	{
	}
}
