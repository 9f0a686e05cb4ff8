/*
 * Binds a PropertyDescriptor to one owning object so an inspector editor can read, write and watch
 * that property on that one instance. The constructor rejects null arguments and resolves a
 * display name through ResourceCache.Global. It also subscribes to the descriptor's change
 * notification for the owner and builds the editor modifier list. Attribute queries, validators,
 * read-only state and sort order all read the descriptor's attribute collection through
 * PropertyDescriptorExtensions. Dispose removes the change subscription made in the constructor;
 * until it is called, the handler stays registered.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using Gemini.Framework.Localization;
using ELROLIA.Common;
using Util.Inspection;
using Util.Inspection.Attributes;

namespace Gemini.Framework.Inspector
{
    public sealed class BoundPropertyDescriptor : IEditable
    {
        private static readonly Microsoft.Extensions.Logging.ILogger Log = ELROLIA.Common.Framework.Logging.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Raised whenever the bound property changes on the owner. It is relayed from the
        /// descriptor subscription made in the constructor, with this descriptor as sender and
        /// empty arguments.
        /// </summary>
        public event EventHandler? ValueChanged;

        /// <summary>
        /// Filled once in the constructor. The order is attribute modifiers first, then the
        /// localizer, then an optional conditional-show modifier.
        /// </summary>
        readonly List<IEditorModifier> _modifiers;
        readonly string displayName;
        readonly PropertyDescriptor propertyDescriptor;
        readonly object propertyOwner;

        public Type Type => PropertyDescriptor.PropertyType ?? throw new InvalidOperationException("[NullGuard] Return value of property 'System.Type Gemini.Framework.Inspector.BoundPropertyDescriptor::Type()' is null.");

        public TAttribute? GetAttribute<TAttribute>()
            where TAttribute : Attribute
        {
            return PropertyDescriptor.GetAttribute<TAttribute>();
        }

        public IEnumerable<TAttribute> GetAttributes<TAttribute>()
            where TAttribute : Attribute
        {
            return PropertyDescriptor.GetAttributes<TAttribute>() ?? throw new InvalidOperationException("[NullGuard] Return value of method 'System.Collections.Generic.IEnumerable`1<TAttribute> Gemini.Framework.Inspector.BoundPropertyDescriptor::GetAttributes()' is null.");
        }

        public bool HasAttribute<TAttribute>()
            where TAttribute : Attribute
        {
            return GetAttribute<TAttribute>() != null;
        }

        public IEnumerable<IEditorModifier> Modifiers => _modifiers ?? throw new InvalidOperationException("[NullGuard] Return value of property 'System.Collections.Generic.IEnumerable`1<Util.Inspection.IEditorModifier> Gemini.Framework.Inspector.BoundPropertyDescriptor::Modifiers()' is null.");

        /// <summary>
        /// Any attribute on the property that implements IValueValidator counts as a validator. The
        /// sequence is filtered again on each enumeration.
        /// </summary>
        public IEnumerable<IValueValidator> Validators => PropertyDescriptor.Attributes.OfType<IValueValidator>() ?? throw new InvalidOperationException("[NullGuard] Return value of property 'System.Collections.Generic.IEnumerable`1<Util.Inspection.IValueValidator> Gemini.Framework.Inspector.BoundPropertyDescriptor::Validators()' is null.");

        public string Name => PropertyDescriptor.Name ?? throw new InvalidOperationException("[NullGuard] Return value of property 'System.String Gemini.Framework.Inspector.BoundPropertyDescriptor::Name()' is null.");

        public string DisplayName => displayName ?? throw new InvalidOperationException("[NullGuard] Return value of property 'System.String Gemini.Framework.Inspector.BoundPropertyDescriptor::DisplayName()' is null.");

        /// <summary>
        /// A property without InspectorOrderAttribute gets double.MaxValue, so in an ascending sort
        /// it comes after every explicitly ordered property.
        /// </summary>
        public double InspectorSortOrder
        {
            get
            {
                return GetAttribute<InspectorOrderAttribute>()?.Order ?? double.MaxValue;
            }
        }

        public PropertyDescriptor PropertyDescriptor => propertyDescriptor ?? throw new InvalidOperationException("[NullGuard] Return value of property 'System.ComponentModel.PropertyDescriptor Gemini.Framework.Inspector.BoundPropertyDescriptor::PropertyDescriptor()' is null.");

        public object PropertyOwner => propertyOwner ?? throw new InvalidOperationException("[NullGuard] Return value of property 'System.Object Gemini.Framework.Inspector.BoundPropertyDescriptor::PropertyOwner()' is null.");

        public object Owner => PropertyOwner ?? throw new InvalidOperationException("[NullGuard] Return value of property 'System.Object Gemini.Framework.Inspector.BoundPropertyDescriptor::Owner()' is null.");

        /// <summary>
        /// A property with a setter is still treated as read-only when it carries
        /// InspectorReadOnlyAttribute.
        /// </summary>
        public bool IsReadOnly => PropertyDescriptor.IsReadOnly || HasAttribute<InspectorReadOnlyAttribute>();

        public bool IsWriteable => !IsReadOnly;

        public object Value
        {
            get
            {
                // Reads the live value from the owner on every access; nothing is cached here.
                return PropertyDescriptor.GetValue(PropertyOwner);
            }
            set
            {
                if (value == Value) return;
                PropertyDescriptor.SetValue(PropertyOwner, value);
            }
        }

        public BoundPropertyDescriptor(
            PropertyDescriptor propertyDescriptor,
            object propertyOwner)
        {
            if (propertyDescriptor == null)
            {
                throw new ArgumentNullException(
                    nameof(propertyDescriptor), "[NullGuard] propertyDescriptor is null.");
            }

            if (propertyOwner == null)
            {
                throw new ArgumentNullException(
                           nameof(propertyOwner), "[NullGuard] propertyOwner is null.");
            }

            _modifiers = new List<IEditorModifier>();

            this.propertyDescriptor = propertyDescriptor;
            this.propertyOwner = propertyOwner;
            // Falls back to the raw property name when ResourceCache finds no resource manager or
            // no display-name entry.
            this.displayName = Gemini.Framework.Localization.ResourceCache.Global.GetPropertyDisplayName(PropertyDescriptor) ?? Name;
            // Registers for change notification on this owner only. Dispose removes this same
            // handler.
            PropertyDescriptor.AddValueChanged(PropertyOwner, OnValueChanged);

            // Attribute modifiers come first. If modifiers run in list order, one that sets
            // DisplayName or ToolTip is kept, because the localizer only fills values that are
            // still null.
            _modifiers.AddRange(PropertyDescriptor.Attributes.OfType<IEditorModifier>());
            _modifiers.Add(new LocalizerModifier(PropertyDescriptor));

            var conditionallyShownIfAttribute = GetAttribute<InspectorShowIfAttribute>();
            if (conditionallyShownIfAttribute != null)
            {
                // The controlling property is looked up by name on the same owner. The condition
                // therefore tests that sibling property's value whenever the modifier runs.
                _modifiers.Add(
                    new ConditionalShowModifier(
                        Inspection.GetPropertyDescriptor(Owner, conditionallyShownIfAttribute.PropertyName),
                        conditionallyShownIfAttribute.IfValue));
            }
        }

        public void Dispose()
        {
            PropertyDescriptor.RemoveValueChanged(PropertyOwner, OnValueChanged);
        }

        void OnValueChanged(
            object? sender, EventArgs e)
        {
            // Replaces sender and arguments so subscribers receive this descriptor rather than the
            // owner.
            ValueChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
