using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using Google.Protobuf;
using Protos;
using Util.Logging;

namespace Util.Serialization
{
	/// <summary>
	/// Handles a <see cref="ZipArchive" /> dump containing all files hashes (sha1)
	/// </summary>
	public class HashedZipArchive : IDisposable
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private readonly ZipArchive archive = null!;

		/// <summary>
		/// Current version for the dump
		/// </summary>
		public const int Version = 1;

		/// <summary>
		/// Public property for the archive
		/// </summary>
		public ZipArchive Archive =>
			archive ?? throw new InvalidOperationException(
				$"[NullGuard] Return value of property 'System.IO.Compression.ZipArchive {GetType().FullName}::{nameof(Archive)}()' is null.");

		/// <summary>
		/// Name of the hash info file in the dump
		/// </summary>
		public const string InfoEntryName = "__hashes";

		#region Constructor

		/// <summary>
		///     Constructs a new archive
		/// </summary>
		/// <param name="stream">The stream to open the archive at.</param>
		/// <param name="mode">
		///     See the description of the <see cref="ZipArchiveMode" /> enum for an explanation of the different
		///     modes.
		/// </param>
		/// <param name="leaveOpen">
		///     true to leave the stream open after the <see cref="ZipArchive" /> object is disposed; otherwise,
		///     false.
		/// </param>      
		public HashedZipArchive(Stream stream, ZipArchiveMode mode, bool leaveOpen)
		{
			if (stream == null) throw new ArgumentNullException(nameof(stream), $"[NullGuard] {nameof (stream)} is null.");
			archive = new ZipArchive(stream, mode, leaveOpen);
		}
		#endregion Constructor


		private static readonly ILogger Log = Logging.Logging.GetLogger(MethodBase.GetCurrentMethod()?.DeclaringType);

		/// <summary>
		/// Compares all content entries to the list of hashes.
		/// </summary>
		public bool Validate()
		{
			// Without a readable hash list nothing can be checked, so the archive counts as
			// invalid.
			var info = GetInfo();
			if (info == null)
				return false;

			var validationResult = true;
			// Only entries present in the archive are compared. Every content entry must have a
			// recorded hash.
			foreach (var entry in Archive.Entries)
			{
				// skip the hashes entry
				if (entry.FullName == InfoEntryName)
					continue;

				// find the hash data
				var hashInfo = info.Entries.FirstOrDefault(e => e.EntryFullName == entry.FullName);
				// An entry with no recorded hash fails at once, without logging or checking the
				// rest.
				if (hashInfo == null)
					return false;

				// read the entry
				using var entryStream = entry.Open();

				// get the hash
				var hash = Sha1.CalculateSha1(entryStream);
				// The hash is converted to its serialized form so it can be compared with the
				// stored one.
				var dtoHash = hash.ToSerializable();

				// validate
				if (!dtoHash.Equals(hashInfo.Sha1))
				{
					Log.Error($"{entry.FullName} was changed from the outside.", nameof(Validate));
					// Keep going after a mismatch so that every changed entry gets logged before
					// returning false.
					validationResult = false;
				}
			}

			return validationResult;
		}

		/// <summary>
		/// Gets an entry from the archive.
		/// </summary>
		public ZipArchiveEntry GetEntry(string entryName)
		{
			if (entryName == null) throw new ArgumentNullException(nameof(entryName), $"[NullGuard] {nameof (entryName)} is null.");
			return Archive.GetEntry(entryName);
		}

		/// <summary>
		/// Creates a new, empty entry in the archive.
		/// </summary>
		public ZipArchiveEntry CreateOrOverwriteEntry(string entryName)
		{
			// The old entry is removed first so the archive never holds two entries with the same
			// name.
			if (entryName == null) throw new ArgumentNullException(nameof(entryName), $"[NullGuard] {nameof (entryName)} is null.");
			// Delete old entry if exists.
			if (Archive.EntryExists(entryName))
				GetEntry(entryName).Delete();

			var ze = Archive.CreateEntry(entryName);
			return ze ?? throw new InvalidOperationException(
				$"[NullGuard] Return value of method 'System.IO.Compression.ZipArchiveEntry {GetType ().FullName}::{nameof (CreateOrOverwriteEntry)}(System.String)' is null.");
		}

		/// <summary>
		/// Computes the hashes of all content entries and writes them to the archive.
		/// </summary>
		public void UpdateHashes()
		{
			// Version is written into the hash list so a reader can tell which format it was
			// written with.
			var info = new HashedZipArchiveInfo { Version = Version };

			// Each content entry is opened and hashed in turn, so the archive mode must allow
			// reading entries.
			foreach (var entry in Archive.Entries)
			{
				// skip the hashes entry
				if (entry.Name == InfoEntryName)
					continue;

				using var entryStream = entry.Open();

				// get the hash
				var hash = Sha1.CalculateSha1(entryStream);
				var dtoHash = hash.ToSerializable();

				info.Entries.Add(new HashedZipArchiveEntry
				{
					EntryFullName = entry.FullName,
					Sha1 = dtoHash
				});
			}

			// write the hashes
			var hashEntry = CreateOrOverwriteEntry(InfoEntryName);
			using var hashStream = hashEntry.Open();
			info.WriteTo(hashStream);
		}

		/// <summary>
		/// Get the <see cref="HashedZipArchiveInfo"/> from the archive.
		/// </summary>
		/// <returns>The hashes.</returns>
		public HashedZipArchiveInfo? GetInfo()
		{
			// A missing hash entry returns null and is logged, and callers treat that as "not
			// validated".
			var hashEntry = GetEntry(InfoEntryName);

			if (hashEntry == null)
			{
				Log.Error("No __hashes entry in zip!", nameof(GetInfo));
				return null;
			}

			using var hashStream = hashEntry.Open();
			var hashes = HashedZipArchiveInfo.Parser.ParseFrom(hashStream);
			if (hashes == null)
			{
				Log.Error("Failed to parse __hashes entry.", nameof(GetInfo));
			}

			return hashes;
		}

		/// <summary>
		///     Disposes the underlying archive.
		/// </summary>
		public void Dispose()
		{
			Archive.Dispose();
		}
	}
}
