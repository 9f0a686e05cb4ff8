/*
 * Shared state and plumbing for inspector editors: display metadata, read-only and visibility
 * flags, an error string that drives IsValid and IDataErrorInfo, and the events the inspector
 * listens to. Subclasses call RaiseChanging and RaiseChanged around edits,
 * RaiseRequestRefreshInspector when the inspector should run its update again, and SetError to
 * report validation. Each setter returns early on an unchanged value, so change notifications fire
 * only on real changes. OnInspectorChanged is abstract, so each subclass must say how it reacts to
 * inspector updates.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using Caliburn.Micro;
using elrolia.Util.Annotations;
using Util.Inspection;
using Util.Logging;

namespace Gemini.Framework.Inspector.Inspectors
{
    public abstract class EditorBase : PropertyChangedBase, IEditor, IOnInspectorChanged, IDataErrorInfo
    {
        protected static readonly ILogger Log = Logging.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private bool validateManually;
        private int inspectorSortOrder;
        private string displayName;
        private string toolTip;
        private bool isReadOnly;
        private bool isVisible = true;
        private string error;

        public event EventHandler<IEditable> Changed;

        public event EventHandler<IEditable> Changing; 

        public event EventHandler RequestRefreshInspector;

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
                // Turning manual validation off validates at once, so errors held back while it
                // was on appear immediately; turning it on keeps the current error.
                OnValidateManuallyChanged();
                NotifyOfPropertyChange(() => ValidateManually);
            }
        }

        public int InspectorSortOrder
        {
            get { return inspectorSortOrder; }
            set
            {
                if (inspectorSortOrder == value)
                    return;
                inspectorSortOrder = value;
                NotifyOfPropertyChange(() => InspectorSortOrder);
            }
        }

        public string DisplayName
        {
            get { return displayName; }
            set
            {
                if (string.Equals(displayName, value, StringComparison.Ordinal))
                    return;
                displayName = value;
                NotifyOfPropertyChange(() => DisplayName);
            }
        }

        public string ToolTip
        {
            get { return toolTip; }
            set
            {
                if (string.Equals(toolTip, value, StringComparison.Ordinal))
                    return;
                toolTip = value;
                NotifyOfPropertyChange(() => ToolTip);
            }
        }

        public bool IsReadOnly
        {
            get { return isReadOnly; }
            set
            {
                if (isReadOnly == value)
                    return;
                isReadOnly = value;
                // CanWrite is derived from IsReadOnly and needs its own notification.
                NotifyOfPropertyChange(() => CanWrite);
                NotifyOfPropertyChange(() => IsReadOnly);
            }
        }

        public virtual bool IsVisible
        {
            get { return isVisible; }
            set
            {
                if (isVisible == value)
                    return;
                isVisible = value;
                NotifyOfPropertyChange(() => IsVisible);
            }
        }

        public virtual string Error
        {
            [return: MaybeNull]
            get
            {
                return error;
            }

            // Private, so subclasses change the error only through SetError.
            private set
            {
                if (string.Equals(error, value, StringComparison.Ordinal))
                    return;
                error = value;
                // IsValid is derived from Error, so it is notified alongside it.
                NotifyOfPropertyChange(() => IsValid);
                NotifyOfPropertyChange(() => Error);
            }
        }

        /// <summary>
        /// Every column returns the same single error, so any property a view binds through
        /// IDataErrorInfo shows the editor's error.
        /// </summary>
        public virtual string this[string columnName] => Error;

        public bool IsValid
        {
            // A null or empty error counts as valid.
            get { return string.IsNullOrEmpty(Error); }
        }

        public bool CanWrite
        {
            get { return !IsReadOnly; }
        }

        /// <summary>
        /// No-op by default; SingleValueEditor overrides it to release its editable.
        /// </summary>
        public virtual void Dispose()
        {
        }
        protected virtual void RaiseChanging(IEditable editable)
        {
            if (Changing != null)
                Changing(this, editable);
        }

        protected virtual void RaiseChanged(IEditable editable)
        {
            Changed?.Invoke(this, editable);
        }

        protected virtual void RaiseRequestRefreshInspector()
        {
            RequestRefreshInspector?.Invoke(this, EventArgs.Empty);
        }

        public abstract void OnInspectorChanged();

        /// <summary>
        /// No-op by default, so an editor without validation keeps its current error, null unless
        /// set.
        /// </summary>
        public virtual void Validate()
        {
        }

        private void OnValidateManuallyChanged()
        {
            if (!ValidateManually) Validate();
        }

        protected void SetError(string error)
        {
            Error = error;
            // Refresh raises a notification for all properties, so bindings query the
            // IDataErrorInfo indexer again along with IsValid and Error.
            Refresh();
        }
    }
}
