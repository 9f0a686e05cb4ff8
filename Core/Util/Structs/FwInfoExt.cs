/*
 * Builds a JTSoftwareVersion from a product description header: major id, minor id, then the first
 * two sw_version bytes.
 */
using ELROLIA.Common.Firmware;
using Util.Garvevex.main_cmds;

namespace Util.Structs;

public static class FwInfoExt {
	public static JTSoftwareVersion SoftwareVersion(this ProductDescrTableV01 table)
		=> new(table.header.sw_major_id, table.header.sw_minor_id, table.header.sw_version[0], table.header.sw_version[1]);
}
