// ReSharper disable InconsistentNaming
namespace Protos.GarviZa;

/// <summary>
/// Lists six boolean functions as a protobuf enum, and each OriginalName attribute ties a member to
/// its name in the proto definition.
/// </summary>
public enum BooleanFunctionType
{
    /// <summary>
    /// And holds value 0, the proto3 default, so a message that leaves this field unset reads as
    /// And.
    /// </summary>
    [global::Google.Protobuf.Reflection.OriginalName("BOOLEAN_FUNCTION_TYPE_AND")]
    And = 0,
    [global::Google.Protobuf.Reflection.OriginalName("BOOLEAN_FUNCTION_TYPE_NAND")]
    Nand = 1,
    [global::Google.Protobuf.Reflection.OriginalName("BOOLEAN_FUNCTION_TYPE_OR")]
    Or = 2,
    [global::Google.Protobuf.Reflection.OriginalName("BOOLEAN_FUNCTION_TYPE_NOR")]
    Nor = 3,
    [global::Google.Protobuf.Reflection.OriginalName("BOOLEAN_FUNCTION_TYPE_XOR")]
    Xor = 4,
    [global::Google.Protobuf.Reflection.OriginalName("BOOLEAN_FUNCTION_TYPE_XNOR")]
    Xnor = 5
}
