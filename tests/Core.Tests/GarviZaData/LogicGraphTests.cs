using GarviZa.Data.Logic;
using GarviZa.Data.Logic.Blocks;

namespace Core.Tests.GarviZaData;

public class LogicGraphTests
{
    private readonly LogicGraph _graph = Services.NewProject().Graph();

    [Fact]
    public void ConnectionsThatCannotBeMadeAreRefused()
    {
        var first = _graph.Add<AND>();
        var second = _graph.Add<AND>();
        var gateway = _graph.Add<LoopGateway>();
        var output = _graph.Add<OSSDOutput>();
        _graph.Connect(first.Output, second.GetInput(0));
        _graph.Connect(second.Output, gateway.Input);

        Assert.Equal(ConnectError.Loop, _graph.CanConnect(second.Output, first.GetInput(0)));
        Assert.Equal(ConnectError.IncompatibleSignalTypes, _graph.CanConnect(_graph.Add<U8Input>().EnabledOutputs.Single(), first.GetInput(1)));
        Assert.Equal(ConnectError.InputDisabled, _graph.CanConnect(first.Output, output.FeedbackInput));
        Assert.Equal(ConnectError.NoError, _graph.CanConnect(gateway.Output, first.GetInput(0)));
    }

    [Fact]
    public void UnsafeSignalMakesWhatFollowsUnsafeUntilItIsDisconnected()
    {
        var source = _graph.Add<AssumeUnsafe>();
        var and = _graph.Add<AND>();
        var gateway = _graph.Add<LoopGateway>();
        _graph.Connect(and.Output, gateway.Input);
        _graph.Connect(gateway.Output, and.GetInput(1));
        Assert.True(gateway.Output.IsSafe);

        _graph.Connect(source.Output, and.GetInput(0));
        Assert.False(and.Output.IsSafe);
        Assert.False(gateway.Output.IsSafe);

        _graph.Disconnect(and.GetInput(0).Connection);
        Assert.True(and.Output.IsSafe);
        Assert.True(gateway.Output.IsSafe);
    }

    [Fact]
    public void VerifiedPageStaysVerifiedOnlyWhileItsLogicIsUnchanged()
    {
        var page = Services.NewProject().Nodes[0].LogicContainer.Pages.Single();
        var estop = page.Logic.Add<EStop>();
        var output = page.Logic.Add<OSSDOutput>();
        page.Logic.Connect(estop.ON, output.ControlInput);
        page.PageVerificationInfo = new GarviZa.Data.PageVerificationInfo { Hash = page.Hash };

        estop.X += 100;
        Assert.True(page.IsHashVerified);
        estop.PinCollection.First().PinNumber = 5;
        Assert.False(page.IsHashVerified);
        estop.PinCollection.First().PinNumber = 0;
        Assert.True(page.IsHashVerified);
        page.Logic.Disconnect(output.ControlInput.Connection);
        Assert.False(page.IsHashVerified);
    }
}
