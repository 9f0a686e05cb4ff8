/*
 * Finds and opens particular devices by trying each candidate port from DefaultDeviceFinder in
 * turn. Each search builds a device object on a port, asks it for product information or probes
 * it, and then returns it, keeps it or releases it and goes on; an exception while probing counts
 * as "not this port". GetDongle checks the product ID against the dongle software IDs,
 * GetSimplifier2 can require a serial number and tries a suggested port first,
 * GetConnectedSimplifiers keeps every simplifier in a collection keyed by serial number, and
 * GetJab returns the first port that answers a probe. Returned objects are owned by the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using Serial.Data.Old;
using Serial.Dalsavel;
using Serial.V06;
using Util;
using Util.Logging;
using Util.Versioning;

namespace Serial;

/// <summary>
/// Owns the simplifier ports it holds; disposing the collection disposes each port but leaves the
/// dictionary entries in place.
/// </summary>
public class SimplifierPortCollection : IDisposable
{
    public Dictionary<SerialNumber, SimplifierPort2> Ports { get; } = new();

    public void Dispose()
    {
        foreach (var port in Ports.Values)
        {
            port.Dispose();
        }
    }
}

public static class Devices
{
    private static readonly ILogger Log = Logging.GetLogger(MethodBase.GetCurrentMethod()!.DeclaringType!);

    public static async Task<Dongle2?> GetDongle()
    {
        var finder = new DefaultDeviceFinder();

        var possiblePorts = finder.GetAllCandidatePortNames(SSPDeviceConnectInfo.DongleConnectInfo.VidPidPairs);
        Log.Debug("[" + string.Join(",", possiblePorts) + "]");

        // On Linux the finder returns every /dev/tty port, so only ttyACM names are kept as dongle
        // candidates.
        if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
            possiblePorts = possiblePorts.Where(p => p.Contains("ttyACM")).ToArray();

        Log.Debug("Possible dongle ports: [" + string.Join(", ", possiblePorts) + "]");

        foreach (var possiblePort in possiblePorts)
        {
            Dongle2? dongle = null;
            try
            {
                // The constructor opens the port and connects to the device
                dongle = new(possiblePort);

                // This many seem like a silly/useless check, but if (a) that device
                // isn't a dongle, or (b) it's in programming mode, then this will
                // throw an exception
                var prodInfo = await dongle.GetProdInfo();

                // A device reporting a product ID outside the dongle software IDs is released and
                // the next port is tried.
                if (!SSPDeviceConnectInfo.DongleConnectInfo.SoftwareIDs.Any((p) => p.Equals(prodInfo.Id)))
                {
                    await ReleaseAsync(dongle);
                    continue;
                }

                // Dongle parameters are updated before returning; if this throws, the catch
                // releases the dongle and the search goes on.
                await dongle.UpdateDongleParamsAsync();
                return dongle;
            }
            catch (Exception)
            {
                // dongle is still null when the constructor threw; ReleaseAsync then does nothing.
                await ReleaseAsync(dongle);
            }
        }

        return null;
    }

    /// <summary>
    /// Uses DisposeAsync when the object has it, otherwise Dispose, and does nothing for null or
    /// objects that are not disposable.
    /// </summary>
    private static async Task ReleaseAsync(object? device)
    {
        if (device is IAsyncDisposable asyncDisposable)
            await asyncDisposable.DisposeAsync();
        else if (device is IDisposable disposable)
            disposable.Dispose();
    }

    public static async Task<SimplifierPort2?> GetSimplifier2(SerialNumber id = default, string? portNameSuggestion = null)
    {
        var finder = new DefaultDeviceFinder();
        var possiblePorts = finder.GetAllCandidatePortNames(SSPDeviceConnectInfo.SimplifierConnectInfo.VidPidPairs).ToList();

        // The suggestion is only used if the finder listed it; it is moved to the front, so [COM3,
        // COM5, COM7] with suggestion COM5 becomes [COM5, COM3, COM7].
        if (portNameSuggestion != null && possiblePorts.Contains(portNameSuggestion))
        {
            possiblePorts.RemoveAll(p => p == portNameSuggestion);
            possiblePorts.Insert(0, portNameSuggestion);
        }

        Log.Debug("Possible simplifier ports: [" + string.Join(", ", possiblePorts) + "]");

        foreach (var possiblePort in possiblePorts)
        {
            SerialPortWrapperStream? stream = null;
            SimplifierPort2? simplifier = null;
            try
            {
                // The constructor opens the port and connects to the device
                simplifier = new(possiblePort);

                var prodInfo = await simplifier.GetProdInfo();

                // If we're not looking for a specific device, any port works
                if (id.IsZero)
                    return simplifier;

                // A default (zero) id returned on the line above, so here the device must report
                // exactly the requested serial number.
                if (prodInfo.SerialNumber.Equals(id))
                    return simplifier;

                Log.Info($"Skipped node {prodInfo.SerialNumber}, expected {id}");
                await simplifier.DisposeAsync();
            }
            catch (Exception)
            {
                stream?.Dispose();
                simplifier?.Dispose();
            }
        }

        return null;
    }

    public static async Task<SimplifierPortCollection> GetConnectedSimplifiers(CancellationToken ct = default)
    {
        SimplifierPortCollection simplifiers = new();

        var finder = new DefaultDeviceFinder();
        var possiblePorts = finder.GetAllCandidatePortNames(SSPDeviceConnectInfo.SimplifierConnectInfo.VidPidPairs);

        foreach (var possiblePort in possiblePorts)
        {
            SimplifierPort2? simplifier = null;
            try
            {
                Log.Debug("Opening port " + possiblePort);
                simplifier = new(possiblePort);

                var prodInfo = await simplifier.GetProdInfo();

                // A serial number of 0 or all ones is taken to mean the port is not a simplifier,
                // so it is closed and skipped.
                if (prodInfo.PDRaw.serial_number is 0 or uint.MaxValue)
                {
                    Log.Debug("Port " + possiblePort + " probably is a dongle or something else weird");
                    simplifier.Dispose();
                    continue;
                }

                // Keyed by the reported serial number so callers can pick a simplifier by it.
                simplifiers.Ports[prodInfo.SerialNumber] = simplifier;
                Log.Debug("Port " + possiblePort + " opened");
            }
            catch (System.IO.IOException)
            {
                // The port is open by someone else
            }
            catch (UnauthorizedAccessException)
            {
                // The port is open by someone else
            }
            catch (System.Exception e)
            {
                // Other failures are logged and the half-opened port is disposed; the two catches
                // above leave it as is.
                Log.Error(e);
                simplifier?.Dispose();
            }
        }

        // The collection may be empty; the caller must dispose it to close every port it holds.
        return simplifiers;
    }

    public static async Task<Jab4Simplifier?> GetJab()
    {
        var finder = new DefaultDeviceFinder();
        // Jab candidates come from the simplifier VID/PID pairs.
        var possiblePorts = finder.GetAllCandidatePortNames(SSPDeviceConnectInfo.SimplifierConnectInfo.VidPidPairs);

        foreach (var possiblePort in possiblePorts)
        {
            Jab4Simplifier? jab = null;
            try
            {
                jab = new(possiblePort);
                // Any exception from construction or the probe means this port is not a jab, and
                // it is disposed.
                await jab.Probe(100);
                return jab;
            }
            catch (Exception)
            {
                Log.Debug("Port " + possiblePort + " not jab, continuing...");
                jab?.Dispose();
            }
        }
        return null;
    }
}
