/*
 * Fills a Node_DTO from a legacy MessagePack dictionary using two sub-loaders: settings first,
 * then logic. Both sub-loaders are built from the same load context and dictionary that the
 * instance keeps.
 */
using System;

using MsgPack;

using Protos.GarviZa;

using GarviZa.Data.Logic;

namespace GarviZa.Data.Serialization.OldFormats;
/// <summary>
/// This loader loads a Dict into a Node.
/// </summary>
public class OldNodeLoader {
    public OldNodeLoader(OldProjectLoadContext loadContext, MessagePackObjectDictionary dict) {
        LoadContext = loadContext ?? throw new ArgumentNullException(nameof(loadContext));
        Dict = dict ?? throw new ArgumentNullException(nameof(dict));
    }

    public OldProjectLoadContext LoadContext { get; }
    public MessagePackObjectDictionary Dict { get; }

    public void Load(Node_DTO node) {
        if (node == null) {
            throw new ArgumentNullException(nameof(node));
        }

        // Settings are loaded before logic, so the logic loader receives a node whose settings are
        // already filled.
        LoadSettings(node);
        LoadLogic(node);
    }

    private void LoadSettings(Node_DTO node) {
        var loader = new OldNodeSettingsLoader(LoadContext, Dict);
        loader.Load(node);
    }

    private void LoadLogic(Node_DTO node) {
        // Unlike the settings loader, the logic loader takes the node in its constructor and Load
        // has no arguments.
        var loader = new OldNodeLogicLoader(LoadContext, node, Dict);
        loader.Load();
    }
}
