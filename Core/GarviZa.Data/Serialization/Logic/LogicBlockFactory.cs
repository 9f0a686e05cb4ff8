/*
 * Turns serialized block descriptions into live logic blocks and back again. It hands type lookup,
 * construction, loading and saving to the injected IAnyFactory and adds checks that the types
 * involved derive from LogicBlock. Stamp builds a whole group in two passes: it creates every
 * block from its template and keys it by template ID, then resolves each connection template
 * through that map. A connection whose connector is missing is recorded as a failure rather than
 * thrown, and MemorySource blocks are moved to the front. CreateTemplate is the reverse step for a
 * single block.
 */
using AutoMapper;
using Microsoft.Extensions.Logging;
using Protos;
using GarviZa.Data.Logic;
using GarviZa.Data.Logic.Blocks;
using GarviZa.Data.Serialization;
using System;
using System.Collections.Generic;
using System.Linq;
using Util.Serialization;

namespace GarviZa.Data.Serialization.Logic
{
    /// <summary>
    /// Factory class to create LogicBlock instances from serialized data
    /// </summary>
    public class LogicBlockFactory : ILogicBlockFactory, ITypeLocator
    {
        /// <summary>
        /// Taken from the static logging helper rather than injected; only Stamp writes to it, when
        /// a connection cannot be made.
        /// </summary>
        readonly ILogger _logger;
        private readonly IAnyFactory _anyFactory;

        /// <summary>
        /// A null anyFactory throws here, so _anyFactory is set for the whole life of the instance.
        /// </summary>
        public LogicBlockFactory(IAnyFactory anyFactory)
        {
            if (anyFactory is null)
                throw new ArgumentNullException(nameof(anyFactory), "[NullGuard] anyFactory is null.");
            _logger = ELROLIA.Common.Framework.Logging.GetLogger<LogicBlockFactory>();
            _anyFactory = anyFactory;
        }

        /// <summary>
        /// The AnyFactory used for creating instances and loading data
        /// </summary>
        public IAnyFactory AnyFactory =>
            _anyFactory ??
            throw new InvalidOperationException(
                "[NullGuard] Return value of property 'Util.Serialization.IAnyFactory" +
                $" {nameof(GarviZa)}.{nameof(Data)}.{nameof(Serialization)}.{nameof(Logic)}.{nameof(LogicBlockFactory)}::{nameof(AnyFactory)}()' is null.");

        /// <summary>
        /// Collection of all block types known to the factory
        /// </summary>
        public IEnumerable<Type> BlockTypes =>
            AnyFactory.AllTypes.Where(t => typeof(LogicBlock).IsAssignableFrom(t)) ??
            throw new InvalidOperationException(
                "[NullGuard] Return value of property 'System.Collections.Generic.IEnumerable`1<System.Type>" +
                $" {nameof(GarviZa)}.{nameof(Data)}.{nameof(Serialization)}.{nameof(Logic)}.{nameof(LogicBlockFactory)}::{nameof(BlockTypes)}()' is null.");

        /// <summary>
        /// Stamps out a new LogicGroup from the given template
        /// </summary>
        /// <param name="template"></param>
        /// <returns></returns>
        public StampResult Stamp(LogicGroupTemplate template)
        {
            if (template is null)
                throw new ArgumentNullException(nameof(template), "[NullGuard] template is null.");

            // The blocks list keeps template order until the MemorySource reordering at the end,
            // and it becomes the block order of the stamped group.
            List<LogicBlock> blocks = new();
            List<LogicConnection> connections = new();
            // With duplicate template IDs, both blocks are still added to the group, but the map
            // keeps only the later block, so connections resolve to that one.
            Dictionary<int, LogicBlock> blockById = new(); // Maps template IDs to the created blocks

            List<FailedConnection> failedConnections = new();

            // Every block must exist before any connection is resolved, because connection
            // templates refer to blocks only by template ID.
            foreach (LogicBlockTemplate blockTemplate in template.BlockTemplates)
            {
                LogicBlock block = CreateBlockInstance(blockTemplate);
                blockById[blockTemplate.ID] = block;
                blocks.Add(block);
            }
            foreach (ConnectionTemplate connectionTemplate in template.ConnectionTemplates)
            {
                // A SrcBlock or DstBlock ID with no matching block template makes the dictionary
                // indexer throw KeyNotFoundException. Only missing connectors are tolerated and
                // reported as failures.
                var fromBlock = blockById[connectionTemplate.SrcBlock];
                var toBlock = blockById[connectionTemplate.DstBlock];
                int fromID = connectionTemplate.SrcConnector;
                int toID = connectionTemplate.DstConnector;
                // A missing connector on either end logs two errors, records a ConnectorMissing
                // failure and skips this connection. Stamping then continues with the rest, so the
                // caller must check the failed list in the result.
                if (!fromBlock.HasOutput(fromID) || !toBlock.HasInput(toID))
                {
                    _logger.LogError("A connection from block {blockName}.{FromId} to {DstBlockDisplayName}.{ToId} could not be made.", fromBlock.DisplayName, fromID, toBlock.DisplayName, toID);
                    _logger.LogError("Src: {HasOutput}, Dst: {HasInput}", fromBlock.HasOutput(fromID), toBlock.HasInput(toID));
                    failedConnections.Add(
                        new(fromBlock, toBlock, fromID, toID, ConnectError.ConnectorMissing));

                    continue; // Skip if either connector is missing
                }
                // The connector IDs read here are the same values held in fromID and toID, which
                // have already been checked to exist.
                var from = fromBlock.GetOutput(connectionTemplate.SrcConnector);
                var to = toBlock.GetInput(connectionTemplate.DstConnector);
                var connection = new LogicConnection(from, to);
                connections.Add(connection);
            }
            // Moves the sources to the front while keeping the relative order of both groups. For
            // example, [A, S1, B, S2] becomes [S1, A, B, S2] after the first move, then [S1, S2,
            // A, B] after the second.
            var sources = blocks.OfType<MemorySource>().ToList(); // Move sources to front
            int index = 0;
            foreach (var source in sources)
            {
                blocks.Remove(source);
                blocks.Insert(index, source);
                index++;
            }

            // The result always holds the group, including any blocks whose connections failed,
            // together with the list of failures.
            return new StampResult(new LogicGroup(blocks, connections), failedConnections)
                ?? throw new InvalidOperationException(
                    "[NullGuard] Return value of method 'GarviZa.Data.Serialization.Logic.StampResult" +
                    $" {nameof(GarviZa)}.{nameof(Data)}.{nameof(Serialization)}.{nameof(Logic)}.{nameof(LogicBlockFactory)}::{nameof(Stamp)}(GarviZa.Data.Serialization.Logic.LogicGroupTemplate)' is null.");
        }

        /// <summary>
        /// Created an instance of a LogicBlock using its type guid
        /// </summary>
        public LogicBlock CreateBlockInstance(Guid blockTypeGuid)
            => CreateBlockInstance(AnyFactory.GetTypeFromGuid(blockTypeGuid))
                ?? throw new InvalidOperationException(
                    "[NullGuard] Return value of method 'GarviZa.Data.Logic.LogicBlock" +
                    $" {nameof(GarviZa)}.{nameof(Data)}.{nameof(Serialization)}.{nameof(Logic)}.{nameof(LogicBlockFactory)}::{nameof(CreateBlockInstance)}(System.Guid)' is null.");

        /// <summary>
        /// Creates an instance of a LogicBlock using its Type
        /// </summary>
        /// <param name="blockType"></param>
        /// <returns></returns>
        public LogicBlock CreateBlockInstance(Type blockType)
        {
            // Null is rejected before the AnyFactory is consulted.
            if (blockType is null)
                throw new ArgumentNullException(nameof(blockType), "[NullGuard] blockType is null.");

            // Creates a block with no loaded data. Unlike the template overload, this one does not
            // check the type first, so a type that is not a LogicBlock fails at the cast.
            return (LogicBlock)AnyFactory.CreateInstance(blockType)
                ?? throw new InvalidOperationException(
                    "[NullGuard] Return value of method 'GarviZa.Data.Logic.LogicBlock" +
                    $" {nameof(GarviZa)}.{nameof(Data)}.{nameof(Serialization)}.{nameof(Logic)}.{nameof(LogicBlockFactory)}::{nameof(CreateBlockInstance)}(System.Type)' is null.");
        }

        /// <summary>
        /// Creates an instance of a LogicBlock using its Type
        /// </summary>
        public TBlock CreateBlockInstance<TBlock>()
            where TBlock : LogicBlock
                => (TBlock)CreateBlockInstance(typeof(TBlock));

        /// <summary>
        /// Creates a new block instance from its type and its data
        /// </summary>
        public LogicBlock CreateBlockInstance(Type blockType, SspTypeDatas loadedData)
        {
            // Both arguments are required; no instance is created when either one is null.
            if (blockType is null)
                throw new ArgumentNullException(nameof(blockType), "[NullGuard] blockType is null.");
            if (loadedData is null)
                throw new ArgumentNullException(nameof(loadedData), "[NullGuard] loadedData is null.");

            // The instance is built and filled from loadedData in one call to CreateAndLoad.
            return (LogicBlock)AnyFactory.CreateAndLoad(blockType, loadedData)
                ?? throw new InvalidOperationException(
                    "[NullGuard] Return value of method 'GarviZa.Data.Logic.LogicBlock" +
                    $" {nameof(GarviZa)}.{nameof(Data)}.{nameof(Serialization)}.{nameof(Logic)}.{nameof(LogicBlockFactory)}::{nameof(CreateBlockInstance)}(System.Type,Protos.SspTypeDatas)' is null.");
        }

        /// <summary>
        /// Creates an instance of a LogicBlock from its template
        /// </summary>
        public LogicBlock CreateBlockInstance(LogicBlockTemplate template)
        {
            if (template is null)
                throw new ArgumentNullException(nameof(template), "[NullGuard] template is null.");
            // An empty type GUID is rejected before any type lookup is attempted.
            if (template.BlockTypeGuid == Guid.Empty)
                throw new ArgumentException("Block type not specified.");

            Type type = AnyFactory.GetTypeFromGuid(template.BlockTypeGuid);
            // If the GUID maps to no type, IsAssignableFrom(null) returns false, so an unknown
            // GUID also ends in this ArgumentException.
            if (!typeof(LogicBlock).IsAssignableFrom(type))
                throw new ArgumentException($"The type {type} does not inherit from {nameof(LogicBlock)}.");
            var instance = (LogicBlock)AnyFactory.CreateAndLoad(type, template.BlockData);
            // The display name and position are set after loading, so the template's values are
            // the ones the block ends with.
            instance.DisplayName = template.DisplayName;
            instance.X = template.PositionX;
            instance.Y = template.PositionY;
            return instance
                ?? throw new InvalidOperationException(
                    "[NullGuard] Return value of method 'GarviZa.Data.Logic.LogicBlock" +
                    $" {nameof(GarviZa)}.{nameof(Data)}.{nameof(Serialization)}.{nameof(Logic)}.{nameof(LogicBlockFactory)}::{nameof(CreateBlockInstance)}(GarviZa.Data.Serialization.Logic.LogicBlockTemplate)' is null.");
        }

        /// <summary>
        /// Creates a new LogicBlockTemplate from a LogicBlock instance
        /// </summary>
        public LogicBlockTemplate CreateTemplate(LogicBlock block)
        {
            // Null is rejected before any template fields are read.
            if (block is null)
                throw new ArgumentNullException(nameof(block), "[NullGuard] block is null.");

            // The ID is left at its default here; LogicGroupTemplate.FromBlocks assigns it after
            // this call returns.
            return new LogicBlockTemplate
            {
                PositionX = block.X,
                PositionY = block.Y,
                DisplayName = block.DisplayName,
                BlockTypeGuid = AnyFactory.GetGuidFromType(block.GetType()),
                BlockData = AnyFactory.Save(block)
            }
                ?? throw new InvalidOperationException(
                    "[NullGuard] Return value of method 'GarviZa.Data.Serialization.Logic.LogicBlockTemplate" +
                    $" {nameof(GarviZa)}.{nameof(Data)}.{nameof(Serialization)}.{nameof(Logic)}.{nameof(LogicBlockFactory)}::{nameof(CreateTemplate)}(GarviZa.Data.Logic.LogicBlock)' is null.");
        }

        /// <summary>
        /// Gets the GUID associated with a LogicBlock type
        /// </summary>
        /// <param name="t"></param>
        /// <returns></returns>
        public Guid GetGuidFromType(Type t)
        {
            if (t is null)
                throw new ArgumentNullException(nameof(t), "[NullGuard] t is null.");

            // Only LogicBlock types are looked up, even though the AnyFactory may know about other
            // types.
            if (!typeof(LogicBlock).IsAssignableFrom(t))
                throw new ArgumentException($"Type {t} does not inherit from {nameof(LogicBlock)}");

            return AnyFactory.GetGuidFromType(t);
        }

        /// <summary>
        /// Gets the Type associated with a LogicBlock GUID
        /// </summary>
        /// <param name="guid"></param>
        /// <returns></returns>
        public Type GetTypeFromGuid(Guid guid)
        {
            // A GUID that maps to no type gives a null result, which fails the check below and
            // reaches the ArgumentException rather than being returned.
            var result = AnyFactory.GetTypeFromGuid(guid);
            if (typeof(LogicBlock).IsAssignableFrom(result))
                return result ??
                    throw new InvalidOperationException(
                        "[NullGuard] Return value of method 'System.Type" +
                        $" {nameof(GarviZa)}.{nameof(Data)}.{nameof(Serialization)}.{nameof(Logic)}.{nameof(LogicBlockFactory)}::{nameof(GetTypeFromGuid)}(System.Guid)' is null.");

            throw new ArgumentException($"The Guid matched type {result} which does not inherit from LogicBlock.");
        }
    }
}
