/*
 * Builds two-way maps between classes tagged with AnyMapAttribute and their protobuf message
 * types, scanning every non-dynamic assembly in the current AppDomain. Each tagged class is first
 * checked against its message type. Each saved property is then paired with the message member of
 * the same name, or of its SourceMember name. Every other member is ignored both ways.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AutoMapper;
using System.Reflection;
using AutoMapper.Configuration.Annotations;
using Google.Protobuf;
using NullGuard;
using Any = Google.Protobuf.WellKnownTypes.Any;
using IgnoreMapAttribute = AutoMapper.IgnoreMapAttribute;
using IgnoreAttribute = AutoMapper.Configuration.Annotations.IgnoreAttribute;
using Util.Serialization.Attributes;

namespace Util.Serialization.Mapping {
    public class MapperProfile : Profile {
        public MapperProfile()
        {
            var types = AppDomain.CurrentDomain.GetAssemblies()
               .Where(asm => !asm.IsDynamic)
               .SelectMany(a => a.GetTypes());

            LoadTypes(types);
        }

        public void LoadTypes([AllowNull] IEnumerable<Type> types)
        {
            foreach ((AnyMapAttribute? protoAnyAttribute, Type? type)
               in types.Select(t => (t.GetCustomAttribute<AnyMapAttribute>(), t)))
            {
                if (protoAnyAttribute == null) continue;

                var name = type.Name;

                var protoType = protoAnyAttribute.SrcType;

                // Runs before the null check, so a tagged class with saved properties but no
                // SrcType throws, while one without any is skipped.
                AssertFieldsExist(type, protoType);

                if (protoType == null)
                    continue;

                if (protoType.GetInterfaces().All(iface => iface != typeof(IMessage)))
                    throw new Exception($"The type {protoType} must be a protobuf type to be loaded from an SspAny.");

                var rtmFwd = CreateMap(protoType, type);
                var rtmRev = CreateMap(type, protoType);

                foreach (var propertyInfo in GetPropertiesThatShouldBeSaved(type))
                {
                    // Without a SourceMember name, the class and message member names must match
                    // exactly.
                    var protoName = propertyInfo.GetCustomAttribute<SourceMemberAttribute>()?.Name ?? propertyInfo.Name;

                    rtmFwd.ForMember(propertyInfo.Name, opts => { opts.MapFrom(protoName); });

                    rtmRev.ForMember(protoName, opts => { opts.MapFrom(propertyInfo.Name); });
                }

                // Ignoring leftover members stops configuration validation from failing on message
                // fields with no class counterpart.
                rtmFwd.ForAllOtherMembers(opts => opts.Ignore());
                rtmRev.ForAllOtherMembers(opts => opts.Ignore());
            }
        }

        private void AssertFieldsExist(Type srcType, Type dstType)
        {
            var srcName = srcType.Name;

            var srcProps = GetPropertiesThatShouldBeSaved(srcType);

            if (srcProps.Any() && dstType == null)
                throw new Exception($"Type {srcType} has properties to save but no mapped type!");

            var dstProps = dstType != null ? GetPropertiesThatShouldBeSaved(dstType) : new List<PropertyInfo>();

            // Each saved property must find a saved message property under its mapped name; the
            // first one missing throws.
            foreach (var srcProp in srcProps)
            {
                var sourceName = srcProp.GetCustomAttribute<SourceMemberAttribute>()?.Name ?? srcProp.Name;
                if (dstProps.All(p => p.Name != sourceName))
                    throw new Exception($"In type {srcType} property {srcProp.Name} has no corresponding field in its destination type {dstType}.");
            }
        }

        [return: NotNull]
        public static List<PropertyInfo> GetPropertiesThatShouldBeSaved([NotNull] Type t)
        {
            // Keeps properties declared by t whose getter is first declared there, dropping
            // inherited and overriding ones and any marked to be ignored.
            var ret = new List<PropertyInfo>(t.GetProperties()
               .Where(p =>
                    p.DeclaringType == t &&
                    p.GetMethod.GetBaseDefinition().DeclaringType == t)
               .Where(p => p.GetCustomAttribute<IgnoreMapAttribute>() == null &&
                    p.GetCustomAttribute<IgnoreAttribute>() == null));

            // Writable properties count only with a public setter, read-only ones only with
            // SourceMember, so a private setter matches neither.
            var settable = ret.Where(p => p.CanRead && p.CanWrite && p.SetMethod.IsPublic);
            var gettable = ret.Where(p => p.CanRead && !p.CanWrite && p.GetCustomAttribute<SourceMemberAttribute>() != null);

            var fn = settable.Concat(gettable);

            // Unordered properties sort last, and OrderBy is stable: orders 2, none, 1 come out as
            // 1, 2, none.
            var ordered = fn.OrderBy(p =>
                p.GetCustomAttribute<MappingOrderAttribute>()?.Value ?? int.MaxValue);

            return ordered.ToList();
        }
    }
}
