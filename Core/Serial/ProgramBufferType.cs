/*
 * Closed set of program buffer kinds, each holding a byte value that code in this assembly reads;
 * the private constructor allows only these instances.
 */
namespace Serial
{
    public sealed class ProgramBufferType
    {
        internal byte Value { get; }

        private ProgramBufferType(byte value)
        {
            Value = value;
        }   

        public static readonly ProgramBufferType Configuration = new ProgramBufferType(0x10);
        public static readonly ProgramBufferType Firmware = new ProgramBufferType(0x01);

        /// <summary>
        /// FirmwareSlice_1 and Firmware both hold 0x01 but are separate objects, so comparing
        /// instances tells them apart while comparing Value does not.
        /// </summary>
        public static readonly ProgramBufferType FirmwareSlice_1 = new ProgramBufferType(0x01);
        public static readonly ProgramBufferType FirmwareSlice_2 = new ProgramBufferType(0x02);
        public static readonly ProgramBufferType FirmwareSlice_3 = new ProgramBufferType(0x03);
        public static readonly ProgramBufferType FirmwareSlice_4 = new ProgramBufferType(0x04);
    }
}
