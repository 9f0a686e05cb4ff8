/*
 * Builds and parses one misc radio packet: an 8-byte RadioMisc_Header, the payload in Data and a
 * trailing CRC32. Pack stamps the header and appends the CRC for sending, and UnpackWithCRC checks
 * a received packet and fills Header and Data. IsAnswerTo pairs a parsed reply with the request it
 * was built from.
 */
#nullable enable
using System;
using ELROLIA.Common.Dsg.Generated;
using ELROLIA.Common.Dsg.Generated._main;
using ELROLIA.Common.IO.Drivers;
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;
using ELROLIA.Common.IO;
using ELROLIA.Common.Dsg;
using CRC = Util.CRC;
using static Util.ByteConversions;
using RadioPacket = Serial.Data.RadioPacket;

namespace ELROLIA.Common.IO.Flashing {
    public class RadioConfigPkt {
        public RadioMisc_Header Header { get; set; } = new RadioMisc_Header() { main_type = RADIO_PKT_MAIN_TYPE.V7_MISC };
        public byte[] Data { get; set; } = [];

        public RadioConfigPkt() { }
        public RadioConfigPkt(RADIO_PKT_SUB_TYPE pktSubType) {
            Header.sub_type = pktSubType;
        }
        public RadioConfigPkt(RADIO_PKT_SUB_TYPE pktSubType, StructWrapper payload) {
            Header.sub_type = pktSubType;
            Data = new byte[payload.Size];
            payload.Pack(Data);
        }
        /// <summary>
        /// The array is kept, not copied. The size check counts the header without main_type, the
        /// payload and the CRC, so 117 bytes (8 - 1 + 117 + 4 = 128) is the largest accepted
        /// payload; the StructWrapper overload sizes Data from payload.Size with no such check.
        /// </summary>
        public RadioConfigPkt(RADIO_PKT_SUB_TYPE pktSubType, byte[] payload) {
            Header.sub_type = pktSubType;
            Data = payload;
            int len = 8 - 1 + Data.Length + 4;
            if (len > 128) throw new InvalidOperationException("Radio packet max size is 128.");
        }

        public bool IsBroadcastType =>
            Header.sub_type is RADIO_PKT_SUB_TYPE.ENUMERATE or
            RADIO_PKT_SUB_TYPE.BROADCAST_POLL or
            RADIO_PKT_SUB_TYPE.FILL_BUFFER;
        public bool IsNOK => Header.sub_type == RADIO_PKT_SUB_TYPE.NOK;

        /// <summary>
        /// A reply must match main type, sub type, sequence number and session ID and carry REPLY,
        /// so a request echoed back without REPLY does not count.
        /// </summary>
        public bool IsAnswerTo(RadioConfigPkt req) {
            return
                Header.main_type == req.Header.main_type &&
                Header.sub_type == req.Header.sub_type &&
                Header.sequence_number == req.Header.sequence_number &&
                Header.flags.HasFlag(RADIO_MISC_FLAGS.REPLY) &&
                Header.session_id == req.Header.session_id;
        }

        /// <summary>
        /// Data of 4 bytes gives a 16-byte frame: the header in bytes 0..8, the data in 8..12,
        /// length 15, and the CRC32 of bytes 1..12 in the last four. main_type stays outside both
        /// the length and the CRC.
        /// </summary>
        public byte[] Pack() {
            if (Data.Length > 116) throw new InvalidOperationException("Data too large!");

            byte[] toTx = new byte[8 + Data.Length + 4];
            Header.main_type = RADIO_PKT_MAIN_TYPE.V7_MISC;
            // REQUEST is set and bit 0 is then cleared, whatever flags the caller left in Header.
            Header.flags |= RADIO_MISC_FLAGS.REQUEST;
            Header.flags &= ((RADIO_MISC_FLAGS)(0xFE));
            Header.length = (byte)(8 - 1 + Data.Length + 4); //-1 to exclude main_type (0).

            Header.Pack(toTx.AsSpan()[..8]);
            Data.CopyTo(toTx, 8);
            CRC.CRC32(toTx.AsSpan()[1..^4]).GetBytes().CopyTo(toTx, toTx.Length - 4);
            return toTx;
        }

        public bool UnpackWithCRC(RadioPacket packet) {
            return UnpackWithCRC(packet.Data, packet.Channel.Channel11Based);
        }

        /// <summary>
        /// Fewer than 12 bytes cannot hold a header and a CRC. The CRC is accepted either plain or
        /// with the channel XORed into its top byte, e.g. channel 5 flips 0x05000000; the header
        /// length must then equal the total length minus 1.
        /// </summary>
        public bool UnpackWithCRC(byte[] ansWithCRC, int radioChannel) {
            if (ansWithCRC.Length < 12) return false;

            //unpack CRC, check packet validity with channel appended.
            uint packetCrcFromRadio = ansWithCRC.GetUInt32(ansWithCRC.Length - 4);
            uint computedCRC = CRC.CRC32(ansWithCRC.AsSpan()[1..^4]);
            if (computedCRC != packetCrcFromRadio) {
                computedCRC ^= (uint)(radioChannel << 24);
                if (computedCRC != packetCrcFromRadio) return false;
            }

            Header.Unpack(ansWithCRC.AsSpan()[0..8]);
            if (Header.length != (ansWithCRC.Length - 1)) return false;

            // Data gets the bytes between header and CRC as a new array.
            Data = ansWithCRC[8..^4];

            return true;
        }
    }
}
