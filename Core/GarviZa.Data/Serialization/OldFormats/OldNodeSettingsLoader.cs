/*
 * Fills a node DTO's settings from one node's MessagePack dictionary in an older project file.
 * Load reads the version from the "version" key when present, otherwise from "ver", and the
 * presence of "version" also picks between two switch tables of reader methods. Several versions
 * share readers: V2 reuses V1, V2New reuses V1New, V4 builds on V3, and versions 3 and 4 use the
 * same readers in both tables.
 */
using MsgPack;
using Protos.GarviZa;
using ELROLIA.Common.Util;
using Util;

namespace GarviZa.Data.Serialization.OldFormats;

public class OldNodeSettingsLoader
{
    public MessagePackObjectDictionary NodeDict { get; }

    public OldNodeSettingsLoader(OldProjectLoadContext loadContext, MessagePackObjectDictionary nodeDict)
    {
        _ = loadContext ?? throw new ArgumentNullException(nameof(loadContext));
        NodeDict = nodeDict ?? throw new ArgumentNullException(nameof(nodeDict));
    }

    public void Load(Node_DTO node)
    {
        _ = node ?? throw new ArgumentNullException(nameof(node));

        // The key test is repeated below so that the number is read against the right table,
        // because old version 1 and new version 1 read different keys.
        var version = NodeDict.ContainsKey("version")
            ? NodeDict["version"].AsInt32() //new format
            : NodeDict["ver"].AsInt32(); //old format

        if (NodeDict.ContainsKey("version"))
        {
            //New format
            switch (version)
            {
                case 1:
                    V1New(node);
                    break;
                case 2:
                    V2New(node);
                    break;
                case 3:
                    V3(node);
                    break;
                case 4:
                    V4(node);
                    break;
                // Any version other than 1 to 4 ends in ArgumentOutOfRangeException, in either
                // table.
                default:
                    throw new ArgumentOutOfRangeException(nameof(version));
            }
        }
        else
        {
            //Old format
            switch (version)
            {
                case 1:
                    V1(node);
                    break;
                case 2:
                    V2(node);
                    break;
                case 3:
                    V3(node);
                    break;
                case 4:
                    V4(node);
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(version));
            }
        }
    }

    private void V1(Node_DTO node)
    {
        // Old readers take the node number from "node_num"; a missing "serial" key falls back to
        // SerialNumber.Zero, and hardware is fixed as Uc35 with CAN present.
        node.Settings = new NodeSettings_DTO
        {
            NodeName = NodeDict["name"].AsString(),
            NodeNumber = NodeDict["node_num"].AsInt32(),
            SerialNumber =
                NodeDict.ContainsKey("serial") ? NodeDict["serial"].AsUInt32() : SerialNumber.Zero.Actual,
            HardwareType = NodeHardwareType.Uc35,
            GotCan = true
        };
    }

    private void V2(Node_DTO node)
    {
        V1(node);
    }

    private void V3(Node_DTO node)
    {
        node.Settings = new NodeSettings_DTO
        {
            NodeName = NodeDict["name"].AsString(),
            NodeNumber = NodeDict["node_number"].AsInt32(),
            SerialNumber =
                NodeDict.ContainsKey("serial") ? NodeDict["serial"].AsUInt32() : SerialNumber.Zero.Actual,
            HardwareType = NodeHardwareType.Uc35,
            GotCan = true
        };
    }

    private void V4(Node_DTO node)
    {
        V3(node);
        // Here node_type 0 means Uc35 and any other value Pc, whereas V1New treats 2 as Uc35 and
        // anything else as Pc.
        node.Settings.HardwareType = NodeDict["node_type"].AsInt32() == 0 ? NodeHardwareType.Uc35 : NodeHardwareType.Pc;
        node.Settings.GotCan = NodeDict["can_module"].AsBoolean();
    }

    private void V1New(Node_DTO node)
    {
        // Every key is required here; serial_number is read as a 64-bit value wrapped in
        // SerialNumber, unlike the optional 32-bit "serial" of the old readers.
        node.Settings = new NodeSettings_DTO
        {
            NodeName = NodeDict["name"].AsString(),
            NodeNumber = NodeDict["node_number"].AsInt32(),
            SerialNumber = new SerialNumber(NodeDict["serial_number"].AsInt64()).Actual,
            HardwareType = NodeDict["node_type"].AsInt32() == 2 ? NodeHardwareType.Uc35 : NodeHardwareType.Pc,
            GotCan = NodeDict["can_module"].AsBoolean()
        };
    }

    private void V2New(Node_DTO node)
    {
        V1New(node);
    }
}
