/*
 * Keeps firmware images indexed by software ID, built from SrecFile data read from files, from
 * streams or from the .mot entries of a zip archive. Every add path stores the image under its own
 * SoftwareId through the indexer, so a later image with an equal ID replaces the earlier one.
 * Lookup returns null for an absent ID, and Clone gives the copy its own dictionary of firmware
 * entries.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using ELROLIA.Common.Firmware;

namespace Util.Firmware;

public class FirmwareCollectionV07
{
	private Dictionary<JTSoftwareID, JtFirmwareFileV07> _firmwares = new Dictionary<JTSoftwareID, JtFirmwareFileV07>();
	private Dictionary<JTSoftwareID, MbdFile> _mbdFiles = new Dictionary<JTSoftwareID, MbdFile>();
	public Dictionary<JTSoftwareID, JtFirmwareFileV07> Firmwares
	{
		get
		{
			return _firmwares ?? throw new InvalidOperationException("[NullGuard] Return value of property 'System.Collections.Generic.Dictionary`2<ELROLIA.Common.Firmware.JTSoftwareID,Util.Firmware.JtFirmwareFileV07> Util.Firmware.FirmwareCollectionV07::Firmwares()' is null.");
		}
		set
		{
			if (value == null)
			{
				throw new ArgumentNullException("value", "[NullGuard] Cannot set the value of property 'System.Collections.Generic.Dictionary`2<ELROLIA.Common.Firmware.JTSoftwareID,Util.Firmware.JtFirmwareFileV07> Util.Firmware.FirmwareCollectionV07::Firmwares()' to null.");
			}
			_firmwares = value;
		}
	}

	public Dictionary<JTSoftwareID, MbdFile> MbdFiles
	{
		get
		{
			return _mbdFiles ?? throw new InvalidOperationException("[NullGuard] Return value of property 'System.Collections.Generic.Dictionary`2<ELROLIA.Common.Firmware.JTSoftwareID,ELROLIA.Common.Firmware.MbdFile> Util.Firmware.FirmwareCollectionV07::MbdFiles()' is null.");
		}
		set
		{
			if (value == null)
			{
				throw new ArgumentNullException("value", "[NullGuard] Cannot set the value of property 'System.Collections.Generic.Dictionary`2<ELROLIA.Common.Firmware.JTSoftwareID,ELROLIA.Common.Firmware.MbdFile> Util.Firmware.FirmwareCollectionV07::MbdFiles()' to null.");
			}
			_mbdFiles = value;
		}
	}

	public FirmwareCollectionV07()
	{
	}

	/// <summary>
	/// Only entries whose name ends with ".mot" are read. The match is case-sensitive, so ".MOT"
	/// entries are skipped, and an archive with no matching entry leaves the collection empty. A
	/// parse failure in any entry propagates out of the constructor.
	/// </summary>
	public FirmwareCollectionV07(string zipFileName)
	{
		if (zipFileName == null)
		{
			throw new ArgumentNullException("zipFileName", "[NullGuard] zipFileName is null.");
		}
		_firmwares = new Dictionary<JTSoftwareID, JtFirmwareFileV07>();
		_mbdFiles = new Dictionary<JTSoftwareID, MbdFile>();
		using ZipArchive zipArchive = ZipFile.OpenRead(zipFileName);
		foreach (ZipArchiveEntry item in zipArchive.Entries.Where((ZipArchiveEntry e) => e.Name.EndsWith(".mot")))
		{
			using Stream stream = item.Open();
			JtFirmwareFileV07 value = new JtFirmwareFileV07(new SrecFile(stream, true));
			Firmwares[value.SoftwareId] = value;
		}
	}

	public void AddFromFile(string fileName)
	{
		if (fileName == null)
		{
			throw new ArgumentNullException("fileName", "[NullGuard] fileName is null.");
		}
		JtFirmwareFileV07 firmware = new JtFirmwareFileV07(SrecFile.FromFile(fileName));
		Firmwares[firmware.SoftwareId] = firmware;
	}

	public void AddFromStream(Stream s)
	{
		if (s == null)
		{
			throw new ArgumentNullException("s", "[NullGuard] s is null.");
		}
		JtFirmwareFileV07 firmware = new JtFirmwareFileV07(SrecFile.FromStream(s));
		Firmwares[firmware.SoftwareId] = firmware;
	}

	public void Add(JtFirmwareFileV07 firmware)
	{
		if (firmware == null)
		{
			throw new ArgumentNullException("firmware", "[NullGuard] firmware is null.");
		}
		Firmwares[firmware.SoftwareId] = firmware;
	}

	/// <summary>
	/// Returns null when nothing is stored under swID, where the dictionary indexer would throw.
	/// </summary>
	public JtFirmwareFileV07? TryGetFirmwareForID(JTSoftwareID swID)
	{
		return Firmwares.GetValueOrDefault(swID);
	}

	/// <summary>
	/// Copies each Firmwares entry into a new dictionary, so adding to or removing from either
	/// collection afterwards does not affect the other.
	/// </summary>
	public FirmwareCollectionV07 Clone()
	{
		FirmwareCollectionV07 clone = new FirmwareCollectionV07();
		foreach (var (key, value) in Firmwares)
		{
			clone.Firmwares[key] = value;
		}
		return clone ?? throw new InvalidOperationException("[NullGuard] Return value of method 'Util.Firmware.FirmwareCollectionV07 Util.Firmware.FirmwareCollectionV07::Clone()' is null.");
	}
}
