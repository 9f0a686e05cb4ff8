/*
 * Decodes the data of a product-info reply packet into a ProdData structure and derives the
 * device's software version, software id and serial number from it. The constructor does this
 * once, and the properties only return the stored values. DataExt builds the version from the two
 * id fields and the first two bytes of sw_version.
 */
using Util;
using Util.Versioning;

namespace Serial.V06;

public class ProdInfo
{
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private readonly Data.Dsg.ProdData _pdRaw;

    public JTSoftwareId Id { get; }
    public JTSoftwareVersion SoftwareVersion { get; }
    public SerialNumber SerialNumber { get; }

    public Data.Dsg.ProdData PDRaw
    {
        get => _pdRaw ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Serial.Data.Dsg.ProdData Serial.V06.ProdInfo::PDRaw()'"
            + " is null.");
    }

    /// <summary>
    /// The version must be derived before Id, because Id is read from it. The serial number is
    /// converted from the raw serial_number field.
    /// </summary>
    public ProdInfo(SerialPacket prodInfoReply)
    {
        if (prodInfoReply == null) throw new ArgumentNullException("prodInfoReply", "[NullGuard] prodInfoReply is null.");
        _prodDataInner = new(prodInfoReply.Data);
        SoftwareVersion = DataExt.SoftwareVersion(ProdDataInner);
        Id = SoftwareVersion.ID;
        SerialNumber = SerialNumber.FromActual(ProdDataInner.serial_number);

        _pdRaw = new(prodInfoReply.Data);
    }

    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private readonly Data.Dsg.ProdData _prodDataInner;

    public Data.Dsg.ProdData ProdDataInner
    {
        get => _prodDataInner ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Serial.Data.Dsg.ProdData Serial.V06.ProdInfo::ProdDataInner()'"
            + " is null.");
    }
}

public static class DataExt
{
    /// <summary>
    /// sw_version must hold at least two bytes: byte 0 is the major version and byte 1 the minor
    /// version. For example, bytes 3 and 7 give version 3.7.
    /// </summary>
    public static JTSoftwareVersion SoftwareVersion(this Data.Dsg.ProdData data)
    {
        if (data == null) throw new ArgumentNullException("data", "[NullGuard] data is null.");
        var ver = data.sw_version;
        return new(id1: data.sw_id1, id2: data.sw_id2, majorVersion: ver[0], minorVersion: ver[1]);
    }
}
