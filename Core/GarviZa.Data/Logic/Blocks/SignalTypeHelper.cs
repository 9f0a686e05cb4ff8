/*
 * Groups IO signal types into the sets used for pin on and off signals and for pulse checks, and
 * maps signal types to SSPLOG signal names. Each property builds a new collection on every access.
 */
using Protos.GarviZa;

namespace GarviZa.Data.Logic.Blocks;

public static partial class SignalTypeHelper
{
    public static IEnumerable<IoSignalType> Vdc => [IoSignalType.Vdc];
    public static IEnumerable<IoSignalType> Zero => [IoSignalType.Ssplog0];
    /// <summary>
    /// Only the Supply and Source pulse types and their 2 to 4 variants count; plain Supply, Source
    /// and Vdc do not.
    /// </summary>
    public static bool IsPulseType(IoSignalType s) => PulseTypes.Contains(s);
    public static IEnumerable<IoSignalType> PulseTypes => [IoSignalType.SupplyPulse, IoSignalType.SourcePulse, IoSignalType.Supply2, IoSignalType.Source2, IoSignalType.Supply3, IoSignalType.Source3, IoSignalType.Supply4, IoSignalType.Source4];
    /// <summary>
    /// On-side types are the Supply variants and off-side types the matching Source variants.
    /// </summary>
    public static IEnumerable<IoSignalType> InputSignalTypesOn => [IoSignalType.Supply, IoSignalType.SupplyPulse, IoSignalType.Supply2, IoSignalType.Supply3, IoSignalType.Supply4];
    public static IEnumerable<IoSignalType> InputSignalTypesOff => [IoSignalType.Source, IoSignalType.SourcePulse, IoSignalType.Source2, IoSignalType.Source3, IoSignalType.Source4];

    /// <summary>
    /// Vdc and Ssplog1 both map to "PLUS"; any unlisted type, such as Supply, throws
    /// ArgumentOutOfRangeException.
    /// </summary>
    public static string ToSsplogSignalName(this IoSignalType signal) => signal switch {
        IoSignalType.Vdc => "PLUS",
        IoSignalType.Ssplog0 => "ZERO",
        IoSignalType.Ssplog1 => "PLUS",
        IoSignalType.AclkPosPulse => "A_PULSE",
        IoSignalType.BclkPosPulse => "B_PULSE",
        IoSignalType.CclkPosPulse => "C_PULSE",
        IoSignalType.DclkPosPulse => "D_PULSE",
        IoSignalType.AclkNegPulse => "nA_PULSE",
        IoSignalType.BclkNegPulse => "nB_PULSE",
        IoSignalType.CclkNegPulse => "nC_PULSE",
        IoSignalType.DclkNegPulse => "nD_PULSE",
        IoSignalType.Lcm3Pos0 => "E1_PULSE",
        IoSignalType.Lcm3Pos1 => "E2_PULSE",
        IoSignalType.Lcm3Pos2 => "E3_PULSE",
        IoSignalType.Lcm3Pos3 => "E4_PULSE",
        IoSignalType.Lcm3Neg0 => "nE1_PULSE",
        IoSignalType.Lcm3Neg1 => "nE2_PULSE",
        IoSignalType.Lcm3Neg2 => "nE3_PULSE",
        IoSignalType.Lcm3Neg3 => "nE4_PULSE",
        IoSignalType.Lcm3NegAny => "nE_PULSE",
        IoSignalType.Lcm3Any => "E_PULSE",
        _ => throw new ArgumentOutOfRangeException()
    };
}
