/*
 * Gives PropertyDescriptor typed attribute queries by filtering its Attributes collection with
 * OfType. The two methods return either the first match or all matches.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Gemini.Framework.Inspector
{
    public static class PropertyDescriptorExtensions
    {
        /// <summary>
        /// Returns null when no attribute of that type is present. With several, the first in the
        /// collection's order wins, and subclasses of TAttribute also match.
        /// </summary>
        public static TAttribute? GetAttribute<TAttribute>(this PropertyDescriptor pd)
            where TAttribute : Attribute
        {
            if (pd == null)
            {
                throw new ArgumentNullException(nameof(pd), "[NullGuard] pd is null.");
            }

            return
                pd.Attributes
                .OfType<TAttribute>()
                .FirstOrDefault();
        }

        /// <summary>
        /// The result is lazy, so the attribute collection is filtered each time it is enumerated.
        /// </summary>
        public static IEnumerable<TAttribute> GetAttributes<TAttribute>(this PropertyDescriptor pd)
            where TAttribute : Attribute
        {
            if (pd == null)
            {
                throw new ArgumentNullException(nameof(pd), "[NullGuard] pd is null.");
            }

            return
                pd.Attributes
                    .OfType<TAttribute>()
                    ?? throw new InvalidOperationException("[NullGuard] Return value of method 'System.Collections.Generic.IEnumerable`1<TAttribute> Gemini.Framework.Inspector.PropertyDescriptorExtensions::GetAttributes(System.ComponentModel.PropertyDescriptor)' is null.");
        }
    }
}
