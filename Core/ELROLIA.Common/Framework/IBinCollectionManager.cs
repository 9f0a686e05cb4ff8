/*
 * Contract for finding bin collections in search directories, looking up DSG definitions by hash,
 * and matching a collection to the firmware of both CPUs.
 */
using System.Diagnostics.CodeAnalysis;
using ELROLIA.Common.Firmware;
using ELROLIA.Common.Framework;
using ELROLIA.Common.IO;
using ELROLIA.Common.IO.Drivers;
using ELROLIA.Common.Util;

namespace ELROLIA.Common.Framework;

public interface IBinCollectionManager
{
	public BinCollection GetBinCollection(string arg);
	public Protos.PgDsg.DsgOutput GetDsgDefinition(string dsgHash);
	/// <summary>
	/// Unlike GetDsgDefinition, returns a nullable result.
	/// </summary>
	public Protos.PgDsg.DsgOutput? TryGetDsgDefinition(string dsgHash);
	public bool Exists(string bincoll);
	public BinCollection GetLatest();
	public void Load();
	public void AddSearchDirectory(string directory);
	public IEnumerable<BinCollection> BinCollections { get; }
	/// <summary>
	/// NotNullWhen(true) tells the compiler that bc is non-null whenever the method returns true.
	/// </summary>
	public bool TryGetBincollFromFirmwareHashes(BootyInfo cpu1, BootyInfo cpu2, [NotNullWhen(true)] out BinCollection? bc);
}
