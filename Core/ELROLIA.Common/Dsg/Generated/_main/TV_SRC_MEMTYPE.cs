#pragma warning disable CS8981
namespace ELROLIA.Common.Dsg.Generated._main;

/// <summary>
/// TV_SRC_MEMTYPE What type of memory will a remote node use as a source?
/// </summary>
public enum TV_SRC_MEMTYPE : byte
{
    /// <summary>
    /// Implicit values 0 to 10. Adding a member anywhere but the end renumbers the later ones.
    /// </summary>
    STD_MEM,
    C2C_RX_PREV,
    C2C_TX_CURRENT,
    RAW_IO_ADC,
    RAW_INP_V,
    RAW_IOFAST,
    INP_V_FILT,
    RAW_SIO_CURRENT,
    RAW_SIOPWR_V,
    RAW_RLY_STAT,
    OUTPUT_DRV,
}
