/*
 * Repeatable class attribute carrying one attribute name string; the constructor throws
 * ArgumentNullException on null, so Attribute is never null, though it may be empty.
 */
using System;

namespace elrolia.Util.Annotations
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class AspRequiredAttributeAttribute : Attribute
    {
        public AspRequiredAttributeAttribute([NotNull] string attribute)
        {
            if (attribute == null) { throw new ArgumentNullException("attribute", "[NullGuard] attribute is null."); }

            this.Attribute = attribute;
        }

        [NotNull] public string Attribute { get; }
    }
}
