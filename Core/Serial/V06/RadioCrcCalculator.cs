using System;
using System.Collections.Generic;
using System.Linq;
using Serial.Data;
using Serial.Data.Dsg;
using Protos.TestJigRunner;
using Util;
using Util.Versioning;
using NullGuard;

namespace Serial.V06
{
	/// <summary>
	/// A class whose responsibility is to calculate CRCs.
	/// It is kept up to date with the current version, mems, etc. if you call Update(packet).
	/// </summary>
	public class RadioCrcCalculator
	{
		/// <summary>
		/// While you're updating RadioCrcCalculator with new packets, how often does the frame number wrap? Basically, by how many increments is the frame number higher now than when you started updating RadioCrcCalculator?
		/// You can reset this field to 0 if you'd like to count from here.
		/// </summary>
		public int FrameNumberWraps { get; private set; }

		/// <summary>
		/// The current frame number, from FrameNumberWraps * 256 + CurrentFrameNumber.
		/// </summary>
		public int FrameNumber => FrameNumberWraps * 256 + CurrentFrameNumber;
		/// <summary>
		/// The frame number of the last added frame.
		/// </summary>
		public byte CurrentFrameNumber { get; set; }
		public JTVersion VersionCpu1 { get; set; }
		public JTVersion VersionCpu2 { get; set; }
		public ShortSha1 ConfigSha1
		{
			get => _configSha1;
			set => _configSha1 = value ?? throw new ArgumentNullException(nameof(value));
		}
		private ShortSha1 _configSha1 = ShortSha1.Empty;
		public IdCollection Ids => _crcData.extra.serialNrs;

		public bool DataCollected { get; private set; } = false;
		public int PacketLength { get; private set; }
		public RadioChannel Channel { get; set; } = RadioChannel.From11Based(11);

		[return: AllowNull]
		public CrcData GetCrcData()
		{
			if (!DataCollected)
				return null;
			return new CrcData()
			{
				CfgSha1 = ConfigSha1.Uint32,

				Cpu1Major = VersionCpu1.MajorVersion,
				Cpu1Minor = VersionCpu1.PreVersion,

				Cpu2Major = VersionCpu2.MajorVersion,
				Cpu2Minor = VersionCpu2.PreVersion,
				Ids = { Ids.ids.Select(i => i.Actual) },
				Channel11Based = Channel.Channel11Based
			};
		}

		public void UpdateFromCrcData(CrcData data)
		{
			if (data is null) throw new ArgumentNullException(nameof(data));
			Channel = RadioChannel.From11Based(data.Channel11Based);
			ConfigSha1 = new ShortSha1(data.CfgSha1);
			VersionCpu1 = new(data.Cpu1Major, data.Cpu1Minor, null);
			VersionCpu2 = new(data.Cpu2Major, data.Cpu2Minor, null);
			var i = 0;
			foreach (var id in data.Ids.Select(SerialNumber.FromActual))
			{
				Ids.ids[i] = id;
				i++;
			}
		}

		readonly STDCRCCalcPacket _crcData = new();

		/// <summary>
		/// Checks the full CRC by trying all 256 frame numbers starting at the current one. The
		/// first match whose decoded header bytes equal the known versions becomes the new frame
		/// number.
		/// </summary>
		bool CheckCrc(RadioPacket pkt)
		{
			if (!CheckSimpleCrc(pkt)) return false;
			uint tailCrc = pkt.Data.GetUInt32(pkt.Data.Length - 4);
			// The low byte carries the simple CRC8, so it is masked out of both values before
			// comparing.
			uint tailCrc32 = tailCrc & ~0xFFu;

			_crcData.extra.frqChannel = Channel.Channel11Based;
			_crcData.extra.nodeId = (byte)((pkt.Data[2] & 0x0F) + 1);
			_crcData.extra.cfgID = ConfigSha1.Uint32;

			var dataSpan = _crcData.extra.Segment.Span;
			var radioSpan = _crcData.radio.Segment.Span;
			for (int i = 4; i < 44; i++)
			{
				// The radio bytes after the first 8 are copied inverted into the extra block used
				// for the CRC.
				dataSpan[i] = (byte)~radioSpan[i + 4];
			}
			Span<byte> mallocBytes = _crcData.Underlying.Span;
			for (int i = CurrentFrameNumber; i <= CurrentFrameNumber + 255; i++)
			{
				_crcData.extra.frameNr = (byte)i;
				uint crc32 = CRC.CRC32(mallocBytes) & ~0xFFu;
				byte[] calculatedHeader = (crc32 ^ tailCrc32).GetBytes();

				if (calculatedHeader[3] != VersionCpu1.MajorVersion || calculatedHeader[2] != VersionCpu1.PreVersion || calculatedHeader[1] != VersionCpu2.PreVersion)
				{
					continue;
				}
				var iByte = (byte)i;
				// A match below the current byte means the 8-bit counter wrapped; for example,
				// going from 250 to 3 adds one wrap.
				if (iByte < CurrentFrameNumber)
				{
					FrameNumberWraps += 1;
				}
				CurrentFrameNumber = iByte;
				return true;
			}
			return false;
		}

		/// <summary>
		/// Verify the packet data has a correct simple CRC. Doesn't modify the state.
		/// </summary>
		/// <param name="pkt">Packet to verify.</param>
		/// <returns>True if the simple CRC is correct, false if there's a problem.</returns>
		public bool CheckSimpleCrc(RadioPacket pkt)
		{
			if (pkt is null) throw new ArgumentNullException(nameof(pkt));

			var data = new Span<byte>(pkt.Data);
			// Packets on another channel are rejected without computing a CRC.
			if (pkt.Channel != Channel) return false;
			if (data.Length < 15 || data.Length > 52) return false;
			if (data[1] != 20) return false;
			uint tailCrc = pkt.Data.GetUInt32(pkt.Data.Length - 4);
			uint tailCrc8 = tailCrc & 0xFF;

			var radioSpan = _crcData.radio.Segment.Span;


			// Clearing the buffer keeps bytes from a longer earlier packet out of the CRC.
			MemSet(radioSpan, 0);

			data[..^4].CopyTo(radioSpan);

			// The channel is XORed into the CRC, so the same bytes fail on a different channel.
			uint crc32 = CRC.CRC32(radioSpan) ^ Channel.Channel11Based;
			uint crc8 = crc32 & 0xFF;
			return crc8 == tailCrc8;
		}

		/// <summary>
		/// Update this from a packet data. If an older frame (that might have a lower serial number or different memories) is sent, the outcome is undefined.
		/// </summary>
		/// <param name="pkt">The packet to update from. Make sure it's in order.</param>
		/// <returns>True if the packet had a valid CRC.</returns>
		public bool Update(RadioPacket pkt)
		{
			if (pkt is null) throw new ArgumentNullException(nameof(pkt));
			Channel = pkt.Channel;

			if (!CheckSimpleCrc(pkt))
			{
				return false;
			}
			
			// Until the full CRC first passes, each packet's message-order byte fills in the frame
			// number, ids, versions or config hash it carries.
			if (!DataCollected)
			{
				byte[] pktData = pkt.Data;
				int nodeNr = pktData[2] & 0x0F;
				int messageOrder = pktData[3];
				switch (messageOrder)
				{
					case 0:
						CurrentFrameNumber = pktData[4];
						break;
					case 1:
						Ids.ids[nodeNr] = SerialNumber.FromActual(pktData.GetUInt32(4));
						break;
					case 8:
						VersionCpu1 = new JTVersion(pktData[4], pktData[5], null);
						VersionCpu2 = new JTVersion(pktData[6], pktData[7], null);
						break;
					case 14:
						ConfigSha1 = new ShortSha1(pktData[4..8].Hexlify());
						break;
				}

				// Message orders 32 to 48 carry the serial number for id 0 to 16.
				if (messageOrder is >= 32 and <= 48)
				{
					int id = messageOrder - 32;
					Ids.ids[id] = SerialNumber.FromActual(pktData.GetUInt32(4));
				}


				if (!CheckCrc(pkt)) return false;
				DataCollected = true;
				PacketLength = pkt.Length;
				return true;
			}
			// After collection, a packet whose length differs from the first valid packet counts
			// as a failure even when its CRC matches.
			return CheckCrc(pkt) && pkt.Length == PacketLength;
		}

		void MemSet(Span<byte> span, byte val)
		{
			for (int i = 0; i < span.Length; i++)
				span[i] = val;
		}
	}
}
