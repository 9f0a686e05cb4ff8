/*
 * Maps a 3456-byte layout of twenty-one fields, each an ArrayWrapper<uint> built once in the
 * constructor over the same underlying memory passed in. Fields sit back to back from bitIdx. Each
 * field takes 32 layout bits for every unit of its last constructor argument, multiplied by the
 * element count where one is given. The whole block therefore runs from bitIdx to bitIdx +
 * SizeBits. The parameterless constructor supplies a zeroed buffer of exactly SizeBytes at bit 0.
 */
using System;
using System.Diagnostics;
using Util;

#nullable enable
namespace Serial.Data.Dsg
{
    public class ProdDataType2_BB : StructWrapper
    {
        /// <summary>
        /// Equals the end of the last field: crc32 starts at bit 26624 and spans 32 × 32 = 1024
        /// bits, giving 27648.
        /// </summary>
        public const int SizeBits = 27648;

        /// <summary>
        /// SizeBits / 8 (27648 / 8 = 3456), and the length of the array the parameterless
        /// constructor allocates.
        /// </summary>
        public const int SizeBytes = 3456;

        /// <summary>
        /// Returns the SizeBytes constant, so a layout change only needs that constant updated
        /// here.
        /// </summary>
        protected override int SizeBytesLocal => SizeBytes;

        /// <summary>
        /// Each backing field is hidden from the debugger view so only the public property of the
        /// same name shows. The properties just return these readonly wrappers, which are assigned
        /// once in the constructor.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly ArrayWrapper<uint> _structureType;
        public ArrayWrapper<uint> structureType => _structureType;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly ArrayWrapper<uint> _trabusType1;
        public ArrayWrapper<uint> trabusType1 => _trabusType1;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly ArrayWrapper<uint> _trabusType2;
        public ArrayWrapper<uint> trabusType2 => _trabusType2;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly ArrayWrapper<uint> _productID;
        public ArrayWrapper<uint> productID => _productID;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly ArrayWrapper<uint> _productChr;
        public ArrayWrapper<uint> productChr => _productChr;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly ArrayWrapper<uint> _productSubNr;
        public ArrayWrapper<uint> productSubNr => _productSubNr;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly ArrayWrapper<uint> _productMainNr;
        public ArrayWrapper<uint> productMainNr => _productMainNr;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly ArrayWrapper<uint> _orgProdVersion;
        public ArrayWrapper<uint> orgProdVersion => _orgProdVersion;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly ArrayWrapper<uint> _hwVersion;
        public ArrayWrapper<uint> hwVersion => _hwVersion;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly ArrayWrapper<uint> _purchaseOrder;
        public ArrayWrapper<uint> purchaseOrder => _purchaseOrder;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly ArrayWrapper<uint> _productionDate;
        public ArrayWrapper<uint> productionDate => _productionDate;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly ArrayWrapper<uint> _idNumber;
        public ArrayWrapper<uint> idNumber => _idNumber;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly ArrayWrapper<uint> _serialNumber;
        public ArrayWrapper<uint> serialNumber => _serialNumber;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly ArrayWrapper<uint> _orgSwName;
        public ArrayWrapper<uint> orgSwName => _orgSwName;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly ArrayWrapper<uint> _orgSwVersion;
        public ArrayWrapper<uint> orgSwVersion => _orgSwVersion;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly ArrayWrapper<uint> _temperature;
        public ArrayWrapper<uint> temperature => _temperature;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly ArrayWrapper<uint> _factoryName;
        public ArrayWrapper<uint> factoryName => _factoryName;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly ArrayWrapper<uint> _batchNumber;
        public ArrayWrapper<uint> batchNumber => _batchNumber;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly ArrayWrapper<uint> _humidity;
        public ArrayWrapper<uint> humidity => _humidity;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly ArrayWrapper<uint> _testVersion;
        public ArrayWrapper<uint> testVersion => _testVersion;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly ArrayWrapper<uint> _crc32;
        public ArrayWrapper<uint> crc32 => _crc32;


        /// <summary>
        /// Offsets are bits from the start of underlying, all shifted by bitIdx, so the block can
        /// begin at any bit position. Each start is the previous start plus 32 times that field's
        /// last argument, times the count when two are passed. For example, trabusType2 at 512 plus
        /// 8 × 32 puts productID at 768.
        /// </summary>
        public ProdDataType2_BB(Memory<byte> underlying, int bitIdx)
            : base(underlying, bitIdx)
        {
            _structureType = new ArrayWrapper<uint>(bitIdx, underlying, 8);
            _trabusType1 = new ArrayWrapper<uint>(256 + bitIdx, underlying, 8);
            _trabusType2 = new ArrayWrapper<uint>(512 + bitIdx, underlying, 8);
            // Seventeen elements of 8 span 17 × 8 × 32 = 4352 bits, so productChr begins at 768 +
            // 4352 = 5120.
            _productID = new ArrayWrapper<uint>(768 + bitIdx, underlying, 17, 8);
            _productChr = new ArrayWrapper<uint>(5120 + bitIdx, underlying, 8);
            _productSubNr = new ArrayWrapper<uint>(5376 + bitIdx, underlying, 8);
            // A field with argument 16 takes 512 bits: 5632 + 512 = 6144, where orgProdVersion
            // starts.
            _productMainNr = new ArrayWrapper<uint>(5632 + bitIdx, underlying, 16);
            _orgProdVersion = new ArrayWrapper<uint>(6144 + bitIdx, underlying, 16);
            _hwVersion = new ArrayWrapper<uint>(6656 + bitIdx, underlying, 16);
            // Fields with argument 32 take 1024 bits each, stepping through 7168, 8192, 9216 and
            // 10240.
            _purchaseOrder = new ArrayWrapper<uint>(7168 + bitIdx, underlying, 32);
            _productionDate = new ArrayWrapper<uint>(8192 + bitIdx, underlying, 32);
            _idNumber = new ArrayWrapper<uint>(9216 + bitIdx, underlying, 32);
            _serialNumber = new ArrayWrapper<uint>(10240 + bitIdx, underlying, 32);
            // Eighteen elements of 8 span 18 × 8 × 32 = 4608 bits, so orgSwVersion starts at 11264
            // + 4608 = 15872. factoryName uses the same span and ends at 21504.
            _orgSwName = new ArrayWrapper<uint>(11264 + bitIdx, underlying, 18, 8);
            _orgSwVersion = new ArrayWrapper<uint>(15872 + bitIdx, underlying, 16);
            _temperature = new ArrayWrapper<uint>(16384 + bitIdx, underlying, 16);
            _factoryName = new ArrayWrapper<uint>(16896 + bitIdx, underlying, 18, 8);
            // Same 17 × 8 shape as productID: 21504 + 4352 = 25856, where humidity starts.
            _batchNumber = new ArrayWrapper<uint>(21504 + bitIdx, underlying, 17, 8);
            _humidity = new ArrayWrapper<uint>(25856 + bitIdx, underlying, 8);
            _testVersion = new ArrayWrapper<uint>(26112 + bitIdx, underlying, 16);
            // Last field; its end at 26624 + 1024 = 27648 must match SizeBits. Adding or resizing
            // any earlier field shifts this offset and both size constants.
            _crc32 = new ArrayWrapper<uint>(26624 + bitIdx, underlying, 32);
        }

        /// <summary>
        /// Allocates a new zero-filled array of SizeBytes and places the layout at bit 0, so every
        /// field reads zero until set.
        /// </summary>
        public ProdDataType2_BB() : this(new Memory<byte>(new byte[SizeBytes]), 0) {}
    }
}
