/*
 * Repeatable assembly attribute pairing a type name string with a field name. Both arguments are
 * checked for null in order, type first, so when both are null the exception names type.
 */
using System;

namespace elrolia.Util.Annotations
{
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class RazorInjectionAttribute : Attribute
    {
        public RazorInjectionAttribute([NotNull] string type, [NotNull] string fieldName)
        {
            if (type == null) { throw new ArgumentNullException("type", "[NullGuard] type is null."); }
            if (fieldName == null) { throw new ArgumentNullException("fieldName", "[NullGuard] fieldName is null."); }

            this.Type = type;
            this.FieldName = fieldName;
        }

        [NotNull] public string Type { get; }
        [NotNull] public string FieldName { get; }
    }
}
