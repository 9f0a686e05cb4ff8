/*
 * Abstract description of a command: a required Name plus overridable display data. Text and
 * ToolTip are looked up in the global resource cache with this definition as the key. Icon and
 * Gesture default to null and IsList defaults to false until a subclass overrides them.
 */
using System.Windows.Input;
using Gemini.Framework.Localization;
using Gemini.Framework.ToolBars;

namespace Gemini.Framework.Commands
{
    public abstract class CommandDefinition
    {
        public abstract string Name { get; }

        public virtual string Text
        {
            // The lookup runs on every read. A null result becomes an InvalidOperationException,
            // so Text never returns null.
            get => ResourceCache.Global.GetCommandText(this) ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'System.String Gemini.Framework.Commands.CommandDefinition::Text()' is null.");
        }

        public virtual string ToolTip
        {
            // Unlike Text this may return null, because the lookup result is passed through
            // unchecked.
            get => ResourceCache.Global.GetCommandTooltip(this);
        }

        public virtual string Icon
        {
            get => null;
        }

        public virtual bool IsList
        {
            get => false;
        }

        public virtual KeyGesture Gesture
        {
            get => null;
        }
    }
}
