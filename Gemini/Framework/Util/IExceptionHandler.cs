/*
 * Handles an exception asynchronously and reports the outcome as an ExceptionHandleResult.
 */
using System;
using System.Threading.Tasks;

namespace Gemini.Framework.Util;

public interface IExceptionHandler
{
    Task<ExceptionHandleResult> HandleExceptionAsync(Exception ex);
}
