/*
 * Event data carrying an added LogicConnection. The constructor rejects null and the field is
 * readonly, so Connection always returns the value passed in.
 */
using System;

namespace GarviZa.Data.Logic.Events
{
	public class ConnectionAddedEventArgs : EventArgs
	{
		private readonly LogicConnection _connection;
		public LogicConnection Connection => _connection ?? throw new InvalidOperationException("[NullGuard] Return value of property 'GarviZa.Data.Logic.LogicConnection GarviZa.Data.Logic.Events.ConnectionAddedEventArgs::Connection()' is null.");

		public ConnectionAddedEventArgs(LogicConnection connection)
		{
			if (connection == null)
			{
				throw new ArgumentNullException("connection", "[NullGuard] connection is null.");
			}
			_connection = connection;
		}
	}
}
