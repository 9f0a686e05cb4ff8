/*
 * Lists the display names of installed programs from the machine-wide Uninstall registry key, and
 * checks a given name against that list.
 */
using Microsoft.Win32;

namespace GarviZa
{
  public static class WindowsEtcHelpers
  {
    public static Boolean IsProgramInstalled(String? program)
    {
      if (program is null)
        throw new ArgumentNullException("program", "[NullGuard] program is null.");

      // The match is exact and case-sensitive on whole names, and the list is read again from the
      // registry on every call.
      return WindowsEtcHelpers.GetAllPrograms().Contains(program);
    }

    public static String[] GetAllPrograms()
    {
      var result = new List<String>();
      var nodeName = "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Uninstall";

      String[]? resultSafe;
      using (var key = Registry.LocalMachine.OpenSubKey(nodeName))
      {
        // A missing Uninstall key yields an empty array rather than null.
        if (key is null)
        {
          resultSafe = Array.Empty<String>();
        }
        else
        {
          foreach (var subkeyName in key.GetSubKeyNames())
          {
            using (var subkey = key.OpenSubKey(subkeyName))
            {
              // Subkeys that cannot be opened or that have no DisplayName value are skipped, so
              // the list can be shorter than the subkey count and may contain duplicates.
              var displayName = subkey?.GetValue("DisplayName")?.ToString();

              if (displayName is null)
                continue;

              result.Add(displayName);
            }
          }

          resultSafe = result.ToArray();
        }
      }

      if (resultSafe is null)
        throw new InvalidOperationException("[NullGuard] Return value of method 'System.String[] GarviZa.WindowsEtcHelpers::GetAllPrograms()' is null.");

      return resultSafe;
    }


  }
}
