/*
 * Repeatable assembly attribute naming one namespace; the constructor throws ArgumentNullException
 * for a null name, which keeps Name non-null.
 */
using System;

namespace elrolia.Util.Annotations
{
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class RazorImportNamespaceAttribute : Attribute
    {
        public RazorImportNamespaceAttribute([NotNull] string name)
        {
            if (name == null) { throw new ArgumentNullException("name", "[NullGuard] name is null."); }

            this.Name = name;
        }

        [NotNull] public string Name { get; }
    }
}
