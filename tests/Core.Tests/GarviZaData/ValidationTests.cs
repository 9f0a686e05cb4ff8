using GarviZa.Data;
using GarviZa.Data.Logic;
using GarviZa.Data.Logic.Blocks;
using GarviZa.Data.Validation;
using GarviZa.Data.Validation.Blocks;
using Util;

namespace Core.Tests.GarviZaData;

public class ValidationTests
{
    private readonly IProjectValidator _validator = Services.Get<IProjectValidator>();

    internal static (Project, EStop, OSSDOutput) EStopToOutput()
    {
        var project = Services.NewProject();
        var graph = project.Graph();
        var estop = graph.Add<EStop>();
        var output = graph.Add<OSSDOutput>();
        int pin = 0;
        foreach (var p in estop.PinCollection.Concat<IPin>(output.PinCollection)) p.PinNumber = ++pin;
        graph.Connect(estop.ON, output.ControlInput);
        return (project, estop, output);
    }

    [Fact]
    public void DeletedBlockLeavesAnUnconnectedInputThatIsReported()
    {
        var (project, estop, output) = EStopToOutput();
        Assert.Equal(0, _validator.Validate(project).NumErrors);

        var graph = project.Graph();
        foreach (var connection in estop.Connections.ToList()) graph.Disconnect(connection);
        graph.RemoveBlock(estop);

        var error = Assert.Single(_validator.Validate(project).Errors, e => e.Severity == ValidationErrorSeverity.Error);
        Assert.IsType<ConnectorRequireConnectionValidationRule>(error.Rule);
        Assert.Same(output, error.OffendingObjects.Single());
    }

    [Fact]
    public void OptionalInputMayStayOpenButUnsafeSignalIntoSafeInputMayNot()
    {
        var (project, estop, _) = EStopToOutput();
        var graph = project.Graph();
        graph.Add<AssumeSafe>();
        var first = graph.Add<AssumeUnsafe>();
        graph.Connect(estop.ON, first.Input);
        Assert.Equal(0, _validator.Validate(project).NumErrors);

        var second = graph.Add<AssumeUnsafe>();
        graph.Connect(first.Output, second.Input);

        var error = Assert.Single(_validator.Validate(project).Errors, e => e.Severity == ValidationErrorSeverity.Error);
        Assert.IsType<InputRequireSafenessValidationRule>(error.Rule);
        Assert.Same(second, error.OffendingObjects.Single());
    }

    [Fact]
    public void PropertyLimitsAreReported()
    {
        var (project, _, _) = EStopToOutput();
        project.Graph().Add<Inching>().MaxPulseLength = TypedTimeSpan.FromSeconds(20);
        project.Nodes[0].Settings.NodeName = "";

        Assert.Contains(_validator.Validate(project).Errors, e => e.Rule is LogicBlockPropertyValidationRule);
        Assert.Contains("(1)", Assert.Single(Util.Inspection.Validation.Validate(project.Nodes[0].Settings)));
    }

    [Fact]
    public void SerialEncoderInputsMayStayOpenAndVoltageWindowPinsPass()
    {
        var project = Services.NewProject();
        var graph = project.Graph();
        graph.Add<SerialEncoder>();
        var strip = graph.Add<SafetyStrip>();
        var output = graph.Add<OSSDOutput>();
        int pin = 0;
        foreach (var block in new IHavePins[] { strip, graph.Add<WinInput>(), output })
            foreach (var p in block.Pins) p.PinNumber = ++pin;
        graph.Connect(strip.ON, output.ControlInput);

        Assert.Equal(0, _validator.Validate(project).NumErrors);
    }

    [Fact]
    public void NewSequenceResetNeedsOnlyOneResetInsideAndOneOutside()
    {
        var (project, estop, _) = EStopToOutput();
        var reset = project.Graph().Add<SequenceReset>();
        foreach (var id in new[] { SequenceResetInputs.Input, SequenceResetInputs.ResetInside, SequenceResetInputs.ResetOutside })
            project.Graph().Connect(estop.ON, reset.GetInput((int)id));

        Assert.Equal(0, _validator.Validate(project).NumErrors);
    }
}
