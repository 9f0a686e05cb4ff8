using System;
using System.Threading.Tasks;

namespace ELROLIA.Common.Util;

public static class TaskExtensions
{
    /// <summary>
    /// Wait for a task, with a timeout.
    /// </summary>
    /// <param name="task">Task to wait for.</param>
    /// <param name="timeout">Timeout as a TimeSpan.</param>
    /// <returns>True if task finished, false if timeout.</returns>
    public static async Task<bool> WithTimeout(this Task task, TimeSpan timeout)
    {
        // The timeout does not cancel the task; it keeps running after false is returned.
        Task workTask = task;
        Task timeoutTask = Task.Delay(timeout);

        Task winner = await Task.WhenAny(workTask, timeoutTask);
        if (winner != workTask)
        {
            return false;
        }
        // Awaiting the finished task rethrows its exception or cancellation instead of reporting
        // true.
        await workTask;
        return true;
    }
}
