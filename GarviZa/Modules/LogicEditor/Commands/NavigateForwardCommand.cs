/*
 * Defines the View.NavigateForward command on Alt+Right, with a global handler built around an
 * injected navigation manager. Run returns the manager's NavigateForward task. Update enables the
 * command only while the manager reports that forward navigation is possible, so the shortcut and
 * menu entry follow that state.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Gemini.Framework.Commands;
using GarviZa.Modules.LogicEditor.Navigation;

namespace GarviZa.Modules.LogicEditor.Commands
{
    public class NavigateForwardCommand : CommandDefinition
    {
        public override string Name
        {
            get { return "View.NavigateForward"; }
        }

        public override KeyGesture Gesture
        {
            get { return new KeyGesture(Key.Right, ModifierKeys.Alt); }
        }

        public class Handler : GlobalCommandHandler<NavigateForwardCommand>
        {
            private readonly INavigationManager _navigationManager;

            public Handler(INavigationManager navigationManager)
            {
                // Rejects a missing manager at construction, so the failure does not surface later
                // on the first Run or Update.
                if (navigationManager == null)
                    throw new ArgumentNullException("navigationManager");

                _navigationManager = navigationManager;
            }

            public override Task Run(Command command)
            {
                if (command == null)
                    throw new ArgumentNullException("command");

                // Returns the manager's task unchanged so the caller can await the navigation.
                return _navigationManager.NavigateForward();
            }

            public override void Update(Command command)
            {
                if (command == null)
                    throw new ArgumentNullException("command");

                command.Enabled = _navigationManager.CanNavigateForward();
            }
        }
    }
}
