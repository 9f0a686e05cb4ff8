/*
 * Extension methods that read one named ZipArchive entry as raw bytes, as UTF-8 text or as a
 * single MessagePack item. The text and MessagePack readers both get their bytes from
 * ReadEntryBytes, so a missing entry throws ArgumentException there.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Text;
using MsgPack;
using NullGuard;

namespace Util;

/// <summary>
/// A set of helper extension methods for reading <see cref="ZipArchive"/>
/// </summary>
[NullGuard(ValidationFlags.None)]
public static class ZipArchiveExtensionMethods
{
    public static byte[] ReadEntryBytes(this ZipArchive archive, string entryName)
    {
        if (archive == null) throw new ArgumentNullException(nameof(archive));
        if (entryName == null) throw new ArgumentNullException(nameof(entryName));
        ZipArchiveEntry? entry = archive.GetEntry(entryName);
        if (entry == null) throw new ArgumentException("Archive does not contain entry " + entryName);
        // Asks for entry.Length bytes, the uncompressed size. BinaryReader.ReadBytes returns fewer
        // if the stream ends first.
        return new BinaryReader(entry.Open()).ReadBytes((int) entry.Length);
    }

    public static string ReadEntryString(this ZipArchive archive, string entryName)
    {
        if (archive == null) throw new ArgumentNullException(nameof(archive));
        if (entryName == null) throw new ArgumentNullException(nameof(entryName));
        return Encoding.UTF8.GetString(archive.ReadEntryBytes(entryName));
    }

    public static MessagePackObject ReadEntryMessagePack(this ZipArchive archive, string entryName)
    {
        if (archive == null) throw new ArgumentNullException(nameof(archive));
        if (entryName == null) throw new ArgumentNullException(nameof(entryName));
        // Only the first item in the bytes is read. If ReadItem returns null,
        // MessagePackObject.Nil is returned instead.
        return Unpacker.Create(archive.ReadEntryBytes(entryName)).ReadItem() ?? MessagePackObject.Nil;
    }
}
