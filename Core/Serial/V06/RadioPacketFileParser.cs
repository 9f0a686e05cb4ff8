/*
 * Reads numbered pkts-NNNN.bin files of length-delimited protobuf radio packets in order. Each
 * packet is stamped with the latest sync record and its time since that sync. _lastSync is the
 * state shared between the methods. IteratePackets seeds it from the first packet of the first
 * file it opens. ReadPacketsInFile replaces it whenever a packet carries its own sync.
 * GetCrcCalculator works on its own, scanning the first file until the CRC calculator reports
 * success.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Reflection;
using Google.Protobuf;
using Google.Protobuf.Collections;
using Protos.TestJigRunner;
using Serial.Data.V06.Dsg;
using Util;
using Util.Logging;

namespace Serial.V06;

/// <summary>
/// Converts radio packets into easy-to-use ProtoBuf packets.
/// </summary>
public class RadioPacketFileParser
{
	private static readonly Util.Logging.ILogger Log = Util.Logging.Logging.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
	private readonly string _pktsDir;
	private PktSync? _lastSync = null;
	private ByteString? _lastMems = null;
	private int _lastFrameNumberPlusOne = 0;
	private ProtoRadioPkt[] _buffer;

	public int NumFiles { get; private set; }
	public bool FilterBadCrc { get; set; }

	public RadioPacketFileParser([NotNull] string pktsDir)
	{
		if (pktsDir is null)
			throw new ArgumentNullException(nameof(pktsDir));

		_pktsDir = pktsDir;
		IndexFiles();
		_buffer = new ProtoRadioPkt[100000];
	}

	private void IndexFiles()
	{
		// Counted once at construction, so files that appear later are not reflected in NumFiles.
		NumFiles = IterateFileNames().ToList().Count;
	}

	public IEnumerable<string> IterateFileNames()
	{
		// Numbering starts at 1 and stops at the first missing number. With 0001, 0002 and 0004
		// present, only two files are returned.
		for (var fileNumber = 1; ; fileNumber++)
		{
			var fn = Path.Combine(_pktsDir, $"pkts-{fileNumber:d4}.bin");
			if (!File.Exists(fn))
				break;
			yield return fn;
		}
	}

	public IEnumerable<ProtoRadioPkt> IteratePackets(int startFileIndex = 0)
	{
		var numPkts = 0;
		var fileIndex = startFileIndex;
		foreach (var fn in IterateFileNames().Skip(startFileIndex).ToList())
		{
			// Increments fileIndex before ReadPacketsInFile uses it, so the progress line is
			// 1-based. With startFileIndex 0, the first file is shown as 1.
			var (_, fileNum) = (fileIndex++, fileIndex);
			using var fh = File.OpenRead(fn);
			// Only needed before the first file. Seeking back means the sync packet is read again
			// and yielded like any other packet.
			if (_lastSync is null)
			{
				var firstPacket = ProtoRadioPkt.Parser.ParseDelimitedFrom(fh);
				fh.Seek(0, SeekOrigin.Begin);
				_lastSync = firstPacket.Sync ?? throw new InvalidOperationException("No sync!");
			}

			foreach (var pkt in ReadPacketsInFile(fh, fileIndex))
			{
				yield return pkt;
				(_, numPkts) = (numPkts, numPkts + 1);
			}
		}

		// Runs only when the caller enumerates to the end. If the enumeration stops early, the
		// last sync stays set for the next call.
		_lastSync = null;
		Log.Debug($"Parsed {numPkts} ");
	}

	public IEnumerable<ProtoRadioPkt> ReadPacketsInFile([NotNull] FileStream fh, int fileIndex)
	{
		if (fh is null)
			throw new ArgumentNullException(nameof(fh));

		// Requires a sync to have been seeded, either by IteratePackets or by an earlier call.
		if (_lastSync is null)
			throw new InvalidOperationException("No sync!");

		var syncStartDate = new DateTime(_lastSync.DatetimeTicksUtc);
		Console.WriteLine($"-- file ({fileIndex} / {NumFiles}) started at {syncStartDate.ToLocalTime():F}--");
		var channel = RadioChannel.From11Based(_lastSync.Channel11Based);
		while (fh.Position < fh.Length)
		{
			ProtoRadioPkt? pkt;
			try
			{
				pkt = ProtoRadioPkt.Parser.ParseDelimitedFrom(fh);
			}
			catch (InvalidProtocolBufferException ex)
			{
				// A truncated or corrupt record ends this file's packets, but packets already
				// yielded stay valid.
				Console.WriteLine($"Protobuf file corrupt at {fh.Position}, stopping parse.", ex);
				Console.WriteLine(
					"Corrupt file usually means the recorder was not disposed when ending a recording, for example if pressing Ctrl+C to stop the recording.");
				yield break;
			}

			var newSync = pkt.Sync;
			if(newSync is not null)
				_lastSync = newSync;

			// Filtered packets have already updated _lastSync above, so a sync carried by a
			// bad-CRC packet still takes effect.
			if (FilterBadCrc && (pkt.Flags & (int)(PktFlag.StsTimestampBug | PktFlag.StsBadCrc)) != 0)
				continue;

			pkt.Sync = _lastSync;
			// For example, TimeStampMicros 1,500,000 with a sync taken at dongle time 1,000,000
			// gives 500,000.
			pkt.TimeStampMicrosSinceSync = (int)(pkt.TimeStampMicros - _lastSync.TimeRunningDongleMicros);
			yield return pkt;
		}
	}

	public RadioCrcCalculator GetCrcCalculator()
	{
		RadioCrcCalculator? crc = new();
		using (var fh = File.OpenRead(IterateFileNames().First()))
		{
			// Assumes the file's first packet carries a sync, whose channel is used for every
			// packet that follows.
			var syncPkt = ProtoRadioPkt.Parser.ParseDelimitedFrom(fh).Sync;
			var channel = RadioChannel.From11Based(syncPkt.Channel11Based);
			var i = 0;
			while (fh.Position < fh.Length)
			{
				var pkt = ProtoRadioPkt.Parser.ParseDelimitedFrom(fh);
				// Packets without a payload are skipped and not counted in i.
				if (pkt.PktData.IsEmpty)
					continue;

				// DateTime ticks are 100 ns, so microseconds times 10 gives ticks. For example,
				// 250 µs becomes 2,500 ticks.
				var now = new DateTime(pkt.TimeStampMicrosSinceSync * 10);
				var radioPkt = new Data.RadioPacket(pkt.DongleRssi, channel, pkt.TimeStampMicrosSinceSync, now, pkt.PktData.ToByteArray());

				i++;
				// Returns the calculator as soon as Update first reports success.
				if (!crc.Update(radioPkt))
					continue;
				Log.Debug($"Got crc after {i} pkts");
				return crc;
			}
		}

		// Reached only when the whole first file is read without Update succeeding.
		throw new Exception("Failed to get crc in first file. Parse more files?");
	}
}
