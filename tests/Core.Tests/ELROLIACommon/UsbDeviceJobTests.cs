using System.Diagnostics.CodeAnalysis;
using System.IO.Compression;
using System.Security.Cryptography;
using Core.Tests.GarviZaData;
using CynotoUnit;
using ELROLIA.Common.Dsg.Generated._main;
using ELROLIA.Common.Firmware;
using ELROLIA.Common.Framework;
using ELROLIA.Common.IO;
using ELROLIA.Common.IO.Flashing;
using ELROLIA.Common.IO.Online;
using ELROLIA.Common.Protos.C3;
using ELROLIA.Common.Protos.MbdFile;
using ELROLIA.Common.Protos.PgDsg;
using ELROLIA.Common.Util;
using Google.Protobuf;
using static Util.ByteArrayExtensions;
using SerialNumber = Util.SerialNumber;
using PartType = ELROLIA.Common.Protos.MbdFile.BinaryPart.Types.BinaryPartType;

namespace Core.Tests.ELROLIACommon;

/// <summary>
/// The USB device jobs through the Core calls their commands make, each with a stand-in unit:
/// Project → Download and Start online, Tools → Read diagnostic and Upgrade.
/// </summary>
public class UsbDeviceJobTests : IDisposable
{
    private readonly string _dir = Directory.CreateTempSubdirectory("coretests").FullName;
    private readonly SimplifierUnit _unit = new(SerialNumber.FromActual(1));

    public void Dispose() => Directory.Delete(_dir, true);

    /// <summary>
    /// An MBD whose parts carry random data and the unit's hash of them.
    /// </summary>
    private static MBD Mbd(int cpu, JTSoftwareID id, params (PartType Type, int Counter, int Length)[] parts)
    {
        var mbd = new MBD { SrcMajorId = id.Major, SrcMinorId = id.Minor, TargetCpuId = cpu };
        foreach (var (type, counter, length) in parts)
        {
            var data = RandomNumberGenerator.GetBytes(length);
            mbd.Parts.Add(new BinaryPart { BinPartType = type, Data = ByteString.CopyFrom(data), DataHash = ByteString.CopyFrom(SHA256.HashData(data)[..8]),
                Nonce = ByteString.CopyFrom(new byte[12]), CtrCounterStart = counter, DataPartitionSize = 256 });
        }
        return mbd;
    }

    private static MbdFile Load(MBD mbd) => new(new MemoryStream(mbd.ToByteArray()));

    /// <summary>
    /// What the C3 compiler leaves for one node: the manifest and the node's logic for each CPU.
    /// </summary>
    private static C3ResultZip LogicZip(MBD cpu1, MBD cpu2)
    {
        var stream = new MemoryStream();
        using (var zip = new ZipArchive(stream, ZipArchiveMode.Create, true))
        {
            void Write(string name, IMessage message)
            {
                using var entry = zip.CreateEntry(name).Open();
                message.WriteTo(entry);
            }
            var result = new C3TopLevelOutput { LogicSha = ByteString.CopyFrom(new byte[32]) };
            result.Nodes.Add(new NodeInfo { NodeIdx = 0, Cpu1 = new CPUInfo { ZipLogicName = "cpu1.mbd" }, Cpu2 = new CPUInfo { ZipLogicName = "cpu2.mbd" } });
            Write("result.pb", result);
            Write("cpu1.mbd", cpu1);
            Write("cpu2.mbd", cpu2);
        }
        stream.Position = 0;
        return new C3ResultZip(stream);
    }

    [Fact]
    public async Task DownloadOverUsbLeavesTheUnitWithItsFirmwareLogicAndSettings()
    {
        var project = Services.NewProject();
        project.Nodes[0].Settings.SerialNumber = _unit.SerialNumber;
        var stranger = new SimplifierUnit(SerialNumber.FromActual(2));
        var bincoll = BinCollection.LoadFromZip(CompileTests.WriteBinCollection(_dir, "9.8.7"));
        var firmware = Load(Mbd(2, _unit.Cpus[2].SoftwareID, (PartType.Bootloader, 1000, 512), (PartType.Firmware00, 1032, 2048)));
        bincoll.Firmwares[firmware.SoftwareID] = firmware;
        var context = project.GenerateSl3(bincoll);
        var logicPart = (PartType)200;
        context.C3ResultZip = LogicZip(Mbd(1, default, (logicPart, 5000, 256)), Mbd(2, default, (logicPart, 6000, 256)));
        context.UpdateSettings();
        var options = context.MakeFlasherOptions();

        var flasher = new USBFlasher(new UnitDeviceFactory(_unit, stranger), new OneBinCollection(bincoll), options);
        var result = await flasher.Flash();

        Assert.True(result.Success);
        Assert.Equal("Done", flasher.Nodes.Single().Status);
        Assert.Equal(firmware.BootloaderPart!.Data, _unit.Cpus[2].Bootloader.Data);
        Assert.Equal(firmware.MainFirmwarePart!.Data, _unit.Cpus[2].Firmware.Data);
        var logic = options.Nodes.Single().Logic!.Value;
        Assert.Equal(logic.CPU1File.Mbd.Parts.Single().Data, _unit.Cpus[1].Logic.Data);
        Assert.Equal(logic.CPU2File.Mbd.Parts.Single().Data, _unit.Cpus[2].Logic.Data);
        foreach (var block in options.Nodes.Single().Settings.Blocks)
            Assert.Equal(block.ToByteArray(), _unit.Settings[block.Index]);
        Assert.All(_unit.Cpus.Values, cpu => Assert.Equal(PROBE_OP_FLAGS.NORMAL_OP, cpu.Mode));
        Assert.Empty(stranger.Settings);
        Assert.All(stranger.Cpus.Values, cpu => Assert.Equal((PROBE_OP_FLAGS.NORMAL_OP, 0, 0), (cpu.Mode, cpu.Firmware.Data.Length, cpu.Logic.Data.Length)));
    }

    [Fact]
    public async Task ReadDiagnosticOverUsbReadsTheUnitAndItsMemoryCard()
    {
        var bincoll = BinCollection.LoadFromZip(CompileTests.WriteBinCollection(_dir, "9.8.7"));
        _unit.DsgSignature = RandomNumberGenerator.GetBytes(16);
        bincoll.DsgProto!.Hash = ByteString.CopyFrom(_unit.DsgSignature);
        _unit.FatalError.error_code = 7;
        _unit.FirmwareMemmap = RandomNumberGenerator.GetBytes(40);
        _unit.Cpus[1].Logic = new(5000, RandomNumberGenerator.GetBytes(32));
        var blocks = DsgSettings.BuildSettingsFromDsg(bincoll.DsgProto).Blocks.Select(b => RandomNumberGenerator.GetBytes(b.Size)).ToList();
        for (int i = 0; i < blocks.Count; i++) _unit.Settings[i] = blocks[i];
        for (int i = 0; i < 20; i++) _unit.Logs.Add(RandomNumberGenerator.GetBytes(16));
        var factory = new UnitDeviceFactory(_unit);

        using var jab = await factory.CynotoSimplifier((await factory.ScanDevices()).Simplifiers.Single().OptimalDeviceName);
        await jab.Probe();
        var info = await jab.GetBootyInfo();
        var dsg = new OneBinCollection(bincoll).GetDsgDefinition(await jab.GetDsgSignature());
        var fatalInfo = await jab.GetFatalErrorInfo();
        var fwMemmapRaw = await jab.ReadFirmwareMemmap(0, 0);
        Assert.Equal(_unit.Cpus[1].Logic.Data, await jab.ReadLogicHeaderRaw(0, 0));
        var settingsData = DsgSettings.BuildSettingsFromDsg(dsg).BackingData.ToArray();
        var settingsInfo = await jab.ReadSettingsInfo();
        for (int i = 0, offset = 0; i < settingsInfo.num_blocks; i++)
        {
            var settingsResponse = await jab.ReadSettingsBlock(i);
            settingsResponse.ExtData!.CopyTo(settingsData, offset);
            offset += settingsResponse.ExtData.Length;
        }
        await jab.EnsureInBigBoot();
        var rawLogs = await jab.TryReadRawMemoryCardLogs(1024, new Progress<ProgressMessage>(), default);
        jab.DstCpu = 1;
        await jab.Reset(CynotoResetType.NormalMode);

        Assert.Equal((_unit.SerialNumber, 8), (info.SerialNumber, info.FirmwareVersion.MajorVersion));
        Assert.Equal(7, fatalInfo.error_code);
        Assert.Equal(_unit.FirmwareMemmap, fwMemmapRaw);
        Assert.Equal(blocks.SelectMany(b => b), settingsData);
        Assert.Equal(_unit.Logs, rawLogs);
        Assert.Equal(PROBE_OP_FLAGS.NORMAL_OP, _unit.Cpus[1].Mode);
    }

    [Fact]
    public async Task OnlineOverUsbReadsTheLogicMemoryMapInTwoHalves()
    {
        _unit.NodeIndex = 1;
        _unit.LogicMemmap = RandomNumberGenerator.GetBytes(301);
        var factory = new UnitDeviceFactory(_unit);

        using var jab = await factory.CynotoSimplifier((await factory.ScanDevices()).Simplifiers.Single().OptimalDeviceName);
        await jab.Probe();
        var onlineModeInfo = (await jab.GetOnlineModeInfo()).Data;
        var bootyInfo = await jab.GetBootyInfo();
        var fatalErrorInfo = await jab.GetFatalErrorInfo();
        var halfSize = (ushort)(301 >> 1);
        byte[] memmap = [.. await jab.ReadLogicMemmap(0, halfSize), .. await jab.ReadLogicMemmap(halfSize, 301 - halfSize)];

        Assert.Equal((1, _unit.SerialNumber, 0), (onlineModeInfo.my_node_index, bootyInfo.SerialNumber, fatalErrorInfo.error_code));
        Assert.Equal(_unit.LogicMemmap, memmap);
    }

    [Fact]
    public async Task UpgradeLeavesAUnitOnV08AsItIs()
    {
        var factory = new UnitDeviceFactory(_unit);
        Assert.NotEmpty((await factory.ScanDevices()).Simplifiers);

        await new USBUpgrader(factory).UpgradeAllViaUSB();

        Assert.All(_unit.Cpus.Values, cpu => Assert.Equal((PROBE_OP_FLAGS.NORMAL_OP, 0, 0), (cpu.Mode, cpu.Bootloader.Data.Length, cpu.Firmware.Data.Length)));
    }

    /// <summary>
    /// The bin collection manager over the one bin collection of a test (the program's manager reads
    /// the user's folders).
    /// </summary>
    private sealed class OneBinCollection(BinCollection bincoll) : IBinCollectionManager
    {
        public BinCollection GetBinCollection(string arg) => bincoll;
        public DsgOutput GetDsgDefinition(string dsgHash) => TryGetDsgDefinition(dsgHash) ?? throw new FileNotFoundException(dsgHash);
        public DsgOutput? TryGetDsgDefinition(string dsgHash) =>
            bincoll.DsgProto!.Hash.Hexlify().Equals(dsgHash, StringComparison.OrdinalIgnoreCase) ? bincoll.DsgProto : null;
        public bool Exists(string name) => name == bincoll.VersionOrGitHash;
        public BinCollection GetLatest() => bincoll;
        public void Load() { }
        public void AddSearchDirectory(string directory) { }
        public IEnumerable<BinCollection> BinCollections => [bincoll];
        public bool TryGetBincollFromFirmwareHashes(BootyInfo cpu1, BootyInfo cpu2, [NotNullWhen(true)] out BinCollection? bc)
        {
            bc = null;
            return false;
        }
    }
}
