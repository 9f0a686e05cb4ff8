/*
 * Exception for graph-state errors; the message constructor rejects a null message.
 */
using System;

namespace GarviZa.Data.Logic.Exceptions
{
	public class GraphStateException : Exception
	{
		public GraphStateException(string message) : base(message)
		{
			if (message == null)
			{
				throw new ArgumentNullException("message", "[NullGuard] message is null.");
			}
		}

		public GraphStateException() : base()
		{
		}
	}
}
