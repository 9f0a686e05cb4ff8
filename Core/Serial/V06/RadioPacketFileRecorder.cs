/*
 * Records radio packets to a directory as numbered pkts-NNNN.bin files of length-delimited
 * protobuf packets, the layout RadioPacketFileParser2 reads back. Each packet first updates the
 * shared RadioCrcCalculator, and nothing is written until that calculator has collected its header
 * data. Memories and frame number are written only when they change, and times as microseconds
 * since the last sync. A sync opens each file and recurs on the first packet more than 30 seconds
 * after the previous one. A new file begins once the approximate size is reached, and Dispose
 * flushes the last one.
 */
using System;
using System.IO;
using Util;
using Util.Exceptions;
using Protos.TestJigRunner;
using Google.Protobuf;
using Util.Versioning;
using NullGuard;
using JetBrains.Annotations;
using Serial.Data;
using Serial.Data.Old;

namespace Serial.V06
{
	public class RadioPacketFileRecorderOptions
	{
		/// <summary>
		/// If true, save packets with bad CRCs. If false, fill those packets with zeros and only save frame and sync.
		/// </summary>
		public bool SaveBadCrcPackets { get; set; } = true;

		/// <summary>
		/// Approximate file size in bytes.
		/// </summary>
		public long FileSizeBytes { get; set; } = 20000000;
	}

	public class RadioPacketFileRecorder : IDisposable
	{
		[NotNull]
		public string OutputDir { get; }
		
		/// <summary>
		/// Approximate file size in bytes.
		/// </summary>
		public long FileSizeBytes { get; }

		/// <summary>
		/// If true, save packets with bad CRCs. If false, fill those packets with zeros and only save frame number and sync.
		/// </summary>
		public bool SaveBadCrcPackets { get; }

		/// <summary>
		/// Null until the first write, when WritePkt opens the first file.
		/// </summary>
		private FileStream _currentFile;
		public int NumPackets { get; private set; }
		public int CurrentFileBytesWritten { get; private set; }
		public int NumPacketsInCurrent { get; private set; }
		public int FileNr { get; private set; }

		[NotNull]
		public RadioCrcCalculator CrcCalculator { get; }
		/// <summary>
		/// Taken once from the calculator and reused in every file's opening sync, so later
		/// calculator changes are not recorded.
		/// </summary>
		private CrcData _crcData;

		private PktSync _firstSync;

		private ByteString _lastSavedMemories;
		/// <summary>
		/// Dongle time of the last sync; each packet stores its offset from it in
		/// MicrosSinceLastSync.
		/// </summary>
		private long _lastSyncMicros;
		/// <summary>
		/// Starts at 0, so an initial frame number of 0 is not written; the parser's initial 0
		/// gives the same result.
		/// </summary>
		private int _lastFrameNumberWritten;

		private DateTime _nextSync;
		public static TimeSpan TimeBetweenSyncs { get; } = TimeSpan.FromSeconds(30);

		/// <summary>
		/// Creates the output directory; the file size and bad-CRC handling are the defaults of
		/// RadioPacketFileRecorderOptions.
		/// </summary>
		public RadioPacketFileRecorder(string outputDir, RadioCrcCalculator crcCalculator)
		{
			var options = new RadioPacketFileRecorderOptions();
			OutputDir = outputDir;
			CrcCalculator = crcCalculator;
			FileSizeBytes = options.FileSizeBytes;
			SaveBadCrcPackets = options.SaveBadCrcPackets;
			Directory.CreateDirectory(outputDir);
		}

		public void Dispose()
		{
			_currentFile?.Flush();
			_currentFile?.Dispose();
		}

		/// <summary>
		/// Returns true only for a written packet with a good CRC. Before the calculator has
		/// collected data, packets are dropped and false is returned.
		/// </summary>
		public bool Process([NotNull] RadioPacket pkt)
		{
			var crcSuccess = CrcCalculator.Update(pkt);
			if (!CrcCalculator.DataCollected) return false;

			// Sync is set before MicrosSinceLastSync, and GetSyncIfShouldSync updates
			// _lastSyncMicros, so a packet carrying a sync stores an offset of 0.
			var protoPkt = new ProtoNormalOpPacket()
			{
				NegativeDongleRssi = Math.Abs(pkt.RSSI),
				Sync = GetSyncIfShouldSync(pkt),
				MicrosSinceLastSync = (int)(pkt.TimestampMicros - _lastSyncMicros),
			};
			if (!crcSuccess)
			{
				// Bad-CRC packets keep their raw bytes and no timing, which is how the parser
				// leaves them out of memory and frame tracking.
				protoPkt.BadCrcPktBytes = ByteString.CopyFrom(pkt.Data);
				WritePkt(protoPkt);
				return false;
			}
			// Eight leading bytes plus a 4-byte CRC tail make 12; each memory takes 2 bytes plus
			// half a timing byte. A 52-byte packet gives (52-12)/2.5 = 16 memories in bytes 8..40,
			// and (16+1)/2 = 8 timing bytes in 40..48.
			var numMems = (pkt.Length - 12) / 2.5;

			protoPkt.First6Bytes = ByteString.CopyFrom(pkt.Data[2..8]);
			var timingBytes = pkt.Data[(8 + (int)numMems * 2)..(8 + (int)numMems * 2 + ((int)numMems + 1) / 2)];
			protoPkt.Timing = ByteString.CopyFrom(timingBytes);
			ByteString mems = ByteString.CopyFrom(pkt.Data[8..(8 + (int)numMems * 2)]);
			// Memories are also repeated in every packet that carries a sync, not only when they
			// change.
			if(!mems.Equals(_lastSavedMemories) || protoPkt.Sync is not null)
			{
				_lastSavedMemories = protoPkt.Memories = mems;
			}

			// Written only on change; the parser reuses the last frame number otherwise.
			if (_lastFrameNumberWritten != CrcCalculator.CurrentFrameNumber)
			{
				_lastFrameNumberWritten = protoPkt.FrameNumber = CrcCalculator.CurrentFrameNumber;
			}

			WritePkt(protoPkt);

			return crcSuccess;
		}

		private void WritePkt(ProtoNormalOpPacket protoPkt)
		{
			NumPackets++;
			// The limit is checked before the write, so a file can exceed FileSizeBytes by up to
			// one packet.
			if (_currentFile is null || CurrentFileBytesWritten >= FileSizeBytes)
			{
				StartNewFile();
			}
			var currentFile = _currentFile ?? throw new UnexpectedNullException();
			protoPkt.WriteDelimitedTo(currentFile);

			// CalculateSize excludes the length prefix that WriteDelimitedTo adds, so the real
			// file size is slightly larger.
			CurrentFileBytesWritten += protoPkt.CalculateSize();
			NumPacketsInCurrent++;
		}

		/// <summary>
		/// The size check matches the one in WritePkt, so the first packet of each new file carries
		/// a sync.
		/// </summary>
		private bool ShouldSync(RadioPacket pkt)
		{
			return 
				NumPacketsInCurrent == 0
				|| CurrentFileBytesWritten >= FileSizeBytes
				|| pkt.TimestampUtc > _nextSync;
		}

		[return: AllowNull]
		private PktSync GetSyncIfShouldSync(RadioPacket pkt)
		{
			if (!ShouldSync(pkt)) return null;

			var sync = new PktSync()
			{
				DatetimeTicksUtc = pkt.TimestampUtc.Ticks,
				TimeRunningDongleMicros = pkt.TimestampMicros,
				PktSequenceNumber = NumPackets,
				Channel11Based = CrcCalculator.Channel.Channel11Based
			};
			// CRC data goes only into a sync that opens a file, either with nothing written yet or
			// just before the rollover.
			if (CurrentFileBytesWritten == 0 || CurrentFileBytesWritten >= FileSizeBytes)
			{
				_crcData = _crcData ?? CrcCalculator.GetCrcData() ?? throw new UnexpectedNullException("We shouldn't be here.");
				sync.CrcData = _crcData;
			}

			if (_firstSync is not null)
			{
				sync.TimeRunningTicks = pkt.TimestampUtc.Ticks - _firstSync.DatetimeTicksUtc;
			}
			else
			{
				// The first sync leaves TimeRunningTicks unset; later syncs measure from it across
				// all files.
				_firstSync = sync.Clone();
			}

			_lastSyncMicros = sync.TimeRunningDongleMicros;


			_nextSync = pkt.TimestampUtc + TimeBetweenSyncs;
			return sync;
		}

		private void StartNewFile()
		{
			try
			{
				_currentFile?.Flush();
				_currentFile?.Dispose();
			}
			catch (IOException ex)
			{
				Console.WriteLine($"RadioPacketFileRecorder failed to close file {FileNr}.");
				Console.WriteLine(ex);
			}

			FileNr++;
			if (FileNr >= 10000)
			{
				Console.WriteLine($"Warning: Many files! {FileNr}");
			}
			var fileName = Path.Combine(OutputDir, $"pkts-{FileNr:d4}.bin");
			// File.Create overwrites, so reusing an output directory replaces earlier files
			// starting from pkts-0001.
			_currentFile = File.Create(fileName);
			CurrentFileBytesWritten = 0;
			NumPacketsInCurrent = 0;
		}
	}
}
