using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Gemini.Framework.Inspector.Conventions;
using Gemini.Framework.Inspector.Inspectors;
using Util.Inspection;

namespace Gemini.Framework.Inspector
{
    /// <summary>
    ///   Fluent api for defining how inspectors are built.
    /// </summary>
    public class InspectorBuilder : IInspectable
    {
        /// <summary>
        ///   Stores all inspected properties.
        /// </summary>
        private readonly Dictionary<string, BoundPropertyDescriptor> _properties;

        /// <summary>
        ///   All inspectors that will be used to edit the specified component.
        /// </summary>
        private readonly List<IEditor?> _editors;

        #region Fluent API

        /// <summary>
        ///   Returns all inspectors that will be used to edit the specified component.
        /// </summary>
        /// <returns>All inspectors that will be used to edit the specified component.</returns>
        public IEnumerable<IInspectorMember> GetInspectorMembers()
        {
            // Editors holds only what the fluent calls added; properties never named get no
            // editor.
            return Editors ?? throw new InvalidOperationException("[NullGuard] Return value of method 'System.Collections.Generic.IEnumerable`1<Util.Inspection.IInspectorMember> Gemini.Framework.Inspector.InspectorBuilder::GetInspectorMembers()' is null.");
        }

        /// <summary>
        ///   Gets all inspectors that will be used to edit the specified component.
        /// </summary>
        public IEnumerable<IEditor?> Editors => _editors ?? throw new InvalidOperationException("[NullGuard] Return value of property 'System.Collections.Generic.IEnumerable`1<Util.Inspection.IEditor> Gemini.Framework.Inspector.InspectorBuilder::Editors()' is null.");

        #endregion

        /// <summary>
        ///   Creates a new instance of an inspector builder.
        /// </summary>
        public InspectorBuilder(object? theObject)
        {
            if (theObject == null)
                throw new ArgumentNullException("theObject", "[NullGuard] theObject is null.");

            _editors = new List<IEditor?>();
            // Every property is indexed here, including hidden and read-only ones, so the fluent
            // methods can target any of them by name.
            _properties = TypeDescriptor
                          .GetProperties(theObject)
                          .Cast<PropertyDescriptor>()
                          .ToDictionary(p => p.Name, p => new BoundPropertyDescriptor(p, theObject));
        }

        /// <summary>
        ///   Specifies that a property editor should be used.
        /// </summary>
        /// <param name = "propertyName">The name of the property for which the editor should be applied.</param>
        /// <returns>Returns the current Inspector Builder to allow fluent composition.</returns>
        public InspectorBuilder WithPropertyEditor(string? propertyName)
        {
            if (propertyName == null)
                throw new ArgumentNullException("propertyName", "[NullGuard] propertyName is null.");

            // The indexer throws KeyNotFoundException for a name the object does not have.
            var editorViewModel = DefaultEditors.GetDefaultEditor(_properties[propertyName]);
            // A property with no default editor is skipped quietly, unlike
            // Inspection.GetDefaultEditor, which throws.
            if (editorViewModel == null)
                return this ?? throw new InvalidOperationException("[NullGuard] Return value of method 'Gemini.Framework.Inspector.InspectorBuilder Gemini.Framework.Inspector.InspectorBuilder::WithPropertyEditor(System.String)' is null.");
            _editors.Add(editorViewModel);

            return this ?? throw new InvalidOperationException("[NullGuard] Return value of method 'Gemini.Framework.Inspector.InspectorBuilder Gemini.Framework.Inspector.InspectorBuilder::WithPropertyEditor(System.String)' is null.");
        }

        /// <summary>
        ///   Specifies that a list property should be used.
        /// </summary>
        /// <typeparam name = "T">The data type of the value.</typeparam>
        /// <param name = "propertyName">The name of the property for which the editor should be applied.</param>
        /// <param name = "listItems">The data for the list.</param>
        /// <returns>Returns the current Inspector Builder to allow fluent composition.</returns>
        public InspectorBuilder WithListEditor<T>(string? propertyName, IEnumerable<ListEditorItem>? listItems)
        {
            if (propertyName == null)
                throw new ArgumentNullException("propertyName", "[NullGuard] propertyName is null.");
            if (listItems == null)
                throw new ArgumentNullException("listItems", "[NullGuard] listItems is null.");

            var editorViewModel = new ListEditorViewModel<T>(_properties[propertyName]);
            // The items are copied once; this overload has no way to reload them on refresh.
            editorViewModel.Items.AddRange(listItems);

            _editors.Add(editorViewModel);

            return this ?? throw new InvalidOperationException("[NullGuard] Return value of method 'Gemini.Framework.Inspector.InspectorBuilder Gemini.Framework.Inspector.InspectorBuilder::WithListEditor(System.String,System.Collections.Generic.IEnumerable`1<Gemini.Framework.Inspector.Inspectors.ListEditorItem>)' is null.");
        }

        /// <summary>
        ///   Specifies that a list property should be used.
        /// </summary>
        /// <typeparam name = "T">The data type of the value.</typeparam>
        /// <param name = "propertyName">The name of the property for which the editor should be applied.</param>
        /// <param name = "loadItems">Method to be called when refreshing the editor.</param>
        /// <returns>Returns the current Inspector Builder to allow fluent composition.</returns>
        public InspectorBuilder WithListEditor<T>(string? propertyName, Func<IEnumerable<ListEditorItem>>? loadItems)
        {
            if (propertyName == null)
                throw new ArgumentNullException("propertyName", "[NullGuard] propertyName is null.");
            if (loadItems == null)
                throw new ArgumentNullException("loadItems", "[NullGuard] loadItems is null.");

            // LoadItems is stored so the editor can call it again on refresh.
            var editorViewModel = new ListEditorViewModel<T>(_properties[propertyName])
            {
                LoadItems = loadItems
            };

            // loadItems runs once right away so the list is filled before the first display.
            editorViewModel.Items.AddRange(loadItems());

            _editors.Add(editorViewModel);

            return this ?? throw new InvalidOperationException("[NullGuard] Return value of method 'Gemini.Framework.Inspector.InspectorBuilder Gemini.Framework.Inspector.InspectorBuilder::WithListEditor(System.String,System.Func`1<System.Collections.Generic.IEnumerable`1<Gemini.Framework.Inspector.Inspectors.ListEditorItem>>)' is null.");
        }
    }
}
