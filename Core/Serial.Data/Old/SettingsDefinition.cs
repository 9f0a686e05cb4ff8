/*
 * Loads a settings definition, a SHA1 plus an ordered list of setting blocks, from JSON text or
 * MessagePack bytes and answers queries about those blocks. Each loading path reads the SHA1 under
 * either key spelling before calling ParseDefinition, because every block is created with that
 * SHA1. Format detection is by trial: one format is tried and any exception sends the input down
 * the other. The block list then gives the total size, lookup by name or index, and the
 * concatenated default data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MsgPack;
using Newtonsoft.Json.Linq;
using Util;
using System.IO;
using Util.Serialization;
using Util.Versioning;
using YamlDotNet.Serialization;
using Formatting = Newtonsoft.Json.Formatting;

using System.Reflection;
using Util.Logging;

namespace Serial.Data.Old
{
    public class SettingsDefinition : DefinitionFile
    {
        readonly List<SettingsBlockDefinition> _blocks = new List<SettingsBlockDefinition>();
        public IEnumerable<SettingsBlockDefinition> Blocks => _blocks.AsReadOnly();

        public int TotalSettingsDataSize => _blocks.Sum(x => x.Size);


        public SettingsDefinition(IEnumerable<SettingsBlockDefinition> blocks, Sha1 sha1)
        {
            _blocks.AddRange(blocks);
            Sha1 = sha1;
        }

        /// <summary>
        /// Tries JSON first whatever the file name; any failure, including a missing SHA1, reparses
        /// the same bytes as MessagePack, whose object is rendered as text and parsed as JSON.
        /// </summary>
        public SettingsDefinition(string fileName)
        {
            var fileContents = File.ReadAllBytes(fileName);

            try
            {
                var json = Newtonsoft.Json.Linq.JToken.Parse(Encoding.UTF8.GetString(fileContents));

                var token = json["SHA1"] ?? json["Sha1"];
                if (token == null) throw new Exception("No sha1?");
                Sha1 = new Sha1((string) token);

                ParseDefinition( json );
            }
            catch( Exception )
            {
                var msgPack = MessagePackExt.ParseMessagePackBytes(fileContents);
                var json = JToken.Parse( msgPack.ToString() );
                var token = json["SHA1"] ?? json["Sha1"];
                if (token == null) throw new Exception("No sha1?");
                Sha1 = new Sha1((string) token);
                ParseDefinition(json);
            }
        }

        /// <summary>
        /// The MessagePack object must print as a JSON object, since its text form is parsed with
        /// JObject.Parse.
        /// </summary>
        public SettingsDefinition(MsgPack.MessagePackObject msgPack) : this(JObject.Parse(msgPack.ToString()))
        {
        }

        public SettingsDefinition(JToken definition )
        {
            var sha1 = definition["SHA1"] ?? definition["Sha1"];
            if (sha1 == null) throw new Exception("No sha1?");
            Sha1 = new Sha1((string) sha1);
            ParseDefinition( definition );
        }

        static readonly ILogger Log = Logging.GetLogger(MethodBase.GetCurrentMethod()!.DeclaringType!);

        /// <summary>
        /// A name ending in "json" only decides which format is tried first; if that one throws the
        /// other is attempted, and a failure there reaches the caller.
        /// </summary>
        public static SettingsDefinition FromFile(string fileName)
        {
            if (!File.Exists(fileName)) throw new ArgumentException( $"{fileName} does not exist.");

            if (fileName.EndsWith("json"))
            {
                try
                {
                    return new SettingsDefinition(JToken.Parse(File.ReadAllText(fileName)));
                }
                catch (Exception e)
                {
                    Log.Debug(e);
                    Log.Debug($"Failed to parse {fileName} as json, trying as msgpack.");
                    MsgPack.MessagePackObject msgPack = MessagePackExt.ParseMessagePackBytes(File.ReadAllBytes(fileName));
                    return new SettingsDefinition(msgPack);
                }
            } else {
                try
                {
                    MsgPack.MessagePackObject msgPack = MessagePackExt.ParseMessagePackBytes(File.ReadAllBytes(fileName));
                    return new SettingsDefinition(msgPack);
                }
                catch (Exception e)
                {
                    Log.Debug(e);
                    Log.Debug($"Failed to parse {fileName} as msgpack, trying as json.");
                    return new SettingsDefinition(JToken.Parse(File.ReadAllText(fileName)));
                }
            }
        }

        /// <summary>
        /// Expects "collection" as an array of [blockName, valueType, restrictions] triples and
        /// "blocks" as an object keyed by block name; each triple's position becomes the block
        /// index, starting at 0. Blocks are appended, so calling this on a loaded definition adds a
        /// second set.
        /// </summary>
        public void ParseDefinition(JToken definition)
        {
            JObject blocks = (JObject)definition["blocks"];
            JArray collection = (JArray)definition["collection"];

            var blockParams = new Dictionary<int, SettingsBlockDefinition>();
        
            int i = 0;
            foreach (var param_array in collection.Cast<JArray>()) {
                var blockName = (string) param_array[0];
                var valueType = (string)param_array[1];
                var restrictions = (string)param_array[2];

                var definitionBlock = (JObject)blocks[blockName];
                var blockParam = new SettingsBlockDefinition(
                            definitionBlock,
                            valueType,
                            restrictions,
                            i,
                            Sha1 );
                _blocks.Add(blockParam);

                i++;
            }
        }


        /// <summary>
        /// Concatenates each block's default bytes in block order and throws if the length differs
        /// from the sum of block sizes, e.g. blocks of 4 and 2 bytes must yield exactly 6.
        /// </summary>
        public byte[] GetDefaultSettingsData()
        {
            byte[]? rv = _blocks.SelectMany(x => x.GetDefaultSettingsData()).ToArray();
            if (rv.Length != TotalSettingsDataSize) throw new Exception();
            return rv;
        }

        /// <summary>
        /// Single throws when no block, or more than one, has the name; HasBlock tests without
        /// throwing.
        /// </summary>
        public SettingsBlockDefinition GetBlockByName(string identifier)
        {
            return _blocks.Single(x => x.Identifier == identifier);
        }

        /// <summary>
        /// Same rule by index, which is the block's position in the collection array.
        /// </summary>
        public SettingsBlockDefinition GetBlockByIndex(int index)
        {
            return _blocks.Single(x => x.Index == index);
        }


        public bool HasBlock(string blockName)
        {
            return _blocks.Any(x => x.Identifier == blockName);
        }
    }


}
