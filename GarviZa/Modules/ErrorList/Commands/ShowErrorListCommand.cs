/*
 * Defines the View.ShowErrorList command, whose nested handler reuses the generic show-tool
 * handler to bring up the IErrorList tool.
 */
using Gemini;
using Gemini.Framework.Commands;
using ELROLIA.Common.Framework;

namespace GarviZa.Modules.ErrorList.Commands;

public class ShowErrorListCommand : CommandDefinition
{
    public override string Name => "View.ShowErrorList";
	
    public class Handler : ShowToolCommandHandler<ShowErrorListCommand, IErrorList>
    {
    }
}
