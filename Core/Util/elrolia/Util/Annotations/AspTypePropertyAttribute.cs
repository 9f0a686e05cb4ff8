/*
 * Property attribute storing one flag, fixed at construction; there is no parameterless
 * constructor, so the flag must always be given.
 */
using System;

namespace elrolia.Util.Annotations
{
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class AspTypePropertyAttribute : Attribute
    {
        public AspTypePropertyAttribute(bool createConstructorReferences)
        {
            this.CreateConstructorReferences = createConstructorReferences;
        }

        public bool CreateConstructorReferences { get; }
    }
}
