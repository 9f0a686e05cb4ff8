using ReactiveUI;
using Serilog.Exceptions.Destructurers;

namespace ELROLIA.Common.Framework;

/// <summary>
/// Logs the exceptions ReactiveUI raises for unhandled errors with the standard exception
/// properties only, instead of walking their objects by reflection.
/// </summary>
public class ReactivativeUIExceptionDetailsDestructurer : ExceptionDestructurer
{
    public override Type[] TargetTypes => [typeof(UnhandledErrorException)];
}
