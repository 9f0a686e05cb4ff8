/*
 * 16-bit flash chip type, where zero, the default, is UNKNOWN.
 */
#pragma warning disable CS8981
namespace ELROLIA.Common.Dsg.Generated._main;

public enum XFLASH_TYPE : ushort
{
    UNKNOWN = 0,
    GD25Q64C = 1
}
