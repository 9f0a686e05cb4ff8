/*
 * Cynoto device client that reads and writes a YAML definition stored on the device as UTF-8 bytes
 * and sends 16-bit relay masks.
 */
using Microsoft.Extensions.Logging;
using ELROLIA.Common.Dsg.Generated._main;
using ELROLIA.Common.Framework;
using ELROLIA.Common.IO.Drivers;
using ELROLIA.Common.Serialization;

namespace ELROLIA.Common.IO;

public class IDPico : Cynoto
{
    private readonly ILogger<IDPico> _logger = Logging.GetLogger<IDPico>();

    public IDPico(ICynotoDriver driver) : base(driver)
    {
    }

    public bool SwapRelayDirection { get; set; }

    /// <summary>
    /// Only a FormatException during parsing yields null; command errors from CmdAsync propagate.
    /// </summary>
    public async Task<TJDefYaml?> TryGetYamlDef()
    {
        var res = await CmdAsync<CynotoAnswerReadYaml>(new CynotoRequestReadYaml());
        try
        {
            var str = System.Text.Encoding.UTF8.GetString(res.ExtData);
            return YamlHelpers.Deserializer.Deserialize<TJDefYaml>(str);
        }
        catch (FormatException e)
        {
            _logger.LogError(e, "Failed to parse yaml, bad format.");
        }

        return null;
    }

    public Task WriteYamlDef(TJDefYaml def)
    {
        var str = YamlHelpers.Serializer.Serialize(def);
        return CmdAsync(new CynotoAnswerWriteYaml
        {
            ExtData = System.Text.Encoding.UTF8.GetBytes(str)
        }, 3);
    }

    public Task<CynotoAnswerPicoControl> Control(ushort relays)
    {
        // Four swap steps reverse the bit order: bytes first, then nibbles, bit pairs and single
        // bits. Example: 0x0001 becomes 0x8000, and 0x0003 becomes 0xC000.
        if (SwapRelayDirection)
        {
            relays = (ushort)(((relays & 0xFF00) >> 8) | ((relays & 0x00FF) << 8));
            relays = (ushort)(((relays & 0xF0F0) >> 4) | ((relays & 0x0F0F) << 4));
            relays = (ushort)(((relays & 0xCCCC) >> 2) | ((relays & 0x3333) << 2));
            relays = (ushort)(((relays & 0xAAAA) >> 1) | ((relays & 0x5555) << 1));
        }

        var m = new CynotoRequestPicoControl
        {
            Data = { relays = relays }
        };
        return CmdAsync<CynotoAnswerPicoControl>(m);
    }
}
