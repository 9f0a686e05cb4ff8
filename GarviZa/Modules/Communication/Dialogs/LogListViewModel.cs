/*
 * Copies a list of log entries into a bindable collection that data-bound views can observe.
 */
using System;
using System.Collections.Generic;
using Caliburn.Micro;
using ELROLIA.Common.IO.Online;

namespace GarviZa.Modules.Communication.Dialogs {
	public class LogListViewModel {
		private readonly IObservableCollection<QLog> _logs;

		public IObservableCollection<QLog> Logs => _logs ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Logs' is null.");

		public LogListViewModel(List<QLog> logs) {
			if (logs == null) {
				throw new ArgumentNullException(nameof(logs), "[NullGuard] logs is null.");
			}
			// A fresh collection is filled from the list, so later changes to the caller's list do
			// not appear here, and an empty list gives an empty collection.
			_logs = new BindableCollection<QLog>();
			Logs.AddRange(logs);
		}
	}
}
