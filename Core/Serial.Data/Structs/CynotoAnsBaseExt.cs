using Serial.Data.Dsg;

namespace Serial.Data.Structs
{
    /// <summary>
    /// base class for extended answers
    /// </summary>
    public abstract class CynotoAnsBaseExt : CynotoPktBase
    {
        public abstract CynotoHeaderAnsExtended Header { get; }

        /// <summary>
        /// Extended answers are only received, so packing is refused.
        /// </summary>
        public override void Pack(System.Span<byte> span) => throw new System.InvalidOperationException();
    }
}
