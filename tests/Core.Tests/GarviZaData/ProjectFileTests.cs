using System.IO.Compression;
using ELROLIA.Common.Firmware;
using ELROLIA.Common.Protos.C3;
using GarviZa.Data;
using GarviZa.Data.Exceptions;
using GarviZa.Data.Logic.Blocks;
using GarviZa.Data.Serialization;
using Google.Protobuf;
using Util;

namespace Core.Tests.GarviZaData;

public class ProjectFileTests : IDisposable
{
    private readonly string _dir = Directory.CreateTempSubdirectory("coretests").FullName;
    private readonly IProjectConverter _converter = Services.Get<IProjectConverter>();

    public void Dispose() => Directory.Delete(_dir, true);

    private string Save(Project project)
    {
        var file = new ProjectFile(Path.Combine(_dir, "p.simple")) { ProjectDto = _converter.Convert(project) };
        file.Save();
        return file.Path;
    }

    [Fact]
    public void NewProjectSavedAndOpenedAgain()
    {
        var project = Services.NewProject();
        var graph = project.Graph();
        var estop = graph.Add<EStop>();
        var output = graph.Add<OSSDOutput>();
        var feedback = graph.Add<Feedback>();
        estop.FilterOn = TypedTimeSpan.FromMilliseconds(30);
        var pin = estop.PinCollection.First();
        pin.PinNumber = 3;
        pin.CompareUsingSpecificVoltages = true;
        pin.SpecificVoltageMilliVoltHighSignal = 21000;
        feedback.FeedbackMonitoringTime = TypedTimeSpan.FromMilliseconds(700);
        project.Nodes[0].Settings.ListenerIds.Add(18);
        project.PasswordContainer.EditProjectPassword.Set("secret");
        Assert.Equal(GarviZa.Data.Logic.ConnectError.NoError, graph.Connect(estop.ON, output.ControlInput));
        var page = project.Nodes[0].LogicContainer.Pages.Single();
        page.PageVerificationInfo = new PageVerificationInfo { Hash = page.Hash, UserName = "Tester" };

        var file = new ProjectFile(Save(project));
        var result = _converter.Convert(file.Load());

        Assert.True(result.Success, result.Exception?.ToString());
        Assert.False(file.IsDirty);
        var opened = result.Project;
        var openedEstop = opened.Blocks.OfType<EStop>().Single();
        Assert.Equal(30, openedEstop.FilterOn.RoundedMillis);
        Assert.Equal((3, true, 21000), openedEstop.PinCollection.Select(p => (p.PinNumber, p.CompareUsingSpecificVoltages, p.SpecificVoltageMilliVoltHighSignal)).First());
        Assert.Equal(700, opened.Blocks.OfType<Feedback>().Single().FeedbackMonitoringTime.RoundedMillis);
        Assert.Same(openedEstop, opened.Blocks.OfType<OSSDOutput>().Single().ControlInput.Connection!.From.Block);
        Assert.Equal([18L], opened.Nodes[0].Settings.ListenerIds);
        Assert.True(opened.Nodes[0].LogicContainer.Pages.Single().IsHashVerified);
        Assert.Equal(1, new ProjectFile(file.Path).ReadInfo().NumNodes);
        Assert.True(opened.PasswordContainer.EditProjectPassword.Check("secret"));
        Assert.False(opened.PasswordContainer.EditProjectPassword.Check("Secret"));
        Assert.Equal(file.ProjectDto, _converter.Convert(opened));
    }

    [Fact]
    public void ProjectSavedWithItsCompileResultIsNotDirty()
    {
        var zip = new MemoryStream();
        using (var archive = new ZipArchive(zip, ZipArchiveMode.Create, true))
        using (var entry = archive.CreateEntry("result.pb").Open())
            new C3TopLevelOutput { LogicSha = ByteString.CopyFrom(new byte[32]) }.WriteTo(entry);
        zip.Position = 0;
        var file = new ProjectFile(Path.Combine(_dir, "p.simple")) { ProjectDto = _converter.Convert(Services.NewProject()), CompileResult = new C3ResultZip(zip) };
        file.Save();

        var opened = new ProjectFile(file.Path);
        opened.Load();
        Assert.False(opened.IsDirty);
        opened.CompileResult = opened.CompileResult;
        Assert.False(opened.IsDirty);
    }

    [Fact]
    public void ProjectFileChangedOutsideTheProgramIsRefused()
    {
        var path = Save(Services.NewProject());
        using (var zip = ZipFile.Open(path, ZipArchiveMode.Update))
        {
            using var stream = zip.GetEntry("project")!.Open();
            stream.Seek(0, SeekOrigin.End);
            stream.WriteByte(0);
        }

        var exception = Assert.Throws<LoadProjectException>(() => new ProjectFile(path).Load());
        Assert.True(exception.WasZipButFileCorrupt);
    }
}
