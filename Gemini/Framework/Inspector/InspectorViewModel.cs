using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Caliburn.Micro;
using Gemini.Framework.Inspector;
using Gemini.Framework.Inspector.Conventions;
using Gemini.Framework.Inspector.Inspectors;
using Microsoft.Extensions.Logging;
using ELROLIA.Common.Framework;
using Util.Inspection;

namespace Gemini.Framework.Inspector
{
    /// <summary>
    ///   Displays inspectors and their values for the currently
    ///   selected objct.
    /// </summary>
    public class InspectorViewModel : PropertyChangedBase
    {
        #region Log

        /// <summary>
        /// The logger is keyed by this class's type.
        /// </summary>
        private static readonly ILogger Log = ELROLIA.Common.Framework.Logging.GetLogger(MethodBase.GetCurrentMethod()!.DeclaringType);

        #endregion

        #region Inspectors

        /// <summary>
        ///   Provides custom editors for specified property.
        /// </summary>
        private readonly IObservableCollection<IInspectorMember> _inspectors = new BindableCollection<IInspectorMember>();

        /// <summary>
        ///   Stores all the unique editor types that have been loaded.
        /// </summary>
        public IObservableCollection<IInspectorMember> Inspectors => _inspectors ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Caliburn.Micro.IObservableCollection`1<Util.Inspection.IInspectorMember> Gemini.Framework.Inspector.InspectorViewModel::Inspectors()' is null.");

        /// <summary>
        ///   Retrieves just the editor view models.
        /// </summary>
        public IEnumerable<IEditor?> Editors => Inspectors.OfType<IEditor?>() ?? throw new InvalidOperationException("[NullGuard] Return value of property 'System.Collections.Generic.IEnumerable`1<Util.Inspection.IEditor> Gemini.Framework.Inspector.InspectorViewModel::Editors()' is null.");

        #endregion

        #region ReadOnly Property

        /// <summary>
        ///   If set to true, no property can be edited.
        /// </summary>
        private bool _readOnly;

        /// <summary>
        ///   If set to true, no property can be edited.
        /// </summary>
        public bool ReadOnly
        {
            get => _readOnly;
            set
            {
                // Returning early on an unchanged value stops redundant change notifications.
                if (_readOnly == value)
                    return;
                _readOnly = value;
                // IsEnabled is derived from ReadOnly, so it is notified as well.
                NotifyOfPropertyChange(() => IsEnabled);
                NotifyOfPropertyChange(() => ReadOnly);
            }
        }

        #endregion

        #region Validate Manually Property

        /// <summary>
        ///   If set to true, input controls will show an error
        ///   after they lose focus if the value isn't valid.
        /// </summary>
        private bool _validateManually;

        #endregion

        /// <summary>
        ///   Inverse of ReadOnly.
        /// </summary>
        public bool IsEnabled => !ReadOnly;

        /// <summary>
        ///   Indicates whether any inspectors are available.
        /// </summary>
        public bool AnyEditors => _inspectors.Any();

        /// <summary>
        ///   Iterates all editors and validates the value using their current validation rule(s)
        /// </summary>
        public bool Validate()
        {
            // Every editor is validated before the result is computed, so all of them show their
            // errors, not just the first invalid one.
            foreach (var editor in Editors)
                editor.Validate();

            return Editors.All(e => e.IsValid);
        }

        /// <summary>
        ///   Generates editors for individual properties.
        /// </summary>
        /// <param name = "obj">The object to inspect.</param>
        public void Inspect(object obj)
        {
            // A null object clears the panel instead of throwing.
            if (obj == null)
            {
                ClearInspectors();
            }
            else
            {
                // An object that supplies its own members replaces the default property scan
                // entirely.
                if (obj is IInspectable customInspector)
                    Inspect(customInspector);
                else
                {
                    ClearInspectors();
                    AddInspectors(Inspection.GetPropertyDescriptorsDefaultEditors(obj));
                }
            }
            UpdateInspectors();
        }

        public void Inspect(IInspectable inspectable)
        {
            // Clearing comes first so the old editors are unsubscribed and disposed even when the
            // new inspectable is null.
            ClearInspectors();

            if (inspectable is null) return;

            // copy the editors from componentEditor to this ViewModel
            foreach (var editor in inspectable.GetInspectorMembers())
                AddInspector(editor);

            UpdateInspectors();
        }

        public void Inspect(IEnumerable<IInspectorMember> inspectors)
        {
            if (inspectors == null)
                throw new ArgumentNullException("inspectors", "[NullGuard] inspectors is null.");

            // Clearing before adding leaves no stale handlers and no duplicate editors.
            ClearInspectors();
            AddInspectors(inspectors);
        }

        public void ClearInspectors()
        {
            // Handlers are removed before Dispose so a disposed editor can no longer trigger
            // UpdateInspectors.
            foreach (var editor in Inspectors.OfType<IEditor>())
            {
                editor.Changed -= OnEditorChanged;
                editor.RequestRefreshInspector -= OnEditorRequestRefreshInspector;
                editor.Dispose();
            }
            _inspectors.Clear();
            NotifyOfPropertyChange(() => AnyEditors);
        }

        /// <summary>
        ///   Adds the specified inspector members to the inspectors.
        /// </summary>
        /// <param name = "inspectorMembers">The inspector members to add.</param>
        private void AddInspectors(IEnumerable<IInspectorMember> inspectorMembers)
        {
            // copy the editors from componentEditor to this ViewModel
            foreach (var editor in inspectorMembers)
                AddInspector(editor);

            UpdateInspectors();
        }

        /// <summary>
        ///   Adds an editor to the inspector.
        /// </summary>
        /// <param name = "inspectorMember">Editor to be added.</param>
        public void AddInspector(IInspectorMember? inspectorMember)
        {
            if (inspectorMember == null)
                throw new ArgumentNullException("inspectorMember", "[NullGuard] inspectorMember is null.");

            // Only editors raise Changed and refresh requests; other members are just listed.
            if (inspectorMember is IEditor member)
            {
                member.Changed += OnEditorChanged;
                member.RequestRefreshInspector += OnEditorRequestRefreshInspector;
            }

            _inspectors.Add(inspectorMember);
            // AnyEditors is computed from the collection, so it must be notified on every add and
            // clear.
            NotifyOfPropertyChange(() => AnyEditors);
        }

        private void OnEditorRequestRefreshInspector(object? sender, EventArgs e)
        {
            UpdateInspectors();
        }

        /// <summary>
        ///   Listener method that listens for the editor's Changed event.
        /// </summary>
        /// <param name = "sender">The editor.</param>
        /// <param name = "editable">VM or value editor.</param>
        private void OnEditorChanged(object? sender, IEditable? editable)
        {
            UpdateInspectors();
        }

        /// <summary>
        ///   Allows other property editors to modify the inspectors -- 
        ///   for example, the show/hide inspector tab bar.
        /// </summary>
        private void UpdateInspectors()
        {
            // Every edit or refresh request reruns this for all members, so one editor can change
            // how the others look.
            foreach (var editable in Inspectors.OfType<IOnInspectorChanged>())
                editable.OnInspectorChanged();

            // With automatic validation on, every editor is revalidated after each change, not
            // only the one that was edited.
            if (!ValidateManually)
                foreach (var editor in Editors)
                    editor.Validate();
        }

        /// <summary>
        ///   Adds a default inspector for a property descriptor.
        /// </summary>
        public void AddDefaultInspector(BoundPropertyDescriptor propertyDescriptor)
        {
            if (propertyDescriptor == null)
                throw new ArgumentNullException("propertyDescriptor", "[NullGuard] propertyDescriptor is null.");

            var editorViewModel = DefaultEditors.GetDefaultEditor(propertyDescriptor);
            // This throws where the batch path would silently skip the property.
            if (editorViewModel is null)
                throw new Exception("No default editor found for property " + propertyDescriptor.Name);

            AddInspector(editorViewModel);
        }

        /// <summary>
        ///   Inspects a specific property on an object or ECS component.
        /// </summary>
        /// <param name = "propertyName">The property to inspect.</param>
        /// <param name = "value">The object or component.</param>
        public void InspectProperty(string propertyName, object? value)
        {
            if (propertyName == null)
                throw new ArgumentNullException("propertyName", "[NullGuard] propertyName is null.");
            if (value == null)
                throw new ArgumentNullException("value", "[NullGuard] value is null.");

            // The editor is appended to the current list without clearing it, and UpdateInspectors
            // is not run for it.
            AddDefaultInspector(Inspection.GetPropertyDescriptor(value, propertyName));
        }

        /// <summary>
        /// If set to true, input controls will show an error
        /// after they lose focus if the value isn't valid.
        /// </summary>
        public bool ValidateManually
        {
            get => _validateManually;
            set
            {
                if (_validateManually == value)
                    return;
                _validateManually = value;
                // The setting is pushed to existing editors; editors added later do not get it
                // from here.
                OnValidateManuallyChanged();
                NotifyOfPropertyChange(() => ValidateManually);
            }
        }

        private void OnValidateManuallyChanged()
        {
            foreach (var editor in Editors)
                editor.ValidateManually = ValidateManually;
        }
    }

}
