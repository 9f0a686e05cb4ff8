/*
 * Waits for the main window's view to load, then finds the WPF Window hosting it and adds an
 * InputBinding for every command definition that has a gesture, so the shortcuts work anywhere in
 * that window. Before binding, it logs an error for each pair of definitions that share the same
 * key and modifiers, but it still binds both. Binding happens only when ViewLoaded is raised after
 * this object is constructed.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Gemini.Modules.MainWindow;
using Util.Exceptions;
using Util.Logging;

namespace Gemini.Framework.Commands
{
	/// <summary>
	///     Binds key gestures to commands when MainWindow is ready.
	/// </summary>
	public class CommandKeyGestureBinder : ICommandKeyGestureBinder
	{
		private static readonly ILogger Log = Logging.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

		public CommandKeyGestureBinder(ICommandService commandService, IMainWindow mainWindow)
		{
			if (commandService == null)
				throw new ArgumentNullException("commandService");
			if (mainWindow == null)
				throw new ArgumentNullException("mainWindow");

			CommandService = commandService;

			MainWindow = mainWindow;
			// The view does not exist yet at construction time, so binding is deferred until this
			// event fires.
			mainWindow.ViewLoaded += OnMainWindowViewLoaded;
		}

		public ICommandService CommandService { get; }

		public IMainWindow MainWindow { get; }

		private void OnMainWindowViewLoaded(object sender, EventArgs e)
		{
			// A null context is passed to GetView. If the view is missing or is not a UIElement,
			// this throws instead of silently skipping the binding.
			var rootUiElement = MainWindow.GetView(null) as UIElement
			                    ?? throw new UnexpectedNullException();
			// Bindings go on the containing Window rather than the view, so gestures fire wherever
			// focus sits in that window.
			var window = Window.GetWindow(rootUiElement)
			             ?? throw new UnexpectedNullException();

			BindKeyGestures(window);
		}

		private void BindKeyGestures(UIElement uiElement)
		{
			{ //Detect duplicate gestures.
				var globalGestureCommandDefinitions = CommandService.CommandDefinitions.Where(x => x.Gesture != null).ToList();
				// Every ordered pair is compared, so one clash is logged twice. For example, if A
				// and B both use Ctrl+S, it logs "A, B" and then "B, A".
				foreach (var cmdDef in globalGestureCommandDefinitions)
				{
					if (cmdDef.Gesture == null)
						continue;
					foreach (var interCmdDef in globalGestureCommandDefinitions)
					{
						if (cmdDef == interCmdDef)
							continue;
						if (interCmdDef.Gesture == null)
							continue;
						// Gestures match on Key and Modifiers only, not on DisplayString.
						if (cmdDef.Gesture.Key == interCmdDef.Gesture.Key && cmdDef.Gesture.Modifiers == interCmdDef.Gesture.Modifiers)
						{
							Log.Error("Two commands with same gesture: " + cmdDef.Gesture.DisplayString + "!");
							Log.Error("Cmd1: " + cmdDef.Name + ", Cmd2: " + interCmdDef.Name);
						}
					}
				}
			}

			//Bind every command that has a gesture.
			foreach (var commandDefinition in CommandService.CommandDefinitions.Where(x => x.Gesture != null))
			{
				var targetableCommand = CommandService.GetTargetableCommand(CommandService.GetCommand(commandDefinition));
				var keyGesture = commandDefinition.Gesture;
				uiElement.InputBindings.Add(new InputBinding(targetableCommand, keyGesture));
			}
		}
	}
}
