/*
 * Builds the property lists and default editors the inspector shows for an arbitrary object, using
 * System.ComponentModel's TypeDescriptor rather than direct reflection.
 * GetPropertyDescriptorsDefaultEditors runs the default-filtered, sorted descriptor list through
 * DefaultEditors.GetDefaultEditor, while GetDefaultEditor goes through GetPropertyDescriptor to
 * find one property by name. Each BoundPropertyDescriptor pairs a PropertyDescriptor with the
 * inspected object. The class keeps no state, so each call queries TypeDescriptor afresh. Null
 * objects, names or filters are rejected with ArgumentNullException.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Gemini.Framework.Inspector.Conventions;
using Util.Inspection;
using Util.Inspection.Attributes;

namespace Gemini.Framework.Inspector
{
    public static class Inspection
    {
        /// <summary>
        /// Properties with no default editor are dropped, so the result can be shorter than the
        /// descriptor list. Select and Where are deferred, so every enumeration of the result calls
        /// GetDefaultEditor again for each property.
        /// </summary>
        public static IEnumerable<IEditor?> GetPropertyDescriptorsDefaultEditors(object? obj)
        {
            if (obj == null)
                throw new ArgumentNullException("obj", "[NullGuard] obj is null.");

            return GetPropertyDescriptors(obj)
                       .Select(DefaultEditors.GetDefaultEditor)
                       .Where(e => e is { }) ?? throw new InvalidOperationException("[NullGuard] Return value of method 'System.Collections.Generic.IEnumerable`1<Util.Inspection.IEditor> Gemini.Framework.Inspector.Inspection::GetPropertyDescriptorsDefaultEditors(System.Object)' is null.");
        }


        /// <summary>
        ///   Gets the default editor for the specified ECS component.
        /// </summary>
        /// <param name = "obj">A C# object.</param>
        /// <param name = "propertyName">Default editor for this property.</param>
        /// <returns>An editor instance that can edit the specified property.</returns>
        public static IEditor? GetDefaultEditor(object? obj, string? propertyName)
        {
            if (obj == null)
                throw new ArgumentNullException("obj", "[NullGuard] obj is null.");
            if (propertyName == null)
                throw new ArgumentNullException("propertyName", "[NullGuard] propertyName is null.");

            // GetPropertyDescriptor throws InvalidOperationException if no property, or more than
            // one, has this name. The editor is looked up only after a match, and a null editor
            // becomes the ArgumentException below.
            var editor = DefaultEditors.GetDefaultEditor(GetPropertyDescriptor(obj, propertyName));
            if ( editor is null ) 
                throw new ArgumentException("Default editor for property " + propertyName + " not found");

            return editor ?? throw new InvalidOperationException("[NullGuard] Return value of method 'Util.Inspection.IEditor Gemini.Framework.Inspector.Inspection::GetDefaultEditor(System.Object,System.String)' is null.");
        }

        /// <summary>
        ///   Gets the property descriptor for the specified ECS component by property name.
        /// </summary>
        /// <param name = "obj">A C# object.</param>
        public static BoundPropertyDescriptor GetPropertyDescriptor(object obj, string propertyName)
        {
            if (obj == null)
                throw new ArgumentNullException("obj", "[NullGuard] obj is null.");
            if (propertyName == null)
                throw new ArgumentNullException("propertyName", "[NullGuard] propertyName is null.");

            // Single compares names with ordinal, case-sensitive equality, so asking for "width"
            // on a property named Width throws InvalidOperationException. No filter is applied
            // here, so unlike GetPropertyDescriptors this also finds read-only, non-browsable or
            // InspectorIgnore-marked properties.
            return new BoundPropertyDescriptor(TypeDescriptor
                                                  .GetProperties(obj)
                                                  .Cast<PropertyDescriptor>()
                                                  .Single(p => p.Name == propertyName), obj) ?? throw new InvalidOperationException("[NullGuard] Return value of method 'Gemini.Framework.Inspector.BoundPropertyDescriptor Gemini.Framework.Inspector.Inspection::GetPropertyDescriptor(System.Object,System.String)' is null.");
        }

        /// <summary>
        ///   Query all PropertyDescriptors via System.ComponentModel.
        /// </summary>
        /// <param name = "obj">The object being inspected.</param>
        /// <returns>List of properties on specified object, sorted by InspectorSortOrder.</returns>
        public static IEnumerable<BoundPropertyDescriptor> GetPropertyDescriptors(object? obj)
        {
            if (obj == null)
                throw new ArgumentNullException("obj", "[NullGuard] obj is null.");

            // Keeps only properties that are browsable, not marked InspectorIgnore and writable. A
            // getter-only property counts as read-only and gets no editor.
            bool DefaultPropertyFilter(PropertyDescriptor prop)
            {
                // can use custom inspector or attributes to filter fields if needed
                return prop.IsBrowsable
                       && prop.GetAttribute<InspectorIgnoreAttribute>() == null
                       && !prop.IsReadOnly;
            }

            return GetPropertyDescriptors(obj, DefaultPropertyFilter) ?? throw new InvalidOperationException("[NullGuard] Return value of method 'System.Collections.Generic.IEnumerable`1<Gemini.Framework.Inspector.BoundPropertyDescriptor> Gemini.Framework.Inspector.Inspection::GetPropertyDescriptors(System.Object)' is null.");
        }

        public static IEnumerable<BoundPropertyDescriptor> GetPropertyDescriptors(object? obj, Func<PropertyDescriptor, bool>? propertyFilter)
        {
            if (obj == null)
                throw new ArgumentNullException("obj", "[NullGuard] obj is null.");
            if (propertyFilter == null)
                throw new ArgumentNullException("propertyFilter", "[NullGuard] propertyFilter is null.");

            // The filtered list is reversed before a stable OrderBy, so properties with equal
            // InspectorSortOrder come out in reverse TypeDescriptor order. For example, A, B and C
            // all at the same order yield C, B, A. ToList makes the sort run once, so callers can
            // enumerate the result repeatedly.
            return TypeDescriptor
                       .GetProperties(obj)
                       .Cast<PropertyDescriptor>()
                       .Where(propertyFilter)
                       .Reverse()
                       .Select(p => new BoundPropertyDescriptor(p, obj))
                       .OrderBy(pd => pd.InspectorSortOrder)
                       .ToList() ?? throw new InvalidOperationException("[NullGuard] Return value of method 'System.Collections.Generic.IEnumerable`1<Gemini.Framework.Inspector.BoundPropertyDescriptor> Gemini.Framework.Inspector.Inspection::GetPropertyDescriptors(System.Object,System.Func`2<System.ComponentModel.PropertyDescriptor,System.Boolean>)' is null.");
        }
    }
}
