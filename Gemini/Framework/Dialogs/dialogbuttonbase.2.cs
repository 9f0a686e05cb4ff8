using JetBrains.Annotations;
using Caliburn.Micro;
using System;
using System.Diagnostics;
using NullGuard;

namespace Gemini.Framework.Dialogs;

/// <summary>
/// Bindable dialog button. Click raises Clicked only while CanClick is true.
/// </summary>
public class DialogButtonBase : PropertyChangedBase, IDialogButton
{
    /// <inheritdoc />
    public event EventHandler? Clicked;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private bool _canClick = true;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private bool _isDefault;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private bool _isCancel;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string? _text;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [AllowNull]
    private object _tag;

    /// <summary>
    ///     Gets or sets a value indicating whether this instance is default.
    /// </summary>
    /// <value>
    /// 	<c>true</c> if this instance is default; otherwise, <c>false</c>.
    /// </value>
    public bool IsDefault
    {
        get => this._isDefault;
        set
        {
            if (this._isDefault == value)
                return;

            this._isDefault = value;
            // IsAccept mirrors IsDefault, so both property names are notified.
            this.NotifyOfPropertyChange(nameof(this.IsAccept));
            this.NotifyOfPropertyChange(nameof(this.IsDefault));
        }
    }

    /// <summary>
    /// Gets a value indicating whether this instance will also be invoked when the enter key is pressed on a dialog
    /// </summary>
    public bool IsAccept => this.IsDefault;

    /// <summary>
    /// Gets or sets a value indicating whether this instance is the cancel button.
    /// </summary>
    /// <value>
    /// 	<c>true</c> if this instance is the cancel button; otherwise, <c>false</c>.
    /// </value>
    public bool IsCancel
    {
        get => this._isCancel;
        set
        {
            if (this._isCancel == value)
                return;

            this._isCancel = value;
            this.NotifyOfPropertyChange(nameof(this.IsCancel));
        }
    }

    /// <summary>
    ///     Gets or sets the text.
    /// </summary>
    /// <value>The text.</value>
    [AllowNull]
    public string Text
    {
        get => this._text;
        set
        {
            // The comparison is ordinal, so a change in case alone still counts as a change and is
            // notified.
            if (string.Equals(this._text, value, StringComparison.Ordinal))
                return;

            this._text = value;
            this.NotifyOfPropertyChange(nameof(this.Text));
        }
    }

    /// <inheritdoc />
    public bool CanClick
    {
        get => this._canClick;
        set
        {
            if (this._canClick == value)
                return;

            this._canClick = value;
            this.NotifyOfPropertyChange(nameof(this.CanClick));
        }
    }

    /// <inheritdoc />
    [AllowNull]
    public object Tag
    {
        get => this._tag;
        set
        {
            // Uses object.Equals, so a boxed value equal to the current one raises no
            // notification.
            if (Equals(this._tag, value)) 
                return;
            this._tag = value;
            this.NotifyOfPropertyChange(nameof(this.Tag));
        }
    }

    /// <inheritdoc />
    public void Click()
    {
        // When CanClick is false the call is silently ignored, with no exception.
        if (this.CanClick)
            this.RaiseClicked();
    }

    /// <summary>
    /// Subclasses may override this to act on a click.
    /// </summary>
    protected virtual void RaiseClicked()
    {
        this.Clicked?.Invoke(this, EventArgs.Empty);
    }
}
