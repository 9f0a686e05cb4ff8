/*
 * Maps a hardware type to its pin layout. S16 gets Sio pins 1–14 plus relay pins 15 and 16; S14
 * gets only Sio pins 1–14; any other type throws ArgumentOutOfRangeException. Each read of a
 * layout property builds a new list, so callers never share one.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Protos.GarviZa;

namespace GarviZa.Data
{
    public static class NodeTypes
    {
        public static IEnumerable<PinDefinition> GetPinsForType(NodeHardwareType nodeType)
        {
            return nodeType switch
            {
                NodeHardwareType.S16 => S16Pins,
                NodeHardwareType.S14 => S14Pins,
                _ => throw new ArgumentOutOfRangeException()
            };
        }

        private static IEnumerable<PinDefinition> S16Pins
        {
            get
            {
                var pins = new List<PinDefinition>();

                // I/O pins
                pins.AddRange(Enumerable.Range(1, 14).Select(i => new PinDefinition(i, PinType.Sio)));

                // Relay pins 
                pins.Add(new PinDefinition(15, PinType.Relay));
                pins.Add(new PinDefinition(16, PinType.Relay));

                return pins;
            }
        }

        private static IEnumerable<PinDefinition> S14Pins
        {
            get
            {
                var pins = new List<PinDefinition>();

                // I/O pins
                pins.AddRange(Enumerable.Range(1, 14).Select(i => new PinDefinition(i, PinType.Sio)));

                return pins;
            }
        }
    }

    /// <summary>
    /// Pairs a hardware type with its pins; Pins starts as an empty list rather than null.
    /// </summary>
    public class NodeHardwareDefinition
    {
        
        public IEnumerable<PinDefinition> Pins { get; set; } = new List<PinDefinition>();
        public NodeHardwareType HardwareType { get; set; }
    }
    
    /// <summary>
    /// Immutable: number and type are set once in the constructor.
    /// </summary>
    public class PinDefinition
    {
        public int Number { get; }
        public PinType Type { get; }

        public PinDefinition(int number, PinType type)
        {
            Number = number;
            Type = type;
        }
    }
}
