/*
 * Repeatable class attribute pairing a tag name with a control type; the constructor throws
 * ArgumentNullException if either is null, so both properties are always set.
 */
using System;

namespace elrolia.Util.Annotations
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class AspChildControlTypeAttribute : Attribute
    {
        public AspChildControlTypeAttribute([NotNull] string tagName, [NotNull] Type controlType)
        {
            if (tagName == null) { throw new ArgumentNullException("tagName", "[NullGuard] tagName is null."); }
            // The (object) cast makes this a plain reference comparison and skips the == operator
            // that Type defines.
            if ((object)controlType == null) { throw new ArgumentNullException("controlType", "[NullGuard] controlType is null."); }

            this.TagName = tagName;
            this.ControlType = controlType;
        }

        [NotNull] public string TagName { get; }
        [NotNull] public Type ControlType { get; }
    }
}
