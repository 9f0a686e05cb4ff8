/*
 * Holds an ordered list of child members plus a name lookup of them for one struct in a data map.
 * Children are set once through AddChildren, which checks each child's parent and then freezes the
 * struct. Name lookups run over direct children through the dictionary interface, or depth-first
 * through nested structs through HasMember and GetMember.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace Util;

public class DataMapStruct : DataMapMember, IReadOnlyDictionary<string, DataMapMember>
{
    /// <summary>
    /// Keeps only the last child per name while _children keeps duplicates, so Count can be smaller
    /// than Children.Count.
    /// </summary>
    private readonly Dictionary<string, DataMapMember> _childrenDict;
    private readonly List<DataMapMember>               _children;
    /// <summary>
    /// Returns a new list on each call, so callers cannot change the stored children.
    /// </summary>
    public List<DataMapMember> Children => _children.ToList();
    private bool Frozen { get; set; }

    public DataMapStruct(DataMapStruct parent, string name, int relativeAddress, int totalSize, List<int> array)
    : base(parent, name, relativeAddress, totalSize, DataMapMemberType.Struct, array)
    {
        _childrenDict = new Dictionary<string, DataMapMember>();
        _children = new List<DataMapMember>();
    }

    public void AddChildren(List<DataMapMember> children)
    {
        // Children can be set only once; a second call throws, as does an empty list.
        if (Frozen)
            throw new InvalidOperationException();

        if (!children.Any())
            throw new ArgumentException();

        foreach (var child in children)
            AddChild(child);
        Frozen = true;
    }

    private void AddChild(DataMapMember child)
    {
        if (child.Parent != this)
            throw new ArgumentException("Parent of child must be this.");
        
        _children.Add(child);
        _childrenDict[child.Name] = child;
    }

    public bool HasMember(string name)
    {
        // Searches depth-first in child order: a child's own name is checked before searching
        // inside it, so the first match in that order wins.
        foreach (var mbr in Children)
        {
            if (mbr.Name == name)
                return true;
            if (mbr is DataMapStruct @struct && @struct.HasMember(name))
                return true;
        }

        return false;
    }
    public DataMapMember GetMember(string name)
    {
        foreach (var mbr in Children)
        {
            if (mbr.Name == name)
                return mbr;
            if (mbr is DataMapStruct @struct && @struct.HasMember(name))
                return @struct.GetMember(name);
        }

        throw new ArgumentException("No member with name " + name + ".");
    }

    public override DataMapMember CloneWithNewParent(DataMapStruct newParent)
    {
        var newInst = new DataMapStruct(
            newParent,
            Name,
           RelativeAddress,
           TotalSize,
           Array);

        // Children are cloned against the new instance so each passes AddChild's parent check; a
        // struct with no children cannot be cloned, since AddChildren rejects an empty list.
        var children = new List<DataMapMember>();
        foreach (var child in Children) 
            children.Add(child.CloneWithNewParent(newInst));
        
        newInst.AddChildren(children);
        return newInst;
    }

    /// <summary>
    /// Struct JSON carries no address, and unit, enum and bitdef are always null; items lists
    /// children in order.
    /// </summary>
    public override JToken ToJson() => new JObject
    {
        ["totSize"] = TotalSize,
        ["name"] = Name,
        ["typ"] = Type.ToString().ToLower(),
        ["unit"] = null,
        ["enum"] = null,
        ["bitdef"] = null,
        ["array"] = Array == null ? null : new JArray(Array),
        ["items"] = new JArray(Children.Select(x => x.ToJson())),
    };

    /// <summary>
    /// These dictionary members see only direct children, unlike GetMember, which also searches
    /// nested structs.
    /// </summary>
    public DataMapMember this[string key] => _childrenDict[key];
    public IEnumerable<string> Keys => _childrenDict.Keys;
    public IEnumerable<DataMapMember> Values => _childrenDict.Values;
    public bool ContainsKey(string key) => _childrenDict.ContainsKey(key);
    public bool TryGetValue(string key, out DataMapMember value) => _childrenDict.TryGetValue(key, out value);

    public IEnumerator<KeyValuePair<string, DataMapMember>> GetEnumerator() => _childrenDict.GetEnumerator();
    IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

    public int Count => _childrenDict.Count;
}
