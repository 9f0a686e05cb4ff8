/*
 * Describes a struct node in a data map tree: an ordered list of child members plus a lookup by
 * name, filled once and then frozen. HasMember and GetMember search depth-first through nested
 * structs, while the dictionary members see direct children only. Cloning rebuilds the whole
 * subtree under a new parent, and ToJson emits the struct with its children's JSON in order.
 */
using System.Collections;
using System.Diagnostics.CodeAnalysis;
using Newtonsoft.Json.Linq;
using Util;

#pragma warning disable 8618

namespace Util;

public class DataMapStruct : DataMapMember, IReadOnlyDictionary<string, DataMapMember>
{
    readonly Dictionary<string, DataMapMember> _childrenDict;
    readonly List<DataMapMember> _children;

    /// <summary>
    /// Returns a copy, so callers cannot change the child list.
    /// </summary>
    public List<DataMapMember> Children => _children.ToList();
    bool Frozen { get; set; }

    public DataMapStruct(DataMapStruct parent, string name, int relativeAddress, int totalSize, List<int> array) : base(parent, name, relativeAddress, totalSize, DataMapMemberType.Struct, array)
    {
        _childrenDict = new Dictionary<string, DataMapMember>();
        _children = new List<DataMapMember>();
    }

    #nullable disable

    public void AddChildren(List<DataMapMember> children)
    {
        // Children can be added in one call only; a second call, or an empty list, throws.
        if (Frozen) throw new InvalidOperationException();
        if (!children.Any()) throw new ArgumentException();
        foreach (var child in children)
        {
            AddChild(child);
        }
        Frozen = true;
    }

    void AddChild(DataMapMember child)
    {
        if (child.Parent != this) throw new ArgumentException("Parent of child must be this.");
        _children.Add(child);
        // A duplicate name replaces the earlier dictionary entry, while the list keeps both;
        // GetMember returns the first in list order.
        _childrenDict[child.Name] = child;
    }

    public bool HasMember(string name)
    {
        foreach (var child in Children)
        {
            if (child.Name == name) return true;
            // Each child's own name is checked before its subtree, and an earlier sibling's
            // subtree is searched before later siblings.
            if (child is DataMapStruct structChild && structChild.HasMember(name)) return true;
        }

        return false;
    }

    public DataMapMember GetMember(string name)
    {
        foreach (var child in Children)
        {
            if (child.Name == name) return child;
            if (child is DataMapStruct structChild && structChild.HasMember(name)) return structChild.GetMember(name);
        }

        throw new ArgumentException("No member with name " + name + ".");
    }

    public override DataMapMember CloneWithNewParent(DataMapStruct newParent)
    {
        var newStruct = new DataMapStruct(newParent, Name, RelativeAddress, TotalSize, Array);
        var children = new List<DataMapMember>();
        foreach (var child in Children)
        {
            children.Add(child.CloneWithNewParent(newStruct));
        }
        // A struct with no children cannot be cloned, since AddChildren rejects an empty list.
        newStruct.AddChildren(children);
        return newStruct;
    }

    public override JToken ToJson()

    {
        var obj = new JObject
        {
            ["totSize"] = TotalSize,
            ["name"] = Name,
            ["typ"] = Type.ToString().ToLower(),
            ["unit"] = null,
            ["enum"] = null,
            ["bitdef"] = null,
            ["array"] = Array == null ? null : new JArray(Array),
        };
        var items = new JArray();
        // Children serialize recursively, in list order, into "items".
        foreach (var me in Children.Select(x => (JToken)x.ToJson()))
        {
            items.Add(me);
        }
        obj["items"] = items;
        return obj;
    }

    /// <summary>
    /// Direct children only; a missing key throws KeyNotFoundException.
    /// </summary>
    public DataMapMember this[string key] => _childrenDict[key];
    public IEnumerable<string> Keys => _childrenDict.Keys;
    public IEnumerable<DataMapMember> Values => _childrenDict.Values;
    public bool ContainsKey(string key) => _childrenDict.ContainsKey(key);

    public bool TryGetValue(string key, [NotNullWhen(true)] out DataMapMember value) => _childrenDict.TryGetValue(key, out value);

    public IEnumerator<KeyValuePair<string, DataMapMember>> GetEnumerator() => _childrenDict.GetEnumerator();
    IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    public int Count => _childrenDict.Count;
}
