using System.IO.Ports;
using Microsoft.Extensions.Logging;
using ELROLIA.Common.Dsg.Generated.V06;
using ELROLIA.Common.Framework;
using static Util.ByteArrayExtensions;
using SerialPacket = Serial.V06.SerialPacket;

namespace ELROLIA.Common.IO.Old;

/// <summary>
/// A V06 simplifier on an already open serial port: the JT serial protocol plus the programming
/// commands of Serial.V06.SimplifierPort2 (enter programming mode, low-level production data read,
/// programming through the 64 KiB RAM buffer).
/// </summary>
public class SimplifierV06 : JTSerialPort
{
    private const ushort CmdReadMemory = 0x200;
    private const ushort CmdFillBuffer = 0x8004;
    private const ushort CmdPrgBuffer = 0x8005;
    private const int RamBufferSize = 65536;
    private const int FillBufferMaxData = 1024;
    private readonly ILogger<SimplifierV06> _logger = Logging.GetLogger<SimplifierV06>();

    /// <summary>
    /// Replies are awaited for 1 s, as on Serial.V06.PortSalut.
    /// </summary>
    public SimplifierV06(SerialPort port) : base(port, false) => ReadTimeout = TimeSpan.FromSeconds(1);

    public async Task<ProdDataType2> ReadProdDataLowLevel() =>
        new((await CmdAsync(new SerialPacket(CmdReadMemory, new CmdReadMem { cpu = 1, addr = 0x08000044, len = 128 }.ToArray()))).Data);

    /// <summary>
    /// Up to five tries; reply 1 restarts the unit and tries again, 0 and 2 mean it is in
    /// programming mode. The port is reopened after every reply, as the unit may restart its link.
    /// </summary>
    public async Task EnterProgrammingMode()
    {
        var oldReadTimeout = ReadTimeout;
        ReadTimeout = TimeSpan.FromMilliseconds(2000);
        for (int t = 1; t <= 5; t++)
        {
            try
            {
                var reply = await CmdAsync(new SerialPacket(CmdEnterPrgMode, [1]), tries: 1);
                await Reopen();
                if (reply.Data.Length != 1)
                {
                    _logger.LogError("Enter programming mode returned len != 1!");
                    continue;
                }

                _logger.LogDebug("EnterProgrammingMode replied {state} on try {t}", reply.Data[0], t);
                switch (reply.Data[0])
                {
                    case 0x01:
                        await ResetAsync();
                        break;
                    case 0x00:
                    case 0x02:
                        ReadTimeout = oldReadTimeout;
                        return;
                    default:
                        throw new IOException($"Got wrong reply to enter prg mode: {reply.Data[0]}");
                }
            }
            catch (Exception e) when (e is IOException or TimeoutException or JTNOKException)
            {
                _logger.LogError(e, "Enter programming mode failed on try {t}.", t);
            }
        }

        ReadTimeout = oldReadTimeout;
        throw new IOException("Failed to put device in configuration mode.");
    }

    public Task UpgradeCPU1(byte[] firmware) => UpgradeFirmware(1, firmware);

    public Task UpgradeCPU2(byte[] firmware) => UpgradeFirmware(2, firmware);

    /// <summary>
    /// The image goes through the RAM buffer in 64 KiB slices programmed as FIRMWARE_SLICE_1..4. The
    /// tree does not show the slice order; the last slice goes first so that slice 1 (FIRMWARE), whose
    /// programming restarts CPU1, comes last.
    /// </summary>
    private async Task UpgradeFirmware(int cpu, byte[] firmware)
    {
        for (int slice = (firmware.Length - 1) / RamBufferSize; slice >= 0; slice--)
        {
            var data = firmware.Skip(slice * RamBufferSize).Take(RamBufferSize).ToArray();
            // Each fill carries its 16-bit buffer offset before at most 1 KiB of data.
            for (int i = 0; i < data.Length; i += FillBufferMaxData)
                await CmdAsync(new SerialPacket(CmdFillBuffer, [.. BitConverter.GetBytes((ushort)i), .. data.Skip(i).Take(FillBufferMaxData)]));
            await ProgramBuffer(cpu, (CMD_PRG_TYPE)(slice + 1), (uint)data.Length);
        }
    }

    /// <summary>
    /// Programming may take seconds, so replies are awaited for 8 s. CPU1 firmware restarts the unit
    /// into the new image, which no longer speaks this protocol, so the port is then released for
    /// the scan that finds the unit again.
    /// </summary>
    private async Task ProgramBuffer(int cpu, CMD_PRG_TYPE type, uint size)
    {
        var prevTimeout = ReadTimeout;
        ReadTimeout = TimeSpan.FromSeconds(8);
        bool willRestart = cpu == 1 && type == CMD_PRG_TYPE.FIRMWARE;
        // A single try otherwise, so a slow reply does not send the program command again.
        var reply = await CmdAsync(new SerialPacket(CmdPrgBuffer, new CmdPrgBufferData { cpu = (byte)cpu, prg_type = type, size = size }.ToArray()), tries: willRestart ? 3 : 1);
        _logger.LogDebug("prg CPU{cpu} {type} reply: {reply}", cpu, type, reply.Data.Hexlify());
        ReadTimeout = prevTimeout;
        if (willRestart)
            Dispose();
    }
}
