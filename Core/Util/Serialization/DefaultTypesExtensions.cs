/*
 * Converts domain values to and from their protobuf DTOs, with each pair meant to round-trip, and
 * adds a zip-archive lookup. Guids, SHA-1 hashes, short hashes, typed time spans and versions each
 * get a loading method and a ToSerializable method for saving. Loaders reject null DTOs and wrong
 * byte lengths.
 */
using Google.Protobuf;
using System;
using System.IO.Compression;
using System.Linq;
using Protos;
using Protos.GarviZa;

namespace Util.Serialization
{
    public static class DefaultTypesExtensions
    {
        /// <summary>
        /// Length is the only check: empty or 15-byte data is invalid, and any 16 bytes are valid.
        /// </summary>
        public static bool IsValidGuid(this Guid_DTO serializableGuid)
        {
            if (serializableGuid is null) throw new ArgumentNullException(nameof(serializableGuid));
            return serializableGuid.Data.Length == 16;
        }
        
        public static Guid ToGuid(this Guid_DTO serializableGuid)
        {
            if (serializableGuid is null)
            {
                throw new ArgumentNullException(nameof(serializableGuid));
            }

            if (!serializableGuid.IsValidGuid()) throw new InvalidOperationException("Data must be 16 bytes.");

            // Guid.ToByteArray and the span constructor use the same byte layout, so
            // ToSerializable followed by ToGuid returns the same Guid.
            return new Guid(serializableGuid.Data.Span);
        }

        public static Guid_DTO ToSerializable(this Guid guid)
        {
            return new Guid_DTO {Data = ByteString.CopyFrom(guid.ToByteArray())} ?? throw new InvalidOperationException();
        }

        public static Sha1 ToSha1(this Sha1_DTO serializableSha1)
        {
            if (serializableSha1 is null) throw new ArgumentNullException(nameof(serializableSha1));
            // A SHA-1 digest is 20 bytes; the error shows the wrong-length bytes in hex.
            if (serializableSha1.Binary.Length != 20)
                throw new InvalidOperationException($"Cannot convert {serializableSha1.Binary.ToByteArray().Hexlify()} to Sha1.");

            return new Sha1(serializableSha1.Binary.ToByteArray()) ?? throw new InvalidOperationException();
        }

        public static Sha1_DTO ToSerializable(this Sha1 sha1)
        {
            if (sha1 is null) throw new ArgumentNullException(nameof(sha1));
            return new Sha1_DTO {Binary = ByteString.CopyFrom(sha1.GetBytes())} ??
                throw new InvalidOperationException();
        }

        public static ShortSha1 ToShortSha1(this ShortSha1_DTO serializableShort)
        {
            if (serializableShort is null) throw new ArgumentNullException(nameof(serializableShort));
            return new ShortSha1(ByteConversions.GetBytes(serializableShort.Binary)) ?? throw new InvalidOperationException();
        }

        public static ShortSha1_DTO ToSerializable(this ShortSha1 shortSha1)
        {
            if (shortSha1 is null) throw new ArgumentNullException(nameof(shortSha1));
            // Stored as the hash's 32-bit integer rather than as bytes; ToShortSha1 rebuilds the
            // value from that integer.
            return new ShortSha1_DTO {Binary = shortSha1.Uint32} ?? throw new InvalidOperationException();
        }

        public static TypedTimeSpan ToTypedTimeSpan(this TypedTimeSpan_DTO serializable)
        {
            if (serializable is null) throw new ArgumentNullException(nameof(serializable));
            // The DTO enum reserves 0 for Unspecified and shifts real units up by one. DTO 3
            // becomes unit 2, and Unspecified becomes unit 0.
            return new TypedTimeSpan(serializable.Duration.ToTimeSpan(),
                                (TimeDisplayUnit) (serializable.Unit == TimeDisplayUnitDto.Unspecified ? 0 : serializable.Unit - 1));
        }

        public static TypedTimeSpan_DTO ToSerializable(this TypedTimeSpan typedTimeSpan)
        {
            // The inverse shift: unit 2 is stored as DTO 3, so DTO Unspecified is never written.
            return new TypedTimeSpan_DTO {Duration = typedTimeSpan.TimeSpan.ToDuration(), Unit = (TimeDisplayUnitDto) typedTimeSpan.DisplayUnit + 1} ??
                throw new InvalidOperationException();
        }

        /// <summary>
        /// Only the major and pre numbers are stored, and loading rebuilds the text from them.
        /// v12pre3 round-trips, but the test release v12preX (pre 255) comes back with empty pre
        /// text and no longer equals the original.
        /// </summary>
        public static JTVersion_DTO ToSerializable(this Versioning.JTVersion jtVersion)
        {
            return new JTVersion_DTO
                   {
                       MajorVersion = jtVersion.MajorVersion,
                       PreVersion = jtVersion.PreVersion,
                   } ?? throw new InvalidOperationException();
        }

        public static Versioning.JTVersion ToJTVersion(this JTVersion_DTO loadedVersion)
        {
            if (loadedVersion is null) throw new ArgumentNullException(nameof(loadedVersion));
            return new Versioning.JTVersion(loadedVersion.MajorVersion, loadedVersion.PreVersion);
        }

        public static bool EntryExists (this ZipArchive archive, string entryFullName)
        {
            if (archive is null) throw new ArgumentNullException(nameof(archive));
            if (entryFullName is null) throw new ArgumentNullException(nameof(entryFullName));
            // FullName is matched with ordinal, case-sensitive comparison, so the name must use
            // the archive's own separators and casing.
            return archive.Entries.Any(entry => entry.FullName.Equals(entryFullName));
        }

    }
}
