/*
 * Holds the settings of one SettingsDefinition as an ordered list of SettingsBlock objects. The
 * list is filled from the definition's default data, from a raw byte image split into blocks, or
 * from ready-made blocks. Callers then change values by "block.member" name or reset them, and
 * serialize back with GetBytes. The collection reports itself changed when any block has changed.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using NullGuard;
using Span = System.Span<byte>;

namespace Serial.Data.Old
{
    public class SettingsCollection
    {
        /// <summary>
        /// Blocks in the order they were loaded. LoadBlocks adds them with indices 0, 1, 2 and so
        /// on.
        /// </summary>
        private readonly List<SettingsBlock> _blocks;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly SettingsDefinition _definition;
        /// <see cref="Definition"/>
        /// <value>The backing value of the <see cref="Definition"/> property.</value>
        public SettingsDefinition Definition => _definition ?? throw new InvalidOperationException();
        public IEnumerable<SettingsBlock> Blocks => _blocks.AsReadOnly() ?? throw new InvalidOperationException();
        
        /// <summary>
        /// True as soon as one block reports a change. With no blocks it is false.
        /// </summary>
        public bool HasChanged => Blocks.Any(x => x.HasChanged);

        public SettingsCollection(SettingsDefinition definition)
        {
            _blocks = new List<SettingsBlock>();
            _definition = definition;
            LoadBlocks(definition.GetDefaultSettingsData());
        }

        public SettingsCollection(SettingsDefinition definition, byte[] loadedData)
        {
            _blocks = new List<SettingsBlock>();
            _definition = definition;
            LoadBlocks(loadedData);
        }

        /// <summary>
        /// Takes the given blocks as they are, without the length and index checks that LoadBlocks
        /// applies to raw data.
        /// </summary>
        public SettingsCollection(SettingsDefinition definition, IEnumerable<SettingsBlock> blocks)
        {
            _blocks = new List<SettingsBlock>();
            _definition = definition;
            _blocks.AddRange(blocks);
        }

        /// <summary>
        /// Splits a raw image into blocks of the form [index byte, payload size byte, payload]. The
        /// whole array must have exactly the definition's total size. For example,
        /// [0,3,a,b,c,1,1,d] (length 8) gives block 0 from bytes 0 to 4 and block 1 from bytes 5 to
        /// 7, and the loop then stops at pointer 8.
        /// </summary>
        private void LoadBlocks(byte[] settingsData)
        {
            if (settingsData.Length != Definition.TotalSettingsDataSize)
            {
                throw new ArgumentException(
                    $"Expected length {Definition.TotalSettingsDataSize} but got {settingsData.Length}.");
            }

            var expectedBlockIndex = 0;
            var dataSize = settingsData.Length;
            var blockPtr = 0;
            while (true)
            {
                // Reaching the end exactly is the only normal exit. Zero-length data returns at
                // once with no blocks.
                if (blockPtr == dataSize)
                {
                    return;
                }

                if (blockPtr > dataSize)
                {
                    throw new ArgumentOutOfRangeException(nameof(settingsData));
                }

                var blockIndex = settingsData[blockPtr];
                // Blocks must appear in strict index order starting at 0. Any gap or reordering
                // throws.
                if (blockIndex != expectedBlockIndex)
                {
                    throw new Exception();
                }

                var blockSizeData = settingsData[blockPtr + 1];
                // The size byte counts only the payload, so 2 is added for the index and size
                // bytes. A size byte of 3 gives a five-byte block.
                var blockSize = blockSizeData + 2;
                var blockData = settingsData[new Range(blockPtr, blockPtr + blockSize)];
                var block = new SettingsBlock(Definition.GetBlockByIndex(expectedBlockIndex), blockData);
                _blocks.Add(block);

                // Moves the pointer past the whole block. An image whose sizes overshoot its
                // length lands here past dataSize.
                blockPtr += blockSize;
                expectedBlockIndex += 1;
            }
        }

        /// <summary>
        /// Sets bit k; for example number 5 (101) with k 1 gives 7 (111).
        /// </summary>
        protected static int TurnOnKthBit(int number, int k) => number | (1 << k);

        /// <summary>
        /// Clears bit k; for example number 7 (111) with k 1 gives 5 (101).
        /// </summary>
        protected static int TurnOffKthBit(int number, int k) => number & ~(1 << k);

        /// <summary>
        /// Single throws if no block, or more than one block, has this identifier.
        /// </summary>
        public SettingsBlock GetBlock(string identifier) => _blocks.Single(x => x.Identifier == identifier) ?? throw new InvalidOperationException();
        
        /// <summary>
        /// Expects "block.member". The text before the first dot picks the block, and the text
        /// between the first and second dot picks the member. Anything after a second dot is
        /// ignored.
        /// </summary>
        public void WriteSetting(string setting, object value)
        {
            var components = setting.Split('.');
            var block = GetBlock(components[0]);
            block.SetValue(components[1], value);
        }

        public void ResetToDefault()
        {
            foreach (var block in _blocks)
            {
                block.ResetToDefault();
            }
        }

        /// <summary>
        /// Blocks are concatenated in Index order. With skipIfNotChanged false every block is
        /// written. With true only changed blocks are written, so the result can be empty.
        /// </summary>
        public byte[] GetBytes(bool skipIfNotChanged) =>
            Blocks.OrderBy(x => x.Index).Where(x => x.HasChanged || skipIfNotChanged == false).SelectMany(
                x => x.GetBytes()).ToArray() ?? throw new InvalidOperationException();
    }
}
