/*
 * Checks for an entry whose full path matches exactly, compared case-sensitively.
 */
using System;
using System.IO.Compression;
using System.Linq;

namespace ELROLIA.Common.Util;

public static class ZipArchiveExtensions
{
    public static bool EntryExists(this ZipArchive archive, string entryFullName)
    {
        return archive.Entries.Any(entry => entry.FullName.Equals(entryFullName));
    }
}
