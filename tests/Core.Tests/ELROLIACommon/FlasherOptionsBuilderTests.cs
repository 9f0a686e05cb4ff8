using System.Reflection;
using ELROLIA.Common.Dsg.Generated._main;
using ELROLIA.Common.IO.Flashing;
using SerialNumber = Util.SerialNumber;

namespace Core.Tests.ELROLIACommon;

public class FlasherOptionsBuilderTests
{
    private static readonly SerialNumber Serial = SerialNumber.FromActual(1);

    // Build is private: the project hands the builder on and builds it there.
    private static FlasherOptions Build(FlasherOptionsBuilder builder) =>
        (FlasherOptions)typeof(FlasherOptionsBuilder).GetMethod("Build", BindingFlags.NonPublic | BindingFlags.Instance)!.Invoke(builder, null)!;

    [Fact]
    public void BuiltOptionsHoldTheNodesWithTheirGateways()
    {
        var gateway = new GatewayConfig(new byte[GatewayConfig.SizeBytes], 0);

        var options = Build(new FlasherOptionsBuilder().WithNodes([Serial]).WithGateway(Serial, gateway).WithForceFlashFirmware(true));

        var node = Assert.Single(options.Nodes);
        Assert.Equal(Serial, node.SerialNumber);
        Assert.Same(gateway, Assert.Single(node.Gateways));
        Assert.True(node.ForceFlashFirmware);
    }

    [Fact]
    public void BuiltNodeKeepsItsDisplayName()
    {
        var options = Build(new FlasherOptionsBuilder().WithNode(n => n.WithID(Serial).WithDisplayName("Crane")));

        Assert.Equal("Crane", Assert.Single(options.Nodes).DisplayName);
    }
}
