/*
 * Holds the block and connection templates of one logic group and builds them from live blocks.
 * FromBlocks sorts the blocks into a fixed order and moves MemorySource blocks to the front, the
 * same way Stamp does. It numbers the blocks from 1 in that order and keeps only connections whose
 * two ends are both among the given blocks, rewriting block references as those numbers. The
 * resulting template is what LogicBlockFactory.Stamp turns back into a group.
 */
using GarviZa.Data.Logic;
using System;
using System.Collections.Generic;
using System.Linq;
using GarviZa.Data.Logic.Blocks;

namespace GarviZa.Data.Serialization.Logic
{
    /// <summary>
    /// Template class to create LogicGroup instances from serialized data
    /// </summary>
    public class LogicGroupTemplate
    {

        #region Properties
        /// <summary>
        /// List of block templates
        /// </summary>
        public List<LogicBlockTemplate> BlockTemplates
            => _blockTemplates ??
            throw new InvalidOperationException(
                $"[NullGuard] Return value of property 'System.Collections.Generic.List`1<{nameof(GarviZa)}.{nameof(Data)}.{nameof(Serialization)}.{nameof(Logic)}.{nameof(LogicBlockTemplate)}>" +
                $" {nameof(GarviZa)}.{nameof(Data)}.{nameof(Serialization)}.{nameof(Logic)}.{nameof(LogicGroupTemplate)}::{nameof(BlockTemplates)}()' is null.");

        /// <summary>
        /// List of connection templates
        /// </summary>
        public List<ConnectionTemplate> ConnectionTemplates
            => _connectionTemplates ??
            throw new InvalidOperationException(
                $"[NullGuard] Return value of property 'System.Collections.Generic.List`1<{nameof(GarviZa)}.{nameof(Data)}.{nameof(Serialization)}.{nameof(Logic)}.{nameof(ConnectionTemplate)}>" +
                $" {nameof(GarviZa)}.{nameof(Data)}.{nameof(Serialization)}.{nameof(Logic)}.{nameof(LogicGroupTemplate)}::{nameof(ConnectionTemplates)}()' is null.");

        #endregion

        #region Fields
        /// <summary>
        /// The lists are created once and never replaced, and the properties hand out these same
        /// instances, so callers fill the template by adding to them directly.
        /// </summary>
        private readonly List<LogicBlockTemplate> _blockTemplates = new();
        private readonly List<ConnectionTemplate> _connectionTemplates = new();
        #endregion

        /// <summary>
        /// Creates a new LogicGroupTemplate from a collection of LogicBlock instances
        /// </summary>
        /// <param name="blocks"></param>
        /// <param name="factory"></param>
        /// <returns></returns>
        public static LogicGroupTemplate FromBlocks(
            IEnumerable<LogicBlock> blocks,
            ILogicBlockFactory factory)
        {
            if (blocks is null)
                throw new ArgumentNullException(nameof(blocks), "[NullGuard] blocks is null.");
            if (factory is null)
                throw new ArgumentNullException(nameof(factory), "[NullGuard] factory is null.");
            // Sorts by type full name, then X, then Y. This ties the assigned IDs to the blocks'
            // types and positions rather than to the input order. Blocks with equal keys keep
            // their input order, because OrderBy is stable.
            List<LogicBlock> logicBlocks = [.. blocks
                .OrderBy(b => b.GetType().FullName)
                .ThenBy(b => b.X)
                .ThenBy(b => b.Y)];
            // For example, [A, S1, B, S2] becomes [S1, S2, A, B]; the sources keep their relative
            // order, and so do the other blocks.
            var sources = logicBlocks.OfType<MemorySource>().ToList(); // Move sources to front
            int index = 0; // Start at the beginning
            foreach (var source in sources)
            {
                logicBlocks.Remove(source);
                logicBlocks.Insert(index, source);
                index++;
            }
            LogicGroupTemplate template = new();
            // Distinct keeps a connection listed by more than one block only once, going by
            // LogicConnection's equality. The filter drops connections that lead to blocks outside
            // this set, which would have no ID.
            List<LogicConnection> allConnections =
                [.. logicBlocks
                    .SelectMany(x => x.Connections)
                    .Distinct()
                    .Where(x => logicBlocks.Contains(x.From.Block) &&
                                logicBlocks.Contains(x.To.Block))];
            // baseID is incremented before it is used, so the first block gets ID 1 and n blocks
            // get IDs 1 to n.
            int baseID = 0;
            Dictionary<LogicBlock, int> blockIDMap = new(); // Maps logic blocks to their assigned ID
                                                            // Create templates for each block
            foreach (var block in logicBlocks)
            {
                baseID++;
                var blockTemplate = factory.CreateTemplate(block);
                blockTemplate.ID = baseID;
                template.BlockTemplates.Add(blockTemplate);
                // If the same block occurs twice in the input, two templates are written, but the
                // map keeps only the later ID.
                blockIDMap[block] = baseID;
            }
            foreach (var connection in allConnections)
            {
                // These lookups cannot miss, because the filter above kept only connections whose
                // two blocks are both in logicBlocks.
                int sourceBlockID = blockIDMap[connection.From.Block];
                int destBlockID = blockIDMap[connection.To.Block];
                // Connector IDs are copied unchanged; only block references are rewritten into
                // template IDs.
                int sourceConnectorID = connection.From.ID;
                int destConnectorID = connection.To.ID;
                template.ConnectionTemplates.Add(
                    new ConnectionTemplate(
                        sourceBlockID, sourceConnectorID, destBlockID, destConnectorID));
            }
            return template ?? throw new InvalidOperationException(
                    "[NullGuard] Return value of method 'GarviZa.Data.Serialization.Logic.LogicGroupTemplate" +
                    $" {nameof(GarviZa)}.{nameof(Data)}.{nameof(Serialization)}.{nameof(Logic)}.{nameof(LogicGroupTemplate)}::{nameof(FromBlocks)}(System.Collections.Generic.IEnumerable`1<GarviZa.Data.Logic.LogicBlock>,GarviZa.Data.Serialization.Logic.ILogicBlockFactory)' is null.");
        }
    }
}
