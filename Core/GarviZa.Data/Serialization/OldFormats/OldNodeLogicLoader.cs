/*
 * Converts one node's logic, stored as MessagePack dictionaries, into protobuf DTO pages, blocks
 * and connections on a Node_DTO. Load finds the page list under one of several key paths and, per
 * page, calls LoadBlocks and then LoadConnections. LoadBlocks resolves each block's type Guid and
 * passes any block data to LoadOldBlockData, which dispatches on that Guid to per-block
 * translators that serialize DTOs into TypeData entries. Many translators accept three key
 * layouts: named string keys, integer keys from 1, or integer keys from 50 or 60. Memory source
 * and memory reference translation share the load context's MemorySourceGuids map, so matching ids
 * receive one Guid whichever block is read first.
 */
using System.Collections.Generic;
using System.Linq;
using Google.Protobuf;
using MsgPack;
using Protos;
using Protos.GarviZa;
using GarviZa.Data.Logic.Blocks;
using Util;
using Util.Serialization;
using SspBooleanFunctionTypes = Protos.GarviZa.BooleanFunctionType;
namespace GarviZa.Data.Serialization.OldFormats
{
    /// <summary>
    /// Wraps one node and its raw logic dictionary. Calling Load fills the node's LogicContainer;
    /// the other members are helpers that Load reaches through LoadBlocks and LoadOldBlockData.
    /// </summary>
    public class OldNodeLogicLoader
    {
        /// <summary>
        /// Taken from the load context once, in the constructor. Every Guid written for a
        /// translated implementation type, such as InputBlock or SynchronizedOutput, comes from
        /// this factory rather than from the block's own Guid.
        /// </summary>
        private readonly IAnyFactory _anyFactory;
        /// <summary>
        /// Besides the factory, this context holds the MemorySourceGuids map, which memory source
        /// and memory reference translation both read and write.
        /// </summary>
        private readonly OldProjectLoadContext _loadContext;
        /// <summary>
        /// The node whose LogicContainer is replaced and filled by Load.
        /// </summary>
        private readonly Node_DTO _node;
        /// <summary>
        /// Raw top-level logic dictionary for the node; Load reads it to find the page list.
        /// </summary>
        private readonly MessagePackObjectDictionary _oldLogicDict;

        public OldProjectLoadContext LoadContext => _loadContext;

        /// <summary>
        /// Only stores the arguments and caches the context's AnyFactory; nothing is parsed until
        /// Load runs.
        /// </summary>
        public OldNodeLogicLoader(OldProjectLoadContext loadContext, Node_DTO node, MessagePackObjectDictionary oldLogicDict)
        {
            _loadContext = loadContext;
            _anyFactory = loadContext.AnyFactory;
            _node = node;
            _oldLogicDict = oldLogicDict;
        }


        public Node_DTO Node => _node;

        public MessagePackObjectDictionary OldLogicDict => _oldLogicDict;

        /// <summary>
        /// Reads every page in order, builds one LogicPage_DTO per page and appends it to the
        /// node's container. Any missing required key or unexpected value type throws out of this
        /// method, so a single bad block stops the whole node.
        /// </summary>
        public void Load()
        {
            // A fresh container is assigned first, so calling Load a second time discards pages
            // added by the earlier call instead of duplicating them.
            _node.LogicContainer = new LogicContainer_DTO();

            IList<MessagePackObject> logicList;
            // Page lists are looked up in this order: top-level "graphs"; then "logic" holding
            // "graphs" or "pages"; then top-level "pages". The first match wins, so a dictionary
            // with both "graphs" and "pages" uses "graphs".
            if (OldLogicDict.ContainsKey("graphs"))
            {
                var item = OldLogicDict["graphs"];
                logicList = item.AsList();
            }
            else if (OldLogicDict.ContainsKey("logic"))
            {
                var item = OldLogicDict["logic"];
                var dict = item.AsDictionary();
                if (dict.ContainsKey("graphs"))
                {
                    item = dict["graphs"];
                    logicList = item.AsList();
                }
                else if (dict.ContainsKey("pages"))
                {
                    item = dict["pages"];
                    logicList = item.AsList();
                }
                else
                {
                    // Reached only when a "logic" entry exists but contains neither "graphs" nor
                    // "pages".
                    throw new System.Exception("Where are logic?");
                }
            }
            else
            {
                // Final fallback with no presence check; when "pages" is also missing, the
                // dictionary indexer throws.
                var item = OldLogicDict["pages"];
                logicList = item.AsList();
            }

            // Counts only unnamed pages, starting at 1. Example: names "", "Main", " " become
            // "Page 1", "Main", "Page 2", because the counter advances only when a fallback name
            // is used.
            int pageCount = 1;
            foreach (var page in logicList)
            {
                var pageDict = page.AsDictionary();
                var pageName = pageDict["name"];
                string pageNameString;
                // Every page must carry a "name" entry. The null-coalescing guard covers a name
                // that reads back as null; a null or whitespace name then takes the numbered
                // fallback below.
                pageNameString = pageName.AsString() ?? "";
                if (string.IsNullOrWhiteSpace(pageNameString))
                {
                    pageNameString = $"Page {pageCount++}";
                }

                var logicPage = new LogicPage_DTO
                {
                    Name = pageNameString
                };

                IList<MessagePackObject> blockDefs;
                IList<MessagePackObject> connDefs;
                // Block and connection lists sit either under a nested "logic" dictionary or
                // directly on the page. Both "elements" and "connections" must exist in whichever
                // place is used.
                if (pageDict.ContainsKey("logic"))
                {
                    var logicDict = pageDict["logic"].AsDictionary();
                    blockDefs = logicDict["elements"].AsList();
                    connDefs = logicDict["connections"].AsList();
                }
                else
                {
                    blockDefs = pageDict["elements"].AsList();
                    connDefs = pageDict["connections"].AsList();
                }

                // Blocks are loaded before connections, and the page is appended only after both
                // succeed, so Pages keeps the order of the source list.
                logicPage.Logic = new LogicGroupTemplate_DTO();
                LoadBlocks(blockDefs, logicPage.Logic);
                LoadConnections(connDefs, logicPage.Logic);
                Node.LogicContainer.Pages.Add(logicPage);
            }
        }

        /// <summary>
        /// Each connection is a list whose first four entries are source block, source connector,
        /// destination block and destination connector. For example, [3, 0, 7, 1] links connector 0
        /// of the block with id 3 to connector 1 of the block with id 7. Block numbers are matched
        /// against block ids, not list positions, and nothing checks that those blocks exist,
        /// including blocks dropped by Skip.
        /// </summary>
        private void LoadConnections(IList<MessagePackObject> connections, LogicGroupTemplate_DTO pageGroup)
        {
            List<ConnectionTemplate_DTO> connectionTemplates = new List<ConnectionTemplate_DTO>();
            foreach (MessagePackObject connection in connections)
            {
                var instance = connection.AsList();
                connectionTemplates.Add(new ConnectionTemplate_DTO()
                {
                    SrcBlock = instance[0].AsInt32(),
                    SrcConnector = instance[1].AsInt32(),
                    DstBlock = instance[2].AsInt32(),
                    DstConnector = instance[3].AsInt32()
                });
            }

            // Adds the whole batch at once, after every entry has been parsed, so a malformed
            // connection leaves the page's template list untouched before the exception
            // propagates.
            pageGroup.ConnectionTemplates.Add(connectionTemplates);
        }

        /// <summary>
        /// Converts each element dictionary into a LogicBlockTemplate_DTO. It reads the type, id,
        /// position and optional block data, drops blocks whose type is listed in Skip, and appends
        /// the rest in source order.
        /// </summary>
        private void LoadBlocks(IList<MessagePackObject> blockDefinitions, LogicGroupTemplate_DTO pageGroup)
        {
            List<LogicBlockTemplate_DTO> blockTemplates = new List<LogicBlockTemplate_DTO>();
            foreach (MessagePackObject blockDef in blockDefinitions)
            {
                var dict = blockDef.AsDictionary();

                System.Guid blockTypeGuid;
                // The type is resolved by precedence: binary "block_guid", then "block_name", then
                // "type". The last two are text whose final dot-separated segment is mapped by
                // GetGuidFromOldBlockType. A dictionary with none of the three throws, with the
                // dictionary text in the message.
                if ( !dict.ContainsKey("block_guid"))
                {
                    if (!dict.ContainsKey("block_name"))
                    {
                        if(!dict.ContainsKey("type"))
                            throw new System.Exception("Failed to find block type in\n" + dict);
                        blockTypeGuid = GetGuidFromOldBlockType(dict["type"].AsString());

                    }
                    else
                    {
                        blockTypeGuid = GetGuidFromOldBlockType(dict["block_name"].AsString());
                    }
                }
                else
                {
                    // Guid(byte[]) requires exactly 16 bytes and throws otherwise. The first three
                    // Guid fields are read little-endian from those bytes.
                    blockTypeGuid = new System.Guid(dict["block_guid"].AsBinary()); //ist eigentlich GUID
                }

                // Skipped blocks produce no template at all; connections that name them are still
                // copied by LoadConnections.
                if (Skip.Contains(blockTypeGuid))
                {
                    continue;
                }
                SspTypeDatas blockData = null;
                // "data" is preferred over "props" when both exist. Blocks with neither keep a
                // null BlockData, and LoadOldBlockData is not called, so even types it would
                // reject load without error.
                if (dict.ContainsKey("data") || dict.ContainsKey("props"))
                {
                    var data = dict.ContainsKey("data") ? dict["data"] : dict["props"];
                    // Nil stands in for absent GUI data. Only LoadPushButton reads this value.
                    var guiData = dict.ContainsKey("guidata") ? dict["guidata"] : MessagePackObject.Nil;
                    
                    blockData = LoadOldBlockData(blockTypeGuid, data, guiData, dict);
                }
                
                // BlockTypeGuid prefers blockData.Type because some translators replace the type.
                // For example, LoadConstant swaps in the ConstZero or ConstOne Guid, and that
                // replacement must reach the template.
                LogicBlockTemplate_DTO blockTemplate = new LogicBlockTemplate_DTO()
                {
                    BlockTypeGuid = blockData?.Type ?? blockTypeGuid.ToSerializable(),
                    Id = dict["id"].AsInt32(),
                    PositionX = dict["x"].AsInt32(),
                    PositionY = dict["y"].AsInt32(),
                    BlockData = blockData
                };
                blockTemplates.Add(blockTemplate);

                if (dict.ContainsKey("comment"))
                {
                    var comment = dict["comment"].AsString();
                }
            }

            pageGroup.BlockTemplates.Add(blockTemplates);
        }

        /// <summary>
        /// Builds an SspTypeDatas whose Type starts as the block's own Guid, then dispatches on the
        /// Guid's lowercase hyphenated text. Translators either append TypeData entries to the
        /// result or, as LoadConstant does, return a replacement. elementDict gives memory blocks
        /// access to keys outside the data dictionary.
        /// </summary>
        SspTypeDatas LoadOldBlockData(System.Guid blockTypeGuid, MessagePackObject oldData, MessagePackObject guiData, MessagePackObjectDictionary elementDict)
        {
            var result = new SspTypeDatas()
            {
                Type = blockTypeGuid.ToSerializable(),
            };
            // Cases are matched as lowercase strings in the standard 8-4-4-4-12 layout, so each
            // case label must be written in that exact form.
            switch (blockTypeGuid.ToString().ToLower())
            {
                case "1fc7e46f-cf0d-4db5-a215-f0c827c74468": // SIMBA_LOGIC.source.logic.blocks.SRLatchBlock
                case "ceb7942f-6b65-4279-9c8a-28faa512a88b": //SIMBA_LOGIC.source.logic.blocks.TLatchBlock
                case "cf80ad48-eaf6-42fb-9660-86eaa6b11c89": //Translation.SIMBA_LOGIC.source.logic.blocks.NotBlock
                case "fd541a80-8b00-4ca4-ac38-03e57a060f29": //SIMBA_LOGIC.source.logic.blocks.ConstantHIGH
                case "3f4da6f6-adc8-42f4-b9cf-2fc189886f54": //SIMBA_LOGIC.source.logic.blocks.ConstantLOW
                case "3930d596-f39b-448f-90c9-cdc318779a10": //Translation.SIMBA_LOGIC.source.logic.blocks.OutputBlockImpulse
                case "816a3e9e-24d3-43a3-a0b5-74f111269849": //Test.SIMBA_LOGIC.source.logic.blocks.OutputBlockLimitedImpulse
                case "e86e2475-8607-4f64-839b-2943a4e7a4f6": //SIMBA_LOGIC.source.logic.blocks.ForceOnEvent
                case "1f50cd53-013a-4225-ac90-80c4c7b51cae": //Translation.SIMBA_LOGIC.source.logic.blocks.ResetLock
                // All cases in this group fall through to an immediate return. Their result
                // carries only the Type and no Datas entries, and any old data for them is
                // ignored.
                case "16770ee8-1425-4a13-949d-dbea44698b0b": return result;
                case "78df277d-4584-4609-b09b-58669456022c": //SIMBA_LOGIC.source.logic.blocks.Constant
                    // LoadConstant discards the incoming result and returns a new one, so Type may
                    // no longer equal the block's Guid.
                    result = LoadConstant(oldData, result);
                    break;
                case "007b3b87-ad5c-4e91-ace8-d876972b06fb": //SIMBA_LOGIC.source.logic.blocks.ANDBlock
                    // Six case labels route here. The boolean function kind is read from the data
                    // itself, not derived from which case matched, so the block's Guid stays as
                    // Type and the function is carried in the appended data.
                    result = TranslateBooleanFunction(oldData, result);
                    break;
                case "728cd9f3-e81a-4e3e-b0a9-f3cebecd3e76": // SIMBA_LOGIC.source.logic.blocks.NANDBlock
                    result = TranslateBooleanFunction(oldData, result);
                    break;
                case "62292313-1efe-4cfe-af02-288dcbb4adc6": //SIMBA_LOGIC.source.logic.blocks.ORBlock
                    result = TranslateBooleanFunction(oldData, result);
                    break;
                case "09dfd247-09ba-453e-9bd1-9c7755807e5a": // SIMBA_LOGIC.source.logic.blocks.SumBlock
                    result = TranslateBooleanFunction(oldData, result);
                    break;
                case "a5309e70-880d-4811-989b-67a9155dba8f": //SIMBA_LOGIC.source.logic.blocks.XOLBlock
                    result = TranslateBooleanFunction(oldData, result);
                    break;
                case "91fdd5f2-854f-40f0-ad06-48f185b9fc53": //Translation.SIMBA_LOGIC.source.logic.blocks.XNORBlock
                    result = TranslateBooleanFunction(oldData, result);
                    break;
                case "544fb264-7f61-4634-a52f-1080009ba259": //SIMBA_LOGIC.source.logic.blocks.AdvancedInputBlock
                    // The input and output cases from here down return a result with one or two
                    // entries keyed by implementation-type Guids from _anyFactory, for example
                    // InputBlock followed by SynchronizedInput.
                    result = LoadAdvancedInput(oldData, result);
                    break;
                case "3307437e-31d2-474a-8456-f65b8e814b05": //SIMBA_LOGIC.source.logic.blocks.EStopBlock
                    result = LoadEStop(oldData, result);
                    break;
                case "1bb0b901-54ca-4b70-9d68-bfb89251f299": //SIMBA_LOGIC.source.logic.blocks.GateSensorInputBlock
                    result = LoadGateSensor(oldData, result);
                    break;
                case "66e881b9-5128-468b-a432-2f3a68ebb258": //SIMBA_LOGIC.source.logic.blocks.LightBarrierBlock
                    result = LoadLightBarrier(oldData, result);
                    break;
                case "d379662d-abd7-47c8-bb66-d8522fb61eaa": //SIMBA_LOGIC.source.logic.blocks.PushButtonBlock
                    result = LoadPushButton(oldData, guiData, result);
                    break;
                case "d3338dbd-4690-4568-8f0c-b01c167a7a56": //SIMBA_LOGIC.source.logic.blocks.StatusInputBlock
                    result = LoadStatusInput(oldData, result);
                    break;
                case "7ac444d6-5fe6-46c6-aef4-9baa35a72c40": //SIMBA_LOGIC.source.logic.blocks.TwoHandInputBlock
                    result = LoadTwoHand(oldData, result);
                    break;
                case "dbee297e-f1a1-4699-8674-f691719dca5b": //SIMBA_LOGIC.source.logic.blocks.SafetyStripBlock
                    result = LoadSafetyStrip(oldData, result);
                    break;
                case "4f8dc57e-daf6-4489-bbc9-351a91ec0a98": //SIMBA_LOGIC.source.logic.blocks.SelectorSwitchBlock
                    result = LoadSelectorSwitch(oldData, result);
                    break;
                case "3f95f7e9-0ef1-4627-b89a-f5b69ae9ebd3": //SIMBA_LOGIC.source.logic.blocks.AdvancedOutputBlock
                    result = LoadAdvancedOutput(oldData, result);
                    break;
                case "9eb31b2f-4bb7-458e-86c0-1762b1664912": //SIMBA_LOGIC.source.logic.blocks.RelayOutputBlock
                    result = LoadRelayOutput(oldData, result);
                    break;
                case "81403e7c-ef59-48b2-ac30-2b436aa0d00b": //SIMBA_LOGIC.source.logic.blocks.OSSDOutputBlock
                    result = LoadOSSDOutput(oldData, result);
                    break;
                case "513a3630-f70f-4e5e-a167-2d2672a10ab7": //SIMBA_LOGIC.source.logic.blocks.StatusOutputBlock
                    result = LoadStatusOutput(oldData, result);
                    break;
                // Every case in this inner switch appends exactly one TypeData whose TypeGuid is
                // the block's own Guid, not a factory Guid. Unmatched Guids reach the inner
                // default and throw.
                default:
                     switch (blockTypeGuid.ToString().ToLower())
                     {
                        case "65e7d446-e938-4cb4-86c3-b956dc5464b1": //SIMBA_LOGIC.source.logic.blocks.FilterOnOffBlock
                            result.Datas.Add(new TypeData()
                            {
                                Data = TranslateDelay(oldData, result),
                                TypeGuid = blockTypeGuid.ToSerializable(),
                            });
                            break;
                        case "7113959e-9f6f-439b-a670-b80b392a8256": //SIMBA_LOGIC.source.logic.blocks.SquareWaveBlock
                            result.Datas.Add(new TypeData
                                {
                                    Data = TranslateSquareWave(oldData),
                                    TypeGuid = blockTypeGuid.ToSerializable()
                                }
                                );
                            break;
                        case "d9695469-46f9-4ca4-aa44-8012f64cce81": //SIMBA_LOGIC.source.logic.blocks.SquareWaveBlock5Hz
                            result.Datas.Add(new TypeData()
                            {
                                Data = TranslateSquareWave5Hz(oldData),
                                TypeGuid = blockTypeGuid.ToSerializable(),
                            });
                            break;
                        case "c23a995a-8b2c-47ab-a006-1c26e663d936": //SIMBA_LOGIC.source.logic.blocks.SquareWaveBlock1Hz
                            result.Datas.Add(new TypeData()
                            {
                                Data = TranslateSquareWave1Hz(oldData),
                                TypeGuid = blockTypeGuid.ToSerializable(),
                            });
                            break;
                            case "d6036d3e-2ba8-4ad2-bbf4-e40763ec4cff": //SIMBA_LOGIC.source.logic.blocks.TextBlock
                                result.Datas.Add(new TypeData
                                    {
                                        Data = TranslateCommentBlock(oldData),
                                        TypeGuid = blockTypeGuid.ToSerializable()
                                    }
                                );
                                break;
                            case "3f210f39-7c88-40c9-9b71-b58cfbc143a7": //SIMBA_LOGIC.source.logic.blocks.SerialInputBlocks
                                result.Datas.Add(new TypeData()
                                {
                                    Data = TranslateSerialDecoder(oldData),
                                    TypeGuid = blockTypeGuid.ToSerializable(),
                                });
                                break;
                            case "e39e4e9a-78cf-4f87-aa00-59ebfaaa82ba": //SIMBA_LOGIC.source.logic.blocks.SerialOutputBlock
                                result.Datas.Add(new TypeData()
                                {
                                    Data = TranslateSerialEncoder(oldData),
                                    TypeGuid = blockTypeGuid.ToSerializable(),
                                });
                                break;

                        case "4c1efa10-fedc-418b-8ccb-11c11db80b6d": //SIMBA_LOGIC.source.logic.blocks.DelayONModule
                            result.Datas.Add(new TypeData()
                            {
                                Data = LoadDelayON(oldData),
                                TypeGuid = blockTypeGuid.ToSerializable(),
                            });
                            break;
                        case "1d8233d9-0e18-4cd9-b5e9-ba853a45465f": //SIMBA_LOGIC.source.logic.blocks.DelayOFFModule
                            result.Datas.Add(new TypeData()
                            {
                                Data = LoadDelayOff(oldData),
                                TypeGuid = blockTypeGuid.ToSerializable(),
                            });
                            break;
                        case "e5f6433d-7c7e-475e-a664-33786b4276a5": //SIMBA_LOGIC.source.logic.blocks.SingleResetBlock
                            result.Datas.Add(new TypeData()
                            {
                                Data = LoadSingleReset(oldData),
                                TypeGuid = blockTypeGuid.ToSerializable(),
                            });
                            break;
                        case "f945fc30-c894-4f53-a9a9-c84c42e3e333": //SIMBA_LOGIC.source.logic.blocks.SequenceResetBlock
                            result.Datas.Add(new TypeData()
                            {
                                Data = LoadSequenceReset(oldData),
                                TypeGuid = blockTypeGuid.ToSerializable(),
                            });
                            break;
                        case "36fee3c7-743b-4f55-826f-06608b68f189": //SIMBA_LOGIC.source.logic.blocks.InchingBlock
                            result.Datas.Add(new TypeData()
                            {
                                Data = LoadInching(oldData),
                                TypeGuid = blockTypeGuid.ToSerializable(),
                            });
                            break;
                        case "b8138c32-d126-4a2f-b453-4a2b3539f7ac": //SIMBA_LOGIC.source.logic.blocks.SyncInputsBlock
                            result.Datas.Add(new TypeData()
                            {
                                Data = LoadInternalInput(oldData),
                                TypeGuid = blockTypeGuid.ToSerializable(),
                            });
                            break;
                        case "3ea562ff-f2b2-4d97-af16-20abe0a724c2": //SIMBA_LOGIC.source.logic.blocks.HoldXStatusDecoderBlock
                            result.Datas.Add(new TypeData()
                            {
                                Data = LoadHoldXStatusDecoder(oldData),
                                TypeGuid = blockTypeGuid.ToSerializable(),
                            });
                            break;
                        case "abfee85e-d981-417e-86cf-f59ea13f79bf": //SIMBA_LOGIC.source.logic.blocks.MemorySource
                            // Memory blocks receive the element dictionary as well, because the
                            // element's "id" or "references" entry, not the data, keys the shared
                            // MemorySourceGuids map.
                            result.Datas.Add(new TypeData()
                            {
                                Data = LoadMemorySource(oldData,elementDict),
                                TypeGuid = blockTypeGuid.ToSerializable(),
                            });
                            break;
                        case "43a13081-1acb-446c-b1f8-d3344e976f96": //SIMBA_LOGIC.source.logic.blocks.MemoryReference
                            result.Datas.Add(new TypeData()
                            {
                                Data = LoadMemoryReference(elementDict),
                                TypeGuid = blockTypeGuid.ToSerializable(),
                            });
                            break;
                        case "d98a5440-f27c-42b8-afd0-8b6cd2cae906": //SIMBA_LOGIC.source.logic.blocks.LinkOkBlock
                            result.Datas.Add(new TypeData()
                            {
                                Data = LoadLinkOk(oldData),
                                TypeGuid = blockTypeGuid.ToSerializable(),
                            });
                            break;
                        case "fc42aa59-5774-42c9-9489-0dfdc19db484": //SIMBA_LOGIC.source.logic.blocks.CanLinkOkBlock
                            result.Datas.Add(new TypeData()
                            {
                                Data = LoadCanLinkOk(oldData),
                                TypeGuid = blockTypeGuid.ToSerializable(),
                            });
                            break;
                        case "5cfc1520-6561-4da7-a4f8-b4440aade947": //SIMBA_LOGIC.source.logic.blocks.AuxInput
                            result.Datas.Add(new TypeData()
                            {
                                Data = LoadAuxInput(oldData),
                                TypeGuid = blockTypeGuid.ToSerializable(),
                            });
                            break;
                        // Reads this block's data through LoadAuxOutput, which requires a "number"
                        // entry.
                        case "c3d5e647-62f9-4da0-a499-2224e53431cc":
                            result.Datas.Add(new TypeData()
                            {
                                Data = LoadAuxOutput(oldData),
                                TypeGuid = blockTypeGuid.ToSerializable(),
                            });
                            break;
                        case "6217951c-6120-4f27-a16f-7f2d00113894": //SIMBA_LOGIC.source.logic.blocks.InternalErrorTrigger
                            result.Datas.Add(new TypeData()
                            {
                                Data = LoadFatalErrorTrigger(oldData),
                                TypeGuid = blockTypeGuid.ToSerializable(),
                            });
                            break;
                         
                        default:
                                // The message is the Guid text, so the unsupported block type can
                                // be identified from the exception.
                                throw new System.NotImplementedException(blockTypeGuid.ToString());
                     }
                    break;
                   
            }

            return result;
        }

        /// <summary>
        /// Turns a constant block into either a ConstZero or a ConstOne type, with no Datas
        /// entries. ConstOne is chosen when key 1 or key 60 holds true. For example, {60: true}
        /// gives ConstOne, while {1: false} or an empty dictionary gives ConstZero.
        /// </summary>
        private SspTypeDatas LoadConstant(MessagePackObject oldData, SspTypeDatas result)
        {
            result =  new SspTypeDatas()
            {
                Type = _anyFactory.GetGuidFromType(typeof(ConstZero)).ToSerializable(),
            };
            var oldLogicDict = oldData.AsDictionary();
            if (oldLogicDict.ContainsKey(1))
            {
                if (oldLogicDict[1].AsBoolean())
                {
                    result.Type = _anyFactory.GetGuidFromType(typeof(ConstOne)).ToSerializable();
                }
            }

            if (oldLogicDict.ContainsKey(60))
            {
                if (oldLogicDict[60].AsBoolean())
                {
                    result.Type = _anyFactory.GetGuidFromType(typeof(ConstOne)).ToSerializable();
                }
            }

            return result;
        } 


        /// <summary>
        /// A new list is built on every access, so callers cannot change the skip set at runtime.
        /// Blocks whose resolved Guid is in it are dropped by LoadBlocks before any data is read.
        /// </summary>
        public List<System.Guid> Skip => new()
        {
            System.Guid.Parse("75ca6b09-9007-4a5b-9376-689ebd027bb2") //SIMBA_LOGIC.source.logic.blocks.ParameterSource
        };

        /// <summary>
        /// Keeps only the text after the last dot, for example "a.b.AND" becomes "AND"; text
        /// without a dot is used whole. Matching is exact and case-sensitive. Each returned Guid
        /// equals a case label in LoadOldBlockData, so a name maps to the same translator as a
        /// stored Guid. Names not listed here throw NotImplementedException without a message.
        /// </summary>
        private System.Guid GetGuidFromOldBlockType(string blockType)
        {
            blockType = blockType.Split('.').Last();
            switch (blockType)
            {
                // The memory definition name resolves to the Guid that LoadOldBlockData routes to
                // LoadMemorySource.
                case "MemoryDefinition":
                    return System.Guid.Parse("abfee85e-d981-417e-86cf-f59ea13f79bf");
                case "MemoryReference":
                    return System.Guid.Parse("43a13081-1acb-446c-b1f8-d3344e976f96");
                case "AdvancedInput":
                    return System.Guid.Parse("544fb264-7f61-4634-a52f-1080009ba259");
                case "EStopInput":
                    return System.Guid.Parse("3307437e-31d2-474a-8456-f65b8e814b05");
                case "StatusInput":
                    return System.Guid.Parse("d3338dbd-4690-4568-8f0c-b01c167a7a56");
                case "Pushbutton":
                    return System.Guid.Parse("d379662d-abd7-47c8-bb66-d8522fb61eaa");
                case "GateSensorInput":
                    return System.Guid.Parse("1bb0b901-54ca-4b70-9d68-bfb89251f299");
                case "SelectorSwitch":
                    return System.Guid.Parse("4f8dc57e-daf6-4489-bbc9-351a91ec0a98");
                case "AdvancedOutput":
                    return System.Guid.Parse("3f95f7e9-0ef1-4627-b89a-f5b69ae9ebd3");
                case "StatusOutput":
                    return System.Guid.Parse("513a3630-f70f-4e5e-a167-2d2672a10ab7");
                case "RelayOutput":
                    return System.Guid.Parse("9eb31b2f-4bb7-458e-86c0-1762b1664912");
                case "OSSDOutput":
                    return System.Guid.Parse("81403e7c-ef59-48b2-ac30-2b436aa0d00b");
                
                case "Constant":
                    return System.Guid.Parse("78df277d-4584-4609-b09b-58669456022c");
                case "ConstantHIGH":
                    return System.Guid.Parse("fd541a80-8b00-4ca4-ac38-03e57a060f29");
                case "ConstantLOW":
                    return System.Guid.Parse("3f4da6f6-adc8-42f4-b9cf-2fc189886f54");
                case "SquareWave":
                    return System.Guid.Parse("7113959e-9f6f-439b-a670-b80b392a8256");
                case "SingleReset":
                    return System.Guid.Parse("e5f6433d-7c7e-475e-a664-33786b4276a5");
                case "SequenceReset":
                    return System.Guid.Parse("f945fc30-c894-4f53-a9a9-c84c42e3e333");
                case "NOT":
                    return System.Guid.Parse("cf80ad48-eaf6-42fb-9660-86eaa6b11c89");
                case "AND":
                    return System.Guid.Parse("007b3b87-ad5c-4e91-ace8-d876972b06fb");
                case "OR":
                    return System.Guid.Parse("62292313-1efe-4cfe-af02-288dcbb4adc6");
                case "XOR":
                    return System.Guid.Parse("a5309e70-880d-4811-989b-67a9155dba8f");
                case "SRLatch":
                    return System.Guid.Parse("1fc7e46f-cf0d-4db5-a215-f0c827c74468");
                case "TLatch":
                    return System.Guid.Parse("ceb7942f-6b65-4279-9c8a-28faa512a88b");

                // "Delay" resolves to the Guid handled by TranslateDelay, while "DelayON" and
                // "DelayOFF" resolve to separate single-time translators.
                case "Delay":
                    return System.Guid.Parse("65e7d446-e938-4cb4-86c3-b956dc5464b1");
                case "DelayON":
                    return System.Guid.Parse("4c1efa10-fedc-418b-8ccb-11c11db80b6d");
                case "DelayOFF":
                    return System.Guid.Parse("1d8233d9-0e18-4cd9-b5e9-ba853a45465f");

                case "TextBlock":
                    return System.Guid.Parse("d6036d3e-2ba8-4ad2-bbf4-e40763ec4cff");
                case "SerialInput":
                    return System.Guid.Parse("3f210f39-7c88-40c9-9b71-b58cfbc143a7");
                case "SerialOutput":
                    return System.Guid.Parse("e39e4e9a-78cf-4f87-aa00-59ebfaaa82ba");
                
                default:
                    throw new System.NotImplementedException();
            }
        }


        /// <summary>
        /// The text comes from "text", then integer key 1, then integer key 50; when none exists,
        /// the key 50 lookup throws. Every layout produces a 384 by 128 block with medium text
        /// size; only the text varies.
        /// </summary>
        private ByteString TranslateCommentBlock(MessagePackObject oldData)
        {
            var oldLogicDict = oldData.AsDictionary();

            if (oldLogicDict.ContainsKey("text"))
            {
                return new CommentBlock_DTO()
                {
                    BlockHeight = 128,
                    BlockWidth = 384,
                    Text = oldLogicDict["text"].AsString(),
                    TextSize = CommentBlockTextSize.Medium
                }.ToByteString();
            }

            if (oldLogicDict.ContainsKey(1))
            {
                return new CommentBlock_DTO()
                {
                    BlockHeight = 128,
                    BlockWidth = 384,
                    Text = oldLogicDict[1].AsString(),
                    TextSize = CommentBlockTextSize.Medium
                }.ToByteString();
            }

            return new CommentBlock_DTO()
            {
                BlockHeight = 128,
                BlockWidth = 384,
                Text = oldLogicDict[50].AsString(),
                TextSize = CommentBlockTextSize.Medium
            }.ToByteString();
        }

        /// <summary>
        /// Builds a DelayBlock_DTO from two millisecond values. The string layout is detected by
        /// "delay_off" but also requires "delay_on". Otherwise keys 1 and 2 are read, and then keys
        /// 60 and 61. Example: {1: 200, 2: 500} gives an on-delay of 200 ms and an off-delay of 500
        /// ms.
        /// </summary>
        private ByteString TranslateDelay(MessagePackObject oldData, SspTypeDatas result)
        {
            var type = _anyFactory.GetGuidFromType(typeof(Delay));

            var oldLogicDict = oldData.AsDictionary();

            if (oldLogicDict.ContainsKey("delay_off"))
            {
                 return new DelayBlock_DTO()
                 {
                     DelayOn = TypedTimeSpan.FromMilliseconds(oldLogicDict["delay_on"].AsInt32()).ToSerializable(),
                     DelayOff = TypedTimeSpan.FromMilliseconds(oldLogicDict["delay_off"].AsInt32()).ToSerializable(),
                 }.ToByteString();
            }
            if (oldLogicDict.ContainsKey(1))
            {
                return new DelayBlock_DTO()
                {
                    DelayOn = TypedTimeSpan.FromMilliseconds(oldLogicDict[1].AsInt32()).ToSerializable(),
                    DelayOff = TypedTimeSpan.FromMilliseconds(oldLogicDict[2].AsInt32()).ToSerializable(),
                }.ToByteString();
            }

            return new DelayBlock_DTO()
            {
                DelayOn = TypedTimeSpan.FromMilliseconds(oldLogicDict[60].AsInt32()).ToSerializable(), 
                DelayOff = TypedTimeSpan.FromMilliseconds(oldLogicDict[61].AsInt32()).ToSerializable(),
            }.ToByteString();
            
        }

        /// <summary>
        /// Appends one BooleanFunctionBase entry holding the input count and function kind. The
        /// string layout subtracts 1 from "function_type", while the integer layouts cast directly.
        /// For example, {"num_inputs": 3, "function_type": 2} and {1: 3, 2: 1} both produce three
        /// inputs with enum value 1.
        /// </summary>
        private SspTypeDatas TranslateBooleanFunction(MessagePackObject oldData, SspTypeDatas result)
        {
            var type = _anyFactory.GetGuidFromType(typeof(BooleanFunctionBase));

            var oldLogicDict = oldData.AsDictionary();
            ByteString dataBytes;
            if (oldLogicDict.ContainsKey("num_inputs"))
            {
                dataBytes = new BooleanFunctionBase_DTO()
                {
                    NumInputs = oldLogicDict["num_inputs"].AsInt32(),
                    BooleanFunctionType = (SspBooleanFunctionTypes) (oldLogicDict["function_type"].AsInt32() - 1)
                }.ToByteString();
            }
            else if (oldLogicDict.ContainsKey(1))
            {
                dataBytes = new BooleanFunctionBase_DTO()
                {
                    NumInputs = oldLogicDict[1].AsInt32(),
                    BooleanFunctionType = (SspBooleanFunctionTypes) oldLogicDict[2].AsInt32()
                }.ToByteString();
            }
            else
            {
                dataBytes = new BooleanFunctionBase_DTO()
                {
                    NumInputs = oldLogicDict[60].AsInt32(),
                    BooleanFunctionType = (SspBooleanFunctionTypes) oldLogicDict[70].AsInt32(),
                }.ToByteString();
            }

            // The entry is added to the incoming result, whose Type is still the block's own Guid;
            // only this TypeData uses the BooleanFunctionBase Guid.
            result.Datas.Add(new TypeData
            {
                TypeGuid = type.ToSerializable(),
                Data = dataBytes
            });
            
            return result;
        }

        /// <summary>
        /// Reads high and low times in milliseconds plus an enable-input flag. The string layout
        /// requires "high", "low" and "enable". In both integer layouts the flag comes from key 3
        /// and defaults to false when absent. Example: {1: 100, 2: 300} gives 100 ms high, 300 ms
        /// low and no enable input.
        /// </summary>
        private ByteString TranslateSquareWave(MessagePackObject oldData)
        {
            var oldLogicDict = oldData.AsDictionary();

            if (oldLogicDict.ContainsKey("high"))
            {
                return new SquareWave_DTO()
                {
                    TimeHigh = TypedTimeSpan.FromMilliseconds(oldLogicDict["high"].AsInt32()).ToSerializable(),
                    TimeLow = TypedTimeSpan.FromMilliseconds(oldLogicDict["low"].AsInt32()).ToSerializable(),
                    EnableInput = oldLogicDict["enable"].AsBoolean()
                }.ToByteString();
            }

            if (oldLogicDict.ContainsKey(1))
            {
                return new SquareWave_DTO()
                {
                    TimeHigh = TypedTimeSpan.FromMilliseconds(oldLogicDict[1].AsInt32()).ToSerializable(),
                    TimeLow = TypedTimeSpan.FromMilliseconds(oldLogicDict[2].AsInt32()).ToSerializable(),
                    EnableInput = oldLogicDict.ContainsKey(3) && oldLogicDict[3].AsBoolean(),
                }.ToByteString();
            }

            return new SquareWave_DTO()
            {
                TimeHigh = TypedTimeSpan.FromMilliseconds(oldLogicDict[60].AsInt32()).ToSerializable(),
                TimeLow = TypedTimeSpan.FromMilliseconds(oldLogicDict[61].AsInt32()).ToSerializable(),
                EnableInput = oldLogicDict.ContainsKey(3) && oldLogicDict[3].AsBoolean(),
            }.ToByteString();
        }

        /// <summary>
        /// Only the enable-input flag is carried. It is read from "enable", otherwise from key 3;
        /// data with neither throws NotImplementedException.
        /// </summary>
        private ByteString TranslateSquareWave5Hz(MessagePackObject oldData)
        {
            var oldLogicDict = oldData.AsDictionary();

            if (oldLogicDict.ContainsKey("enable"))
            {
                return new SquareWave5Hz_DTO()
                {
                    EnableInput = oldLogicDict["enable"].AsBoolean()
                }.ToByteString();
            }

            if (oldLogicDict.ContainsKey(3))
            {
                return new SquareWave5Hz_DTO()
                {
                    EnableInput = oldLogicDict.ContainsKey(3) && oldLogicDict[3].AsBoolean(),
                }.ToByteString();
            }
            throw new System.NotImplementedException();
        }
        /// <summary>
        /// Mirrors the 5 Hz translator: the enable flag comes from "enable" or key 3, and data with
        /// neither throws NotImplementedException.
        /// </summary>
        private ByteString TranslateSquareWave1Hz(MessagePackObject oldData)
        {
            var oldLogicDict = oldData.AsDictionary();

            if (oldLogicDict.ContainsKey("enable"))
            {
                return new SquareWave1Hz_DTO()
                {
                    EnableInput = oldLogicDict["enable"].AsBoolean()
                }.ToByteString();
            }

            if (oldLogicDict.ContainsKey(3))
            {
                return new SquareWave5Hz_DTO()
                {
                    EnableInput = oldLogicDict.ContainsKey(3) && oldLogicDict[3].AsBoolean(),
                }.ToByteString();
            }
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// The on-time in milliseconds is read from "delay_on", then key 1, then key 60. The last
        /// lookup is unguarded, so data with none of them throws.
        /// </summary>
        private ByteString LoadDelayON(MessagePackObject oldData)
        {
            var oldLogicDict = oldData.AsDictionary();
            if (oldLogicDict.ContainsKey("delay_on"))
            {
                return new DelayON_DTO()
                {
                    TimeOn = TypedTimeSpan.FromMilliseconds(oldLogicDict["delay_on"].AsInt32()).ToSerializable()
                }.ToByteString();
            }

            if (oldLogicDict.ContainsKey(1))
            {
                return new DelayON_DTO()
                {
                    TimeOn = TypedTimeSpan.FromMilliseconds(oldLogicDict[1].AsInt32()).ToSerializable()
                }.ToByteString();
            }

            return new DelayON_DTO()
            {
                TimeOn = TypedTimeSpan.FromMilliseconds(oldLogicDict[60].AsInt32()).ToSerializable()
            }.ToByteString();
        }
        /// <summary>
        /// Same lookup chain as LoadDelayON with "delay_off" as the named key: key 1 is tried next,
        /// then key 60, which throws when absent.
        /// </summary>
        private ByteString LoadDelayOff(MessagePackObject oldData)
        {
            var oldLogicDict = oldData.AsDictionary();
            if (oldLogicDict.ContainsKey("delay_off"))
            {
                return new DelayOFF_DTO()
                {
                    TimeOff = TypedTimeSpan.FromMilliseconds(oldLogicDict["delay_off"].AsInt32()).ToSerializable()
                }.ToByteString();
            }

            if (oldLogicDict.ContainsKey(1))
            {
                return new DelayOFF_DTO()
                {
                    TimeOff = TypedTimeSpan.FromMilliseconds(oldLogicDict[1].AsInt32()).ToSerializable()
                }.ToByteString();
            }

            return new DelayOFF_DTO()
            {
                TimeOff = TypedTimeSpan.FromMilliseconds(oldLogicDict[60].AsInt32()).ToSerializable()
            }.ToByteString();
        }
        /// <summary>
        /// The string layout sets both the minimum push time and the lamp flag. The integer layouts
        /// set only the lamp flag, from key 1 or key 60, and leave MinPushTime unset.
        /// </summary>
        private ByteString LoadSingleReset(MessagePackObject oldData)
        {
            var oldLogicDict = oldData.AsDictionary();
            if (oldLogicDict.ContainsKey("min_push_time"))
            {
                return new SingleReset_DTO()
                {
                    MinPushTime = TypedTimeSpan.FromMilliseconds(oldLogicDict["min_push_time"].AsInt32()).ToSerializable(),
                    EnableLampOutput = oldLogicDict["enable_lamp"].AsBoolean()
                }.ToByteString();
            }

            if (oldLogicDict.ContainsKey(1))
            {
                return new SingleReset_DTO()
                {
                    EnableLampOutput = oldLogicDict[1].AsBoolean()
                }.ToByteString();
            }

            return new SingleReset_DTO()
            {
                EnableLampOutput = oldLogicDict[60].AsBoolean()
            }.ToByteString();
        }

        /// <summary>
        /// The string layout requires all four named keys. In the integer layouts key 1 or 60 is
        /// the maximum time between presses and key 2 or 61 the minimum push time, which is the
        /// reverse of the string layout's order. Keys 3 and 4, or 62 and 63, give the inside and
        /// outside reset counts.
        /// </summary>
        private ByteString LoadSequenceReset(MessagePackObject oldData)
        {
            var oldLogicDict = oldData.AsDictionary();
            if (oldLogicDict.ContainsKey("min_push_time"))
            {
                return new SequenceReset_DTO()
                {
                    MinPushTime = TypedTimeSpan.FromMilliseconds(oldLogicDict["min_push_time"].AsInt32()).ToSerializable(),
                    MaxTimeBetween = TypedTimeSpan.FromMilliseconds(oldLogicDict["max_time_between"].AsInt32()).ToSerializable(),
                    NumResetsInside = oldLogicDict["inside_reset_count"].AsInt32(),
                    NumResetsOutside = oldLogicDict["outside_reset_count"].AsInt32()
                }.ToByteString();
            }

            if (oldLogicDict.ContainsKey(1))
            {
                return new SequenceReset_DTO()
                {
                    MaxTimeBetween = TypedTimeSpan.FromMilliseconds(oldLogicDict[1].AsInt32()).ToSerializable(),
                    MinPushTime = TypedTimeSpan.FromMilliseconds(oldLogicDict[2].AsInt32()).ToSerializable(),
                    NumResetsInside = oldLogicDict[3].AsInt32(),
                    NumResetsOutside = oldLogicDict[4].AsInt32()
                }.ToByteString();
            }

            return new SequenceReset_DTO()
            {
                MaxTimeBetween = TypedTimeSpan.FromMilliseconds(oldLogicDict[60].AsInt32()).ToSerializable(),
                MinPushTime = TypedTimeSpan.FromMilliseconds(oldLogicDict[61].AsInt32()).ToSerializable(),
                NumResetsInside = oldLogicDict[62].AsInt32(),
                NumResetsOutside = oldLogicDict[63].AsInt32(),
            }.ToByteString();
        }

        /// <summary>
        /// Reads the maximum pulse length and minimum low time in milliseconds from the named keys,
        /// otherwise from keys 1 and 2. No key-60 layout is accepted; such data throws
        /// NotImplementedException.
        /// </summary>
        private ByteString LoadInching(MessagePackObject oldData)
        {
            var oldLogicDict = oldData.AsDictionary();
            if (oldLogicDict.ContainsKey("pulse_max_length"))
            {
                return new Inching_DTO()
                {
                    MaxPulseLength = TypedTimeSpan.FromMilliseconds(oldLogicDict["pulse_max_length"].AsInt32()).ToSerializable(),
                    MinZeroTime = TypedTimeSpan.FromMilliseconds(oldLogicDict["min_low_time"].AsInt32()).ToSerializable(),
                }.ToByteString();
            }

            if (oldLogicDict.ContainsKey(1))
            {
                return new Inching_DTO()
                {
                    MaxPulseLength = TypedTimeSpan.FromMilliseconds(oldLogicDict[1].AsInt32()).ToSerializable(),
                    MinZeroTime = TypedTimeSpan.FromMilliseconds(oldLogicDict[2].AsInt32()).ToSerializable(),
                }.ToByteString();
            }

            throw new System.NotImplementedException();
        }

        /// <summary>
        /// IntercharacterDuration is written as a protobuf Duration via ToDuration, while Timeout
        /// uses TypedTimeSpan. The key-1 layout reads keys 1, 2 and 4 and skips key 3. The fallback
        /// reads only keys 61 and 63 and fixes Timeout at 10000 ms.
        /// </summary>
        private ByteString TranslateSerialDecoder(MessagePackObject oldData)
        {
            var oldLogicDict = oldData.AsDictionary();

            if (oldLogicDict.ContainsKey("num_outputs"))
            {
                return new SerialDecoder_DTO()
                {
                    IntercharacterDuration = DurationAndTimestampExtensions.ToDuration(System.TimeSpan.FromMilliseconds(
                        oldLogicDict["time_between_packets"].AsInt32())),
                    NumOutputs = oldLogicDict["num_outputs"].AsInt32(),
                    Timeout = TypedTimeSpan.FromMilliseconds(oldLogicDict["packet_timeout"].AsInt32()).ToSerializable()
                }.ToByteString();
            }

            if (oldLogicDict.ContainsKey(1))
            {
                return new SerialDecoder_DTO()
                {
                    IntercharacterDuration = DurationAndTimestampExtensions.ToDuration(
                        System.TimeSpan.FromMilliseconds(oldLogicDict[1].AsInt32())),
                    Timeout = TypedTimeSpan.FromMilliseconds(oldLogicDict[2].AsInt32()).ToSerializable(),
                    NumOutputs = oldLogicDict[4].AsInt32()
                }.ToByteString();
            }

            //60-70 or something
            return new SerialDecoder_DTO()
            {
                IntercharacterDuration = DurationAndTimestampExtensions.ToDuration(
                    System.TimeSpan.FromMilliseconds(oldLogicDict[61].AsInt32())),
                Timeout = TypedTimeSpan.FromMilliseconds(10000).ToSerializable(),
                NumOutputs = oldLogicDict[63].AsInt32()
            }.ToByteString();
        }

        /// <summary>
        /// The named and key-1 layouts set both durations and the input count, with key 3 skipped
        /// in the key-1 layout. The fallback sets only NumInputs from key 63, leaving both
        /// durations unset.
        /// </summary>
        private ByteString TranslateSerialEncoder(MessagePackObject oldData)
        {
            var oldLogicDict = oldData.AsDictionary();
            if (oldLogicDict.ContainsKey("num_inputs"))
            {
                return new SerialEncoder_DTO()
                {
                    IntercharacterDuration = DurationAndTimestampExtensions.ToDuration(
                        System.TimeSpan.FromMilliseconds(oldLogicDict["time_between_packets"].AsInt32())),
                    HalfBitDuration = DurationAndTimestampExtensions.ToDuration(
                        System.TimeSpan.FromMilliseconds(oldLogicDict["half_bit_duration"].AsInt32())),
                    NumInputs = oldLogicDict["num_inputs"].AsInt32()
                }.ToByteString();
            }

            if (oldLogicDict.ContainsKey(1))
            {
                return new SerialEncoder_DTO()
                {
                    IntercharacterDuration = DurationAndTimestampExtensions.ToDuration(
                        System.TimeSpan.FromMilliseconds(oldLogicDict[1].AsInt32())),
                    HalfBitDuration = DurationAndTimestampExtensions.ToDuration(
                        System.TimeSpan.FromMilliseconds(oldLogicDict[2].AsInt32())),
                    NumInputs = oldLogicDict[4].AsInt32()
                }.ToByteString();
            }

            //60-70 or something
            return new SerialEncoder_DTO()
            {
                NumInputs = oldLogicDict[63].AsInt32()
            }.ToByteString();
        }

        /// <summary>
        /// When "startup_test" is missing, an empty SyncInputs_DTO is serialized with every field
        /// left at its default. When it is present, all six other named keys are required.
        /// </summary>
        private ByteString LoadInternalInput(MessagePackObject oldData)
        {
            var oldLogicDict = oldData.AsDictionary();
            SyncInputs_DTO result = new SyncInputs_DTO();
            if (oldLogicDict.ContainsKey("startup_test"))
            {
                result.StartupTest = oldLogicDict["startup_test"].AsBoolean();
                result.FilterOn = TypedTimeSpan.FromMilliseconds(oldLogicDict["debounce_on"].AsInt32()).ToSerializable();
                result.FilterOff = TypedTimeSpan.FromMilliseconds(oldLogicDict["debounce_off"].AsInt32()).ToSerializable();
                result.RequireAllZero = TypedTimeSpan.FromMilliseconds(oldLogicDict["require_all_zero"].AsInt32()).ToSerializable();
                result.Simultaneity = TypedTimeSpan.FromMilliseconds(oldLogicDict["max_diff"].AsInt32()).ToSerializable();
                var enableError = oldLogicDict["enable_error"].AsBoolean();
                
                result.EnableErrorOutput = enableError;
                result.NumInputs = oldLogicDict["num_inputs"].AsInt32();
            }
            return result.ToByteString();
        }
        
        /// <summary>
        /// Advanced input blocks share the synchronized-input path, which yields an InputBlock
        /// entry followed by a SynchronizedInput entry.
        /// </summary>
        private SspTypeDatas LoadAdvancedInput(MessagePackObject oldData, SspTypeDatas result)
        {
            return LoadSyncInput(oldData, result);
        }

        /// <summary>
        /// Builds the pin list for an input block from "pins", otherwise from key 50. With neither,
        /// an empty pin collection is still written. Dictionary pins translate their "on" and "off"
        /// codes; list pins supply only the pin number, from index 2. The InputBlock entry is
        /// appended to the incoming result and that same object is returned.
        /// </summary>
        private SspTypeDatas LoadInputBlock(MessagePackObject oldData, SspTypeDatas result)
        {
            // Off-types in this list keep their pin orientation. Any other translated off-type
            // marks the pin inverted and swaps the on and off types.
            List<IoSignalType> invertedSignalTypes = new()
            {
                IoSignalType.GroundedLogic, IoSignalType.InverseLogicLow,
                IoSignalType.InverseEdmLow, IoSignalType.InverseVdcLow,
                IoSignalType.InverseOsddLow,
                IoSignalType.InverseTestSourcePlus
            };
            var oldLogicDict = oldData.AsDictionary();
            InputBlock_DTO blockData = new InputBlock_DTO();
            blockData.PinCollection = new PinCollection_DTO();

            if (oldLogicDict.ContainsKey("pins"))
            {
                var pins = oldLogicDict["pins"];
                foreach (var pin in pins.AsList())
                {
                    Pin_DTO newPin = new Pin_DTO();
                    if (pin.IsDictionary)
                    {
                        var pinDict = pin.AsDictionary();
                        newPin.PinNumber = pinDict["terminal_number"].AsInt32();
                        var pinOn = TranslateOldIoSignalType(pinDict["on"].AsInt32());
                        var pinOff = TranslateOldIoSignalType(pinDict["off"].AsInt32());
                        
                        // Example: on translates to GroundedLogic and off to LogicHigh. LogicHigh
                        // is not in the list, so the pin becomes inverted with SignalTypeOn
                        // LogicHigh and SignalTypeOff GroundedLogic. An off code of 0 translates
                        // to GroundedLogic, so such pins keep their order.
                        if (!invertedSignalTypes.Contains(pinOff))
                        {
                            newPin.IsInverted = true;
                            newPin.SignalTypeOn = pinOff;
                            newPin.SignalTypeOff = pinOn;
                        }
                        else
                        {
                            newPin.SignalTypeOn = pinOn;
                            newPin.SignalTypeOff = pinOff;    
                        }

                       

                    }
                    else if (pin.IsList)
                    {
                        var pinList = pin.AsList();
                        newPin.PinNumber = pinList[2].AsInt32();
                    }
                    blockData.PinCollection.Pins.Add(newPin);
                }
            }
            else if (oldLogicDict.ContainsKey(50))
            {
                // Same per-pin handling as the "pins" branch above, applied to the list stored
                // under integer key 50.
                var pins = oldLogicDict[50];
                foreach (var pin in pins.AsList())
                {
                    Pin_DTO newPin = new Pin_DTO();
                    if (pin.IsDictionary)
                    {
                        var pinDict = pin.AsDictionary();
                        newPin.PinNumber = pinDict["terminal_number"].AsInt32();
                        var pinOn = TranslateOldIoSignalType(pinDict["on"].AsInt32());
                        var pinOff = TranslateOldIoSignalType(pinDict["off"].AsInt32());

                        if (!invertedSignalTypes.Contains(pinOff))
                        {
                            newPin.IsInverted = true;
                            newPin.SignalTypeOn = pinOff;
                            newPin.SignalTypeOff = pinOn;
                        }
                        else
                        {
                            newPin.SignalTypeOn = pinOn;
                            newPin.SignalTypeOff = pinOff;    
                        }

                       

                    }
                    else if (pin.IsList)
                    {
                        var pinList = pin.AsList();
                        newPin.PinNumber = pinList[2].AsInt32();
                    }
                    blockData.PinCollection.Pins.Add(newPin);
                }
                
                
            }

            result.Datas.Add(new TypeData()
            {
                TypeGuid = _anyFactory.GetGuidFromType(typeof(InputBlock)).ToSerializable(),
                Data = blockData.ToByteString()
            });

            return result;
        }

        /// <summary>
        /// Calls LoadInputBlock first, so the InputBlock entry always precedes the
        /// SynchronizedInput entry. The defaults are 2 ms filter-off, 0 ms require-all-zero and 500
        /// ms simultaneity, with FilterOn unset.
        /// </summary>
        private SspTypeDatas LoadSyncInput(MessagePackObject oldData, SspTypeDatas result)
        {
            result = LoadInputBlock(oldData, result);
            var oldLogicDict = oldData.AsDictionary();
            
            var data = new SynchronizedInput_DTO()
            {
                FilterOff = TypedTimeSpan.FromMilliseconds(2).ToSerializable(), 
                RequireAllZero = TypedTimeSpan.FromMilliseconds(0).ToSerializable(), 
                Simultaneity = TypedTimeSpan.FromMilliseconds(500).ToSerializable(), 
            };

            // The named overrides apply only when "startup_test" or "enable_error" exists;
            // otherwise debounce keys are ignored and the defaults stand. Inside, each field is
            // optional, so a missing "debounce_off" keeps the 2 ms default.
            if (oldLogicDict.ContainsKey("startup_test") || oldLogicDict.ContainsKey("enable_error"))
            {

                if (oldLogicDict.ContainsKey("startup_test"))
                {
                    data.StartupTest = oldLogicDict["startup_test"].AsBoolean();
                }

                if (oldLogicDict.ContainsKey("debounce_on"))
                {
                    data.FilterOn = TypedTimeSpan.FromMilliseconds(oldLogicDict["debounce_on"].AsInt32()).ToSerializable();
                }

                if (oldLogicDict.ContainsKey("debounce_off"))
                {
                    data.FilterOff = TypedTimeSpan.FromMilliseconds(oldLogicDict["debounce_off"].AsInt32()).ToSerializable();
                }

                if (oldLogicDict.ContainsKey("enable_error"))
                {
                    data.EnableErrorOutput = oldLogicDict["enable_error"].AsBoolean();
                }
            }
            
            result.Datas.Add(new TypeData()
            {
                TypeGuid = _anyFactory.GetGuidFromType(typeof(SynchronizedInput)).ToSerializable(),
                Data = data.ToByteString()
            });

            return result;
        }

        /// <summary>
        /// Emergency-stop blocks use the same synchronized-input translation, producing InputBlock
        /// plus SynchronizedInput.
        /// </summary>
        private SspTypeDatas LoadEStop(MessagePackObject oldData, SspTypeDatas result)
        {
            return LoadSyncInput(oldData, result);
        }

        /// <summary>
        /// Gate sensors take the synchronized-input path as well.
        /// </summary>
        private SspTypeDatas LoadGateSensor(MessagePackObject oldData, SspTypeDatas result)
        {
            return LoadSyncInput(oldData, result);
        }

        /// <summary>
        /// A data dictionary with exactly one entry, keyed 1, is treated as a single pin number and
        /// yields only an InputBlock entry. For example, {1: 5} gives one pin numbered 5, while {1:
        /// 5, 2: 0} goes through LoadSyncInput and also gains a SynchronizedInput entry.
        /// </summary>
        private SspTypeDatas LoadSelectorSwitch(MessagePackObject oldData, SspTypeDatas result)
        {
            var oldLogicDict = oldData.AsDictionary();

            if (oldLogicDict.ContainsKey(1) && oldLogicDict.Count == 1)
            {
                InputBlock_DTO inputData = new InputBlock_DTO();
                inputData.PinCollection = new PinCollection_DTO()
                {
                    Pins =
                    {
                        new Pin_DTO()
                        {
                            PinNumber = oldLogicDict[1].AsInt32(),
                        }
                    }
                };
                result.Datas.Add(new TypeData()
                {
                    TypeGuid = _anyFactory.GetGuidFromType(typeof(InputBlock)).ToSerializable(),
                    Data = inputData.ToByteString()
                });
                return result;
            }

            return LoadSyncInput(oldData, result);
        }

        /// <summary>
        /// Builds the InputBlock pins from "pins", taking numbers only and no signal types, or else
        /// from "terminal_1" and "terminal_2" as two GroundedLogic/OssdHigh pins. A key-50 layout
        /// is not read here. A SynchronizedInput entry follows, without the defaults that
        /// LoadSyncInput applies.
        /// </summary>
        private SspTypeDatas LoadLightBarrier(MessagePackObject oldData, SspTypeDatas result)
        {
            var oldLogicDict = oldData.AsDictionary();

            InputBlock_DTO inputData = new InputBlock_DTO()
            {
                PinCollection = new PinCollection_DTO()
            };

            if (oldLogicDict.ContainsKey("pins"))
            {
                var pins = oldLogicDict["pins"];
                foreach (var pin in pins.AsList())
                {
                    Pin_DTO newPin = new Pin_DTO();
                    if (pin.IsDictionary)
                    {
                        var pinDict = pin.AsDictionary();
                        newPin.PinNumber = pinDict["terminal_number"].AsInt32();
                    }
                    else if (pin.IsList)
                    {
                        var pinList = pin.AsList();
                        newPin.PinNumber = pinList[2].AsInt32();
                    }

                    inputData.PinCollection.Pins.Add(newPin);
                }
                
                
            }
            else
            {
                var terminal1 = oldLogicDict["terminal_1"].AsInt32();
                var terminal2 = oldLogicDict["terminal_2"].AsInt32();
                inputData.PinCollection.Pins.Add(new Pin_DTO()
                {
                    PinNumber = terminal1,
                    SignalTypeOff = IoSignalType.GroundedLogic,
                    SignalTypeOn = IoSignalType.OssdHigh
                });
                inputData.PinCollection.Pins.Add(new Pin_DTO()
                {
                    PinNumber = terminal2,
                    SignalTypeOff =IoSignalType.GroundedLogic,
                    SignalTypeOn = IoSignalType.OssdHigh,
                });
            }
            result.Datas.Add(new TypeData()
            {
                Data = inputData.ToByteString(),
                TypeGuid = _anyFactory.GetGuidFromType(typeof(InputBlock)).ToSerializable()
            });

            var data = new SynchronizedInput_DTO();
            // "startup_test" and "enable_error" are read together, so data that has the first key
            // must also have the second.
            if (oldLogicDict.ContainsKey("startup_test"))
            {
                data.StartupTest = oldLogicDict["startup_test"].AsBoolean();
                data.EnableErrorOutput = oldLogicDict["enable_error"].AsBoolean();
            }
            
            if (oldLogicDict.ContainsKey("debounce_on"))
            {
                var debounceOn = oldLogicDict["debounce_on"].AsInt32();
                // A debounce of 0 leaves FilterOn unset instead of writing a zero duration.
                if (debounceOn != 0)
                {
                    data.FilterOn = TypedTimeSpan.FromMilliseconds(debounceOn).ToSerializable();
                }
            }

            result.Datas.Add(new TypeData()
            {
                Data = data.ToByteString(), 
                TypeGuid = _anyFactory.GetGuidFromType(typeof(SynchronizedInput)).ToSerializable()
            });
            
            return result;
        }

        /// <summary>
        /// Two-hand inputs take the synchronized-input path.
        /// </summary>
        private SspTypeDatas LoadTwoHand(MessagePackObject oldData, SspTypeDatas result)
        {
            return LoadSyncInput(oldData, result);
        }

        /// <summary>
        /// Requires "enable_error" and "terminal_number" in the string layout; no integer layout is
        /// read. It writes a one-pin LogicHigh InputBlock entry and then a SafetyStrip entry.
        /// </summary>
        private SspTypeDatas LoadSafetyStrip(MessagePackObject oldData, SspTypeDatas result)
        {
            var oldLogicDict = oldData.AsDictionary();
            
            
            SafetyStrip_DTO data = new SafetyStrip_DTO()
            {
                EnableErrorOutput = oldLogicDict["enable_error"].AsBoolean()
            };

            var safetyPin = oldLogicDict["terminal_number"].AsInt32();
            InputBlock_DTO inputData = new InputBlock_DTO()
            {
                PinCollection = new PinCollection_DTO()
                {
                    Pins =
                    {
                        new Pin_DTO()
                        {
                            PinNumber = safetyPin,
                            SignalTypeOn = IoSignalType.LogicHigh
                        }
                    }
                }
            };
            result.Datas.Add(new TypeData()
            {
                TypeGuid = _anyFactory.GetGuidFromType(typeof(InputBlock)).ToSerializable(),
                Data = inputData.ToByteString()
            });
            result.Datas.Add(new TypeData()
            {
                TypeGuid = _anyFactory.GetGuidFromType(typeof(SafetyStrip)).ToSerializable(),
                Data = data.ToByteString()
            });
            

            return result;
        }

        /// <summary>
        /// Reads pin, lamp input, filters and colour from one of three layouts: "terminal_number",
        /// key 1 or key 50. If none matches, pin stays 0 and is still written. The PushButton entry
        /// is appended before the single-pin InputBlock entry.
        /// </summary>
        private SspTypeDatas LoadPushButton(MessagePackObject oldData, MessagePackObject guiData,  SspTypeDatas result)
        {
            var oldLogicDict = oldData.AsDictionary();
            var oldGuiDict = guiData.AsDictionary();

            PushButton_DTO button = new PushButton_DTO();
            int pin = 0;

            if (oldLogicDict.ContainsKey("terminal_number"))
            {
                pin = oldLogicDict["terminal_number"].AsInt32();
                button.EnableLampInput = oldLogicDict["enable_lamp_input"].AsBoolean();
                button.FilterOn = TypedTimeSpan.FromMilliseconds(oldLogicDict["debounce_on"].AsInt32()).ToSerializable();
                button.FilterOff = TypedTimeSpan.FromMilliseconds(oldLogicDict["debounce_off"].AsInt32()).ToSerializable();
                
                if (oldLogicDict.ContainsKey("user_name"))
                {
                    oldLogicDict["user_name"].AsString();
                }
            }
            else if (oldLogicDict.ContainsKey(1))
            {
                button.EnableLampInput = oldLogicDict[2].AsBoolean();
                pin = oldLogicDict[1].AsInt32();
                // The key-1 layout stores colour as key 3 minus 1. For example, 2 becomes enum
                // value 1.
                button.ButtonColor = (PushButton_DTO.Types.PushButtonColor) (oldLogicDict[3].AsInt32() - 1); 

            }
            else if (oldLogicDict.ContainsKey(50))
            {
                // In the key-50 layout, the lamp flag comes from key 71 and the colour from key 52
                // minus 1, or 0 when key 52 is absent. The pin is read at index 2 of the first
                // list inside key 50.
                button.EnableLampInput = oldLogicDict[71].AsBoolean();
                button.ButtonColor =
                    (PushButton_DTO.Types.PushButtonColor) (oldLogicDict.ContainsKey(52) ? oldLogicDict[52].AsInt32() - 1 : 0); 
                pin = oldLogicDict[50].AsList()[0].AsList()[2].AsInt32();
            }

            // When a GUI dictionary is present, its "button_color" overrides any colour from the
            // data, and it is cast without subtracting 1. For example, a GUI value of 2 gives enum
            // value 2.
            if (oldGuiDict != null)
            {
                button.ButtonColor = (PushButton_DTO.Types.PushButtonColor) oldGuiDict["button_color"].AsInt32();
            }

            result.Datas.Add(new TypeData()
            {
                Data = button.ToByteString(),
                TypeGuid = _anyFactory.GetGuidFromType(typeof(PushButton)).ToSerializable()
            });

            InputBlock_DTO inputData = new InputBlock_DTO()
            {
                PinCollection = new PinCollection_DTO()
                {
                    Pins = {
                        new Pin_DTO()
                        {
                            PinNumber = pin, SignalTypeOn = IoSignalType.LogicHigh
                        }
                    }
                }
            };
            
            result.Datas.Add(new TypeData()
            {
                Data = inputData.ToByteString(),
                TypeGuid = _anyFactory.GetGuidFromType(typeof(InputBlock)).ToSerializable()
            });

            return result;
        }

        /// <summary>
        /// The pin number is read from "terminal_number" or key 1, and defaults to 0. A single
        /// LogicHigh pin is always written, even for pin 0, unlike LoadStatusOutput, which omits
        /// it.
        /// </summary>
        private SspTypeDatas LoadStatusInput(MessagePackObject oldData, SspTypeDatas result)
        {
            var oldLogicDict = oldData.AsDictionary();
            
            int pinNumber = 0;
            if (oldLogicDict.ContainsKey("terminal_number"))
            {
                pinNumber = oldLogicDict["terminal_number"].AsInt32();
            }
            else if (oldLogicDict.ContainsKey(1))
            {
                pinNumber = oldLogicDict[1].AsInt32();
            }

            InputBlock_DTO inputData = new InputBlock_DTO()
            {
                PinCollection = new PinCollection_DTO()
                {
                    Pins =
                    {
                        new Pin_DTO()
                        {
                            PinNumber = pinNumber,
                            SignalTypeOn = IoSignalType.LogicHigh
                        }
                        
                    }
                }
            };
            result.Datas.Add(new TypeData()
            {
                Data = inputData.ToByteString(),
                TypeGuid = _anyFactory.GetGuidFromType(typeof(InputBlock)).ToSerializable()
            });


            return result;
        }

        /// <summary>
        /// Advanced outputs share the synchronized-output translation with OSSD outputs.
        /// </summary>
        private SspTypeDatas LoadAdvancedOutput(MessagePackObject oldData, SspTypeDatas result)
        {
            return LoadSyncOutputs(oldData, result);
        }

        /// <summary>
        /// OSSD outputs use the synchronized-output translation too.
        /// </summary>
        private SspTypeDatas LoadOSSDOutput(MessagePackObject oldData, SspTypeDatas result)
        {
            return LoadSyncOutputs(oldData, result);
        }

        /// <summary>
        /// Collects error, feedback and error-clear flags plus output pins, then appends a
        /// SynchronizedOutput entry followed by an OutputBlock entry. Pins come from "pins" or key
        /// 50. When neither exists the list stays null and the pin collection is written empty.
        /// </summary>
        private SspTypeDatas LoadSyncOutputs(MessagePackObject oldData, SspTypeDatas result)
        {
            var oldLogicDict = oldData.AsDictionary();
            
            SynchronizedOutput_DTO data = new SynchronizedOutput_DTO();

            IList<MessagePackObject> pins = null!;
            if (oldLogicDict.ContainsKey("pins"))
            {
                pins = oldLogicDict["pins"].AsList();
            }
            else if (oldLogicDict.ContainsKey(50))
            {
                pins = oldLogicDict[50].AsList();
            }
            // "enable_error" marks the string layout, which then also requires "enable_feedback"
            // and "enable_reset_error". Without it, data with key 1 throws, and a nested "props"
            // dictionary supplies the three flags at keys 1, 2 and 3.
            if (oldLogicDict.ContainsKey("enable_error"))
            {
                var enableError = oldLogicDict["enable_error"].AsBoolean();
                var enableFeedack = oldLogicDict["enable_feedback"].AsBoolean();
                var enableResetError = oldLogicDict["enable_reset_error"].AsBoolean();
                data.EnableErrorOutput = enableError;
                data.EnableFeedbackInput = enableFeedack;
                data.EnableErrorClearInput = enableResetError;
            }
            else
            {
                if (oldLogicDict.ContainsKey(1))
                {
                    throw new System.NotImplementedException();
                }
                else if (oldLogicDict.ContainsKey("props"))
                {
                    var props = oldLogicDict["props"].AsDictionary();
                    data.EnableErrorOutput = props[1].AsBoolean();
                    data.EnableFeedbackInput = props[2].AsBoolean();
                    data.EnableErrorClearInput = props[3].AsBoolean();
                }
            }
            OutputBlock_DTO outputData = new OutputBlock_DTO();
            outputData.PinCollection = new PinCollection_DTO();
            if (pins != null)
            {
                foreach (var pin in pins)
                {
                    Pin_DTO newPin = new Pin_DTO();
                    // Dictionary pins translate their "on" and "off" codes with the output
                    // mapping, which has no special cases beyond 0.
                    if (pin.IsDictionary)
                    {
                        var p = pin.AsDictionary();
                        newPin.PinNumber = p["terminal_number"].AsInt32();
                        newPin.SignalTypeOn = TranslateOldOutputSignalType(p["on"].AsInt32());
                        newPin.SignalTypeOff = TranslateOldOutputSignalType(p["off"].AsInt32());
                    }
                    else if (pin.IsList)
                    {
                        // List pins need at least four entries. When the last entry is raw (string
                        // or binary), the pin number is at index 2; otherwise it is at index 0.
                        // Example: [a, b, 7, "OSSD"] gives pin 7 with SignalTypeOn OssdHigh.
                        var pinList = pin.AsList();
                        if(pinList.Last().IsRaw) //Version 3
                            newPin.PinNumber = pinList[2].AsInt32();
                        else
                            newPin.PinNumber = pinList[0].AsInt32();
                        if (pinList[3].IsRaw)
                        {
                            // Lower-casing makes the match case-insensitive: "ossd" gives
                            // OssdHigh, "vdc" gives LogicHigh, and any other text gives DoNotCare.
                            // A non-raw index 3 leaves SignalTypeOn unset.
                            string type = pinList[3].AsString().ToLower();
                            newPin.SignalTypeOn = type switch
                            {
                                "ossd" => IoSignalType.OssdHigh,
                                "vdc" => IoSignalType.LogicHigh,
                                _ => IoSignalType.DoNotCare
                            };
                        }
                    }
                    outputData.PinCollection.Pins.Add(newPin);
                }
            }
            
            result.Datas.Add(new TypeData()
            {
                Data = data.ToByteString(),
                TypeGuid = _anyFactory.GetGuidFromType(typeof(SynchronizedOutput)).ToSerializable()
            });
            result.Datas.Add(new TypeData()
            {
                Data = outputData.ToByteString(),
                TypeGuid = _anyFactory.GetGuidFromType(typeof(OutputBlock)).ToSerializable()
            });
            
            return result;
        }
        /// <summary>
        /// Writes one relay pin with GroundedLogic off and LogicHigh on, from "terminal_number",
        /// key 1, or the first list at key 50. Feedback is read from "enable_feedback" or key 2,
        /// and stays false in the key-50 layout. SynchronizedOutput is appended before OutputBlock.
        /// </summary>
        private SspTypeDatas LoadRelayOutput(MessagePackObject oldData, SspTypeDatas result)
        {
            var oldLogicDict = oldData.AsDictionary();
            
            SynchronizedOutput_DTO data = new SynchronizedOutput_DTO();
            OutputBlock_DTO outputData = new OutputBlock_DTO()
            {
            };
            if (oldLogicDict.ContainsKey("enable_feedback"))
            {
                var enableFeedback = oldLogicDict["enable_feedback"].AsBoolean();
                var pin = oldLogicDict["terminal_number"].AsInt32();
                data.EnableFeedbackInput = enableFeedback;
                outputData.PinCollection = new PinCollection_DTO()
                {
                    Pins = {
                        new Pin_DTO()
                        {
                            PinNumber = pin, SignalTypeOff = IoSignalType.GroundedLogic, SignalTypeOn = IoSignalType.LogicHigh
                        }
                    }
                };
            }
            else if (oldLogicDict.ContainsKey(1))
            {
                var enableFeedback = oldLogicDict[2].AsBoolean();
                var pin = oldLogicDict[1].AsInt32();
                data.EnableFeedbackInput = enableFeedback;
                outputData.PinCollection = new PinCollection_DTO()
                {
                    Pins = {
                        new Pin_DTO()
                        {
                            PinNumber = pin, SignalTypeOff = IoSignalType.GroundedLogic, SignalTypeOn = IoSignalType.LogicHigh
                        }
                    }
                };
            }
            else
            {
                // Unguarded lookup: data that matches no earlier layout and lacks key 50 throws
                // here.
                var pin = oldLogicDict[50].AsList()[0].AsList()[2].AsInt32();
                outputData.PinCollection = new PinCollection_DTO()
                {
                    Pins = {
                        new Pin_DTO()
                        {
                            PinNumber = pin, SignalTypeOff = IoSignalType.GroundedLogic, SignalTypeOn = IoSignalType.LogicHigh
                        }
                    }
                };
            }
            

            result.Datas.Add(new TypeData()
            {
                Data = data.ToByteString(),
                TypeGuid = _anyFactory.GetGuidFromType(typeof(SynchronizedOutput)).ToSerializable()
            });
            result.Datas.Add(new TypeData()
            {
                Data = outputData.ToByteString(),
                TypeGuid = _anyFactory.GetGuidFromType(typeof(OutputBlock)).ToSerializable()
            });
            
            return result;
        }

        /// <summary>
        /// The pin comes from "terminal_number", key 1, or index 2 of the first list at key 50;
        /// data with none of these throws. A pin of 0 is treated as unassigned and yields an
        /// OutputBlock with no pins.
        /// </summary>
        private SspTypeDatas LoadStatusOutput(MessagePackObject oldData, SspTypeDatas result)
        {
            var oldLogicDict = oldData.AsDictionary();
            
            OutputBlock_DTO outputData = new OutputBlock_DTO()
            {
                PinCollection = new PinCollection_DTO()
            };
            int pin = 0;
            if (oldLogicDict.ContainsKey("terminal_number"))
            {
                pin =  oldLogicDict["terminal_number"].AsInt32();
            }
            else if (oldLogicDict.ContainsKey(1)) //Version 1
            {
                pin =  oldLogicDict[1].AsInt32();
            }
            else if(oldLogicDict.ContainsKey(50))
            {
                pin =  oldLogicDict[50].AsList()[0].AsList()[2].AsInt32();
            }
            else
            {
                throw new System.NotImplementedException();
            }

            if(pin != 0)
                outputData.PinCollection.Pins.Add(new Pin_DTO()
                    {
                        SignalTypeOn = IoSignalType.LogicHigh, PinNumber = pin
                    }
                );
            
            result.Datas.Add(new TypeData()
            {
                Data = outputData.ToByteString(),
                TypeGuid = _anyFactory.GetGuidFromType(typeof(OutputBlock)).ToSerializable()
            });
            
            return result;
        }

         


        /// <summary>
        /// Maps an input signal code to IoSignalType: 0 becomes GroundedLogic, and any other code
        /// becomes the enum value one lower. The shifted values 12 and 13, from codes 13 and 14,
        /// are remapped to InverseTestSourceMinus and InverseTestSourcePlus. For example, code 5
        /// gives enum value 4. Codes that end outside the defined enum members throw.
        /// </summary>
        private static IoSignalType TranslateOldIoSignalType(int oldSignalType)
        {
            if (oldSignalType == 0)
                return IoSignalType.GroundedLogic;
            var type = (IoSignalType)oldSignalType - 1;

            switch (oldSignalType - 1)
            {
                case 12:
                    type = IoSignalType.InverseTestSourceMinus;
                    break;
                case 13:
                    type = IoSignalType.InverseTestSourcePlus;
                    break;
            }
            EnumHelpers.ThrowIfNotDefined(type);
            return type;
        }

        /// <summary>
        /// Same one-lower shift as the input mapping but without the 12 and 13 remaps, so codes 13
        /// and 14 may map differently here. Undefined results throw.
        /// </summary>
        private static IoSignalType TranslateOldOutputSignalType(int oldSignalType)
        {
            if (oldSignalType == 0)
                return IoSignalType.GroundedLogic;
            var type = (IoSignalType)oldSignalType - 1;
            EnumHelpers.ThrowIfNotDefined(type);
            return type;
        }

        /// <summary>
        /// Looks up the element's "id" in MemorySourceGuids, creating and storing a new Guid if it
        /// is absent, so a reference read earlier with the same id ends up sharing this source's
        /// Guid. The name, volatility and number then come from one of three layouts, and any other
        /// layout throws.
        /// </summary>
        private ByteString LoadMemorySource(MessagePackObject oldData, MessagePackObjectDictionary elementDict)
        {
            var oldMemorySource = oldData.AsDictionary();
            var newMemorySource = new MemorySource_DTO();

            
            int id = elementDict["id"].AsInt32(); //Actually number, name is "id", so keep for now
            
            if(_loadContext.MemorySourceGuids.ContainsKey(id))
            {
                var guid = _loadContext.MemorySourceGuids[id];
                newMemorySource.MemoryGuid = guid.ToSerializable();
            }
            else
            {
                var guid = _loadContext.MemorySourceGuids[id] = System.Guid.NewGuid();
                newMemorySource.MemoryGuid = guid.ToSerializable();
            }

            if (oldMemorySource.ContainsKey("name"))
            {
                
                
                newMemorySource.MemoryName = oldMemorySource["name"].AsString();
                // The string layout subtracts 1 from "memory_type": 1 gives Volatile and any other
                // value gives NonVolatile. The number comes separately from "memory_number".
                newMemorySource.Type = oldMemorySource["memory_type"].AsInt32() - 1 == 0
                        ? MemorySourceType.Volatile
                        : MemorySourceType.NonVolatile;
                newMemorySource.MemoryNumber = oldMemorySource["memory_number"].AsInt32();
            }    
            else if (oldMemorySource.ContainsKey(1))
            {
                newMemorySource.MemoryName = oldMemorySource[1].AsString();
                // Key 5 takes priority over key 4, defaulting to 0. The same value sets both kind
                // and number. For example, {1: "A", 4: 3} gives NonVolatile number 3, while no key
                // 4 or 5 gives Volatile number 0.
                var memoryType = oldMemorySource.ContainsKey(5)
                    ? oldMemorySource[5].AsInt32()
                    : oldMemorySource.ContainsKey(4)
                        ? oldMemorySource[4].AsInt32()
                        : 0;
                
                newMemorySource.Type = memoryType > 0
                    ? MemorySourceType.NonVolatile
                    : MemorySourceType.Volatile;
                newMemorySource.MemoryNumber = memoryType;
            }
            else if (oldMemorySource.ContainsKey(50))
            {
                // In the key-50 layout the name is at key 54 and the type and number at key 53,
                // defaulting to 0, which means Volatile.
                newMemorySource.MemoryName = oldMemorySource[54].AsString();
                int memoryType =
                    oldMemorySource.ContainsKey(53) ? oldMemorySource[53].AsInt32() : 0;
                newMemorySource.Type = memoryType > 0
                    ? MemorySourceType.NonVolatile
                    : MemorySourceType.Volatile;
                newMemorySource.MemoryNumber = memoryType;
            }
            else
            {
                throw new System.NotImplementedException();
            }

            return newMemorySource.ToByteString();
        }
        
        /// <summary>
        /// Reads the source id from the element dictionary, either from "source" under "references"
        /// or from key 50 under "props", and defaults to 0 when neither exists. The Guid comes from
        /// the shared MemorySourceGuids map, and a new one is stored when the id is unseen. A
        /// source loaded later with that id reuses it.
        /// </summary>
        private ByteString LoadMemoryReference(MessagePackObjectDictionary elementDict)
        {
            var newMemoryReference = new MemoryReference_DTO();

            int id = 0;
            if (elementDict.ContainsKey("references"))
            {
                var reference = elementDict["references"];
                reference = reference.AsDictionary()["source"];
                id = reference.AsInt32();
            }
            else if (elementDict.ContainsKey("props"))
            {
                var props = elementDict["props"];
                props = props.AsDictionary()[50];
                id = props.AsInt32();
            }
            

            if (_loadContext.MemorySourceGuids.ContainsKey(id))
            {
                var guid = _loadContext.MemorySourceGuids[id];
                newMemoryReference.SourceMemoryGuid = guid.ToSerializable();
            }
            else
            {
                var guid = _loadContext.MemorySourceGuids[id] = System.Guid.NewGuid();
                newMemoryReference.SourceMemoryGuid = guid.ToSerializable();
            }

            return newMemoryReference.ToByteString();
        }

        /// <summary>
        /// The node number is taken from "to_node_number", otherwise from key 1, and stored as
        /// MemoryGroupIndex. Data with neither throws.
        /// </summary>
        private ByteString LoadLinkOk(MessagePackObject oldData)
        {
            var oldLogicDict = oldData.AsDictionary();

            var linkOk = new LinkOk_DTO();
            if (oldLogicDict.ContainsKey("to_node_number"))
            {
                linkOk.MemoryGroupIndex = oldLogicDict["to_node_number"].AsInt32();
            }
            else if (oldLogicDict.ContainsKey(1))
            {
                linkOk.MemoryGroupIndex = oldLogicDict[1].AsInt32();
            }
            else
                throw new System.NotImplementedException();
            
            return linkOk.ToByteString();
        }

        /// <summary>
        /// Requires both "to_node_number" and "timeout_length". UseShortReactionTime is true only
        /// when the timeout length equals exactly 1, so 0 or 2 give false.
        /// </summary>
        private ByteString LoadCanLinkOk(MessagePackObject oldData)
        {
            var oldLogicDict = oldData.AsDictionary();

            var linkOk = new CanLinkOk_DTO();
            
            if (oldLogicDict.ContainsKey("to_node_number"))
            {
                
                linkOk.ToNode = oldLogicDict["to_node_number"].AsInt32();
                linkOk.UseShortReactionTime = oldLogicDict["timeout_length"].AsInt32() == 1;
            }
            else
                throw new System.NotImplementedException();
            
            return linkOk.ToByteString();
        }

        /// <summary>
        /// Only "input_number" is accepted; any other layout throws NotImplementedException.
        /// </summary>
        private ByteString LoadAuxInput(MessagePackObject oldData)
        {
            var oldLogicDict = oldData.AsDictionary();

            var auxInput = new AuxInput_DTO();
            
            if (oldLogicDict.ContainsKey("input_number"))
            {
                auxInput.InputNumber = oldLogicDict["input_number"].AsInt32();
            }
            else
                throw new System.NotImplementedException();
            
            return auxInput.ToByteString();
        }

        /// <summary>
        /// Only "number" is accepted for the output number; other layouts throw.
        /// </summary>
        private ByteString LoadAuxOutput(MessagePackObject oldData)
        {
            var oldLogicDict = oldData.AsDictionary();

            var auxOutput = new AuxOutput_DTO();
            if (oldLogicDict.ContainsKey("number"))
            {
                auxOutput.OutputNumber = oldLogicDict["number"].AsInt32();
            }
            else
                throw new System.NotImplementedException();
            
            return auxOutput.ToByteString();
        }

        /// <summary>
        /// The error number comes from "error_number", otherwise from key 1. When key 1 is also
        /// absent, that lookup throws.
        /// </summary>
        private ByteString LoadFatalErrorTrigger(MessagePackObject oldData)
        {
            var oldLogicDict = oldData.AsDictionary();

            int? errorNumber = oldLogicDict.ContainsKey("error_number") ? oldLogicDict["error_number"].AsInt32() : oldLogicDict[1].AsInt32();
            
            return new FatalErrorTrigger_DTO()
            {
                ErrorNumber = (int) errorNumber
            }.ToByteString();
        }

        /// <summary>
        /// Builds a bit field from the "enabled_outputs" index list, with each index setting bit 1
        /// &lt;&lt; index. For example, [0, 2, 5] gives 1 | 4 | 32 = 37. Non-dictionary data or a
        /// missing list gives int.MaxValue, the 31 low bits set. C# masks shift counts to five
        /// bits, so index 33 sets the same bit as index 1.
        /// </summary>
        private ByteString LoadHoldXStatusDecoder(MessagePackObject oldData)
        {
            var dto = new OldHoldX_DTO();
            var outputsBitField = 0;
            if (oldData.IsDictionary && oldData.AsDictionary().ContainsKey("enabled_outputs"))
            {
                foreach (var output in oldData.AsDictionary()["enabled_outputs"].AsList().Select(m => m.AsInt32()))
                {
                    outputsBitField |= 1 << output;
                }
            }
            else
            {
                outputsBitField = int.MaxValue;
                
            }

            dto.EnabledOutputsBitField = outputsBitField;
            
            return dto.ToByteString();
        }
    }
}
