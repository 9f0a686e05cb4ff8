using System;
using System.Threading.Tasks;
using Util;

namespace Gemini.Framework.Util
{
	/// <summary>
	/// Exception handler that re throws it as a
	/// new exception.
	/// </summary>
	public class ThrowingExceptionHandler : IExceptionHandler
	{
		/// <summary>
		/// Throws an exception to handle it.
		/// </summary>
		/// <param name="ex">The exception to handle.</param>
		/// <exception cref="ArgumentNullException">
		/// If <paramref name="ex"/> is null.
		/// </exception>
		/// <remarks>
		/// This exception handler will always throw
		/// a new exception.
		/// </remarks>
		public Task<ExceptionHandleResult> HandleExceptionAsync(Exception ex)
		{
			// Both exceptions are thrown synchronously, so callers see them at the call itself and
			// no task is ever returned.
			if (ex == null) throw new ArgumentNullException(nameof(ex));

			// This handler will always handle the exception
			// by throwing a new exception.
			throw new Exception("An exception occurred.", ex);
		}
	}
}
