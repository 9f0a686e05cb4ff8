/*
 * Exception handler that never handles an exception. Any non-null exception is rethrown as the
 * inner exception of a new generic Exception, so no Task is returned.
 */
using System;
using System.Threading.Tasks;
using Util;

namespace Gemini.Framework.Util
{
    public class ThrowingExceptionHandler : IExceptionHandler
    {
        public Task<ExceptionHandleResult> HandleExceptionAsync(Exception ex)
        {
            if (ex == null) throw new ArgumentNullException(nameof(ex));

            throw new Exception("An exception occurred.", ex);
        }
    }
}
