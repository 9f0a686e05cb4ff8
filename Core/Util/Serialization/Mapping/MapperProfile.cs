using System.Reflection;
using Util.Serialization.Attributes;
using AutoMapper.Configuration.Annotations;
using AutoMapper;
using System.Collections.Generic;
using System.Linq;
using AppDomain = System.AppDomain;
using Google.Protobuf;
using System;

namespace Util.Serialization.Mapping;

/// <summary>
/// Scans every loaded, non-dynamic assembly for classes marked with AnyMapAttribute and registers
/// maps in both directions between each class and its protobuf type.
/// </summary>
public class MapperProfile : Profile {
    public MapperProfile() {
        // Only assemblies already loaded when the profile is built are scanned, so types loaded
        // later get no map.
        IEnumerable<Type> types = AppDomain.CurrentDomain.GetAssemblies()
            .Where(asm => !asm.IsDynamic)
            .SelectMany(a => a.GetTypes());
        LoadTypes(types);
    }

    private static bool HasCustomSerializationLogic(Type srcType, Type dstType)
    {
        Type type = typeof(IOverrideMap<>).MakeGenericType(dstType);
        return srcType.GetInterfaces().Contains(type);
    }

    public void LoadTypes(IEnumerable<Type> types) {
        if (types == null) {
            throw new ArgumentNullException(nameof (types), "[NullGuard] types is null.");
        }

        // Every type is inspected, and those without AnyMapAttribute are skipped. The field check
        // runs before the null-SrcType check, so a class with no SrcType still fails if it has
        // properties to save.
        foreach ((AnyMapAttribute? anyMapAttr, Type? cls) in types.Select(t => (t.GetCustomAttribute<AnyMapAttribute>(), t))) {
            if (anyMapAttr is null) continue;

            Type? src = anyMapAttr.SrcType;

            // This will throw an error if any not-ignored property has no corresponding property in the destination.
            // This avoids hidden bugs by forcing the mapping to be explicit.
            AssertFieldsExist(cls, src);

            // This disables conversion of any.
            if (src is null) continue;

            // We enforce that all mapped IAny types are Protobuf types just to be sure.
            if (src.GetInterfaces().All(iface => iface != typeof (IMessage))) {
                throw new Exception($"The type {src} must be a protobuf type to be loaded from an SspAny.");
            }

            // If a type implments IOverrideMap, we don't need to do the mapping automatically, because it implements it manually.
            if (HasCustomSerializationLogic(cls, src)) {
                continue;
            }

            IMappingExpression modMap = CreateMap(cls, src);
            // MemberList.Source makes validation require that every member of the protobuf type is
            // covered, rather than every member of the class.
            IMappingExpression dMap = CreateMap(src, cls, MemberList.Source); // bug addressed by https://github.com/AutoMapper/AutoMapper/pull/3573

            foreach (PropertyInfo? propertyInfo in GetPropertiesThatShouldBeSaved(cls)) {
                // SourceMemberAttribute gives the counterpart's name. Without it, the protobuf
                // property must have the same name as the class property.
                string sourceName = propertyInfo.GetCustomAttribute<SourceMemberAttribute>()?.Name ?? propertyInfo.Name;
                // For fields that should be serialized in the destination too, 
                // check if it's supposed to have a different name and remap it if necessary.
                // Also map from destination to source for fields that are deserialized.
                dMap.ForMember(propertyInfo.Name, opts => opts.MapFrom(sourceName));
                modMap.ForMember(sourceName, opts => opts.MapFrom(propertyInfo.Name));
            }

            // Ignored properties are never filled from the message and are excluded from
            // validation in the other direction.
            foreach (System.Reflection.PropertyInfo propertyInfo in GetPropertiesThatShouldBeIgnored(cls)) {
                string sourceName = propertyInfo.GetCustomAttribute<SourceMemberAttribute>()?.Name ?? propertyInfo.Name;
                dMap.ForMember(propertyInfo.Name, opts => opts.Ignore());
                modMap.ForSourceMember(propertyInfo.Name, opts => opts.DoNotValidate());
            }

            // Message fields that no settable property of the class takes (fields of older schema
            // versions, values the class only reads out) are not loaded; those the class has no
            // property for at all are not saved either.
            List<string> taken = GetPropertiesThatShouldBeSaved(cls).Select(p => p.GetCustomAttribute<SourceMemberAttribute>()?.Name ?? p.Name).ToList();
            foreach (PropertyInfo field in GetPropertiesThatShouldBeSaved(src).Where(f => !taken.Contains(f.Name) && !cls.GetProperties().Any(p => p.Name == f.Name && p.CanWrite))) {
                dMap.ForSourceMember(field.Name, opts => opts.DoNotValidate());
                if (cls.GetProperties().All(p => p.Name != field.Name)) modMap.ForMember(field.Name, opts => opts.Ignore());
            }
        }
    }

    /// <summary>
    /// Throws if the class has properties to save but no destination type. It also throws if a
    /// saved property, looked up by its SourceMember name, has no saved property of that name on
    /// the destination. Only names are compared, not types.
    /// </summary>
    private void AssertFieldsExist(Type srcType, Type? dstType) {
        var srcName = srcType.Name;
        var srcProps = GetPropertiesThatShouldBeSaved(srcType);

        if (srcProps.Any() && dstType is null) {
            throw new Exception($"Type {srcType} has properties to save but no mapped type!");
        }

        var dstProps = dstType is not null ? GetPropertiesThatShouldBeSaved(dstType) : new List<PropertyInfo>();

        foreach (PropertyInfo? srcProp in srcProps) {
            var srcPropName = srcProp.GetCustomAttribute<SourceMemberAttribute>()?.Name ?? srcProp.Name;
            if (dstProps.All(p => p.Name != srcPropName)) {
                throw new Exception($"In type {srcType} property {srcProp.Name} has no corresponding field in its destination type {dstType}.");
            }
        }
    }

    /// <summary>
    /// A property is saved when it is declared directly on t, does not override a base getter, is
    /// readable, has a public setter and is not ignored. A protected or internal setter puts it in
    /// neither the saved list nor the ignored list.
    /// </summary>
    public static List<PropertyInfo> GetPropertiesThatShouldBeSaved(Type t) {
        if (t == null) {
            throw new ArgumentNullException(nameof (t), "[NullGuard] t is null.");
        }
        List<PropertyInfo> propertyInfoList = new List<PropertyInfo>();
        List<PropertyInfo> ignoredProps = GetPropertiesThatShouldBeIgnored(t);
        List<PropertyInfo> list = t.GetProperties().Where(p => !ignoredProps.Contains(p))
            .Where(p => p.DeclaringType == t && p.GetMethod?.GetBaseDefinition().DeclaringType == t)
            .ToList();
        propertyInfoList.AddRange(list.Where(p => p != null && p.CanRead && p.CanWrite && p.SetMethod!.IsPublic));
        return propertyInfoList ?? throw new InvalidOperationException("[NullGuard] Return value of method 'System.Collections.Generic.List`1<System.Reflection.PropertyInfo> Util.Serialization.Mapping.MapperProfile::GetPropertiesThatShouldBeSaved(System.Type)' is null.");
    }

    /// <summary>
    /// A property is ignored when it is declared on t and has no setter, has a private setter, or
    /// carries IgnoreAttribute. Distinct removes a property that matches more than one of these.
    /// </summary>
    public static List<PropertyInfo> GetPropertiesThatShouldBeIgnored(Type t) {
        if (t == null) {
            throw new ArgumentNullException(nameof (t), "[NullGuard] t is null.");
        }
        List<PropertyInfo> propertyInfoList = new List<PropertyInfo>();
        List<PropertyInfo> list = t.GetProperties()
            .Where(p => p.DeclaringType == t && p.GetMethod?.GetBaseDefinition().DeclaringType == t)
            .ToList();
        propertyInfoList.AddRange(list.Where(p => !p.CanWrite || p.SetMethod!.IsPrivate));
        propertyInfoList.AddRange(list.Where(p => p.GetCustomAttribute<IgnoreAttribute>() != null));
        return propertyInfoList.Distinct().ToList() ?? throw new InvalidOperationException("[NullGuard] Return value of method 'System.Collections.Generic.List`1<System.Reflection.PropertyInfo> Util.Serialization.Mapping.MapperProfile::GetPropertiesThatShouldBeIgnored(System.Type)' is null.");
    }
}
