/*
 * Reads and writes a node's settings and configuration images through the node's RAM buffer, using
 * radio MISC commands. Reads go ReadSettings → ReadBuffer and are checked against a CRC32 from the
 * reply. Writes go FillBuffer, which starts with BufferMemSet, and then a command that tells the
 * node the size and CRC of the staged bytes. FillConfiguration places two CPU images at offsets 0
 * and 16384 (0x4000), the same offsets BeginFlashConfiguration announces. All commands go through
 * CmdUntilReply or CmdAsync, so they share the monitor's packet counter and channel switching, and
 * a timeout clears node.Connected.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Serial.Data;
using Serial.Data.Dsg;
using Serial.Data.Old;
using Serial.Radio;
using Serial.Radio.MonitorCommands;
using Serial.Simplifier;
using Util;
using Util.Shared;
using ProgressMessage = Util.Shared.ProgressMessage;

namespace Serial.V06;

public partial class SimplifierMonitor2
{
    /// <summary>
    /// Requires node.SettingsDefinition. Returns null if the ReadSettings command or the buffer
    /// read times out, and throws if the CRC32 of the read bytes differs from the reply's crc. On
    /// success it also stores the parsed settings in node.Settings, which WriteSettings depends on.
    /// </summary>
    public async Task<SimplifierSettings?> ReadSettings(MonitorNodeState node, CancellationToken ct = default)
    {
        if (node.SettingsDefinition == null)
            throw new ArgumentException("No settings definition.");

        ct.ThrowIfCancellationRequested();
        var r = await CmdUntilReply(node, new MiscCommand(MiscCommandSubType.ReadSettings), 5000, ct);
        if (r == null)
            return default;
        // The reply gives the size of the settings image now in the buffer and its CRC, and the
        // image is then read starting at buffer offset 0.
        var info = new ReadSettingsInfo(r.Data);
        var binManifest = await ReadBuffer(node, 0, info.total_bytes, ct: ct);
        if (binManifest == null)
            return default;
        
        if (CRC.CRC32(binManifest.AsSpan()) != info.crc)
        {
            Log.Fatal($"Got invalid CRC to command {MiscCommandSubType.ReadSettings}");
            throw new MiscReplyInvalidException("Got wrong ReadSettings reply CRC.");
        }

        var settings = new SimplifierSettings(node.SettingsDefinition, binManifest);
        // The assignment both caches the result on the node and returns the same object.
        return node.Settings = settings;
    }
    

    /// <summary>
    /// Writes blocks in order, skipping unchanged ones unless force is set. It returns false at the
    /// first failing block, and blocks written before that stay written on the node.
    /// </summary>
    public async Task<bool> WriteSettings(MonitorNodeState node, bool force = false, CancellationToken ct = default)
    {
        if (node.Settings == null)
            throw new InvalidOperationException("Read settings first.");
        
        ct.ThrowIfCancellationRequested();
        foreach (var settingsBlock in node.Settings.Blocks)
        {
            if (!(settingsBlock.HasChanged || force)) 
                continue;
            var success = await WriteSettingsBlock(node, settingsBlock, ct);
            if (!success)
                return false;
        }

        return true;
    }
    
    
    public async Task<bool> WriteSettingsBlock(MonitorNodeState node, SettingsBlock settingsBlock, CancellationToken ct = default)
    {
        ct.ThrowIfCancellationRequested();
        
        // The block is staged at buffer offset 0 (FillBuffer's default), and WriteSettings then
        // gives the node the staged size and CRC32 so it can check them.
        var manifest = settingsBlock.GetBytes();
        if (!await FillBuffer(node, manifest, ct: ct))
            return false;
            
        var reqData = new WriteSettingsData
        {
            num_settings = 6,
            size = (ushort) manifest.Length,
            crc = CRC.CRC32(manifest)
        };
        var req = new MiscCommand(MiscCommandSubType.WriteSettings, reqData.ToArray());
        var r = await CmdUntilReply(node, req, 5000, ct);
        if (r == null)
            return false;
        // A nonzero first reply byte is raised as an exception. A timeout returns false instead,
        // so callers see refusals and lost replies differently.
        if (r.Data[0] != 0)
            throw new MiscReplyInvalidException("Write settings replied " + r.Data.Hexlify());
        return true;
    }




    /// <summary>
    /// cpu1 is loaded at offset 0 and reports the first two thirds of progress; cpu2 goes at 16384
    /// and reports the rest. It stops early when a fill fails or the node is no longer connected.
    /// </summary>
    public async Task<bool> FillConfiguration(MonitorNodeState node,
        byte[] cpu1,
        byte[] cpu2,
        IProgress<ProgressMessage>? progress = null,
        CancellationToken ct = default)
    {
        ct.ThrowIfCancellationRequested();
        
        var sdp = new SubProgressDivider(progress);
        if (!await FillBuffer(node, cpu1, 0, sdp.Slice(2.0/3), ct))
            return false;
        // CmdUntilReply clears node.Connected on timeout, so the connection is checked between the
        // two fills and again at the end.
        if (!node.Connected)
            return false;
        if (!await FillBuffer(node, cpu2, 16384, sdp.Slice(sdp.Left), ct))
            return false;
        return node.Connected;
    }
    
    
    /// <summary>
    /// Sends CFGBuffers with both images' offsets, lengths and the given CRCs. It makes up to 10
    /// CmdAsync attempts, each with 3 tries, and stops at the first reply. It returns without
    /// reporting whether any reply arrived.
    /// </summary>
    public async Task BeginFlashConfiguration(MonitorNodeState node, uint cpu1Crc, uint cpu2Crc)
    {
        var data = new PrgConfigs
        {
            cpu1_idx = 0,
            cpu1_len = 0x4000,
            cpu1_crc = cpu1Crc,
            cpu2_idx = 0x4000,
            cpu2_len = 0x2000,
            cpu2_crc = cpu2Crc
        };

        MiscReply? reply = null;
        for (var _ = 0; _ < 10; _++)
        {
            reply = await CmdAsync(node, new MiscCommand(MiscCommandSubType.CFGBuffers, data.ToArray()));
            if (reply != null) 
                break;
        }
    }
    

    /// <summary>
    /// Read a buffer in program RAM.
    ///
    /// Available buffers for reading are .. well, it depends on which version of JT
    /// and with the BigBuffers parameter. In general I do not recommend using this but
    /// rather read back the entire firmware.
    ///
    /// See the manual for `flash ramread`
    ///
    /// Unit must be in programming mode before using this command.
    /// </summary>
    public async Task<byte[]?> ReadBuffer(MonitorNodeState node, int startIndex, int length,
        IProgress<ProgressMessage>? progress = null,
        CancellationToken ct = default)
    {
        // endIndex is exclusive, so a read may end exactly at 0x10000. For example, start 0xFFC0
        // with length 64 gives endIndex 0x10000 and is accepted.
        var endIndex = startIndex + length;
        if (endIndex > 0x10000)
            throw new ArgumentException("endIndex > 0x10000", nameof(startIndex));
        
        ct.ThrowIfCancellationRequested();
        // Chunks start at 64 bytes. After the first timed-out chunk, every later chunk is 20
        // bytes, and a second timeout at that size returns null. Each chunk waits up to 5 s in
        // CmdUntilReply.
        var maxLen = 64;
        var data = new byte[length];
        var idx = startIndex;
        while (idx < endIndex)
        {
            var req = new CmdReadBufferData()
            {
                index = (ushort) idx,
                length = (ushort) Math.Min(maxLen, endIndex - idx),
            };
            var r = await CmdUntilReply(node, new MiscCommand(MiscCommandSubType.ReadBuffer, req.ToArray()), 5000, ct);
            if (r == null && maxLen < 64)
                return null;
            if (r == null)
            {
                maxLen = 20;
            }
            else
            {
                // The reply starts with the chunk index (2 bytes) and length (2 bytes), followed
                // by the data. If the header names a different chunk, it is logged and the same
                // chunk is requested again without advancing idx.
                var readIndex = r.Data.GetUInt16(0);
                var readLen = r.Data.GetUInt16(2);
                if (readIndex != req.index || readLen != req.length)
                {
                    Log.Error($"Got wrong read-buffer reply: ({(readIndex, readLen)} != {(idx, req.length)})");
                    continue;
                }
                
                var readData = r.Data.Skip(4).ToArray();
                // The result array is relative to startIndex. For example, with start 0x100 and
                // idx 0x140, the data lands at offset 0x40.
                readData.CopyTo(data, idx - startIndex);
                idx += readLen;
            }
        }
        return data;
    }


    public async Task<bool> FillBuffer(MonitorNodeState node, byte[] data, int startIndex = 0,
        IProgress<ProgressMessage>? progress = null,
        CancellationToken ct = default)
    {
        // The fill byte is whichever of 0x00 and 0xFF occurs more often, with ties going to 0x00.
        // The whole range is preset to it so that chunks made only of it can be skipped. For
        // example, 64 bytes with 40 of 0xFF and 10 of 0x00 use 0xFF.
        var byteToFill = (byte)0x00;
        if (data.Count(b => b == 255) > data.Count(b => b == 0))
            byteToFill = 255;
        await BufferMemSet(node, byteToFill, startIndex, data.Length, ct);

        var maxLen = 64;
        var idx = 0;


        progress?.Report(new ProgressMessage(0));
        
        while (idx < data.Length)
        {
            // idx is relative to data, and only the index sent to the node adds startIndex.
            var toWrite = data.Skip(idx).Take(maxLen).ToArray();
            if (toWrite.All(b => b == byteToFill))
            {
                idx += toWrite.Length;
                continue;
            }

            // Each message is the 4-byte FillBufferByteData header followed by the chunk's bytes.
            var msg = new byte[toWrite.Length + 4];

            var fb = new FillBufferByteData
            {
                index = (ushort) (idx + startIndex),
                length = (ushort) toWrite.Length
            };
            fb.ToArray().CopyTo(msg, 0);
            toWrite.CopyTo(msg, 4);


            MiscReply? reply = null;
            // The default timeout is 5000 ms.
            reply = await CmdUntilReply(node, new MiscCommand(MiscCommandSubType.FillBuffer, msg), ct: ct);

            // This uses the same shrink rule as ReadBuffer: drop to 20 bytes after one timeout,
            // and fail on a second.
            if (reply == null && maxLen < 64)
                return false;
            if (reply == null)
                maxLen = 20; // try with next, smaller step
            else
            {
                idx += toWrite.Length;
                progress?.Report(new ProgressMessage((double) idx / data.Length));
            }
        }
        
        progress?.Report(new ProgressMessage(1));
        return true;
    }


    /// <summary>
    /// Sets a buffer range in pieces of at most 28672 bytes. The length field sent is the piece
    /// size plus 4096, and the same 4096 is subtracted when advancing. For example, length 40000
    /// sends fields 32768 and then 15424, covering 28672 and 11328 bytes. Replies are not
    /// inspected, and the loop stops after any piece once the node is marked disconnected.
    /// </summary>
    public async Task BufferMemSet(MonitorNodeState node, byte b, int startIndex, 
        int length,
        CancellationToken ct = default)
    {
        if (startIndex + length > 0x10000) throw new ArgumentOutOfRangeException("startIndex + length > 0x10000");
        var remainingLength = length;
        while (remainingLength > 0)
        {
            var data = new FillBufferByteData
            {
                index = (ushort) (startIndex + (length - remainingLength)),
                length = (ushort) (Math.Min(remainingLength, 28672) + 4096),
                b = b
                
            };
            await CmdUntilReply(node, 
                new MiscCommand(MiscCommandSubType.FillBuffer, data.ToArray()),
                5000,
                ct);
            remainingLength -= (data.length - 4096);
            if (!node.Connected)
                break;
        }
    }


    /// <summary>
    /// Program the specified buffer into program flash memory. The buffer can only be one
    /// of Config0, Config1 and RadioFirmware. Note that these instructions takes a while to
    /// execute - indeed as long as it takes to erase and program the flash memory sectors
    /// necessary.
    /// First time programming Config0/Config1, the BootCfg::AppCfg field is initialized to
    /// 0x5A, whenever that field changes to something else, the module will reset.
    /// </summary>
    public async Task ProgramBuffer(SerialNumber id, ReqProgramBuffer reqData)
    {
        // Sends ProgramBuffer five times without waiting for a reply, 4 ms apart. RadioTx
        // increments PacketCounter, so decrementing it after each send gives every copy the same
        // counter, as Bombard does.
        for (var i = 0; i < 5; i++)
        {
            var pkt = new MiscCommand(id, MiscCommandSubType.ProgramBuffer, reqData.ToArray());
            await RadioTx(pkt);
            PacketCounter--;
            await Task.Delay(4);
        }
    }
}
