/*
 * Hidden Ctrl+Alt+J command that switches the app into debug mode after rapid repeated presses and
 * then adds a "Debug" main menu. The menu is built from every CommandDefinition subclass in this
 * assembly whose namespace starts with GarviZa.Modules.Debugging, so new debug commands placed
 * there show up in it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Timers;
using System.Windows.Input;
using Gemini;
using Gemini.Framework.Commands;
using Gemini.Framework.MainMenu;
using Gemini.Modules.MainMenu;
using GarviZa.Data.Serialization;

namespace GarviZa.Modules.Debugging.Commands
{
    public class EnterDebugModeCommand : CommandDefinition
    {
        public override string Name => "Debug.EnterDebugMode";

        public override KeyGesture Gesture
        {
            get
            {
                return new KeyGesture(Key.J, ModifierKeys.Control | ModifierKeys.Alt);
            }
        }

        public class Handler : GlobalCommandHandler<EnterDebugModeCommand>
        {
            private readonly IApp _app;
            /// <summary>
            /// Counts presses in the current burst; it is reset whenever the gap since the previous
            /// press exceeds one second.
            /// </summary>
            private int _runCount;
            private DateTime LastPressed { get; set; }

            public Handler(IApp app)
            {
                _app = app;
            }

            public override async Task Run(Command command)
            {
                if (!_app.InDebugMode)
                {
                    // The first press always resets, because LastPressed starts at
                    // DateTime.MinValue. Four presses, each within a second of the previous one,
                    // are needed: counts go 1 then reset to 0, then 1, 2, and 3, which enters
                    // debug mode.
                    _runCount++;
                    
                    if (_runCount < 3)
                    {
                        var now = DateTime.Now;
                        if (now.Subtract(LastPressed) > TimeSpan.FromSeconds(1))
                        {
                            _runCount = 0;
                        }

                        LastPressed = now;

                        return;
                    }

                    // Once debug mode is on, the check above makes further presses do nothing.
                    _app.EnterDebugMode();

                    var mainMenu = Caliburn.Micro.IoC.Get<IMainMenu>();
                    var debug = new Debug();
                    var menu = new MenuBuilder(Caliburn.Micro.IoC.Get<ICommandService>(), new[] { debug }, mainMenu);
                }
            }
            
            private class Debug : IMenuDefinition
            {
                /// <summary>
                /// Static, so the flag is shared by all Debug instances for the life of the process
                /// and only the very first enumeration of Items anywhere is empty.
                /// </summary>
                private static bool isFirstEnumeration = true;
                
                public string Name => "Debug";

                public int SortOrder => 999;

                public IEnumerable<MenuItemGroupDefinition> Items
                {
                    get
                    {
                        if (isFirstEnumeration)
                        {
                            isFirstEnumeration = false;
                            yield break;
                        }
                        
                        MenuItemGroupDefinition group = new MenuItemGroupDefinition();

                        // Nested Handler classes do not derive from CommandDefinition, so only the
                        // command definitions themselves become menu items, including the three in
                        // this namespace.
                        group.AddRange(typeof(Handler).Assembly.GetTypes()
                            .Where(t => t.Namespace != null && t.Namespace.StartsWith("GarviZa.Modules.Debugging") && t.IsSubclassOf(typeof(CommandDefinition)))
                            .Select(t => new MenuItemDefinition(t)));

                        yield return group;
                    }
                }
            }
        }
    }
}
