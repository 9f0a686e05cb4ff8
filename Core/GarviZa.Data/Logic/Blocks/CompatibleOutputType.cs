/*
 * Bit flags for output kinds, so Transistor | Relay gives 3, meaning both.
 */
using System;

namespace GarviZa.Data.Logic.Blocks;

[Flags]
public enum CompatibleOutputType
{
    Transistor = 1 << 0,
    Relay = 1 << 1,
}
