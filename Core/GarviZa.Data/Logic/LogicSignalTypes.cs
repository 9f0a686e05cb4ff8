/*
 * Bit flags, so a set of signal types combines with OR and is tested with AND.
 */
using System;

namespace GarviZa.Data.Logic
{
    [Flags]
    public enum LogicSignalTypes
    {
        Undefined = 0,
        Bool = 1 << 0,
        U8 = 1 << 1,
        I8 = 1 << 2,
        U16 = 1 << 3,
        I16 = 1 << 4,
        U32 = 1 << 5,
        I32 = 1 << 6,
        /// <summary>
        /// Int covers all six integer widths, and Any adds Bool to them.
        /// </summary>
        Int = U8 | I8 | U16 | I16 | U32 | I32,
        Uint = U8 | U16 | U32,
        Any = Bool | Int,
    }
}
