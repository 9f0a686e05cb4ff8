/*
 * Converts protobuf DTO messages to and from domain values: GUIDs as 16 raw bytes, SHA-1 hashes as
 * 20 bytes, typed time spans as a protobuf duration plus a display-unit enum shifted by one, and
 * versions as their two fields. Readers reject null input and wrong byte lengths with exceptions,
 * and writers copy the bytes into a new ByteString. EntryExists is a zip helper that
 * HashedZipArchive uses before replacing an entry.
 */
using System;
using System.IO.Compression;
using System.Linq;
using Google.Protobuf;
using Protos;
using ELROLIA.Common.Firmware;
using ELROLIA.Common.Util;
using Sha1 = ELROLIA.Common.Util.Sha1;

namespace Util.Serialization;

public static class DefaultTypesExtensions
{
    public static bool IsValidGuid(this Guid_DTO serializableGuid)
    {
        if (serializableGuid is null) throw new ArgumentNullException(nameof(serializableGuid));

        // Only the length is checked, so any 16 bytes count as a valid GUID.
        return serializableGuid.Data.Length == 16;
    }

    public static Guid ToGuid(this Guid_DTO serializableGuid)
    {
        if (serializableGuid is null) throw new ArgumentNullException(nameof(serializableGuid));

        if (!serializableGuid.IsValidGuid()) throw new InvalidOperationException("Data must be 16 bytes.");

        // Guid(ReadOnlySpan<byte>) reads the same byte layout that Guid.ToByteArray writes in
        // ToSerializable, so a value round-trips unchanged.
        return new Guid(serializableGuid.Data.Span);
    }

    public static Guid_DTO ToSerializable(this Guid guid) =>
        new() { Data = ByteString.CopyFrom(guid.ToByteArray()) };

    public static Sha1 ToSha1(this Sha1_DTO serializableSha1)
    {
        if (serializableSha1 is null) throw new ArgumentNullException(nameof(serializableSha1));

        // A SHA-1 digest is 20 bytes. The error message shows the rejected bytes in hex to help
        // identify the bad record.
        return serializableSha1.Binary.Length != 20
            ? throw new InvalidOperationException($"Cannot convert {serializableSha1.Binary.ToByteArray().Hexlify()} to Sha1.")
            : new Sha1(serializableSha1.Binary.ToByteArray());
    }

    public static Sha1_DTO ToSerializable(this Sha1 sha1) =>
        new()
        {
            Binary = ByteString.CopyFrom(sha1.GetBytes())
        };

    public static TypedTimeSpan ToTypedTimeSpan(this TypedTimeSpan_DTO serializable)
    {
        if (serializable is null) throw new ArgumentNullException(nameof(serializable));

        // The DTO unit enum is one higher than TimeDisplayUnit so that its Default member can
        // stand for an unset unit. Default becomes default(TimeDisplayUnit), and any other value
        // is shifted down, e.g. DTO value 3 becomes TimeDisplayUnit 2.
        return new TypedTimeSpan(serializable.Duration.ToTimeSpan(),
            serializable.Unit == TimeDisplayUnitDto.Default ? default : (TimeDisplayUnit)serializable.Unit - 1);
    }

    public static TypedTimeSpan_DTO ToSerializable(this TypedTimeSpan typedTimeSpan) =>
        new()
        {
            Duration = typedTimeSpan.TimeSpan.ToDuration(),
            Unit = (TimeDisplayUnitDto)typedTimeSpan.DisplayUnit + 1
        };

    public static JTVersion_DTO ToSerializable(this JTVersion jtVersion) =>
        new() { MajorVersion = jtVersion.MajorVersion, PreVersion = jtVersion.PreVersion };

    public static JTVersion ToJTVersion(this JTVersion_DTO loadedVersion)
    {
        if (loadedVersion is null) throw new ArgumentNullException(nameof(loadedVersion));

        return new JTVersion(loadedVersion.MajorVersion, loadedVersion.PreVersion);
    }

    public static bool EntryExists(this ZipArchive archive, string entryFullName)
    {
        if (archive is null) throw new ArgumentNullException(nameof(archive));
        if (entryFullName is null) throw new ArgumentNullException(nameof(entryFullName));

        // The full path inside the archive is matched with ordinal, case-sensitive comparison, so
        // "a/b.txt" matches neither "B.txt" nor "b.txt".
        return archive.Entries.Any(entry => entry.FullName.Equals(entryFullName));
    }
}
