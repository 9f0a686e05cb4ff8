/*
 * Holds the options for flashing one device: its serial number, the firmware and logic force
 * modes, log readout settings, an optional pair of logic files with their hash, the firmware map
 * and the gateways to flash through. FlasherOptionsBuilder.Build creates one per node and fills in
 * the shared values. SetValueInStructWrapper converts a value to a property's type and writes it
 * into a StructWrapper, or into one element of an array wrapper. Enums are parsed by name or
 * mapped from a number. Other types go through Convert.ChangeType.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using ELROLIA.Common.Dsg;
using ELROLIA.Common.Dsg.Generated._main;
using ELROLIA.Common.Firmware;
using ELROLIA.Common.IO.Online;
using ELROLIA.Common.Util;
using SerialNumber = Util.SerialNumber;

namespace ELROLIA.Common.IO.Flashing;

/// <summary>
/// Options for flashing one device, keyed by its serial number.
/// </summary>
public class FlasherNodeOptions
{
    public FlasherNodeOptions(SerialNumber serialNumber)
    {
        SerialNumber = serialNumber;
    }

    public SerialNumber SerialNumber { get; set; }

    /// <summary>
    /// Starts at Auto, and FlasherOptionsBuilder.Build replaces it only when a builder-wide force
    /// type was set; ForceFlashFirmware is true only for Force.
    /// </summary>
    public ForceType FlashFirmwareMode { get; set; } = ForceType.Auto;

    public bool ReadoutDiagnostic { get; set; } = false;

    public int ReadoutNumLogSectors { get; set; } = 128;

    public DsgSettings Settings { get; set; } = null;

    /// <summary>
    /// Stays null when the node has no logic; otherwise FlasherNodeOptionsBuilder.Build fills it
    /// with MBD entries 1 and 2 of the chosen logic index and the zip's SHA-256 bytes.
    /// </summary>
    public (MbdFile CPU1File, MbdFile CPU2File, byte[] logicBoardHash)? Logic { get; set; } = null;

    public bool ForceFlashFirmware => FlashFirmwareMode == ForceType.Force;

    public ForceType FlashLogicMode { get; set; } = ForceType.Auto;
    public string DisplayName { get; set; } = null;

    /// <summary>
    /// FlasherOptionsBuilder.Build assigns its own dictionary here, so every node from one build
    /// shares the same instance.
    /// </summary>
    public Dictionary<JTSoftwareID, MbdFile> Firmwares { get; set; } = new();

    /// <summary>
    /// Get-only, so Build adds to it the gateways registered for this node's serial number.
    /// </summary>
    public List<GatewayConfig> Gateways { get; } = new();

    private void SetValueInStructWrapper(PropertyInfo prop, object value, StructWrapper structure, int? index = null)
    {
        var type = prop.PropertyType;

        try
        {
            // With an index and a generic property type, the single generic argument is the
            // element type, so an indexed property of type X<SomeEnum> resolves to SomeEnum;
            // without an index the property type is used as is.
            var elementType = index is not null && type.IsGenericType ? type.GetGenericArguments().Single() : type;
            if (elementType.IsEnum)
            {
                // A string is parsed as an enum member name; any other value is mapped by its
                // number through Enum.ToObject.
                var v = value is string s ? Enum.Parse(elementType, s) : Enum.ToObject(elementType, value);
                if (index is not null)
                {
                    if (structure is not ArrayWrapperPreGeneric arr)
                        throw new InvalidOperationException($"The property {prop.Name} is not an array.");

                    // The type is switched to the element type so that the error message below
                    // names the element type.
                    type = elementType;
                    arr.SetValue(v, index.Value);
                }
                else
                    prop.SetValue(structure, v);
            }
            else
            {
                if (index is not null)
                {
                    if (structure is not ArrayWrapperPreGeneric arr)
                        throw new InvalidOperationException($"The property {prop.Name} is not an array.");

                    // For a non-generic property type GetGenericArguments is empty, so Single
                    // throws and the catch below wraps it.
                    type = type.GetGenericArguments().Single();
                    // A value that does not fit is rejected here, so passing 300 for a byte
                    // element throws an OverflowException.
                    var v = Convert.ChangeType(value, type);
                    arr.SetValue(v, index.Value);
                }
                else
                {
                    var v = Convert.ChangeType(value, type);
                    prop.SetValue(structure, v);
                }
            }
        }
        catch (Exception e)
        {
            // Every failure in the try block is wrapped here, including the not-an-array
            // exceptions thrown above, with the original kept as the inner exception.
            throw new InvalidOperationException(
                $"The value {value} in setting {prop.Name} is not convertible to type {type.Name} (overflow or invalid type).", e);
        }
    }
}
