/*
 * Closed set of program buffer targets with byte codes: CPU1 is 1, CPU2 is 2, MemoryCard is 3.
 */
namespace Serial
{
    public sealed class ProgramBufferCPU
    {
        internal byte CPU { get; }

        /// <summary>
        /// Private, so only the three static instances exist.
        /// </summary>
        private ProgramBufferCPU(byte cpu)
        {
            CPU = cpu;
        }

        public static readonly ProgramBufferCPU CPU1 = new ProgramBufferCPU(1);
        public static readonly ProgramBufferCPU CPU2 = new ProgramBufferCPU(2);
        public static readonly ProgramBufferCPU MemoryCard = new ProgramBufferCPU(3);
    }
}
