/*
 * Defines the View.ShowInspector command, with a handler that shows the inspector tool registered
 * as IInspectorTool.
 */
using Gemini.Framework.Commands;

namespace GarviZa.Modules.InspectorTool.Commands
{
    public class ShowInspectorToolCommand : CommandDefinition
    {
        public override string Name
        {
            get { return "View.ShowInspector"; }
        }

        public class Handler : ShowToolCommandHandler<ShowInspectorToolCommand, IInspectorTool>
        {
        }
    }
}
