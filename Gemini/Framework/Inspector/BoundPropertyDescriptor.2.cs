/*
 * Pairs a component-model PropertyDescriptor with one owning object so the inspector can read,
 * write and watch that property on that instance. The constructor subscribes to the descriptor's
 * value-change notifications for the owner and re-raises each one as ValueChanged, with this
 * wrapper as sender; Dispose removes that subscription, so Dispose undoes what the constructor
 * registered. The constructor also builds the editor modifier list: modifiers declared as
 * attributes, then a LocalizerModifier, then, when InspectorShowIfAttribute is present, a
 * ConditionalShowModifier watching the named sibling property on the same owner. Read-only state
 * and sort order are derived from attributes on the descriptor.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using JetBrains.Annotations;
using Util;
using Util.Inspection;
using Util.Inspection.Attributes;
using Util.Logging;

namespace Gemini.Framework.Inspector
{
    [UsedImplicitly]
    public sealed class BoundPropertyDescriptor : IEditable, IDisposable
    {
        private static readonly ILogger Log = Logging.GetLogger(MethodBase.GetCurrentMethod()!.DeclaringType!);

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly PropertyDescriptor _propertyDescriptor;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly object _propertyOwner;

        public Type Type => PropertyDescriptor.PropertyType;

        public TAttribute? GetAttribute<TAttribute>()
            where TAttribute : Attribute =>
            PropertyDescriptor.GetAttribute<TAttribute>();

        public bool HasAttribute<TAttribute>()
            where TAttribute : Attribute =>
            GetAttribute<TAttribute>() != null;

        public event EventHandler? ValueChanged;

        private readonly List<IEditorModifier> _modifiers;

        public IEnumerable<IEditorModifier> Modifiers => _modifiers;

        public IEnumerable<IValueValidator> Validators => PropertyDescriptor.Attributes.OfType<IValueValidator>();

        public string Name => PropertyDescriptor.Name;

        /// <summary>
        /// Properties without InspectorOrderAttribute get double.MaxValue, so they sort after every
        /// ordered property when Inspection orders by this value.
        /// </summary>
        public double InspectorSortOrder => GetAttribute<InspectorOrderAttribute>()?.Order ?? double.MaxValue;

        public PropertyDescriptor PropertyDescriptor => _propertyDescriptor;

        public object PropertyOwner => _propertyOwner;

        public object Owner => PropertyOwner;

        /// <summary>
        /// A writable property still counts as read-only when it carries
        /// InspectorReadOnlyAttribute.
        /// </summary>
        public bool IsReadOnly => PropertyDescriptor.IsReadOnly || HasAttribute<InspectorReadOnlyAttribute>();

        public bool IsWriteable => !IsReadOnly;

        public object Value
        {
            get => PropertyDescriptor.GetValue(PropertyOwner);
            set
            {
                // The == here compares object references, so the early return happens only when
                // the very same reference is assigned again; other values go to SetValue.
                if (value == Value)
                    return;
                PropertyDescriptor.SetValue(PropertyOwner, value);
            }
        }

        public BoundPropertyDescriptor(PropertyDescriptor propertyDescriptor, object propertyOwner)
        {
            Guard.NotNull(propertyDescriptor, nameof(propertyDescriptor));
            Guard.NotNull(propertyOwner, nameof(propertyOwner));

            _propertyDescriptor = propertyDescriptor;
            _propertyOwner = propertyOwner;

            // The owner instance must be passed again to RemoveValueChanged in Dispose to remove
            // this same handler.
            PropertyDescriptor.AddValueChanged(PropertyOwner, OnValueChanged);

            _modifiers = new List<IEditorModifier>();
            // List order is attribute modifiers first, then the localizer, then the
            // conditional-show modifier.
            _modifiers.AddRange(PropertyDescriptor.Attributes.OfType<IEditorModifier>());
            _modifiers.Add(new LocalizerModifier(PropertyDescriptor));

            var showIfAttribute = GetAttribute<InspectorShowIfAttribute>();
            if (showIfAttribute != null)
            {
                // The ShowIf property is resolved by name on the same owner;
                // Inspection.GetPropertyDescriptor throws if no property, or more than one, has
                // that name.
                _modifiers.Add(
                    new ConditionalShowModifier(Inspection.GetPropertyDescriptor(Owner, showIfAttribute.PropertyName),
                        showIfAttribute.IfValue));
            }
        }

        public void Dispose()
        {
            PropertyDescriptor.RemoveValueChanged(PropertyOwner, OnValueChanged);
        }

        private void OnValueChanged(object sender, EventArgs e)
        {
            ValueChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
