/*
 * Loads a memory-map definition from a file that holds either plain UTF-8 JSON or MessagePack, and
 * builds a DataMap tree from it. FromFile decides the decoding from the first byte, parses the
 * text into a JObject and passes it to FromDefinition, which builds the map with ParseMemmap and
 * reads the "SHA1" field. ParseMemmap first builds lookup tables for enums, bitdefs and units,
 * then recursively walks the items of the "Debug" memory map, linking each member to its parent
 * struct. Unit, enum and bitdef names on a value are looked up in those tables, so a name that is
 * missing from them throws.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Newtonsoft.Json.Linq;
using Util;

namespace Serial.Data.Old;

public class MemmapDefinition : DefinitionFile {
	
	public DataMap DataMap { get; }
	/// <summary>
	/// Delegates to the map, whose size comes from the "totSize" of the "Debug" map.
	/// </summary>
	public int TotalSize => DataMap.TotalSize;

	public MemmapDefinition(Sha1 sha1, DataMap dataMap) {
		if (sha1 is null) {
			throw new ArgumentNullException(nameof(sha1));
		}

		if (dataMap is null) {
			throw new ArgumentNullException(nameof(dataMap));
		}

		Sha1 = sha1;
		DataMap = dataMap;
	}

	public string RenderData(byte[] data) {
		if (data is null) {
			throw new ArgumentNullException(nameof(data));
		}

		return DataMap.Render(data) ?? throw new InvalidOperationException();
	}

	public static MemmapDefinition FromFile(string fileName) {
		if (fileName is null) {
			throw new ArgumentNullException(nameof(fileName));
		}

		var bytes = File.ReadAllBytes(fileName);
		// Slicing the first two bytes throws for files shorter than two bytes. Only the first
		// decoded character is used: a leading '{' selects the UTF-8 JSON path.
		var firstBytes = Encoding.UTF8.GetString(bytes[..2]);
		var firstChar = firstBytes[0];
		
		string jsonStr;

		// https://en.wikipedia.org/wiki/JSON#Data_portability_issues
		if (firstChar == '{') {
			// Assume this is the "legacy" UTF8 encoded file
			jsonStr = Encoding.UTF8.GetString(bytes);
		} else {
			// This is probably the new-style 'MsgPack' encoded version
			jsonStr = MessagePackExt.ParseMessagePackBytes(bytes).ToString();
		}

		var d = FromDefinition(JObject.Parse(jsonStr));
		
		return d ?? throw new InvalidOperationException();
	}

	public static MemmapDefinition FromDefinition(JObject json) {
		if (json is null) {
			throw new ArgumentNullException(nameof(json));
		}

		var map = ParseMemmap(json);
		// The hash is read from the JSON "SHA1" field, not computed from the file bytes.
		var sha1 = new Sha1((string)json["SHA1"]!);

		return new MemmapDefinition(sha1, map);
	}

	public static DataMap ParseMemmap(JToken token) {
		if (token is null) {
			throw new ArgumentNullException(nameof(token));
		}

		var enums = ParseEnums((JObject)token["enums"]!);
		var bitDefs = ParseBitDefs((JObject)token["bitdefs"]!);
		var units = ParseUnits((JObject)token["units"]!);

		var members = new List<DataMapMember>();
		var debug = token["memmaps"]!["Debug"]!;
		var overallSize = (int)debug["totSize"]!;
		var result = new DataMap("Debug", overallSize);

		// Children are collected first and attached to the root in one AddChildren call.
		foreach (var item in debug["items"]!) {
			members.Add(ParseMemmap(item, result, units, enums, bitDefs));
		}

		result.AddChildren(members);

		return result;
	}

	private static DataMapMember ParseMemmap(JToken jToken, DataMapStruct parent,
		Dictionary<string, DataMapUnit> units,
		Dictionary<string, DataMapEnum> enums,
		Dictionary<string, DataMapBitDef> bitDefs) {
		var jObject = (JObject)jToken;
		var name = (string)jObject["name"]!;
		var typStr = (string)jObject["typ"]!;
		// Parsing ignores case, and a "typ" string that names no DataMapMemberType throws.
		var type = (DataMapMemberType)Enum.Parse(typeof(DataMapMemberType), typStr, true);
		var totalSize = (int)jObject["totSize"]!;
		var address = (int)jObject["addr"]!;
		List<int>? array = null;
		var arrayToken = jObject["array"];
		// A missing or empty "array" leaves array null, which marks a single value rather than an
		// array.
		if (arrayToken != null && arrayToken.HasValues) {
			array = new(arrayToken.Select(x => (int)x));
		}

		DataMapMember result;
		if (type == DataMapMemberType.Struct) {
			// The struct is created before its children so it can be passed to them as their
			// parent; the children are added to it afterwards.
			var structDef = new DataMapStruct(parent, name, address, totalSize, array);

			var children = new List<DataMapMember>();
			foreach (var childToken in jObject["members"]!["items"]!) {
				children.Add(ParseMemmap(childToken!, structDef, units, enums, bitDefs));
			}

			structDef.AddChildren(children);
			result = structDef;
		} else {
			var unitName = (string?)jObject["unit"];
			var enumName = (string?)jObject["enum"];
			var bitDefName = (string?)jObject["bitdef"];

			// A missing or blank name gives null, but a name that is not in the table throws
			// KeyNotFoundException.
			var unitDef = !string.IsNullOrWhiteSpace(unitName) ? units[unitName] : null;
			var enumDef = !string.IsNullOrWhiteSpace(enumName) ? enums[enumName] : null;
			var bitDef = !string.IsNullOrWhiteSpace(bitDefName) ? bitDefs[bitDefName] : null;

			result = new DataMapValue(parent, name, address, totalSize, type, array, unitDef, enumDef, bitDef);
		}

		return result;
	}

	private static Dictionary<string, DataMapEnum> ParseEnums(JObject jObject) {
		var d = new Dictionary<string, DataMapEnum>();

		foreach (var pair in jObject) {
			var name = pair.Key;
			var e = new Dictionary<long, string>();
			// The first element of each enum entry is a list of [name, value] pairs, so ["Off", 0]
			// maps 0 to "Off". For duplicate values the last pair wins.
			foreach (var item in pair.Value![0]!) {
				var val = (long)item[1]!;
				var subName = (string)item[0]!;
				e[val] = subName;
			}

			d[name] = new(name, e);
		}

		return d;
	}

	private static Dictionary<string, DataMapBitDef> ParseBitDefs(JObject jObject) {
		var d = new Dictionary<string, DataMapBitDef>();

		foreach (var (name, value) in jObject) {
			var e = new Dictionary<int, string>();
			// Same layout as the enums, with integer keys: each [name, number] pair maps the
			// number to the name.
			foreach (var item in value![0]!) {
				var val = (int)item[1]!;
				var subName = (string)item[0]!;
				e[val] = subName;
			}

			d[name] = new(name, e);
		}

		return d;
	}

	private static Dictionary<string, DataMapUnit> ParseUnits(JObject jObject) {
		var d = new Dictionary<string, DataMapUnit>();

		foreach (var pair in jObject) {
			var name = pair.Key;
			var mult = (double)pair.Value![0]!;
			// Sample Format: [0]: 10.0, [2]: "0.1 mm/Resolution"
			var format = ((string)pair.Value[2]!).Split(' ').Last();
			d[name] = new(name, mult, format);
		}

		return d;
	}
}
