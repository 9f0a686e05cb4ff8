/*
 * Editor for one value of an IEditable, viewed as TValue. Writes through Value raise Changing,
 * store the value, then raise Changed, which makes the inspector refresh. A ValueChanged event
 * from the editable instead asks the inspector to refresh. The editable's modifiers are applied to
 * this editor at construction and on every inspector change, and Validate reports the first
 * non-blank validator message.
 */
using System;
using System.Linq;
using elrolia.Util.Annotations;
using Util.Inspection;

namespace Gemini.Framework.Inspector.Inspectors
{
    public class SingleValueEditor<TValue> : EditorBase
    {
        private readonly IEditable _editable;

        public IEditable Editable
        {
            get { return _editable; }
        }

        public virtual TValue Value
        {
            get
            {
                // A stored value that is not a TValue, including null, reads as default; for a
                // bool editor, a stored null reads as false.
                if (Editable.Value is TValue)
                    return (TValue)Editable.Value;
                return default(TValue);
            }
            set
            {
                // Changing fires while the editable still holds the old value; Changed fires after
                // the new one is stored.
                RaiseChanging(Editable);
                Editable.Value = value;
                RaiseChanged(Editable);
                NotifyOfPropertyChange(() => Value);
            }
        }

        public SingleValueEditor([NotNull] IEditable editable)
        {
            if (editable == null) throw new ArgumentNullException(nameof(editable));

            _editable = editable;
            // Removed again in Dispose, so a disposed editor stops requesting refreshes.
            Editable.ValueChanged += OnEditableValueValueChanged;
            UpdateModifiers();
        }

        public override void Dispose()
        {
            Editable.ValueChanged -= OnEditableValueValueChanged;
            // The editor owns its editable: disposing the editor disposes the editable as well.
            Editable.Dispose();
        }

        private void OnEditableValueValueChanged(object sender, EventArgs e)
        {
            RaiseRequestRefreshInspector();
        }

        public override void OnInspectorChanged()
        {
            UpdateModifiers();
        }

        public override void Validate()
        {
            // Validators run in order and the lazy query stops at the first non-blank message. If
            // none returns one, the error becomes null and the editor is valid.
            var error = Editable.Validators.Select(v => v.Validate(Value)).FirstOrDefault(err => !string.IsNullOrWhiteSpace(err));
            SetError(error);
        }

        private void UpdateModifiers()
        {
            // Each modifier receives this editor and may change its flags or metadata; they are
            // applied again on every inspector update.
            foreach (var editorModifier in Editable.Modifiers)
                editorModifier.Modify(this);
        }
    }
}
