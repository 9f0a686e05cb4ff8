/*
 * Defines the command that shows the toolbox tool; its nested handler gets all its behaviour from
 * the generic show-tool handler bound to IToolbox.
 */
using Gemini.Framework.Commands;
using NullGuard;

namespace GarviZa.Modules.Toolbox.Commands;

[NullGuard(ValidationFlags.Arguments | ValidationFlags.NonPublic | ValidationFlags.Properties)]
public class ShowToolboxCommand : CommandDefinition
{
    public override string Name => "View.ShowToolbox";
        
    public class Handler : ShowToolCommandHandler<ShowToolboxCommand, IToolbox>
    {
    }
}
