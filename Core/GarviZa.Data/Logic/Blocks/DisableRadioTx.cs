/*
 * Declares an unsafe logic output block with one unnamed unsafe input, which is flagged as an
 * error if it is not connected.
 */
using System.Diagnostics.CodeAnalysis;
using Util.Serialization.Attributes;

namespace GarviZa.Data.Logic.Blocks;

[AnyMap("e86e2475-8607-4f64-839b-2943a4e7a4f6")]
public class DisableRadioTx: UnsafeLogicBlock, ILogicOutput
{
    public DisableRadioTx()
    {
        AddInput(string.Empty, 0, NoConnectionValidation.Error, Safeness.Unsafe);
    }
}
