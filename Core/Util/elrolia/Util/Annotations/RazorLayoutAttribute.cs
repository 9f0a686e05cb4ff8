using System;

namespace elrolia.Util.Annotations
{
    /// <summary>
    /// Marker only; carries no data.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class RazorLayoutAttribute : Attribute {}
}
