using ELROLIA.Common.Dsg.Generated._main;
using ELROLIA.Common.IO.Flashing;
using SerialNumber = Util.SerialNumber;

namespace Core.Tests.ELROLIACommon;

public class FlasherOptionsBuilderTests
{
    private static readonly SerialNumber Serial = SerialNumber.FromActual(1);

    [Fact]
    public void BuiltOptionsHoldTheNodesWithTheirGateways()
    {
        var gateway = new GatewayConfig(new byte[GatewayConfig.SizeBytes], 0);

        var options = new FlasherOptionsBuilder().WithNodes([Serial]).WithGateway(Serial, gateway).WithForceFlashFirmware(true).Build();

        var node = Assert.Single(options.Nodes);
        Assert.Equal(Serial, node.SerialNumber);
        Assert.Same(gateway, Assert.Single(node.Gateways));
        Assert.True(node.ForceFlashFirmware);
    }

    [Fact]
    public void BuiltNodeKeepsItsDisplayName()
    {
        var options = new FlasherOptionsBuilder().WithNode(n => n.WithID(Serial).WithDisplayName("Crane")).Build();

        Assert.Equal("Crane", Assert.Single(options.Nodes).DisplayName);
    }
}
