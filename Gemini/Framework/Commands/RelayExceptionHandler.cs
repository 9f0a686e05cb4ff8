/*
 * Passes an exception on to whichever IExceptionHandler the IoC container resolves, and returns
 * that handler's result.
 */
using System;
using System.Threading.Tasks;
using Caliburn.Micro;
using Util;

namespace Gemini.Framework.Commands
{
	public class RelayExceptionHandler : IExceptionHandler
	{
		public Task<ExceptionHandleResult> HandleExceptionAsync(Exception ex)
		{
			if (ex == null)
				throw new ArgumentNullException("ex");

			var exceptionHandler = IoC.Get<IExceptionHandler>();
			// If this class is itself the registered handler, forwarding would recurse forever, so
			// it throws instead and keeps the original exception as the inner one.
			if (exceptionHandler is RelayExceptionHandler)
				throw new Exception("Relay exception handler tried to call itself!", ex);
			return exceptionHandler.HandleExceptionAsync(ex);
		}
	}
}
