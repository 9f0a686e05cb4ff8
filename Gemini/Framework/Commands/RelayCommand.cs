/*
 * Adapts a parameterless action and an optional predicate to WPF's ICommand, ignoring any command
 * parameter WPF passes.
 */
using System;
using System.Windows.Input;

namespace Gemini.Framework.Commands
{
	public class RelayCommand : ICommand
	{
		#region Fields

		private readonly Action _execute;

		private readonly Func<bool> _canExecute;

		#endregion

		#region ICommand Members

		/// <summary>
		/// WPF's CommandManager decides when CanExecute is re-queried, so this class never raises
		/// the event itself.
		/// </summary>
		public event EventHandler CanExecuteChanged
		{
			add => CommandManager.RequerySuggested += value;
			remove => CommandManager.RequerySuggested -= value;
		}

		#endregion

		#region Constructors

		public RelayCommand(Action execute, Func<bool> canExecute)
		{
			_execute = execute ?? throw new ArgumentNullException("execute");
			_canExecute = canExecute;
		}

		public RelayCommand(Action execute)
		{
			_execute = execute ?? throw new ArgumentNullException("execute");
		}

		#endregion

		public bool CanExecute(object parameter)
		{
			// Without a predicate, the command is always executable.
			return _canExecute == null || _canExecute();
		}

		public void Execute(object parameter)
		{
			_execute();
		}
	}
}
