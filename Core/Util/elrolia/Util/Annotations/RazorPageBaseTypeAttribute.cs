/*
 * Repeatable assembly attribute naming a base type, with an optional page name. The one-argument
 * constructor leaves PageName null, which is why PageName is marked CanBeNull.
 */
using System;

namespace elrolia.Util.Annotations
{
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class RazorPageBaseTypeAttribute : Attribute
    {
        public RazorPageBaseTypeAttribute([NotNull] string baseType)
        {
            if (baseType == null) { throw new ArgumentNullException("baseType", "[NullGuard] baseType is null."); }

            this.BaseType = baseType;
        }

        public RazorPageBaseTypeAttribute([NotNull] string baseType, string pageName)
        {
            if (baseType == null) { throw new ArgumentNullException("baseType", "[NullGuard] baseType is null."); }
            // Though pageName carries no NotNull mark, this form still rejects null; callers who
            // want no page name use the one-argument constructor.
            if (pageName == null) { throw new ArgumentNullException("pageName", "[NullGuard] pageName is null."); }

            this.BaseType = baseType;
            this.PageName = pageName;
        }

        [NotNull] public string BaseType { get; }
        [CanBeNull] public string PageName { get; }
    }
}
