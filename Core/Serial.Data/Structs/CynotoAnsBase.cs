using Serial.Data.Dsg;

namespace Serial.Data.Structs
{
    /// <summary>
    /// base class for answers
    /// </summary>
    public abstract class CynotoAnsBase : CynotoPktBase
    {
        /// <summary>
        /// True if pkt is Nok
        /// </summary>
        public bool IsNok => Header.cmd == 2;

        /// <summary>
        /// Command 2 in the header marks a Nok answer.
        /// </summary>
        public abstract CynotoHeader Header { get; }

        /// <summary>
        /// Answers are only received, so packing is refused.
        /// </summary>
        public override void Pack(System.Span<byte> span) => throw new System.InvalidOperationException();
    }
}
