#pragma warning disable CS8981
namespace ELROLIA.Common.Dsg.Generated._main;

/// <summary>
/// SR_IFACE Interfaces over which we can get SR or even change settings
/// </summary>
public enum SR_IFACE : byte
{
        /// <summary>
        /// NONE is zero, so an unset field reads as no interface.
        /// </summary>
        NONE = 0,
        USB = 1,
        RADIO = 2,
        CAN0 = 3,
        CAN1 = 4
}
