/*
 * Defines a command with a fixed name and menu text, whose nested handler opens the
 * SsplogVisualizerViewModel tool pane.
 */
using Gemini.Framework.Commands;

namespace GarviZa.Modules.SsplogVisualizer.Commands
{
	public class ShowSsplogVisualizerCommand : CommandDefinition
	{
		public override string Name => "Debug.ShowSsplogVisualizer";
		public override string Text => "Ssplog visualizer";

		public class Handler : ShowToolCommandHandler<ShowSsplogVisualizerCommand, SsplogVisualizerViewModel>
		{
		}
	}
}
