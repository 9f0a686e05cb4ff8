/*
 * Returns the first attribute of the requested type, subtypes included, from a
 * PropertyDescriptor's attribute collection, or null when none matches; BoundPropertyDescriptor
 * and the Inspection filter use it for attribute checks.
 */
using System;
using System.ComponentModel;
using System.Linq;
using JetBrains.Annotations;
using Util;

namespace Gemini.Framework.Inspector
{
    [UsedImplicitly]
    public static class PropertyDescriptorExtensions
    {
        public static TAttribute? GetAttribute<TAttribute>(this PropertyDescriptor pd)
            where TAttribute : Attribute
        {
            Guard.NotNull(pd, nameof(pd));

            return pd.Attributes.OfType<TAttribute>().FirstOrDefault();
        }
    }
}
