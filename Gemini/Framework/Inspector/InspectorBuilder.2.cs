/*
 * Fluent builder that collects editors for chosen properties of one object. The constructor wraps
 * every property TypeDescriptor reports, with no filtering, in a BoundPropertyDescriptor keyed by
 * name. WithPropertyEditor and WithListEditor look properties up by that key and append editors in
 * call order, which is the order GetInspectorMembers returns them.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Gemini.Framework.Inspector.Conventions;
using JetBrains.Annotations;
using Util;
using Util.Inspection;
using Gemini.Framework.Inspector.Inspectors;

namespace Gemini.Framework.Inspector
{
    [UsedImplicitly]
    public class InspectorBuilder : IInspectable
    {
        private readonly Dictionary<string, BoundPropertyDescriptor> _properties;
        private readonly List<IEditor> _editors;

        public InspectorBuilder(object theObject)
        {
            Guard.NotNull(theObject, nameof(theObject));

            _editors = new List<IEditor>();

            // ToDictionary throws ArgumentException if two properties share a name.
            _properties = TypeDescriptor.GetProperties(theObject)
                .Cast<PropertyDescriptor>()
                .ToDictionary(p => p.Name, p => new BoundPropertyDescriptor(p, theObject));
        }

        public IEnumerable<IInspectorMember> GetInspectorMembers() => Editors;

        public IEnumerable<IEditor> Editors
        {
            get => _editors;
        }
        
        public InspectorBuilder WithPropertyEditor(string propertyName)
        {
            Guard.NotNull(propertyName, nameof(propertyName));

            // An unknown name throws KeyNotFoundException; a property with no default editor is
            // skipped silently and the builder is still returned for chaining.
            var editor = DefaultEditors.GetDefaultEditor(_properties[propertyName]);
            if (editor != null)
                _editors.Add(editor);
            return this;
        }

        public InspectorBuilder WithListEditor<T>(string propertyName, IEnumerable<ListEditorItem> listItems)
        {
            Guard.NotNull(propertyName, nameof(propertyName));
            Guard.NotNull(listItems, nameof(listItems));

            var model = new ListEditorViewModel<T>(_properties[propertyName]);
            // The given items are appended in order after any items the model already holds.
            model.Items.AddRange(listItems);
            _editors.Add(model);
            return this;
        }
    }
}
