/*
 * Declares an unsafe logic output block with one unnamed unsafe input, which is reported as an
 * error when left unconnected.
 */
using System.Diagnostics.CodeAnalysis;
using Util.Serialization.Attributes;

namespace GarviZa.Data.Logic.Blocks;

[AnyMap("16770ee8-1425-4a13-949d-dbea44698b0b")]
public class DisableCanTx : UnsafeLogicBlock, ILogicOutput
{
    public DisableCanTx()
    {
        AddInput(string.Empty, 0, NoConnectionValidation.Error, Safeness.Unsafe);
    }
}
