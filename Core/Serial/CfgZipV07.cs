using System.IO;
using ELROLIA.Common.Firmware;

namespace Util.c2;

/// <summary>
/// The V07 compiled-config zip: a C3 result zip whose node entries are read as S-record images,
/// one per node and CPU. <see cref="Util.c1.CfgZipV06"/> is its V06 counterpart.
/// </summary>
public class CfgZipV07 : C3ResultZip
{
    public CfgZipV07(Stream stream) : base(stream)
    {
    }

    /// <summary>
    /// The configuration image of one node for CPU 1 or 2, as the manifest names it.
    /// </summary>
    public SrecFile GetBinary(int nodeIndex, int cpu)
    {
        using var stream = GetEntry(nodeIndex, cpu).Open();
        return new SrecFile(stream);
    }
}
