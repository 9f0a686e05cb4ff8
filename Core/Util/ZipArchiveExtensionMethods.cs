/*
 * Reads a named entry of an open ZipArchive fully into memory and returns it as raw bytes, UTF-8
 * text or one MessagePack object; the last two are built on ReadEntryBytes.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Text;

using MsgPack;

namespace Util;

public static class ZipArchiveExtensionMethods
{
    public static byte[] ReadEntryBytes(this ZipArchive archive, string entryName)
    {
        if (archive == null) throw new ArgumentNullException(nameof(archive));
        if (entryName == null) throw new ArgumentNullException(nameof(entryName));

        var entry = archive.GetEntry(entryName);
        // A missing entry raises ArgumentException rather than returning null.
        if (entry is null) throw new ArgumentException("Archive does not contain entry " + entryName);

        var stream = entry.Open();
        var reader = new BinaryReader(stream);
        // entry.Length is the uncompressed size, so the whole entry is requested in one call.
        var bytes = reader.ReadBytes((int) entry.Length);
        return bytes ?? throw new InvalidOperationException();
    }

    public static string ReadEntryString(this ZipArchive archive, string entryName)
    {
        if (archive == null) throw new ArgumentNullException(nameof(archive));
        if (entryName == null) throw new ArgumentNullException(nameof(entryName));

        var text = Encoding.UTF8.GetString(archive.ReadEntryBytes(entryName));
        return text ?? throw new InvalidOperationException();
    }

    public static MessagePackObject ReadEntryMessagePack(this ZipArchive archive, string entryName)
    {
        if (archive == null) throw new ArgumentNullException(nameof(archive));
        if (entryName == null) throw new ArgumentNullException(nameof(entryName));

        var bytes = archive.ReadEntryBytes(entryName);
        // Only the first packed item is read, and when ReadItem yields none, Nil is returned.
        return Unpacker.Create(bytes).ReadItem() ?? MessagePackObject.Nil;
    }
}
