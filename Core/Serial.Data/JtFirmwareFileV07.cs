using System;
using System.Runtime.CompilerServices;
using Serial.Data.Dsg;
using Util;
using Util.Versioning;

namespace Serial.Data
{
    /// <summary>
    /// Class representing firmware from the update data files.
    /// </summary>
    public class JtFirmwareFileV07
    {
        /// <summary>
        /// Start address in flash
        /// </summary>
        public uint FileStartAddress { get; }
        /// <summary>
        /// End address i flash
        /// </summary>
        public uint FileEndAddress { get; }
        /// <summary>
        /// The actual binary
        /// </summary>
        public byte[] Binary => _binary ?? throw new InvalidOperationException();
        /// <summary>
        /// The cpu this firmware is for
        /// </summary>
        public int Cpu => DescrTable.my_cpu_nr;
        /// <summary>
        /// The software version of the firmware
        /// </summary>
        public JTSoftwareVersion SoftwareVersion { get; }
        /// <summary>
        /// The software id of the firmware (used to identify the correct firmware in a file)
        /// </summary>
        public JTSoftwareId SoftwareId => SoftwareVersion.ID;
        /// <summary>
        /// The index of the Descriptor table in this firmware
        /// </summary>
        public int DescrTableIndex { get; }
        /// <summary>
        /// The descriptor table from the firmware
        /// </summary>
        public ProductDescrTableV01 DescrTable => _descrTable ?? throw new InvalidOperationException();
        
        //The actual binary
        private readonly byte[]? _binary;
        //Descr
        private readonly ProductDescrTableV01? _descrTable;

        /// <summary>
        /// Scans only 4-byte aligned offsets for the table's magic word and returns the table bytes
        /// with their offset.
        /// </summary>
        static (ProductDescrTableV01 descrTable, int descrIndex) ExtractDescrTable(byte[] binary)
        {
            //Find descr table
            var descrOffset = 0;
            while (true)
            {
                //Does the magic number fit?
                var value = binary.GetUInt32(descrOffset);
                // The table is taken to start at the first offset whose 32-bit value matches this
                // word.
                if (value == 0x6f72ad89) break;
                
                //Check next
                descrOffset += 4;
                // Offsets up to 100 are tried, so the last one checked is 100; past that the file
                // is rejected rather than read further.
                if (descrOffset > 100)
                    throw new CynotoFirmwareFileException("No Descr table in first 100 of firmware.");
            }
            
            //Found, load table
            var table = new ProductDescrTableV01(
                binary[new Range(descrOffset, descrOffset + ProductDescrTableV01.SizeBytes)]);
            
            //Return table and index in binary
            return (table, descrOffset);
        }

        /// <summary>
        /// Loads the image, parses the descriptor table, derives the version and fails on a
        /// checksum mismatch, so a constructed instance has always passed the CRC check.
        /// </summary>
        public JtFirmwareFileV07(SrecFile srec)
        {
            //Store
            _binary = srec.GetBytes();
            FileStartAddress = srec.StartAddress;
            FileEndAddress = srec.EndAddress;

            //Extract descr table
            (_descrTable, DescrTableIndex) = ExtractDescrTable(Binary);

            //Extract info
            SoftwareVersion = new JTSoftwareVersion(
                new JTSoftwareId(
                    DescrTable.header.sw_major_id,
                    DescrTable.header.sw_minor_id),
                new JTVersion(
                    DescrTable.header.sw_version[0],
                    DescrTable.header.sw_version[1]));

            //Check binary totals
            var totalFirmwareStart = ProductDescrTableV01.SizeBytes + DescrTable.header.production_data_size;
            // The CRC covers everything after the 112-byte table plus its production data,
            // starting at the table's offset; e.g. table at 8 with 16 bytes of production data
            // checks from byte 136 to the end.
            var calculatedCrc = CRC.CRC32(
                Binary[(DescrTableIndex+totalFirmwareStart)..],
                0xFFFFFFFF);
            // A mismatch throws, so no object exists for an image with a bad checksum.
            if (calculatedCrc != DescrTable.total_prg_crc)
                throw new CynotoFirmwareFileException(
                    $"The crc of firmware {SoftwareVersion} is wrong! " +
                    $"Calculated: {calculatedCrc:x8}, but was {DescrTable.total_prg_crc:x8}");
        }
    }
}
