/*
 * Builds a software version from a descriptor table header, using the major and minor ids followed
 * by the first two bytes of the version array.
 */
using Serial.Data.Dsg;
using Util.Versioning;

namespace Serial.Data.Structs
{
    /// <summary>
    /// Extensions to the ProductDescrTableV01 class
    /// </summary>
    public static class FwInfoExt
    {
        public static JTSoftwareVersion SoftwareVersion(this ProductDescrTableV01 table) =>
            new JTSoftwareVersion(
                table.header.sw_major_id,
                table.header.sw_minor_id,
                table.header.sw_version[0],
                table.header.sw_version[1]);
    }
}
