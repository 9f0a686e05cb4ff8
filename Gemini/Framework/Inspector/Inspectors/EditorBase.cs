/*
 * Base class for inspector editors. It holds the shared bindable state (display name, tooltip,
 * sort order, read-only flag and visibility) plus an error string that backs IDataErrorInfo and
 * IsValid. Subclasses report edits through RaiseChanging and RaiseChanged, and ask the host to
 * rebuild through RaiseRequestRefreshInspector. Each of these raisers returns quietly when no
 * handler is attached. Validate is a no-op here; an override records its outcome through SetError.
 * Every setter compares with the stored value first and raises PropertyChanged only on a real
 * change.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using Caliburn.Micro;
using Microsoft.Extensions.Logging;
using ELROLIA.Common.Framework;
using Util.Inspection;

namespace Gemini.Framework.Inspector.Inspectors
{
	public abstract class EditorBase : PropertyChangedBase, IEditor, IInspectorMember, IDisposable, IOnInspectorChanged, IDataErrorInfo, INotifyPropertyChanged
	{
		/// <summary>
		/// The OnPropertyChanged forms the subclasses call, raising PropertyChanged as NotifyOfPropertyChange does.
		/// </summary>
		protected void OnPropertyChanged(string propertyName) => NotifyOfPropertyChange(propertyName);

		/// <summary>
		/// Expression form: the property name is taken from the lambda, as in OnPropertyChanged(()
		/// =&gt; DisplayName).
		/// </summary>
		protected void OnPropertyChanged<TProperty>(System.Linq.Expressions.Expression<System.Func<TProperty>> property) => NotifyOfPropertyChange(property);

		private bool _validateManually;

		private int _inspectorSortOrder;

		private string _displayName;

		private string _toolTip;

		private bool _isReadOnly;

		private string _error;

		public abstract void OnInspectorChanged();

		public event EventHandler<IEditable> Changed;

		public event EventHandler<IEditable> Changing;

		public event EventHandler RequestRefreshInspector;

		/// <summary>
		/// Turning this off runs Validate at once through OnValidateManuallyChanged; turning it on
		/// runs nothing.
		/// </summary>
		public bool ValidateManually
		{
			get
			{
				return this._validateManually;
			}
			set
			{
				if (this._validateManually == value)
				{
					return;
				}
				this._validateManually = value;
				this.OnValidateManuallyChanged();
				base.OnPropertyChanged(new PropertyChangedEventArgs(nameof(ValidateManually)));
			}
		}

		public int InspectorSortOrder
		{
			get
			{
				return this._inspectorSortOrder;
			}
			set
			{
				if (this._inspectorSortOrder == value)
				{
					return;
				}
				this._inspectorSortOrder = value;
				base.OnPropertyChanged(new PropertyChangedEventArgs(nameof(InspectorSortOrder)));
			}
		}

		public string DisplayName
		{
			get
			{
				return this._displayName;
			}
			set
			{
				// Comparison is ordinal, so a name that differs only by case still counts as a
				// change and raises PropertyChanged.
				if (string.Equals(this._displayName, value, StringComparison.Ordinal))
				{
					return;
				}
				this._displayName = value;
				base.OnPropertyChanged(new PropertyChangedEventArgs(nameof(DisplayName)));
			}
		}

		public string ToolTip
		{
			get
			{
				return this._toolTip;
			}
			set
			{
				if (string.Equals(this._toolTip, value, StringComparison.Ordinal))
				{
					return;
				}
				this._toolTip = value;
				base.OnPropertyChanged(new PropertyChangedEventArgs(nameof(ToolTip)));
			}
		}

		public bool IsReadOnly
		{
			get
			{
				return this._isReadOnly;
			}
			set
			{
				if (this._isReadOnly == value)
				{
					return;
				}
				this._isReadOnly = value;
				base.OnPropertyChanged(new PropertyChangedEventArgs(nameof(IsReadOnly)));
			}
		}

		/// <summary>
		/// Starts true from its field initializer. ShowIf recomputes it from a condition.
		/// </summary>
		public virtual bool IsVisible
		{
			get
			{
				return this._isVisible;
			}
			set
			{
				if (this._isVisible == value)
				{
					return;
				}
				this._isVisible = value;
				base.OnPropertyChanged(new PropertyChangedEventArgs(nameof(IsVisible)));
			}
		}

		public virtual string Error
		{
			get
			{
				return this._error;
			}
			// The setter is private, so errors arrive only through SetError. IsValid is also
			// notified because it is derived from Error.
			private set
			{
				if (string.Equals(this._error, value, StringComparison.Ordinal))
				{
					return;
				}
				this._error = value;
				base.OnPropertyChanged(new PropertyChangedEventArgs(nameof(IsValid)));
				base.OnPropertyChanged(new PropertyChangedEventArgs(nameof(Error)));
			}
		}

		/// <summary>
		/// Every column gets the same message, because the editor holds one error for its whole
		/// value.
		/// </summary>
		public virtual string this[string columnName]
		{
			get
			{
				return this.Error;
			}
		}

		public bool IsValid
		{
			get
			{
				// A null or empty error both count as valid.
				return string.IsNullOrEmpty(this.Error);
			}
		}

		public virtual void Dispose()
		{
		}

		protected virtual void RaiseChanging(IEditable editable)
		{
			// The handler is copied to a local before the null check, so an unsubscribe between
			// the check and the call cannot lead to calling null.
			EventHandler<IEditable> changing = this.Changing;
			if (changing == null)
			{
				return;
			}
			changing(this, editable);
		}

		protected virtual void RaiseChanged(IEditable editable)
		{
			EventHandler<IEditable> changed = this.Changed;
			if (changed == null)
			{
				return;
			}
			changed(this, editable);
		}

		protected virtual void RaiseRequestRefreshInspector()
		{
			EventHandler requestRefreshInspector = this.RequestRefreshInspector;
			if (requestRefreshInspector == null)
			{
				return;
			}
			requestRefreshInspector(this, EventArgs.Empty);
		}

		public virtual void Validate()
		{
		}

		private void OnValidateManuallyChanged()
		{
			if (this.ValidateManually)
			{
				return;
			}
			this.Validate();
		}

		/// <summary>
		/// The condition is re-evaluated on every PropertyChanged from obj, whatever property
		/// changed. It is also evaluated once right away, so the initial visibility is correct.
		/// </summary>
		public void ShowIf(INotifyPropertyChanged obj, Func<bool> condition)
		{
			if (obj == null)
			{
				throw new ArgumentNullException("obj", "[NullGuard] obj is null.");
			}
			if (condition == null)
			{
				throw new ArgumentNullException("condition", "[NullGuard] condition is null.");
			}
			obj.PropertyChanged += delegate(object s, PropertyChangedEventArgs e)
			{
				this.IsVisible = condition();
			};
			this.IsVisible = condition();
		}

		protected void SetError(string error)
		{
			this.Error = error;
			// Refresh raises PropertyChanged for all properties, so bindings, including the
			// indexer, re-read the error.
			base.Refresh();
		}

		private bool _isVisible = true;

		/// <summary>
		/// One logger shared by all editors, created for the declaring type EditorBase.
		/// </summary>
		protected static readonly ILogger Log = Logging.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
	}
}
