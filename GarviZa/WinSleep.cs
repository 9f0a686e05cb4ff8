/*
 * Wraps the Win32 SetThreadExecutionState call so the app can hold off system sleep and later
 * release that hold.
 */
using System.Runtime.InteropServices;

namespace GarviZa
{
  internal static class WinSleep
  {
    [Flags]
    private enum ExecutionState : uint
    {
      EsAwaymodeRequired = 0x00000040,
      EsContinuous = 0x80000000,
      EsDisplayRequired = 0x00000002,
      EsSystemRequired = 0x00000001
    }

    [DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
    private static extern ExecutionState SetThreadExecutionState(ExecutionState esFlags);

    /// <summary>
    /// EsContinuous keeps the request in force until the next call, and EsSystemRequired blocks
    /// system sleep but does not keep the display on.
    /// </summary>
    public static void PreventSleep() =>
      SetThreadExecutionState(ExecutionState.EsContinuous | ExecutionState.EsSystemRequired);

    /// <summary>
    /// Passing EsContinuous alone clears the earlier requirement; the returned previous state is
    /// ignored.
    /// </summary>
    public static void AllowSleep() =>
      SetThreadExecutionState(ExecutionState.EsContinuous);
  }
}
