/*
 * A free-text note block for the logic diagram that holds its size, text and text size. None of
 * its content affects generated output or the hash. Each setter calls NotifyLogicChanged, but
 * ShouldRaiseLogicChanged refuses every property name, and GenerateSl3 only checks its arguments.
 */
using System.ComponentModel;
using Protos.GarviZa;
using Util;
using Util.Inspection.Attributes;
using Util.Serialization.Attributes;

namespace GarviZa.Data.Logic.Blocks
{
    [AnyMap("d6036d3e-2ba8-4ad2-bbf4-e40763ec4cff", typeof(CommentBlock_DTO))]
    public class CommentBlock : LogicBlockWithoutDisplayName
    {
        /// <summary>
        /// Default size of a new note is 128 by 32.
        /// </summary>
        private double blockWidth = 128;
        private double blockHeight = 32;
        private string text = "Enter text.";
        private CommentBlockTextSize textSize = CommentBlockTextSize.Medium;

        [Browsable(false)]
        public double BlockWidth
        {
            get => blockWidth;
            set
            {
                if (blockWidth == value) return;
                blockWidth = value;
                NotifyLogicChanged(nameof(BlockWidth));
            }
        }

        [Browsable(false)]
        public double BlockHeight
        {
            get => blockHeight;
            set
            {
                if (blockHeight == value) return;
                blockHeight = value;
                NotifyLogicChanged(nameof(BlockHeight));
            }
        }

        [PreferBigTextEditor]
        public string Text
        {
            get => text;
            set
            {
                // Ordinal comparison, so a change in letter case alone still counts as a change.
                if (string.Equals(text, value, System.StringComparison.Ordinal)) return;
                text = value;
                NotifyLogicChanged(nameof(Text));
            }
        }

        /// <summary>
        /// Unspecified is hidden from the inspector's choices, although the field can still hold
        /// it.
        /// </summary>
        [InspectorExcept(CommentBlockTextSize.Unspecified)]
        public CommentBlockTextSize TextSize
        {
            get => textSize;
            set
            {
                if (textSize == value) return;
                textSize = value;
                NotifyLogicChanged(nameof(TextSize));
            }
        }

        public CommentBlock()
        {

        }

        public override void GenerateSl3(ELROLIA.Common.Firmware.Sl3.Sl3Doc doc, ELROLIA.Common.Firmware.Sl3.Sl3Node node)
        {
            if (doc == null) throw new System.ArgumentNullException(nameof(doc));
            if (node == null) throw new System.ArgumentNullException(nameof(node));
        }

        /// <summary>
        /// Returns the hash untouched, so editing the note leaves the hash unchanged.
        /// </summary>
        public override SafeHashCode AddToHash(SafeHashCode hash)
        {
            return hash;
        }

        /// <summary>
        /// Returns false for every property name, including size, text and text size.
        /// </summary>
        protected override bool ShouldRaiseLogicChanged(string propertyName)
        {
            return false;
        }
    }
}
