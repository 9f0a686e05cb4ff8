/*
 * Event data for a removed connection, typed as IConnection rather than LogicConnection. A null
 * argument is rejected, so Connection always returns the stored value.
 */
using System;

namespace GarviZa.Data.Logic.Events
{
	public class ConnectionRemovedEventArgs : EventArgs
	{
		private readonly IConnection _connection;
		public IConnection Connection => _connection ?? throw new InvalidOperationException("[NullGuard] Return value of property 'GarviZa.Data.Logic.IConnection GarviZa.Data.Logic.Events.ConnectionRemovedEventArgs::Connection()' is null.");

		public ConnectionRemovedEventArgs(IConnection connection)
		{
			if (connection == null)
			{
				throw new ArgumentNullException("connection", "[NullGuard] connection is null.");
			}
			_connection = connection;
		}
	}
}
