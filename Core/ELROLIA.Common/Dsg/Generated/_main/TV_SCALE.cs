#pragma warning disable CS8981
namespace ELROLIA.Common.Dsg.Generated._main;

/// <summary>
/// TV_SCALE Helpers for ease of text formatting
/// </summary>
public enum TV_SCALE : byte
{
        /// <summary>
        /// Starts at 1, so zero is no named scale.
        /// </summary>
        PCB018H = 1,
        PCB018K = 2,
}
