/*
 * Adds an extension that builds a JTSoftwareVersion from the major id, minor id and first two
 * version bytes of a product description table header.
 */
using ELROLIA.Common.Firmware;

namespace ELROLIA.Common.Garvevex;

public static class FwInfoExt
{
    /// <summary>
    ///     Outputs Software version from given PDT
    /// </summary>
    public static JTSoftwareVersion SoftwareVersion(this Dsg.Generated._main.ProductDescrTableV01 table)
    {
        return new JTSoftwareVersion(table.header.sw_major_id, table.header.sw_minor_id, table.header.sw_version[0],
            table.header.sw_version[1]);
    }
}
