/*
 * Finds the names of serial ports on which a device with given USB VID/PID pairs may be attached.
 * On Linux it returns every /dev/tty port and does not look at the VID/PID pairs. On Windows it
 * searches the registry's USB enumeration tree for device keys matching each pair, reads the
 * PortName under their instances' Device Parameters, and keeps only names the system currently
 * lists. Errors from port listing or registry access are logged and produce empty or shorter
 * lists; only null arguments and an unrecognized platform throw. GetPort wraps a name in a
 * SimpleSerialPort.
 */
using Util;
using Util.Logging;
using Serial.Data.Old;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using System.Security;
using System.Text.RegularExpressions;
using Microsoft.Win32;

namespace Serial
{
    public class DefaultDeviceFinder : IDeviceFinder
    {
        /// <summary>
        /// Logger is keyed on the declaring type, found through reflection on this static
        /// initializer.
        /// </summary>
        private static readonly ILogger Log = Logging.GetLogger(MethodBase.GetCurrentMethod()!.DeclaringType!);

        public string[] GetAllSerialPorts()
        {
            try
            {
                // Distinct removes repeated names so callers see each port once.
                var ports = SerialPort.GetPortNames().Distinct().ToArray();
                Log.Debug("Connected ports: [" + string.Join(",", ports) + "]");
                return ports;
            }
            catch (Exception ex)
            {
                Log.Error("GetPortNames threw an exception.", ex);
                // Any failure is logged and reported as no ports, so callers never get an
                // exception from listing.
                return Array.Empty<string>();
            }
        }

        public string[] GetAllCandidatePortNames(IEnumerable<VidPid> vidpids)
        {
            if (vidpids == null)
            {
                throw new ArgumentNullException(nameof(vidpids));
            }

            if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
            {
                // The VID/PID pairs are not used on Linux; every name starting with /dev/tty is a
                // candidate, and callers narrow it further.
                return GetAllSerialPorts().Where(p => p.StartsWith("/dev/tty")).ToArray();
            }
            else if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
            {
                // Registry matches are gathered across all pairs, then deduplicated and
                // intersected with the listed ports; for example, registry hits COM3, COM3, COM7
                // with listed ports COM3, COM4 give [COM3].
                var matchingPorts = new List<string>();
                foreach (VidPid vidpid in vidpids)
                {
                    matchingPorts.AddRange(CheckRegistryForVidPid(vidpid));
                }

                // Get distinct matches
                return matchingPorts.Distinct().Intersect(GetAllSerialPorts()).ToArray();
            }

            // Platforms other than Linux and Windows are not handled and throw here.
            throw new InvalidOperationException("Unknown OS platform?");
        }

        public ISerialPort GetPort(string portName)
        {
            if (portName == null)
            {
                throw new ArgumentNullException(nameof(portName));
            }

            return new SimpleSerialPort(portName);
        }

        /// <summary>
        /// First check the registry for the given VID/PIDs of the device then verify it is a valid serial port then
        /// return a list of serial port names of all valid serial ports that match the vid/pid.
        /// </summary>
        /// <param name="vidPid"></param> A VID/PID to check.
        /// <returns></returns> A list of serial port names that represent ports which match the vid/pid.
        public static List<string> CheckRegistryForVidPid(VidPid vidPid)
        {
            // The Vid and Pid strings are placed into the pattern as regex text.
            if (vidPid == null)
            {
                throw new ArgumentNullException(nameof(vidPid));
            }

            string vid = vidPid.Vid;
            string pid = vidPid.Pid;

            // For Vid "1234" and Pid "ABCD" the pattern is ^VID_1234.PID_ABCD, where the dot
            // matches any one character, so a key named VID_1234&PID_ABCD matches.
            var matchingVidPidPattern = @"^VID_" + vid + ".PID_" + pid;
            // Each match is limited to 100 ms; a timeout is caught below and that device key is
            // skipped.
            var re = new Regex(matchingVidPidPattern, RegexOptions.IgnoreCase, TimeSpan.FromMilliseconds(100));

            string[] ports;
            var portnames = new List<string>();
            try
            {
                // The listed ports are kept to filter registry PortName values down to ports that
                // exist now.
                ports = SerialPort.GetPortNames();
            }
            catch (Win32Exception e)
            {
                Log.Error(e);
                return portnames;
            }
            catch (IOException e)
            {
                Log.Error(e);
                return portnames;
            }

            RegistryKey? usbKey = null;
            bool gotUsbKey = false;
            string[] usbDevices = Array.Empty<string>();
            try
            {
                // With no ports listed nothing could match, so the registry is not opened.
                if (!ports.Any())
                {
                    return portnames;
                }

                RegistryKey rk = Registry.LocalMachine;
                usbKey = rk.OpenSubKey(@"SYSTEM\CurrentControlSet\Enum\USB");
                if (usbKey == null)
                {
                    return portnames;
                }
                usbDevices = usbKey.GetSubKeyNames();
                gotUsbKey = true;
            }
            catch (IOException e)
            {
                Log.Error(e);
            }
            catch (UnauthorizedAccessException e)
            {
                Log.Error(e);
            }
            catch (SecurityException e)
            {
                Log.Error(e);
            }
            // gotUsbKey is set only after the subkey names are read, so any caught registry error
            // ends here with an empty list.
            if (!gotUsbKey)
            {
                return portnames;
            }
            foreach (string usbDeviceName in usbDevices)
            {
                bool isMatch = false;
                try
                {
                    // Matching is on the device key name, so only keys starting with the VID/PID
                    // text are examined.
                    isMatch = re.Match(usbDeviceName).Success;
                }
                catch (RegexMatchTimeoutException e)
                {
                    Log.Error(e);
                    continue;
                }
                if (!isMatch)
                {
                    continue;
                }

                try
                {
                    if (usbKey == null)
                    {
                        return portnames;
                    }
                    RegistryKey? deviceKey = usbKey.OpenSubKey(usbDeviceName);
                    if (deviceKey == null)
                    {
                        continue;
                    }

                    // Each subkey of a device key is one instance; a device seen on several ports
                    // or sessions can have several.
                    string[] instanceNames = deviceKey.GetSubKeyNames();
                    // Opens each instance key and its Device Parameters subkey, skipping any that
                    // are missing, then keeps PortName values that are non-empty and present in
                    // the listed ports.
                    portnames.AddRange(
                        from devParamRegKey in instanceNames.Select((subkey) => deviceKey.OpenSubKey(subkey))
                                         .Where((k) => k != null)
                                         .Select((instanceKey) => new { instanceKey, LocationInformation = instanceKey!.GetValue("LocationInformation") as string })
                                         .Select((t) => t.instanceKey!.OpenSubKey(@"Device Parameters"))
                                         .Where((k) => k != null)
                        let portName = devParamRegKey!.GetValue("PortName") as string
                        where portName != null
                        where !string.IsNullOrEmpty(portName) && ports.Contains(portName)
                        select portName);
                }
                catch (IOException e)
                {
                    // Registry or null-argument errors for one device are logged and the loop
                    // moves on to the next device key.
                    Log.Error(e);
                }
                catch (UnauthorizedAccessException e)
                {
                    Log.Error(e);
                }
                catch (SecurityException e)
                {
                    Log.Error(e);
                }
                catch (ArgumentNullException e)
                {
                    Log.Error(e);
                }
            }

            // The list can hold the same name more than once when several instances share a port;
            // GetAllCandidatePortNames removes repeats.
            return portnames;
        }
    }
}
