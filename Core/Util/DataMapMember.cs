using NullGuard;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Util;

/// <summary>
/// A member of a data map. Can be either a <see cref="DataMapValue"/>  or a <see cref="DataMapStruct"/> 
/// </summary>
public abstract class DataMapMember
{
    public DataMapStruct? Parent { get; }
    public DataMapMemberType Type { get; }
    public bool IsStruct => Type is DataMapMemberType.Struct;
    public string Name { get; }
    public int TotalSize { get; }

    public List<int>? Array { get; }
    public bool IsArray => Array != null;
    protected int RelativeAddress { get; }
    public int AbsoluteAddress
    {
        get
        {
            var selfAddress = RelativeAddress;
            var parentAddress = Parent?.AbsoluteAddress;
            // `??` binds looser than `+`, so a member without a parent gets 0 rather than its own
            // offset. Otherwise offsets add up the chain: a value at 4 in a struct at 8 under the
            // root is at 12.
            return selfAddress + parentAddress ?? 0;
        }
    }

    protected DataMapMember([NullGuard(ValidationFlags.None)]DataMapStruct? parent, [NullGuard(ValidationFlags.Arguments)] string name, int relativeAddress, int totalSize, DataMapMemberType type, List<int>? array)
    {
        Parent = parent;
        Name = name;
        RelativeAddress = relativeAddress;
        TotalSize = totalSize;
        Type = type;
        Array = array;
    }

    /// <summary>
    /// Clones this member and reparents it using the specified parent. 
    /// Useful when parsing/building large generic structs over and over again.
    /// </summary>
    public abstract DataMapMember CloneWithNewParent([NullGuard(ValidationFlags.None)] DataMapStruct? newParent);

    /// <summary>
    /// The JSON representation of this data-map member.
    /// </summary>
    public abstract JToken ToJson();

    /// <summary>
    /// The text form is the member's JSON, so it follows each subclass's ToJson.
    /// </summary>
    public override string ToString()
    {
        return ToJson()
           .ToString();
    }
}
