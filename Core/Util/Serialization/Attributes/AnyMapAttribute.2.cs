/*
 * Tags a class with a Guid parsed from text and an optional source type; subclasses do not inherit
 * the tag.
 */
using System;
using NullGuard;

namespace Util.Serialization.Attributes {
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public class AnyMapAttribute : Attribute {
        public Guid Guid { get; }

        [AllowNull]
        public Type SrcType { get; }

        public AnyMapAttribute(string guid, Type type) {
            Guid = Guid.Parse(guid);
            SrcType = type;
        }

        /// <summary>
        /// SrcType stays null here.
        /// </summary>
        public AnyMapAttribute(string guid) {
            Guid = Guid.Parse(guid);
        }
    }
}
