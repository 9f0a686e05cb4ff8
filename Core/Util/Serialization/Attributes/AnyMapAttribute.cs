/*
 * Class attribute tying a type to a GUID and an optional source type; subclasses don't inherit it.
 */
using System;

namespace Util.Serialization.Attributes;

[AttributeUsage(AttributeTargets.Class, Inherited = false)]
public class AnyMapAttribute : Attribute {
    public Guid Guid { get; }
    public Type? SrcType { get; }

    public AnyMapAttribute(string guid, Type type) {
        if (guid is null) throw new ArgumentNullException(nameof (guid), "[NullGuard] guid is null.");
        if (type is null) throw new ArgumentNullException(nameof (type), "[NullGuard] type is null.");
        // Guid.Parse throws on malformed text, so a bad GUID fails when the attribute is read; the
        // one-argument form leaves SrcType null.
        Guid = Guid.Parse(guid);
        SrcType = type;
    }

    public AnyMapAttribute(string guid) {
        if (guid is null) throw new ArgumentNullException(nameof (guid), "[NullGuard] guid is null.");
        Guid = Guid.Parse(guid);
    }
}
