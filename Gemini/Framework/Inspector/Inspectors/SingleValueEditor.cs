/*
 * Connects one IEditable to the editor infrastructure. Value reads and writes the editable's
 * value, and each write is wrapped in Changing and Changed events plus a PropertyChanged
 * notification. The editor subscribes to the editable's ValueChanged in order to ask the inspector
 * for a refresh. It applies the editable's modifiers at construction and again on each
 * OnInspectorChanged.
 */
using System;
using System.Linq;
using Util.Inspection;

namespace Gemini.Framework.Inspector.Inspectors
{
	public class SingleValueEditor<TValue> : EditorBase
	{
		private readonly IEditable _editable;

		public SingleValueEditor(IEditable editable)
		{
			if (editable == null)
			{
				throw new ArgumentNullException("editable", "[NullGuard] editable is null.");
			}
			this._editable = editable;
			this.Editable.ValueChanged += this.OnEditableValueValueChanged;
			this.UpdateModifiers();
		}

		public IEditable Editable
		{
			get
			{
				IEditable result;
				if ((result = this._editable) == null)
				{
					throw new InvalidOperationException("[NullGuard] Return value of property 'Util.Inspection.IEditable Gemini.Framework.Inspector.Inspectors.SingleValueEditor`1::Editable()' is null.");
				}
				return result;
			}
		}

		public virtual TValue Value
		{
			get
			{
				object value = this.Editable.Value;
				// A value of another type, or null, reads as default(TValue), for example false
				// for bool or null for string.
				if (!(value is TValue))
				{
					return default(TValue);
				}
				return (TValue)value;
			}
			set
			{
				// There is no equality check, so every set, even with the same value, raises
				// Changing, Changed and PropertyChanged.
				this.RaiseChanging(this.Editable);
				this.Editable.Value = value;
				this.RaiseChanged(this.Editable);
				base.OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs(nameof(Value)));
			}
		}

		public override void Dispose()
		{
			// This editor owns the editable: it unsubscribes, then disposes it.
			this.Editable.ValueChanged -= this.OnEditableValueValueChanged;
			this.Editable.Dispose();
		}

		private void OnEditableValueValueChanged(object sender, EventArgs e)
		{
			this.RaiseRequestRefreshInspector();
		}

		public override void OnInspectorChanged()
		{
			this.UpdateModifiers();
		}

		public override void Validate()
		{
			// Runs the validators on the current value in order and keeps the first non-blank
			// message; the lazy Select stops there. If no validator returns a message, the result
			// is null, which SetError records as valid.
			string error = this.Editable.Validators.Select((IValueValidator v) => v.Validate(this.Value)).FirstOrDefault((string err) => !string.IsNullOrWhiteSpace(err));
			base.SetError(error);
		}

		private void UpdateModifiers()
		{
			foreach (IEditorModifier editorModifier in this.Editable.Modifiers)
			{
				editorModifier.Modify(this);
			}
		}
	}
}
