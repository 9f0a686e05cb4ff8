using System.IO.Compression;
using ELROLIA.Common.Firmware;
using ELROLIA.Common.Protos.PgDsg;
using GarviZa.Data;
using GarviZa.Data.Logic.Blocks;
using Google.Protobuf;
using Protos.GarviZa;

namespace Core.Tests.GarviZaData;

/// <summary>
/// Compiling to SL3 as ProjectViewModel.CompileSl3Async does it, up to the external C3 compiler: the
/// project's target bin collection, loaded as the bin collection manager loads it, then
/// Project.GenerateSl3.
/// </summary>
public class CompileTests : IDisposable
{
    private readonly string _dir = Directory.CreateTempSubdirectory("coretests").FullName;

    public void Dispose() => Directory.Delete(_dir, true);

    private static Compound Struct(string name, DataType type, params (string Name, DataType Type, int Bits, int Count, string Compound)[] members)
    {
        var compound = new Compound { Name = name, DataTyp = type };
        foreach (var (member, memberType, bits, count, memberCompound) in members)
        {
            var def = new MemberDef { VarName = member, DataTyp = memberType, BitAddr = compound.BitSize, BitUnitSize = bits, Compound = memberCompound };
            if (count > 0) def.Array.Add(count);
            compound.Members.Add(def);
            compound.BitSize += bits * Math.Max(count, 1);
        }
        return compound;
    }

    /// <summary>
    /// A bin collection with the settings blocks the nodes write.
    /// </summary>
    internal static string WriteBinCollection(string dir, string version, int formatVersion = 1)
    {
        var dsg = new DsgOutput { Hash = ByteString.CopyFrom(new byte[20]) };
        dsg.Compounds.Add(Struct("general_t", DataType.Struct, ("channels", DataType.U8, 8, 4, ""), ("warn_low_voltage", DataType.U8, 8, 0, ""),
            ("warn_high_voltage", DataType.U8, 8, 0, ""), ("min_voltage", DataType.U8, 8, 0, ""), ("max_voltage", DataType.U8, 8, 0, ""), ("comm_flags", DataType.U32, 32, 0, ""),
            ("antenna_mode", DataType.U32, 32, 0, ""), ("tx_power_pa", DataType.I32, 32, 0, ""), ("tx_power_no_pa", DataType.I32, 32, 0, ""),
            ("can0_mode", DataType.U32, 32, 0, ""), ("can1_mode", DataType.U32, 32, 0, "")));
        dsg.Compounds.Add(Struct("serial_t", DataType.Struct, ("serial_numbers", DataType.U32, 32, 16, "")));
        dsg.Compounds.Add(Struct("display_t", DataType.Struct, ("crc", DataType.U32, 32, 0, "")));
        dsg.Compounds.Add(Struct("settings_t", DataType.SettingsCollection, ("general", DataType.Struct, 0, 0, "general_t"),
            ("serial_numbers", DataType.Struct, 0, 0, "serial_t"), ("display_connector", DataType.Struct, 0, 0, "display_t")));

        var path = Path.Combine(dir, $"SC001-001v{version}.bincoll");
        using var zip = ZipFile.Open(path, ZipArchiveMode.Create);
        using (var manifest = new StreamWriter(zip.CreateEntry("_manifest.yaml").Open()))
            manifest.Write($"""
                FORMAT_TYPE: BINCOLL
                FORMAT_VERSION: {formatVersion}
                metadata:
                  identity: {"{"}major: 1, minor: 1, typ: SC, ending: bincoll{"}"}
                  version: {"{"}semantic_version: {version}, created_utc: '2024-05-01T10:00:00Z'{"}"}
                files:
                  main.pb:
                    identity: {"{"}major: 3, minor: 1, typ: PB, ending: pb{"}"}
                    platform: ANY
                    typ: PB_DSG
                    version: {"{"}semantic_version: {version}{"}"}
                """);
        using (var main = zip.CreateEntry("main.pb").Open()) dsg.WriteTo(main);
        return path;
    }

    [Fact]
    public void ProjectCompilesToSl3WithTheSettingsOfEachNode()
    {
        var project = Services.NewProject(2);
        project.Settings.TargetVersionOrGitHash = "9.8.7";
        project.Nodes[1].Settings.SerialNumber = 18;
        for (int node = 0; node < 2; node++)
        {
            var graph = project.Graph(node);
            var estop = graph.Add<EStop>();
            var output = graph.Add<OSSDOutput>();
            int pin = 0;
            foreach (var p in estop.PinCollection.Concat<IPin>(output.PinCollection)) p.PinNumber = ++pin;
            graph.Connect(estop.ON, output.ControlInput);
        }

        var context = project.GenerateSl3(BinCollection.LoadIfMatching(WriteBinCollection(_dir, "9.8.7"), project.Settings.TargetVersionOrGitHash)!);

        Assert.NotNull(context.Doc);
        Assert.Empty(context.ErrorItems);
        Assert.Equal([1, 2], context.Doc.Nodes.Select(n => n.NodeGuiNr));
        Assert.Contains(context.Doc.Nodes[1].Logic, line => line.StartsWith("var.estop_3 = sync_inputs(i=io.estop_3_pin_1.source"));
        var settings = context.NodeSettings[0];
        Assert.Equal(project.Settings.RadioChannel1.Channel11Based, settings.General.Block.Read<byte>("channels[0]", settings.General.Span));
        var serials = settings.GetSettingsBlock("serial_numbers");
        Assert.Equal(1u, serials.Block.Read<uint>("serial_numbers[1]", serials.Span));

        // A radio mode the compiler takes no packets for (a new project's default) is reported as a
        // compile error: an ApplicationException, which the shell's exception handler shows.
        project.Settings.RadioMode = ProjectNetworkRadioMode.AutoSwitchOnDataRate;
        Assert.IsAssignableFrom<ApplicationException>(Assert.Throws<SsplogException>(() => project.GenerateSl3(BinCollection.LoadFromZip(Path.Combine(_dir, "SC001-001v9.8.7.bincoll")))));
    }

    [Fact]
    public void ProjectInTheV07SmallRadioModeCompiles()
    {
        var project = Services.NewProject();
        project.Settings.TargetVersionOrGitHash = "9.8.7";
        project.Settings.RadioMode = ProjectNetworkRadioMode.V07Small;

        var context = project.GenerateSl3(BinCollection.LoadFromZip(WriteBinCollection(_dir, "9.8.7")));

        Assert.NotNull(context.Doc);
    }

    [Fact]
    public void NodeWithOnlyCan1InANetworkGetsSimpleCanOnCan1()
    {
        var project = Services.NewProject();
        project.Settings.TargetVersionOrGitHash = "9.8.7";
        var network = new SimpleCANNetworkConfiguration();
        project.CANNetworks.Networks.Add(network);
        project.Nodes[0].CommunicationSettings.Can1NetworkID = network.NetworkGuid;

        var general = project.GenerateSl3(BinCollection.LoadFromZip(WriteBinCollection(_dir, "9.8.7"))).NodeSettings[0].General;

        Assert.Equal(1u, general.Block.Read<uint>("can1_mode", general.Span));
    }

    [Fact]
    public void SequenceResetLineCarriesBothItsTimes()
    {
        var project = Services.NewProject();
        project.Settings.TargetVersionOrGitHash = "9.8.7";
        project.Graph().Add<SequenceReset>().MaxTimeBetween = Util.TypedTimeSpan.FromSeconds(30);

        var doc = project.GenerateSl3(BinCollection.LoadFromZip(WriteBinCollection(_dir, "9.8.7"))).Doc!;

        Assert.Contains(doc.Nodes[0].Logic, line => line.EndsWith("| min_push_time = 20, max_time_between = 30000"));
    }

    [Fact]
    public void CompiledDocumentCarriesTheHashOfItsLogic()
    {
        var bincoll = BinCollection.LoadFromZip(WriteBinCollection(_dir, "9.8.7"));
        var project = Services.NewProject();
        project.Settings.TargetVersionOrGitHash = "9.8.7";
        var doc = project.GenerateSl3(bincoll).Doc!;
        Assert.Equal(doc.UpdateSha1().ToString(), doc.Parameters.HashFromProject);

        var (withLogic, _, _) = ValidationTests.EStopToOutput();
        withLogic.Settings.TargetVersionOrGitHash = "9.8.7";

        Assert.NotEqual(doc.Parameters.HashFromProject, withLogic.GenerateSl3(bincoll).Doc!.Parameters.HashFromProject);
    }

    [Fact]
    public void SettingsStartFromTheDefaultsOfEachArrayElement()
    {
        var dsg = new DsgOutput();
        dsg.Compounds.Add(Struct("point_t", DataType.Struct, ("x", DataType.U8, 8, 0, ""), ("y", DataType.U8, 8, 0, "")));
        var block = Struct("route_t", DataType.Struct, ("points", DataType.Struct, 16, 2, "point_t"));
        block.Members.Single().DefaultValue = "[1, 2, 3, 4]";
        dsg.Compounds.Add(block);
        dsg.Compounds.Add(Struct("settings_t", DataType.SettingsCollection, ("route", DataType.Struct, 0, 0, "route_t")));

        var settings = ELROLIA.Common.IO.Online.DsgSettings.BuildSettingsFromDsg(dsg);

        Assert.Equal([1, 2, 3, 4], settings.GetSettingsBlock("route").Span.ToArray());
    }

    [Fact]
    public void BinCollectionWithABadManifestOrAMissingEntryIsRefused()
    {
        var withoutDefinition = WriteBinCollection(_dir, "9.8.9");
        using (var zip = ZipFile.Open(withoutDefinition, ZipArchiveMode.Update)) zip.GetEntry("main.pb")!.Delete();

        Assert.Contains("main.pb", Assert.Throws<FormatException>(() => BinCollection.LoadFromZip(withoutDefinition)).Message);
        Assert.Throws<FormatException>(() => BinCollection.LoadFromZip(WriteBinCollection(_dir, "9.9.0", formatVersion: 2)));
    }
}
