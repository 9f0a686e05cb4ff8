/*
 * Static helpers that enumerate an object's properties through TypeDescriptor and wrap each one in
 * a BoundPropertyDescriptor bound to that object. The default filter keeps browsable, writable
 * properties without InspectorIgnoreAttribute, and the filtered wrappers are ordered by
 * InspectorSortOrder. GetPropertyDescriptorsDefaultEditors passes each wrapper to
 * DefaultEditors.GetDefaultEditor and drops those that yield no editor.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using JetBrains.Annotations;
using Util;
using Util.Inspection;
using Util.Inspection.Attributes;

namespace Gemini.Framework.Inspector
{
    [UsedImplicitly]
    public static class Inspection
    {
        public static IEnumerable<IEditor> GetPropertyDescriptorsDefaultEditors(object obj)
        {
            Guard.NotNull(obj, nameof(obj));

            // The Select is deferred, so each enumeration of the result calls GetDefaultEditor
            // again for every wrapper.
            var result = GetPropertyDescriptors(obj)
                .Select(Conventions.DefaultEditors.GetDefaultEditor)
                .Where(e => e != null);
            return result;
        }

        public static BoundPropertyDescriptor GetPropertyDescriptor([NotNull] object obj, [NotNull] string propertyName)
        {
            Guard.NotNull(obj, nameof(obj));
            Guard.NotNull(propertyName, nameof(propertyName));

            var pd = TypeDescriptor.GetProperties(obj)
                .Cast<PropertyDescriptor>()
                .Single(p => p.Name == propertyName);

            var result = new BoundPropertyDescriptor(pd, obj);
            return result;
        }

        public static IEnumerable<BoundPropertyDescriptor> GetPropertyDescriptors(object obj)
        {
            Guard.NotNull(obj, nameof(obj));

            var result = GetPropertyDescriptors(obj, prop =>
                prop.IsBrowsable
                && prop.GetAttribute<InspectorIgnoreAttribute>() == null
                && !prop.IsReadOnly);
            return result;
        }

        public static IEnumerable<BoundPropertyDescriptor> GetPropertyDescriptors(object obj,
            Func<PropertyDescriptor, bool> propertyFilter)
        {
            Guard.NotNull(obj, nameof(obj));
            Guard.NotNull(propertyFilter, nameof(propertyFilter));

            var result = TypeDescriptor.GetProperties(obj)
                .Cast<PropertyDescriptor>()
                .Where(propertyFilter)
                .Reverse()
                .Select(p => new BoundPropertyDescriptor(p, obj))
                .OrderBy(pd => pd.InspectorSortOrder)
                .ToList();
            return result;
        }
    }
}
