using System.Diagnostics.CodeAnalysis;
using System.IO.Ports;

namespace Serial.TestJig;

/// <summary>
/// Controller for the relay controller device.
/// </summary>
/// <remarks>
/// Implements serial port communication to a remote device containing one ore more relay modules.
/// Supports named properties for each relay bit, the static configuration of which is defined in the YAML config.
/// </remarks>
public class RelayController: IDisposable
{
    [NotNull]
    private readonly SerialPort? serialPort;
    [NotNull]
    private readonly List<RelayModule>? relayModules;

    /// <summary>Module serial port to which relays are connected.</summary>
    [NotNull]
    public SerialPort Port => serialPort ?? throw new InvalidOperationException();

    /// <summary>List of relay modules, as defined in the configuration file. The index usually corresponds to the DIP switch settings on the module.</summary>
    [NotNull]
    public List<RelayModule> Modules => relayModules ?? throw new InvalidOperationException();


    /// <summary>
    /// Construct a controller, manually specifying a serial port rather than using a settings file definition.
    /// </summary>
    /// <param name="portName">Serial port name to which the device is connected. ie: COM14</param>
    /// <exception cref="Exception"></exception>
    public RelayController(string portName)
    {
        // Null is rejected before any field is assigned, so a failed argument check never leaves a
        // half-built controller.
        if (portName is null) throw new ArgumentNullException(nameof(portName));

        relayModules = new List<RelayModule>();

        try
        {
            // Both constructors use 115200 baud; the device must be configured to match. A reply
            // has one second to arrive, so a silent device or a wrong port fails instead of hanging.
            serialPort = new SerialPort(portName, 115200) { ReadTimeout = 1000 };
            Port.Open();
            if (!Port.IsOpen)
                throw new Exception($"Failed to open port {portName} as relay controller.");

            // Only this constructor sends HELLO, so a bad port fails here; the YAML constructor
            // does not check the device until the first command.
            Cmd("HELLO");
        }
        catch (Exception ex)
        {
            // The exception is logged and rethrown unchanged, so callers still see the original
            // failure.
            Console.WriteLine(ex);
            serialPort?.Dispose();
            throw;
        }
    }


    /// <summary>
    /// Construct a controller based on a YAML config definition.
    /// </summary>
    /// <exception cref="ArgumentNullException"></exception>
    /// <exception cref="ArgumentException"></exception>
    /// <exception cref="Exception"></exception>
    public RelayController(RelayControllerYamlDef def)
    {
        if (def is null) throw new ArgumentNullException(nameof(def));

        relayModules = new List<RelayModule>();
        List<string> allBitKeys = new List<string>();

        // Modules are added in config order, and that order decides the order of RLY entries in
        // each ENABLE command.
        foreach (var module in def.RelayModules)
        {
            // Verify all defs are unique
            if (Modules.Any(m => m.Index == module.Index))
                throw new ArgumentException($"Relay module index {module.Index} defined multiple times.");

            Dictionary<string, int> bitMap = new Dictionary<string,int>();
            foreach (var pinMap in module.Pins)
            {
                // Verify all bit keys are unique
                if (allBitKeys.Any(b => b.Equals(pinMap.Value)))
                    throw new ArgumentException($"Multiple definitions for relay bit key: {pinMap.Value} - bit{pinMap.Key}");

                bitMap[pinMap.Value] = pinMap.Key;
                allBitKeys.Add(pinMap.Value);
            }

            // Every module is built as 8 relays and not inverted; the YAML gives no way to set
            // either.
            Modules.Add(new RelayModule(8, module.Index, false, bitMap));  
        }

        try
        {
            // The port opens only after the whole config has been checked, so a bad config throws
            // without touching the port.
            serialPort = new SerialPort(def.PortName, 115200) { ReadTimeout = 1000 };
            Port.Open();
            if (!Port.IsOpen)
                throw new Exception($"Failed to open port {def.PortName} as relay controller.");
        }
        catch (Exception ex)
        {
            Console.WriteLine(ex);
            throw;
        }
    }


    /// <summary>
    /// Enables the relays that are defined by the list of bit names.
    /// </summary>
    /// <param name="relayBits">List of bit names defined in config file.</param>
    /// <exception cref="ArgumentNullException"></exception>
    /// <exception cref="Exception"></exception>
    public void SetRelays(params string[] relayBits)
    {
        if (relayBits is null) throw new ArgumentNullException(nameof(relayBits));

        // All modules are cleared first, so any relay not named in this call is switched off by
        // it.
        foreach (var r in Modules)
            r.Clear();

        foreach (var bit in relayBits)
        {
            var module = GetModuleForBit(bit);
            // An unknown name throws before anything is sent, but modules earlier in the list may
            // already hold new bits in memory.
            if (module is null) throw new Exception("Unknown relay controller bit: " + bit);
            module.SetBit(bit);
        }

        // The command lists every module, e.g. "ENABLE;RLY0=5;RLY1=0;" for bits 0 and 2 on module
        // 0.
        string cmd = "ENABLE;";
        foreach (var module in Modules)
            cmd += module.GetCmd();

        Cmd(cmd);
    }


    /// <summary>Disable all relays.</summary>
    public void Disable()
    {
        Cmd($"RESET;DISABLE");
    }


    /// <summary>Send a command, return response.</summary>
    /// <exception cref="ArgumentNullException"></exception>
    public string Cmd(string cmd)
    {
        if (cmd is null) throw new ArgumentNullException(nameof(cmd));

        // Commands are trimmed and sent in upper case, so bit names never reach the device in this
        // form, only module states.
        Port.WriteLine(cmd.Trim().ToUpper());

        // ReadLine blocks until a full line arrives, or until the port's read timeout expires.
        string res = Port.ReadLine();

        // Any reply holding "ERR:" is turned into an exception that carries both the command and
        // the reply.
        if (res.Contains("ERR:"))
            throw new Exception($"Got error to relay controller cmd \"{cmd}\". Answer: \"{res}\"");

        return res ?? throw new InvalidOperationException();
    }


    /// <summary>Get relay module based on bit name</summary>
    private RelayModule? GetModuleForBit(string bit)
    {
        foreach (var r in Modules)
        {
            if (r.BitMap.ContainsKey(bit))
                return r;
        }

        return null;
    }


    /// <summary>Triggers the "HELLO" command, throwing exception if failed.</summary>
    /// <exception cref="InvalidOperationException"></exception>
    /// <exception cref="Exception"></exception>
    public void Ping()
    {
        Cmd("HELLO");
    }


    /// <summary>
    /// Disables the relays on object teardown.
    /// </summary>
    public void Dispose()
    {
        // Relays are switched off before the port closes, since the close would stop any later
        // command. The port closes even when the device does not answer.
        try
        {
            Disable();
        }
        finally
        {
            Port.Dispose();
        }
    }
}
