/*
 * Holds the changeable UI state of one command (visibility, enabled, checked, text, tooltip, tag,
 * icon) next to the CommandDefinition it was built from. The constructor requires a definition,
 * stores it for good and copies its text, tooltip and icon once. Each setter compares the new
 * value with the stored one and raises PropertyChanged through Caliburn.Micro's
 * PropertyChangedBase only when the value really changes, so bound items refresh without redundant
 * notifications.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using Caliburn.Micro;
using Gemini.Framework.ToolBars;

namespace Gemini.Framework.Commands
{
    public class Command : PropertyChangedBase
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly CommandDefinition _commandDefinition;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _visible;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _enabled;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _checked;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _text;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _toolTip;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private object _tag;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _icon;

        public CommandDefinition CommandDefinition
        {
            get => _commandDefinition ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Gemini.Framework.Commands.CommandDefinition Gemini.Framework.Commands.Command::CommandDefinition()' is null.");
        }

        public bool Visible
        {
            get => _visible;
            set
            {
                if (_visible == value)
                    return;

                _visible = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(Visible)));
            }
        }

        public bool Enabled
        {
            get => _enabled;
            set
            {
                if (_enabled == value)
                    return;

                _enabled = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(Enabled)));
            }
        }

        public bool Checked
        {
            get => _checked;
            set
            {
                if (_checked == value)
                    return;

                _checked = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(Checked)));
            }
        }

        public string Text
        {
            // Throws instead of returning null. This can happen if the definition's Text was null
            // at construction, because the setter's early return then leaves _text null.
            get => _text ?? throw new InvalidOperationException("[NullGuard] Return value of property 'System.String Gemini.Framework.Commands.Command::Text()' is null.");
            set
            {
                // The equality test runs before the null guard. While _text is still null,
                // assigning null returns quietly. Once _text holds a string, assigning null throws
                // ArgumentNullException and keeps the old text.
                if (string.Equals(_text, value, StringComparison.Ordinal))
                    return;

                if (value == null ) throw new ArgumentNullException("value", "[NullGuard] Cannot set the value of property 'System.String Gemini.Framework.Commands.Command::Text()' to null.");
                _text = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(Text)));
            }
        }

        public string ToolTip
        {
            get => _toolTip;
            set
            {
                if (string.Equals(_toolTip, value, StringComparison.Ordinal))
                    return;

                _toolTip = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(ToolTip)));
            }
        }

        public object Tag
        {
            get => _tag;
            set
            {
                // object.Equals uses the value's own Equals, so a different instance that compares
                // equal (a boxed 5 replacing another boxed 5) counts as unchanged and raises no
                // notification.
                if (object.Equals(_tag, value))
                    return;

                _tag = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(Tag)));
            }
        }

        public string Icon
        {
            get => _icon;
            set
            {
                if (string.Equals(_icon, value, StringComparison.Ordinal))
                    return;

                _icon = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(Icon)));
            }
        }

        /// <summary>
        /// After construction Visible and Enabled are true, and Checked keeps its default of false.
        /// </summary>
        public Command(CommandDefinition commandDefinition)
        {
            if (commandDefinition == null ) throw new ArgumentNullException("commandDefinition", "[NullGuard] commandDefinition is null.");
            _visible = true;
            _enabled = true;
            // The definition computes Text, ToolTip and Icon on every read, but here they are
            // copied once. Later changes on the definition side do not reach this instance.
            _commandDefinition = commandDefinition;
            // These go through the setters, so PropertyChanged fires here too, before any outside
            // code has had a chance to subscribe.
            Text = commandDefinition.Text;
            ToolTip = commandDefinition.ToolTip;
            Icon = commandDefinition.Icon;
        }
    }
}
