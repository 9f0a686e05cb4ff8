/*
 * Collects the options for one node through chained With methods, each of which stores a value and
 * returns the same builder. Build turns them into a FlasherNodeOptions, carrying over only the
 * serial number, the display name and the logic. When a logic zip is present, Build requires a
 * logic index and takes two MBD files from the zip, plus the zip's hash.
 */
using System;
using System.Collections.Generic;
using ELROLIA.Common.Dsg.Generated._main;
using ELROLIA.Common.Firmware;
using ELROLIA.Common.Util;
using SerialNumber = Util.SerialNumber;
using ELROLIA.Common.Garvevex.Generated._main;

namespace ELROLIA.Common.IO.Flashing;

public class FlasherNodeOptionsBuilder
{
    /// <summary>
    /// -1 marks the index as unset; Build rejects it only when Logic is also set.
    /// </summary>
    public int LogicIndex { get; set; } = -1;
    public SerialNumber SerialNumber { get; set; }
    public Dictionary<string, Dictionary<string, object>> SettingsBlocks { get; set; } = null;
    public Setting_SerialNumbers SerialNumbersSettings { get; set; } = null;
    public string DisplayName { get; set; } = null;
    public C3ResultZip Logic { get; set; } = null;
    public (int idx, byte[] settings)? DisplayConnectorSettings { get; set; } = null;

    public FlasherNodeOptionsBuilder WithID(SerialNumber serialNumber)
    {
        SerialNumber = serialNumber;
        return this;
    }

    public FlasherNodeOptionsBuilder WithLogicIndex(int logicIndex)
    {
        LogicIndex = logicIndex;
        return this;
    }
    
    public FlasherNodeOptionsBuilder WithSettings(Dictionary<string, Dictionary<string, object>> settingsBlocks)
    {
        SettingsBlocks = settingsBlocks;
        return this;
    }
    
    public FlasherNodeOptionsBuilder WithIDSettings(Setting_SerialNumbers serialNumbersSettings)
    {
        SerialNumbersSettings = serialNumbersSettings;
        return this;
    }

    public FlasherNodeOptionsBuilder WithBlackChannelSetting(int blchIdx, byte[] blchRawSettings)
    {
        DisplayConnectorSettings = (blchIdx, blchRawSettings);
        return this;
    }

    /// <summary>
    /// FlasherOptionsBuilder.Build calls this after putting the shared logic into Logic when the
    /// node has none.
    /// </summary>
    internal FlasherNodeOptions Build()
    {
        var nodeOptions = new FlasherNodeOptions(SerialNumber) { DisplayName = DisplayName };

        if (Logic != null)
        {
            if (LogicIndex < 0)
                throw new InvalidOperationException("When specifying a logic directly, the logic_index must be specified too.");
            
            // Entries 1 and 2 at the logic index fill the CPU1File and CPU2File slots, in that
            // order.
            var mbd = Logic.GetMbd(LogicIndex, 1);
            var bct = Logic.GetMbd(LogicIndex, 2);
            // The zip's SHA-256 becomes logicBoardHash.
            var hash = Logic.Sha256.ToByteArray();

            nodeOptions.Logic = (mbd, bct, hash);
        }

        return nodeOptions;
    }

    public FlasherNodeOptionsBuilder WithDisplayName(string displayName)
    {
        DisplayName = displayName;
        return this;
    }

    public FlasherNodeOptionsBuilder WithLogic(C3ResultZip logic)
    {
        Logic = logic;
        return this;
    }
}
