/*
 * Keeps a serial number for each of 16 node slots numbered 1 to 16 and converts them to and from a
 * 64-byte block, four bytes per node, with a CRC32 over it. Every constructor first fills all 16
 * slots with SerialNumber.Zero and then overwrites slots through Set, which rejects numbers
 * outside 1 to 16, so the dictionary always holds exactly those keys. A zero serial marks an empty
 * node: AsDict and Nodes leave such slots out, while enumeration, Values, AsDictActual and
 * GetBytes include them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Util;

namespace Serial.Data.Old
{
    public class SerialNumberCollection : IEnumerable<KeyValuePair<int, SerialNumber>>
    {
        readonly Dictionary<int, SerialNumber> _serialNumbers = new Dictionary<int, SerialNumber>();

        /// <summary>
        /// Node 1's serial serves as the network identifier.
        /// </summary>
        public SerialNumber NetworkID => _serialNumbers[1];

        public IEnumerable<int>  Nodes => AsDict().Keys;

        public SerialNumber this[int nodeNumber]
        {
            get
            {
                // The indexer throws IndexOutOfRangeException for a bad node, while Set and Get
                // throw ArgumentOutOfRangeException for the same check.
                if (nodeNumber < 1 || nodeNumber > 16) throw new IndexOutOfRangeException(nameof(nodeNumber));
                return Get(nodeNumber);
            }
            set
            {
                if (nodeNumber < 1 || nodeNumber > 16) throw new IndexOutOfRangeException(nameof(nodeNumber));
                Set(nodeNumber, value);
            }
        }

        public IEnumerable<SerialNumber> Values => _serialNumbers.Values.ToList();

        public SerialNumberCollection() 
        {
            for (int i = 1; i <= 16; i++)
            {
                Set(i, SerialNumber.Zero);
            }
        }

        public SerialNumberCollection(params SerialNumber[] serials) : this()
        {
            // Serials fill nodes 1, 2, 3 and on in order; with fewer than 16, the remaining nodes
            // stay zero.
            if (serials.Length > 16) throw new ArgumentException("Max 16 nodes.");

            int nodeNumber = 0;
            foreach (var serial in serials)
            {
                nodeNumber++;
                Set(nodeNumber, serial);
            }
        }

        public SerialNumberCollection(Dictionary<int, SerialNumber> serials) : this()
        {
            if (serials == null) throw new ArgumentNullException(nameof(serials));

            foreach (var ser in serials)
            {
                Set(ser.Key, ser.Value);
            }
        }

        /// <summary>
        /// No count check here: a 17th item reaches Set as node 17 and throws there, after the
        /// first 16 are stored.
        /// </summary>
        public SerialNumberCollection( IEnumerable<SerialNumber> serials ) 
            : this()
        {
            int nodeNumber = 0;
            foreach( var serial in serials)
            {
                nodeNumber++;
                Set(nodeNumber, serial);
            }
        }

        public SerialNumberCollection(byte [] bytes) : this()
        {
            const int numBytes = 16 * 4;
            if ( bytes.Length != numBytes ) throw new ArgumentException($"Expected length {numBytes} but was {bytes.Length}.");

            for( int i = 0; i < 16; i++ )
            {
                int b = i * 4;
                // Node i+1 reads the four bytes at offset i*4, so node 1 is bytes 0 to 3 and node
                // 16 bytes 60 to 63.
                Set(i+1, SerialNumber.FromActual( bytes.GetUInt32( b )));
            }
        }

        public IEnumerator<KeyValuePair<int, SerialNumber>> GetEnumerator()
        {
            return _serialNumbers.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        void Set(int nodeNumber, SerialNumber serialNumber)
        {
            if (nodeNumber < 1 || nodeNumber > 16) throw new ArgumentOutOfRangeException(nameof(nodeNumber));
            _serialNumbers[nodeNumber] = serialNumber;
        }

        public Dictionary<int, SerialNumber> AsDict()
        {
            return _serialNumbers.Where(x => !x.Value.IsZero).ToDictionary(x => x.Key, x => x.Value);
        }

        public Dictionary<int, uint> AsDictActual() {
            return _serialNumbers.ToDictionary(x => x.Key, x => x.Value.Actual);
        }

        public byte[] GetBytes()
        {
            byte[] rv = new byte[64];
            int c = 0;
            // Values come in the order the constructor inserted keys 1 to 16, since later writes
            // only overwrite them; node n lands at offset (n-1)*4, matching the byte constructor.
            foreach (var sn in Values)
            {
                ByteConversions.GetBytes(sn.Actual).CopyTo( rv, c * 4 );
                c++;
            }
            return rv;
        }
        public UInt32 Checksum()
        {
            return CRC.CRC32(GetBytes(), uint.MaxValue);
        }


        public SerialNumber Get(int nodeNumber)
        {
            if (nodeNumber < 1 || nodeNumber > 16) throw new ArgumentOutOfRangeException(nameof(nodeNumber));
            // Cannot fail after construction, since all 16 keys are always present.
            if ( !_serialNumbers.ContainsKey( nodeNumber ) ) throw new ArgumentOutOfRangeException(nameof(nodeNumber));
            return _serialNumbers[nodeNumber];
        }
    }
}
