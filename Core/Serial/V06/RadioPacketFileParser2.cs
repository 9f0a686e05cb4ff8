/*
 * Reads recordings stored as numbered pkts-NNNN.bin files of length-delimited protobuf packets and
 * replays them as one packet stream. Files are found by counting up from 1 until one is missing.
 * While reading, the parser carries state across packets and files. The last sync is attached to
 * every packet. For packets with timing, the last memories and frame number are filled in where a
 * packet leaves them out. The CRC data from the first sync that carries it can seed a
 * RadioCrcCalculator.
 */
using Google.Protobuf;
using NullGuard;
using Protos.TestJigRunner;
using Serial.Data.V06.Dsg;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Serial.V06
{
	public class RadioPacketFileParser2
	{
		public int NumFiles { get; private set; }

		private readonly string _pktsDir;
		private PktSync _lastSync;
		private ByteString _lastMems;
		private int _lastFrameNumber;

		public bool FilterBadCrc { get; set; }

		/// <summary>
		/// Initialize a new parser for the specified directory.
		/// </summary>
		/// <param name="pktsDir">The directory containing .bin files with Protobuf-serialized packets.</param>
		public RadioPacketFileParser2(string pktsDir)
		{
			_lastMems = null;
			_pktsDir = pktsDir;
			IndexFiles();
		}

		private void IndexFiles()
		{
			// Counted once at construction, so files added later do not change NumFiles, which
			// only feeds the progress output.
			NumFiles = IterateFileNames().ToList().Count;
		}

		/// <summary>
		/// Iterate the names of files, counting up.
		/// </summary>
		/// <returns>A list of all existing files in _pktsDir.</returns>
		public IEnumerable<string> IterateFileNames()
		{
			// Numbering starts at 1 and stops at the first gap: with pkts-0001 and pkts-0003
			// present, only pkts-0001 is yielded.
			var fileNumber = 0;
			while (true)
			{
				fileNumber++;
				string fn = Path.Combine(_pktsDir, $"pkts-{fileNumber:d4}.bin");
				if (!File.Exists(fn))
				{
					break;
				}
				yield return fn;
			}
		}

		/// <summary>
		/// Iterate all packets in the files, starting at the specified file index.
		/// </summary>
		/// <param name="startFileIndex">The index of the first file to include.</param>
		public IEnumerable<ProtoNormalOpPacket> IteratePackets(int startFileIndex = 0)
		{
			var numPkts = 0;
			var fileIndex = startFileIndex;
			// startFileIndex is zero-based, so 2 starts at pkts-0003; the names are snapshotted
			// before any file is read.
			foreach (string fn in IterateFileNames().Skip(startFileIndex).ToList())
			{
				// Incremented before printing, so the progress is one-based: skipping 2 files
				// shows 3 for the first file read.
				fileIndex++;
				using var fh = File.OpenRead(fn);

				// Read the initial sync from the first packet.
				if (_lastSync is null)
				{
					// The first packet is parsed only to seed _lastSync. Rewinding lets
					// ReadPacketsInFile read it again as an ordinary packet.
					var firstPacket = ProtoNormalOpPacket.Parser.ParseDelimitedFrom(fh);

					fh.Seek(0, SeekOrigin.Begin);

					_lastSync = firstPacket.Sync ?? throw new InvalidOperationException("No sync!");
				}
				var lastSyncDt = new DateTime(_lastSync.DatetimeTicksUtc);
				Console.WriteLine($"-- file ({fileIndex} / {NumFiles}) started at {lastSyncDt.ToLocalTime():F}--");

				foreach (var pkt in ReadPacketsInFile(fh))
				{
					numPkts++;
					yield return pkt;
				}
			}
			// Reached only when enumeration finishes, so the next full run seeds its sync again
			// from its own first file.
			_lastSync = null;
		}

		public IEnumerable<ProtoNormalOpPacket> ReadPacketsInFile(FileStream fh)
		{
			// Needs a seeded sync, as IteratePackets provides, so calling this first on a fresh
			// parser throws.
			if (_lastSync == null) throw new InvalidOperationException("No sync!");
			while (fh.Position < fh.Length)
			{
				ProtoNormalOpPacket? pkt;
				try
				{
					pkt = ProtoNormalOpPacket.Parser.ParseDelimitedFrom(fh);
				}
				catch (InvalidProtocolBufferException ex)
				{
					Console.WriteLine($"Protobuf file corrupt at {fh.Position}, stopping parse.", ex);
					Console.WriteLine("Corrupt file usually means the recorder was not disposed when ending a recording, for example if pressing Ctrl+C to stop the recording.");
					// Only the rest of this file is dropped; IteratePackets goes on with the next
					// file.
					yield break;
				}
				var sync = pkt.Sync;
				if (sync is not null)
				{
					_lastSync = sync;
				}
				pkt.Sync = _lastSync;

				// Only packets with timing get memories and frame number filled. The recorder
				// writes those two fields only when they change, so an empty value means the
				// previous one still holds.
				if (!pkt.Timing.IsEmpty)
				{
					if (pkt.Memories.Length > 0) _lastMems = pkt.Memories;
					pkt.Memories = _lastMems;

					if (pkt.HasFrameNumber) _lastFrameNumber = pkt.FrameNumber;
					pkt.FrameNumber = _lastFrameNumber;
				}


				// Filtering comes after the state updates, so a skipped packet's sync, memories
				// and frame number still carry over.
				if (FilterBadCrc && pkt.BadCrc()) continue;

				yield return pkt;
			}
		}

		public RadioCrcCalculator GetCrcCalculator()
		{
			// Seeds a new calculator with channel, config hash, CPU versions and ids from the
			// first recorded CRC data.
			var cd = GetFirstCrcData();
			var ret = new RadioCrcCalculator();
			ret.UpdateFromCrcData(cd);
			return ret ?? throw new InvalidOperationException("Couldn't deserialize.");
		}

		public CrcData GetFirstCrcData()
		{
			using var fh = File.OpenRead(IterateFileNames().First());
			PktSync? sync;
			// Reads only the first file, packet by packet, until a sync carrying CRC data appears;
			// the recorder attaches it to the sync that opens each file.
			do
			{
				var pkt = ProtoNormalOpPacket.Parser.ParseDelimitedFrom(fh);
				sync = pkt.Sync;
			} while (sync.CrcData is null);
			return sync.CrcData ?? throw new InvalidOperationException("Couldn't deserialize.");

		}
	}
}
