using System;
using System.Buffers;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using Serial.Data.Structs;
using Util;
using Util.Logging;

namespace Serial.Data
{
   /// <summary>
   /// Subclasses map a command id to an empty answer object, which this class fills from framed
   /// serial bytes.
   /// </summary>
   public abstract class CynotoAnsFactory
   {
      readonly static ILogger Log = Logging.GetLogger(MethodInfo.GetCurrentMethod()!.DeclaringType!);

      public abstract CynotoPktBase FromCmd(ushort cmd);

      /// <summary>
      /// Returns true only for a whole frame that passes its checksums. On false, consumed points
      /// at the last 0xFF start byte seen, or at the end when none is left, so the caller keeps
      /// those bytes and waits for more.
      /// </summary>
      public bool TryReadAnswer(ReadOnlySequence<byte> sequence, [NotNullWhen(true)] out CynotoPktBase? ans, out SequencePosition consumed)
      {
         Log.Trace($"Sequence remaining: {sequence.Length}");
         var reader = new SequenceReader<byte>(sequence);

         // The start byte is left unread here so consumed can point at it before it is passed
         // over.
         while (reader.TryAdvanceTo(0xFF, false))
         {
            Log.Trace($"found preamble at {reader.Consumed}");
            consumed = reader.Position;

            // Passes every 0xFF in a row, so a run of start bytes counts as one.
            reader.AdvancePast(0xFF);
            var afterPreamble = reader.Position;
            if (reader.Remaining < 6)
            {
               // need preamble (1), SRC/DST (2), LEN (1), CMD (2), CS (2)
               Log.Trace($"Not enough data remaining: {reader.Remaining}");
               ans = null;
               return false;
            }

            if (!reader.TryRead(out byte dstCpu)) continue; // read DST.NodeId
            if (!reader.TryRead(out byte len)) continue; // read LEN
            // LEN counts the bytes from DST up to the end of CMD and payload. The 2 checksum bytes
            // are added on top.
            int totalPktLen = len + 2;
            if (reader.Remaining < totalPktLen - 2)
            {
               // not enough data remaining for rest of pkt
               Log.Trace($"Not enuogh data remaining: {reader.Remaining}");
               ans = null;
               return false;
            }

            if (!TryReadUint16(ref reader, out ushort cmd)) continue; // read cmd

            uint extDataLen = 0;
            // An odd command id means a 4-byte length word follows CMD and an extra data block
            // follows the frame.
            bool containsExtData = (cmd & 1u) == 1;
            if (containsExtData)
            {
               // command contains external data, so we need to parse length of ext data
               if (!TryReadUint32(ref reader, out extDataLen)) continue;
               // The length word belongs to the checksummed frame bytes, so the reader goes back
               // to take it into the checksum.
               reader.Rewind(4); // return buffer back to beginning of external data len
            }

            // preemptively calculate checksum before we popuate anything so in case we don't get a complete packet we won't
            // waste any computation
            int csLower = (dstCpu | len << 8) % 255;
            int csUpper = cmd % 255;
            ushort cs = (ushort)(csLower | csUpper << 8);
            // The loop follows UnreadSpan segment by segment, so a frame split across buffers is
            // summed with no copy.
            int remainingPktLen = len - 4; // done checksumming preamble, SRC/DST, LEN, CMD, total = 4 bytes
            while (remainingPktLen > 0)
            {
               ReadOnlySpan<byte> span = reader.UnreadSpan;

               // don't slice more than we're calculating over
               if (remainingPktLen < span.Length)
                  span = span.Slice(0, remainingPktLen);

               reader.Advance(span.Length);
               cs = CRC.Fletcher16(span, cs & 0xFF, cs >> 8);
               remainingPktLen -= span.Length;
            }

            // reader 2 bytes for our checksum. if these arent present, cynoto doesnt have a complete packet yet.
            if (!TryReadUint16(ref reader, out ushort csExpect)) continue;

            // calculated checksum doesnt match whats in the packet, this is an invalid packet; the
            // search goes on after its preamble, where a real packet may start
            if (csExpect != cs)
            {
               reader = new SequenceReader<byte>(sequence.Slice(afterPreamble));
               continue;
            }

            // our checksum was correct. rewind 2 + packet len bytes so we can read payload
            reader.Rewind(2 + len);

            // need the whole packet in a contiguous buffer

            ReadOnlySpan<byte> payload;
            // The payload is read in place when it lies in one segment and copied only when it
            // spans segments.
            if (reader.UnreadSpan.Length >= len)
            {
               payload = reader.UnreadSpan.Slice(0, len);
            }
            else
            {
               Span<byte> tmp = new Span<byte>(new byte[len]);

               // if we cant read the bytes we expect, the cynoto packet isnt complete
               if (!reader.TryCopyTo(tmp)) continue;

               payload = tmp;
            }

            // FromCmd must never return null, since its fields are set straight away.
            ans = FromCmd(cmd);
            ans.DstCpu = dstCpu;

            // need to check if the lengths match, since there could be mismatch between main_cnds.cs in dsg version 
            // and version of serial/data specified in shell lib
            if (ans.TotalLength != payload.Length + 2)
               throw new InvalidOperationException($"The cmd 0x{ans.Id:x4} {ans.Name} total length must be equal to the payload span. Is main_cmds.cs updated with the latest dsg?");

            // Unpack sees only DST through the payload, never the checksum bytes.
            ans.Unpack(payload);

            // advance reader past cynoto
            reader.Advance(payload.Length + 2);

            // normal, non-extended, packet. we're done
            if (!containsExtData)
            {
               consumed = reader.Position;
               Log.Trace($"Got ans 0x{ans.Id:X4} ({ans.Name}), consumed {reader.Consumed} bytes");
               return true;
            }

            // for ext data, after the payload, the 4 bytes of external data len,
            // the pkt contains a variable amount of ext data and 4 bytes of ext-data Fletcher32 checksum

            // check if we have enough data for ext-data len+checksum and ext-datas.
            if (reader.Remaining < (long)extDataLen + 4)
            {
               Log.Trace($"Not enough data for ext data (need {extDataLen}, was {reader.Remaining}.");
               return false;
            }

            // Every odd command id must map to a CynotoAnsBaseExt, or this cast throws.
            CynotoAnsBaseExt ansExt = (CynotoAnsBaseExt)ans;
            ansExt.ExtData = new byte[extDataLen];

            // Bounds are checked above, so the copy takes the whole block.
            bool copied = reader.TryCopyTo(ansExt.ExtData!);
            if (!copied) return false;

            reader.Advance(ansExt.ExtData.Length);

            uint csExtExpect = CRC.Fletcher32(ansExt.ExtData, 0);

            TryReadUint32(ref reader, out uint csExt);
            if (csExt == csExtExpect)
            {
               consumed = reader.Position;
               Log.Trace($"Got extended ans {ans.Name}: {ans.Id:X4}, consumed {reader.Consumed} bytes");
               return true;
            }

            Log.Trace("Invalid ext-data checksum!");
            reader = new SequenceReader<byte>(sequence.Slice(afterPreamble));
            continue;
         }

         // if we reach this, we're (probably) out of data, but don't have a complete packet yet.
         // tell main loop that we're at the last bit (so it'll fetch more data) and return incomplete packet
         consumed = reader.Position;
         ans = null;
         return false;
      }

      /// <summary>
      /// Parses a little endian uint16 from <paramref name="reader"/>. If there is not enough data remaining, returns false.
      /// Otherwise, returns true and <paramref name="value"/> is the uint16 that was read.
      /// </summary>
      public static bool TryReadUint16(ref SequenceReader<byte> reader, out ushort value)
      {
         // value is reset first, so it is 0 whenever false is returned.
         value = 0;
         if (!reader.TryRead(out byte b1)) return false;
         if (!reader.TryRead(out byte b2)) return false;
         value = (ushort)(b1 | b2 << 8);
         return true;
      }

      /// <summary>
      /// Parses a little endian uint32 from <paramref name="reader"/>. If there is not enough data remaining, returns false.
      /// Otherwise, returns true and <paramref name="value"/> is the uint32 that was read.
      /// </summary>
      public static bool TryReadUint32(ref SequenceReader<byte> reader, out uint value)
      {
         value = 0;
         // Fast path when all four bytes lie in the current segment. Otherwise it reads byte by
         // byte in the same little-endian order.
         if (reader.UnreadSpan.Length >= 4)
         {
            value = reader.UnreadSpan.GetUInt32();
            reader.Advance(4);
            return true;
         }

         if (!reader.TryRead(out byte b1)) return false;
         if (!reader.TryRead(out byte b2)) return false;
         if (!reader.TryRead(out byte b3)) return false;
         if (!reader.TryRead(out byte b4)) return false;
         value = (uint)(b1 | (b2 << 8) | (b3 << 16) | (b4 << 24));
         return true;
      }
   }
}
