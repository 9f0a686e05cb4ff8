/*
 * Holds the inspector members shown for one inspected object and keeps its editors in step with
 * each other. Inspect clears the current members, which unsubscribes and disposes the editors. It
 * then refills the list either from an IInspectable's own members or from default editors built
 * for a plain object's properties, and subscribes to each editor's Changed and
 * RequestRefreshInspector events. Either event, or a new inspection, runs UpdateInspectors. That
 * lets every IOnInspectorChanged member recompute and, unless ValidateManually is set, validates
 * each editor. ValidateManually is also pushed down to the editors present when it changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using elrolia.Util.Annotations;
using Util.Collections;
using Util.Inspection;
using Util.Inspection.Attributes;
using Caliburn.Micro;
using Gemini.Framework.Inspector.Inspectors;
using Gemini.Framework.Attributes;
using Util.Logging;

namespace Gemini.Framework.Inspector
{
    public class InspectorViewModel : PropertyChangedBase
    {
        private static readonly ILogger Log = Logging.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Members get event handlers in AddInspector that only ClearInspectors removes, so add
        /// entries through AddInspector and remove them through ClearInspectors to keep
        /// subscriptions balanced.
        /// </summary>
        private readonly IObservableCollection<IInspectorMember> inspectors = new BindableCollection<IInspectorMember>();
        private bool readOnly;
        private bool validateManually;

        public IObservableCollection<IInspectorMember> Inspectors
        {
            get { return inspectors; }
        }

        /// <summary>
        /// Filtered again on each enumeration, so it reflects the current Inspectors contents.
        /// </summary>
        public IEnumerable<IEditor> Editors
        {
            get { return Inspectors.OfType<IEditor>(); }
        }

        public bool ReadOnly
        {
            [return: MaybeNull]
            get
            {
                return readOnly;
            }

            set
            {
                if (readOnly == value)
                    return;
                readOnly = value;
                // IsEnabled is derived from ReadOnly, so bindings on either need their own
                // notification.
                NotifyOfPropertyChange(() => IsEnabled);
                NotifyOfPropertyChange(() => ReadOnly);
            }
        }


        public bool ValidateManually
        {
            [return: MaybeNull]
            get
            {
                return validateManually;
            }

            set
            {
                if (validateManually == value)
                    return;
                validateManually = value;
                // Only editors present now get the new flag; AddInspector does not copy it onto
                // editors added later.
                OnValidateManuallyChanged();
                NotifyOfPropertyChange(() => ValidateManually);
            }
        }

        public bool IsEnabled
        {
            get { return !ReadOnly; }
        }

        public bool AnyEditors
        {
            // True when the list holds any member, including members that are not editors;
            // AddInspector and ClearInspectors raise its change notification.
            get { return Inspectors.Any(); }
        }
        private void OnValidateManuallyChanged()
        {
            foreach (IEditor editor in Editors)
                editor.ValidateManually = ValidateManually;
        }

        public bool Validate()
        {
            // Every editor is validated first, without stopping at the first failure, so all of
            // them show their errors. The result is true only when all are valid, and true when
            // there are no editors.
            foreach (var editor in Editors)
            {
                editor.Validate();
            }

            return Editors.All(e => e.IsValid);
        }

        public void Inspect(object obj)
        {
            // A null object empties the inspector; an IInspectable supplies its own members; any
            // other object gets default editors for its property descriptors.
            if (obj == null)
                ClearInspectors();
            else
            {
                var inspectable = obj as IInspectable;
                if (inspectable != null)
                    Inspect(inspectable);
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
            // Clears before the null check, so passing null also empties the inspector.
            ClearInspectors();

            if (inspectable == null)
                return;

            foreach (IInspectorMember inspecotrMember in inspectable.GetInspectorMembers())
                AddInspector(inspecotrMember);
            UpdateInspectors();
        }

        public void Inspect(IEnumerable<IInspectorMember> inspectors)
        {
            // Unlike the other overloads, a null argument throws instead of clearing.
            if (inspectors == null) throw new ArgumentNullException(nameof(inspectors));
            ClearInspectors();

            AddInspectors(inspectors);
        }

        public void ClearInspectors()
        {
            foreach (IEditor editor in this.Inspectors.OfType<IEditor>())
            {
                // Handlers are removed before Dispose so a disposed editor cannot trigger further
                // updates here.
                editor.Changed -= OnEditorChanged;
                editor.RequestRefreshInspector -= OnEditorRequestRefreshInspector;
                editor.Dispose();
            }
            Inspectors.Clear();
            NotifyOfPropertyChange(() => AnyEditors);
        }

        private void AddInspectors(IEnumerable<IInspectorMember> inspectorMembers)
        {
            foreach (IInspectorMember inspectorMember in inspectorMembers)
                AddInspector(inspectorMember);
            // One refresh after the whole batch rather than one per member.
            UpdateInspectors();
        }

        public void AddInspector(IInspectorMember inspectorMember)
        {
            if (inspectorMember == null) throw new ArgumentNullException(nameof(inspectorMember));

            // Members that are not editors are added without subscriptions. This method does not
            // run UpdateInspectors, so callers adding single members must refresh themselves.
            var editor = inspectorMember as IEditor;
            if (editor != null)
            {
                editor.Changed += OnEditorChanged;
                editor.RequestRefreshInspector += OnEditorRequestRefreshInspector;
            }
            Inspectors.Add(inspectorMember);
            NotifyOfPropertyChange(() => AnyEditors);
        }

        private void OnEditorRequestRefreshInspector(object sender, EventArgs e)
        {
            // Either event refreshes every member, not only the sender.
            UpdateInspectors();
        }

        private void OnEditorChanged(object sender, IEditable editable)
        {
            UpdateInspectors();
        }

        private void UpdateInspectors()
        {
            // Members recompute first, for example editors reapplying their modifiers, and
            // validation runs afterwards on that updated state.
            foreach (IOnInspectorChanged inspector in Inspectors.OfType<IOnInspectorChanged>())
                inspector.OnInspectorChanged();

            if (!ValidateManually)
            {
                foreach (var inspector in Editors)
                    inspector.Validate();
            }
        }
    }
}
