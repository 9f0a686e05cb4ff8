/*
 * Defines the Debug.SimulateSelectedBlocks command. When run, its handler does nothing more than
 * resolve the dialog manager from the IoC container and show an error dialog with the
 * not-implemented resource message.
 */
using System.Threading.Tasks;
using Caliburn.Micro;
using Gemini.Framework.Commands;
using Gemini.Framework.Dialogs;
using GarviZa.Properties;

namespace GarviZa.Modules.LogicEditor.Commands
{
    public class SimulateSelectedBlocksCommand : CommandDefinition
    {
        public override string Name
        {
            get { return "Debug.SimulateSelectedBlocks"; }
        }

        public override string Text
        {
            get { return "Simulate selected blocks"; }
        }

        public class Handler : GlobalCommandHandler<SimulateSelectedBlocksCommand>
        {
            public override Task Run(Command command)
            {
                return IoC.Get<IDialogManager>().ShowErrorMessage(Resources.ErrorNotImplemented);
            }
        }
    }
}
