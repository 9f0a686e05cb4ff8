/*
 * Carries request and answer packets of the Cynoto protocol over a radio dongle to the device
 * whose serial number is in Target. An outgoing request is packed after a leading 0xFF byte and
 * split into sub-slices. Each sub-slice goes out in a V7_MISC subtype 0x66 frame ending in a
 * CRC16-CCITT, and a slice with a nonzero counter waits for a subtype 0x67 ack that echoes that
 * counter. Incoming 0x66 frames are checked, acked when their counter is nonzero, and have their
 * payloads appended to a reply buffer until the answer factory can parse a whole answer. The
 * counters and the reply buffer are instance state with no locking, so overlapping calls on one
 * instance would interleave them.
 */
#nullable enable
using Serial.Data;
using Serial.Data.Dsg;
using Serial.Data.Garvevex;
using Serial.Data.Structs;
using Serial.Dalsavel.Gen;
using Serial.V06;
using System;
using System.Buffers;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO.Pipelines;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Util;
using Util.Logging;
using RadioPacket = Serial.Data.RadioPacket;

namespace Serial.Dalsavel {
	public class CynotoRadioTunneler : ICynotoTransport, IDisposable {
		static readonly ILogger Log = Logging.GetLogger(System.Reflection.MethodBase.GetCurrentMethod()!.DeclaringType!);
		readonly CynotoAnsFactory _ansFactory;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		readonly Dongle2 _dongle;
		public Dongle2 Dongle => _dongle ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Serial.V06.Dongle2 Serial.Dalsavel.CynotoRadioTunneler::Dongle()' is null.");

		/// <summary>
		/// Counter of the last accepted incoming frame; a repeat of a nonzero value is taken as a
		/// retransmission and its payload is not appended again.
		/// </summary>
		byte _lastRxCounter;
		/// <summary>
		/// Last counter given to an outgoing slice. Nonzero counters run 0x10 + (last + 1) % 0x10,
		/// staying within 0x10..0x1F: after 0x00 comes 0x11, and after 0x1F comes 0x10.
		/// </summary>
		byte _lastTxCounter;
		/// <summary>
		/// Fixed 70000-byte area where the payloads of one reply are joined; a frame that would
		/// overflow it is dropped.
		/// </summary>
		readonly byte[] _replyBuffer;
		int _replyBufferPointer;
		public SerialNumber Target { get; set; }

		/// <summary>
		/// ReadAnswer multiplies this by 20 to get its silence window.
		/// </summary>
		public TimeSpan CommandTimeout { get; set; }
		public TimeSpan AckTimeout { get; set; }
		public TimeSpan RadioTimeout { get; set; }

		public CynotoRadioTunneler(Dongle2 dongle) {
			_dongle = dongle;
			_ansFactory = new SSPCynotoAnsFactory();
			_replyBuffer = new byte[70000];
		}

#pragma warning disable BQ1001
		/// <summary>
		/// Resends the whole request and reads until an answer of type TAns arrives. RadioTimeout
		/// is tested only between rounds, so one round can run past it. On timeout it returns null
		/// despite the non-nullable type, and a RadioNoReplyException from SendRequest is not
		/// caught.
		/// </summary>
		public async Task<TAns> CmdAsync<TAns>(CynotoPktBase req, CancellationToken ct = default) where TAns: CynotoPktBase {
			if (req == null) throw new ArgumentNullException("req", "[NullGuard] req is null.");
#pragma warning restore BQ1001
			var radioTimeout = TimerStopwatch.StartNew(RadioTimeout);
			while (radioTimeout.Running) {
				await SendRequest(req, ct);

				TAns? ans = await ReadAnswer<TAns>(ct);
				if (ans != null) {
					return ans;
				}
			}

			return default!;
		}

		/// <summary>
		/// Sends an enter-config frame that asks the target to move to a channel, by default the
		/// dongle's own. The channel goes in as Channel11Based - 11, so channel 15 is sent as 4. It
		/// succeeds only on a 14-byte reply with a valid CRC, type V7_MISC, subtype 0x12, the same
		/// id and the requested active channel.
		/// </summary>
		public async Task<bool> SetSafeState(RadioChannel? jumpToChannel = null, CancellationToken ct = default) {
			RadioChannel channel = jumpToChannel ?? Dongle.Channel;
			var pkt = new RadioEnterCfgPacket {
				pkt_length = 8,
				pkt_type = RADIO_PKT_MAIN_TYPE.V7_ENTER_CFG,
				new_channel_and_flags = (RADIO_ENTER_CFG_FLAGS)(byte)(channel.Channel11Based - 11),
				id_code = Target.Actual
			};
			// Two extra bytes hold the CRC, which covers every byte but the first and is stored
			// low byte first.
			byte[] data = new byte[pkt.Size + 2];
			pkt.Pack(data.AsSpan()[..^2]);
			ushort crc = CRC.CRC16CCITT(data[1..^2]);
			data[^2] = (byte)crc;
			data[^1] = (byte)(crc >> 8);
			var reply = await Dongle.RadioTxRx(data, 1);
			// A requested channel that differs from the dongle's current one returns false before
			// any reply is examined.
			if (channel != Dongle.Channel) {
				return false;
			}
#pragma warning disable BQ1005
			// If the combined transmit and receive gave nothing, one more receive is tried.
			reply ??= await Dongle.RadioRx(1, ct);
#pragma warning restore BQ1005
			if (reply is null || reply.Length != 14) return false;
			if (CRC.CRC16CCITT(reply.Data[1..^2]) != reply.Data.GetUInt16(reply.Data.Length - 2)) return false;
			var r = new RadioEnterCfgReply();
			r.Unpack(reply.Data[..^2]);
			return r.pkt_type == RADIO_PKT_MAIN_TYPE.V7_MISC && r.pkt_subtype == 0x12 && r.id_code == pkt.id_code && r.active_channel == channel.Channel11Based;
		}

#pragma warning disable BQ1001
		public async Task RequestReset(RESET_MAGIC_TYPE resetType, CancellationToken ct = default) {
#pragma warning restore BQ1001
			var resetReq = new CynotoRequestReset { Data = { magic = 0x55AA5AA5, reset_magic = resetType } };
			// The reset request is sent five times and no answer is read; any of the sends can
			// throw if its slices are never acked.
			for (int i = 0; i < 5; ++i) await SendRequest(resetReq, ct);
		}

		/// <summary>
		/// Splits raw bytes into chunks of up to 90. The last chunk gets counter 0 and so no ack,
		/// and the others get consecutive counters. From counter 0, 200 bytes become 90, 90 and 20
		/// with counters 0x11, 0x12 and 0x00. Empty input yields no slices.
		/// </summary>
		IEnumerable<CynotoRadioSubSlice> SliceData(byte[] reqToSlice) {
			var r = new List<CynotoRadioSubSlice>();
			int i = 0;
			while (i < reqToSlice.Length) {
				var subSlice = reqToSlice.Skip(i).Take(90).ToArray();
				i += subSlice.Length;
				byte counter = i == reqToSlice.Length ? (byte)0x00 : (byte)(0x10 + ((_lastTxCounter + 1) % 0x10));
				_lastTxCounter = counter;
				r.Add(new CynotoRadioSubSlice(subSlice, counter));
			}

			return r;
		}

		IEnumerable<CynotoRadioSubSlice> SliceRequest(CynotoPktBase reqToSlice) {
			var reqLength = reqToSlice.TotalLength;
			// The request object itself is changed: DstCpu is written into it before packing.
			reqToSlice.DstCpu = DstCpu;
			var reqBytes = new byte[reqLength + 1];
			reqBytes[0] = 0xFF;
			reqToSlice.Pack(reqBytes.AsSpan(1..^0));

			var slices = new List<CynotoRadioSubSlice>();
			int pos = 0;

			// The first slice is the 0xFF byte plus the main packet; any remaining bytes follow in
			// chunks of up to 90.
			int firstChunkLength = reqToSlice.MainPktLen + 1;
			// The first slice needs an ack only when the request carries ExtData.
			byte counter = reqToSlice.ExtData != null ? (byte)(0x10 + ((_lastTxCounter + 1) % 0x10)) : (byte)0x00;
			_lastTxCounter = counter;
			slices.Add(new CynotoRadioSubSlice(reqBytes[..firstChunkLength], counter));
			pos += firstChunkLength;
			while (pos < reqBytes.Length) {
				var subSlice = reqBytes.Skip(pos).Take(90).ToArray();
				pos += subSlice.Length;
				counter = pos == reqBytes.Length ? (byte)0x00 : (byte)(0x10 + ((_lastTxCounter + 1) % 0x10));
				_lastTxCounter = counter;
				slices.Add(new CynotoRadioSubSlice(subSlice, counter));
			}

			return slices;
		}

		class CynotoRadioSubSlice {
			public byte[] Data { get; }
			public byte TxCounterEtc { get; }
			public bool NeedsAck => TxCounterEtc != 0;

			public CynotoRadioSubSlice(byte[] data, byte txCounterEtc) {
				Data = data;
				TxCounterEtc = txCounterEtc;
			}

			/// <summary>
			/// Frames the chunk with pkt_length = data length + 9 and copies that many bytes into
			/// the span. The last two bytes of the span are then overwritten with the CRC over all
			/// but byte 0. A 90-byte chunk gives pkt_length 99 in a 100-byte span, with the CRC
			/// over bytes 1..97.
			/// </summary>
			public void Pack(Span<byte> span, SerialNumber target) {
				var pkt = new RadioCfgCynotoTunnelPacket {
					pkt_length = (byte)(Data.Length + 1 + 1 + 4 + 1 + 2),
					pkt_type = RADIO_PKT_MAIN_TYPE.V7_MISC,
					pkt_subtype = 0x66,
					id_code = target.Actual,
					counter_etc = TxCounterEtc,
				};
				Data.CopyTo(pkt.data.Segment);
				pkt.Segment.Span[..pkt.pkt_length].CopyTo(span);
				ushort crc = CRC.CRC16CCITT(span[1..^2].ToArray());
				span[^2] = (byte)crc;
				span[^1] = (byte)(crc >> 8);
			}
		}
		async Task<bool> SendSlice(CynotoRadioSubSlice slice, CancellationToken ct = default) {
			// An 8-byte header, the payload and a 2-byte CRC.
			var pkt = new byte[8 + slice.Data.Length + 2];
			slice.Pack(pkt, Target);
			var rx = await Dongle.RadioTx(pkt);
			// A slice with counter 0 counts as delivered once transmitted.
			if (!slice.NeedsAck) return true;
			var sw = TimerStopwatch.StartNew(AckTimeout);
			while (sw.Running) {
				ct.ThrowIfCancellationRequested();
#pragma warning disable BQ1002
				// The frame returned by the transmit call itself is checked for the ack before any
				// further listening.
				if (CheckAck(slice.TxCounterEtc, rx)) return true;
#pragma warning restore BQ1002
				if (await ReceiveAck(slice.TxCounterEtc)) return true;
			}

			return false;

			// Polls in 10 ms receives until AckTimeout runs out, accepting only an ack for the
			// expected counter.
			async Task<bool> ReceiveAck(byte expectedCounter) {
				var sw = TimerStopwatch.StartNew(AckTimeout);
				while (sw.Running) {
					var rx = await Dongle.RadioRx(TimeSpan.FromMilliseconds(10), ct);
					if (CheckAck(expectedCounter, rx)) return true;
				}

				return false;
			}
		}

		/// <summary>
		/// An ack is a 10-byte frame with no payload: V7_MISC, subtype 0x67, the Target id and the
		/// echoed counter. Frames of any other length are rejected without logging.
		/// </summary>
		bool CheckAck(byte expectedCounter, RadioPacket pkt) {
			if (pkt is not null && pkt.DataLength == 0x0A) {
				var d = new RadioCfgCynotoTunnelPacket();
				d.Unpack(pkt.Data[..^2]);
				if (d.pkt_type != RADIO_PKT_MAIN_TYPE.V7_MISC) {
					Log.Debug($"wrong pkt type: {d.pkt_type} != {RADIO_PKT_MAIN_TYPE.V7_MISC}");
					return false;
				}

				if (d.pkt_subtype != 0x67) {
					Log.Debug($"wrong subtype: {d.pkt_subtype} != {0x67}");
					return false;
				}

				if (d.id_code != Target.Actual) {
					Log.Debug($"wrong id: {d.id_code} != {Target.Actual}");
					return false;
				}

				if (d.counter_etc != expectedCounter) {
					Log.Debug($"wrong counter: {d.counter_etc} != {expectedCounter}");
					return false;
				}

				return true;
			}

			return false;
		}

#pragma warning disable BQ1001
		/// <summary>
		/// The silence window restarts on every accepted frame, so a long answer sent in many
		/// frames can run longer overall. After each frame the whole buffer so far goes to the
		/// factory; an answer of another type is skipped and reading goes on. Returns null once the
		/// window expires.
		/// </summary>
		public async Task<TAns?> ReadAnswer<TAns>(CancellationToken ct = default) where TAns: CynotoPktBase {
#pragma warning restore BQ1001
			var sw = TimerStopwatch.StartNew(CommandTimeout * 20);
			// Each read starts reassembly at offset 0, and only the bytes of this reply are passed
			// to the factory, never those left from a longer earlier one.
			_replyBufferPointer = 0;

			while (sw.Running) {
				var reply = await Dongle.RadioRx(TimeSpan.FromMilliseconds(10), ct);
				if (await HandleReply(reply)) {
					sw.Restart();

					if (_ansFactory.TryReadAnswer(new ReadOnlySequence<byte>(_replyBuffer, 0, _replyBufferPointer), out var ans, out _) && ans is TAns tAns) {
						return tAns;
					}
				}
			}

			return null;
		}

		/// <summary>
		/// Same as the generic version, but returns the first answer parsed, whatever its type.
		/// </summary>
		public async Task<CynotoPktBase?> ReadAnswer(CancellationToken ct = default) {
			var sw = TimerStopwatch.StartNew(CommandTimeout * 20);
			_replyBufferPointer = 0;

			while (sw.Running) {
				var reply = await Dongle.RadioRx(TimeSpan.FromMilliseconds(10), ct);
				if (await HandleReply(reply)) {
					sw.Restart();

					if (_ansFactory.TryReadAnswer(new ReadOnlySequence<byte>(_replyBuffer, 0, _replyBufferPointer), out var ans, out _)) {
						return ans;
					}
				}
			}

			return null;
		}
		/// <summary>
		/// Written into each request by SliceRequest before packing.
		/// </summary>
		public int DstCpu { get; set; }

		/// <summary>
		/// Returns true for any valid tunnel frame for Target, including a repeat that is not
		/// appended, so callers restart their timers on retransmissions too.
		/// </summary>
		async Task<bool> HandleReply(RadioPacket? reply) {
			Log.Debug("HandleReply: " + reply?.Data.Take(30).Hexlify());
			if (reply is null) return false;
			if (reply.DataLength < 8) {
				Log.Debug("reply len < 8");
				return false;
			}

			var pkt = new RadioCfgCynotoTunnelPacket();
			// The frame is unpacked before its CRC is checked, but its fields are used only after
			// the check passes.
			pkt.Unpack(reply.Data[..^2]);

			var expectedCrc = reply.Data.GetUInt16(reply.Length - 2);
			var actualData = reply.Data[1..^2];
			var actualCrc = CRC.CRC16CCITT(actualData);
			if (expectedCrc != actualCrc) {
				Log.Debug("invalid crc");
				return false;
			}

			if (pkt.pkt_type != RADIO_PKT_MAIN_TYPE.V7_MISC) {
				Log.Debug("pkt.pkt_type != R.RADIO_PKT_MAIN_TYPE.V7_MISC");
				return false;
			}

			if (pkt.pkt_subtype != 0x66) {
				Log.Debug("pkt.pkt_subtype != (byte) R.RADIO_PACKET_SUBTYPE.CYNOTO_TUNNEL");
				return false;
			}

			if (pkt.id_code != Target.Actual) {
				Log.Debug("pkt.id_code != Target.Actual");
				return false;
			}

			// The payload sits from byte 8 up to the CRC. With counters 0x11, 0x11, 0x12, 0x00,
			// the second 0x11 is skipped and the other three are appended; two frames with counter
			// 0 are both appended.
			if (pkt.counter_etc == 0 || pkt.counter_etc != _lastRxCounter) {
				var dataToCopy = reply.Data[8..^2];
				if (dataToCopy.Length > _replyBuffer.Length - _replyBufferPointer) {
					Log.Debug($"reply buffer full: {_replyBufferPointer} + {dataToCopy.Length} > {_replyBuffer.Length}");
					return false;
				}
				dataToCopy.CopyTo(_replyBuffer, _replyBufferPointer);
				Log.Debug($"Copied {dataToCopy.Hexlify()} to idx {_replyBufferPointer}");
				_replyBufferPointer += dataToCopy.Length;
			} else {
				Log.Debug("pkt.counter_etc != 0 && pkt.counter_etc == _lastRxCounter");
			}

			_lastRxCounter = pkt.counter_etc;

			// Repeats are acked again, so the sender can stop retransmitting even when an earlier
			// ack was lost.
			if (pkt.counter_etc != 0) {
				Log.Debug($"acking {pkt.counter_etc:x2}");
				var ack = new RadioCfgCynotoTunnelPacket {
					pkt_length = 9,
					counter_etc = pkt.counter_etc,
					id_code = Target.Actual,
					pkt_type = RADIO_PKT_MAIN_TYPE.V7_MISC,
					pkt_subtype = 0x67
				};

				// The ack is the first pkt_length bytes of the packed frame, followed by the CRC
				// over all of them but byte 0.
				var ackArr = ack.ToArray().Take(ack.pkt_length).ToArray();
				var ackActualCrc = CRC.CRC16CCITT(ackArr[1..]);
				byte[] ackCommand = new byte[ackArr.Length + 2];
				ackArr.CopyTo(ackCommand, 0);
				ackActualCrc.GetBytes().CopyTo(ackCommand, ackCommand.Length- 2);
				await Dongle.RadioTx(ackCommand);
			}

			Log.Debug("reply OK");
			return true;
		}
		/// <summary>
		/// Target must be nonzero and the request must be a request type. Each slice is tried up to
		/// 10 times; if one is never acked, RadioNoReplyException is thrown and the slices after it
		/// are not sent.
		/// </summary>
		public async Task SendRequest(CynotoPktBase req, CancellationToken ct = default) {
			if (Target.IsZero) throw new InvalidOperationException("Target not set!");
			if (req is not CynotoReqBase && req is not CynotoReqBaseExt) throw new ArgumentException($"Req wrong type {req.GetType()}", nameof(req));
			foreach (var slice in SliceRequest(req)) {
				bool sendSliceResult = false;
				int retries = 0;
				while (!sendSliceResult && retries++ < 10) {
					sendSliceResult = await SendSlice(slice, ct);
#pragma warning disable BQ1003
					if (sendSliceResult) break;
#pragma warning restore BQ1003
				}

				if (!sendSliceResult) throw new RadioNoReplyException("");
			}
		}
		/// <summary>
		/// Raw data gets no 0xFF prefix and no DstCpu, and failed acks are ignored.
		/// </summary>
		public async Task Send(byte[] data, CancellationToken ct = default) {
			foreach (var slice in SliceData(data)) {
				await SendSlice(slice, ct);
			}
		}
		/// <summary>
		/// Disposing the tunneler also disposes the dongle it was given.
		/// </summary>
		public void Dispose() => Dongle.Dispose();
	}
}
