#pragma warning disable CS8981
namespace ELROLIA.Common.Dsg.Generated._main;

/// <summary>
/// SIMPLE_CAN_CTRL_PKT_TYPE control command types
/// </summary>
public enum SIMPLE_CAN_CTRL_PKT_TYPE : byte
{
        /// <summary>
        /// Only SYNC exists, so any other byte is not a known control type.
        /// </summary>
        SYNC = 0
}
