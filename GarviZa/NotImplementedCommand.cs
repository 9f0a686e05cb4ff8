/*
 * Defines a Gemini command whose nested global handler answers every run by showing the
 * ErrorNotImplemented resource text as an error message through the dialog manager.
 */
using Gemini.Framework.Commands;
using Gemini.Framework.Dialogs;
using GarviZa.Properties;

namespace GarviZa
{
  public class NotImplementedCommand : CommandDefinition
  {
    public override String Name => "Not implemented";


    /// Shows an error dialog explaining the attempted action is not implemented
    public class Handler : GlobalCommandHandler<NotImplementedCommand>
    {
      private readonly IDialogManager _dialogManager;

      /// <summary>
      /// The dialog manager is injected once here and must be non-null, because every later Run
      /// depends on it.
      /// </summary>
      public Handler(IDialogManager? dialogManager)
      {
        if (dialogManager is null)
          throw new ArgumentNullException("dialogManager", "[NullGuard] dialogManager is null.");

        _dialogManager = dialogManager;
      }

      public override Task Run(Command? command)
      {
        if (command is null)
          throw new ArgumentNullException("command", "[NullGuard] command is null.");

        // The dialog's task is returned so the caller can await the message being shown; a null
        // task becomes an InvalidOperationException.
        return _dialogManager.ShowErrorMessage(Resources.ErrorNotImplemented) ?? throw new InvalidOperationException("[NullGuard] Return value of method 'System.Threading.Tasks.Task GarviZa.NotImplementedCommand/Handler::Run(Gemini.Framework.Commands.Command)' is null.");
      }
    }
  }
}
