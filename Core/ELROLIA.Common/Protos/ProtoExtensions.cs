/*
 * Helpers over dsg schema data. They turn raw numbers into enum and bit-flag names, give byte
 * sizes of basic data types, and find a nested member's byte offset by walking the compound list
 * in DsgOutput. They also wrap the building of settings and the parsing of raw logs.
 */
using ELROLIA.Common.Framework;
using ELROLIA.Common.IO.Online;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ELROLIA.Common.Protos;

public static class ProtoExtensions
{
    /// <summary>
    /// Takes the first item whose value matches; if none matches, the number is returned as text,
    /// so 7 becomes "7".
    /// </summary>
    public static string GetEnumNameForValue(this PgDsg.Enum myEnum, long value)
    {
        foreach (PgDsg.EnumItem ei in myEnum.Items)
            if (ei.Value == value)
                return ei.Name;
        return value.ToString();
    }

    /// <summary>
    /// Scans bits from the lowest upward and names each set bit, using "(n)" when no item has that
    /// index. For example, 5 with only bit 2 named "B" gives "(0) | B".
    /// </summary>
    public static string GetBitDefNamesForBits(this PgDsg.BitDef bitdef, long value)
    {
        if (value == 0) return "0";

        List<string> bitStrings = [];
        int bitIdx = 0;

        while (value != 0)
        {
            if ((value & 1) != 0)
            {
                // SingleOrDefault throws if two items share the same BitIdx.
                bitStrings.Add(bitdef.Items.SingleOrDefault(i => i.BitIdx == bitIdx)?.Name ?? $"({bitIdx})");
            }
            bitIdx++;
            // The unsigned shift also ends the loop for negative values, after at most 64 rounds.
            value >>>= 1;
        }

        return string.Join(" | ", bitStrings);
    }

    public static bool IsIntegral(this PgDsg.DataType type) =>
        type is PgDsg.DataType.U8 or PgDsg.DataType.U16 or PgDsg.DataType.U32 or
        PgDsg.DataType.I8 or PgDsg.DataType.I16 or PgDsg.DataType.I32;

    public static int GetSize(this PgDsg.DataType type) => type switch
    {
        PgDsg.DataType.U8 => 1,
        PgDsg.DataType.I8 => 1,
        PgDsg.DataType.U16 => 2,
        PgDsg.DataType.I16 => 2,
        PgDsg.DataType.U32 => 4,
        PgDsg.DataType.I32 => 4,
        PgDsg.DataType.Ptr32 => 4,
        PgDsg.DataType.Fptr32 => 4,
        PgDsg.DataType.Fp0824 => 4,
        PgDsg.DataType.Fp1616 => 4,
        PgDsg.DataType.U64 => 8,
        PgDsg.DataType.I64 => 8,
        _ => throw new ArgumentOutOfRangeException(nameof(type), type, "Size only for basic types.")
    };

    /// <summary>
    /// Given a compound and a (possibly nested) member, calculate the offset of the member.
    /// </summary>
    /// <param name="c">Root compound</param>
    /// <param name="dsg">Dsg that contains the compound</param>
    /// <param name="memberFullName">Full member name with dots, e.g. motor_param_A.pid_param.P_err</param>
    /// <returns></returns>
    /// <exception cref="NotImplementedException"></exception>
    /// <exception cref="ArgumentException"></exception>
    /// <exception cref="Exception"></exception>
    public static (int offset, int size) GetMemberOffsetAndSize(this PgDsg.Compound c, PgDsg.DsgOutput dsg, string memberFullName)
    {
        if (memberFullName.Contains('['))
            throw new NotImplementedException("Indexing into arrays not implemented.");

        string[] memberNames = memberFullName.Split('.');

        PgDsg.MemberDef? member = null;
        PgDsg.Compound compound = c;
        int octetOffset = 0;
        int segmentIdx = 0;
        // The offset adds BitAddr / 8 for each path segment, so sub-byte bits are dropped. For
        // "a.b" with BitAddr 64 and 16, the offset is 8 + 2 = 10.
        foreach (string memberName in memberNames)
        {
            bool isLast = ++segmentIdx == memberNames.Length;

            // Search for the member
            member = compound.Members.FirstOrDefault(m => m.VarName == memberName);

            // Throw if not found
            if (member is null)
                throw new ArgumentException($"Didn't find member {memberFullName} in compound {c.Name}.");

            // Calculate member address in octets
            octetOffset += member.BitAddr / 8;

            // Is this the last one? -> Return
            if (isLast)
                return (octetOffset, member.BitTotalSize / 8);

            // Otherwise navigate to the compound definition of this member
            if (c.DataTyp is PgDsg.DataType.Struct or PgDsg.DataType.Union)
            {
                compound = dsg.Compounds.FirstOrDefault(comp => comp.Name == member.Compound)
                ?? throw new ArgumentException("Didn't find compound " + member.Compound + " in dsg.");
            }
        }
        // Split always returns at least one segment, and the last segment either returns or
        // throws, so this line is not reached.
        throw new Exception("Should never get here.");
    }

    public static DsgSettings GetSettings(this PgDsg.DsgOutput dsg) => DsgSettings.BuildSettingsFromDsg(dsg);

    public static List<QLog> ParseLogs(this PgDsg.DsgOutput dsg, List<byte[]> rawLogs)
    {
        List<QLog> ans = [];
        // One parser handles every buffer in order; results are kept in input order, and any null
        // result is skipped.
        QLogStreamParser parser = new(dsg);

        foreach (byte[] l in rawLogs)
        {
            QLog q = parser.ParseQLog(l);
            if (q is not null)
                ans.Add(q);
        }

        return ans;
    }
}
