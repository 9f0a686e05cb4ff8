/*
 * Data-free marker attribute, placeable on properties or methods only.
 */
using System;

namespace elrolia.Util.Annotations
{
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Method)]
    public sealed class AspDataFieldsAttribute : Attribute {}
}
