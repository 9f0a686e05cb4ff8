/*
 * Wraps a ZipArchive and keeps a protobuf entry named __hashes that records the SHA-1 of each
 * other entry, so later readers can detect files changed outside this class. Writers add or
 * replace entries through CreateOrOverwriteEntry and must call UpdateHashes before Dispose,
 * because disposing the wrapped archive is what writes it out. Readers call Validate, which loads
 * the record through GetInfo and rehashes the entries. Hashing reads existing entries, which
 * ZipArchive does not allow in Create mode, so writing needs Update mode.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using Google.Protobuf;
using Microsoft.Extensions.Logging;
using Protos;
using ELROLIA.Common.Framework;
using Sha1 = ELROLIA.Common.Util.Sha1;

namespace Util.Serialization;

public class HashedZipArchive : IDisposable
{
    private static readonly ILogger Log = Logging.GetLogger(MethodBase.GetCurrentMethod()?.DeclaringType);

    private readonly ZipArchive zipArchive;

    /// <summary>
    /// UpdateHashes writes this into every record, and Validate does not compare it.
    /// </summary>
    public const int Version = 1;

    public const string InfoEntryName = "__hashes";

    public ZipArchive Archive => this.zipArchive ?? throw new InvalidOperationException(
        $"[NullGuard] Return value of property '{typeof(ZipArchive)} {typeof(Util.Serialization.HashedZipArchive)}::{nameof(Archive)}()' is null.");

    /// <summary>
    /// leaveOpen decides whether disposing this object also closes the stream.
    /// </summary>
    public HashedZipArchive(Stream stream, ZipArchiveMode mode, bool leaveOpen)
    {
        if (stream is null) throw new ArgumentNullException(nameof(stream));

        this.zipArchive = new ZipArchive(stream, mode, leaveOpen);
    }

    public bool Validate()
    {
        HashedZipArchiveInfo hashedZipArchiveInfo = this.GetInfo();

        // A missing record makes the archive invalid rather than unchecked.
        if (hashedZipArchiveInfo == null) return false;

        bool isValid = true;

        foreach (ZipArchiveEntry entry in this.Archive.Entries)
        {
            // The record does not list itself.
            if (entry.FullName == InfoEntryName) continue;

            HashedZipArchiveEntry hashedZipArchiveEntry =
                hashedZipArchiveInfo.Entries.FirstOrDefault((HashedZipArchiveEntry e) =>
                    e.EntryFullName == entry.FullName);

            // An entry with no recorded hash fails at once, without logging and without checking
            // the remaining entries.
            if (hashedZipArchiveEntry == null) return false;

            using Stream stream = entry.Open();
            // A hash mismatch is logged and remembered, but the loop goes on so that every changed
            // entry is reported before false is returned.
            if (!Sha1.CalculateSha1(stream).ToSerializable().Equals(hashedZipArchiveEntry.Sha1))
            {
                Log.LogError($"{entry.FullName} was changed from the outside.");
                isValid = false;
            }
        }

        return isValid;
    }

    public ZipArchiveEntry? GetEntry(string entryName) =>
        entryName is null ? throw new ArgumentNullException(nameof(entryName)) : this.Archive.GetEntry(entryName);

    public ZipArchiveEntry CreateOrOverwriteEntry(string entryName)
    {
        if (entryName is null) throw new ArgumentNullException(nameof(entryName));

        // CreateEntry would add a second entry with the same name, so any existing one is deleted
        // first. This needs Update mode.
        if (this.Archive.EntryExists(entryName)) GetEntry(entryName)!.Delete();

        return this.Archive.CreateEntry(entryName) ?? throw new InvalidOperationException(
            $"[NullGuard] Return value of method '{typeof(ZipArchiveEntry)} {typeof(Util.Serialization.HashedZipArchive)}::{nameof(CreateOrOverwriteEntry)}({typeof(string)})' is null.");
    }

    public void UpdateHashes()
    {
        HashedZipArchiveInfo hashedZipArchiveInfo = new HashedZipArchiveInfo()
        {
            Version = HashedZipArchive.Version
        };

        foreach (ZipArchiveEntry entry in this.Archive.Entries)
        {
            // The old record is skipped so it is not hashed into the new one.
            if (entry.Name == InfoEntryName) continue;

            using Stream stream = entry.Open();
            Sha1_DTO sha1 = Sha1.CalculateSha1(stream).ToSerializable();

            // The record is rebuilt from scratch, so entries deleted since the last call drop out
            // of it.
            hashedZipArchiveInfo.Entries.Add(new HashedZipArchiveEntry
            {
                EntryFullName = entry.FullName,
                Sha1 = sha1
            });
        }

        // The record is replaced only after the loop, because deleting or creating an entry while
        // Archive.Entries is being enumerated would change the collection under the foreach.
        using (Stream stream = this.CreateOrOverwriteEntry(InfoEntryName).Open())
            hashedZipArchiveInfo.WriteTo(stream);
    }

    public HashedZipArchiveInfo GetInfo()
    {
        ZipArchiveEntry? entry = GetEntry(InfoEntryName);

        // Returns null rather than throwing, and Validate treats that as invalid.
        if (entry == null)
        {
            Log.LogError("No __hashes entry in zip!");

            return null;
        }

        using Stream stream = entry.Open();
        // The entry holds the plain protobuf encoding that WriteTo produces in UpdateHashes.
        HashedZipArchiveInfo? hashedZipArchiveInfo = HashedZipArchiveInfo.Parser.ParseFrom(stream);

        if (hashedZipArchiveInfo == null) Log.LogError("Failed to parse __hashes entry.");

        return hashedZipArchiveInfo;
    }

    /// <summary>
    /// Disposing the ZipArchive writes pending changes and closes the stream unless leaveOpen was
    /// true.
    /// </summary>
    public void Dispose() => this.Archive.Dispose();
}
