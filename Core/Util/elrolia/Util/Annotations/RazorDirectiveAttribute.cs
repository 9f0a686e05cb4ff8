/*
 * Repeatable assembly-level attribute holding a directive string; a null directive throws
 * ArgumentNullException, so Directive is always set after construction.
 */
using System;

namespace elrolia.Util.Annotations
{
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class RazorDirectiveAttribute : Attribute
    {
        public RazorDirectiveAttribute([NotNull] string directive)
        {
            if (directive == null) { throw new ArgumentNullException("directive", "[NullGuard] directive is null."); }

            this.Directive = directive;
        }

        [NotNull] public string Directive { get; }
    }
}
