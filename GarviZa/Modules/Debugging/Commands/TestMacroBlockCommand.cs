/*
 * Debug command that opens a logic editor document titled "Macro block test". The document is
 * built from a new LogicContainer with two empty, named pages, and the shell resolved from the IoC
 * container opens it.
 */
using System.Threading.Tasks;
using Gemini.Framework.Commands;
using Gemini.Modules.Shell;
using GarviZa.Data;
using GarviZa.Modules.LogicEditor.ViewModels;
using Util;
using CM = Caliburn.Micro;

namespace GarviZa.Modules.Debugging.Commands
{
    public class TestMacroBlockCommand: CommandDefinition
    {
        public override string Name => "Test macro";

        public class Handler: GlobalCommandHandler<TestMacroBlockCommand>
        {
            public override Task Run(Command command)
            {
                // The container is built in memory and passed with a null second argument, so
                // nothing loaded or saved is involved.
                var vm = new LogicEditorViewModel(new LogicContainer
                {
                    Pages =
                    {
                        new LogicPage { Name = "Test page 1" },
                        new LogicPage { Name = "Test page 2" },
                    }
                }, null)
                {
                    DisplayName = "Macro block test"
                };

                var shell = CM.IoC.Get<IShell>();
                // The shell's open task is returned directly, so the command completes when the
                // document has opened.
                return shell.OpenDocumentAsync(vm);
            }
        }
    }
}
