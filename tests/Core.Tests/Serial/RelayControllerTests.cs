using Serial.TestJig;

namespace Core.Tests.SerialPart;

/// <summary>
/// The relay controller of the test jig, on a serial line.
/// </summary>
public class RelayControllerTests
{
    [Fact]
    public async Task SilentDeviceFailsDisposeInTimeAndThePortIsClosed()
    {
        using var line = new PseudoTerminal();
        var relays = new RelayController(new RelayControllerYamlDef { PortName = line.PortName });

        // Dispose switches the relays off first; the device never answers.
        var closing = Task.Run(relays.Dispose);

        Assert.Same(closing, await Task.WhenAny(closing, Task.Delay(TimeSpan.FromSeconds(10))));
        await Assert.ThrowsAsync<TimeoutException>(() => closing);
        Assert.False(relays.Port.IsOpen);
    }
}
