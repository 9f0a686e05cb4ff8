namespace ELROLIA.Common.IO.Online.Simulation;

/// <summary>
/// Mode of which the Io settings simulates the input voltage
/// </summary>
public enum PinAdcSimulationMode
{
    /// <summary>
    /// Read active pins - If not the pin will return 0x0F
    /// </summary>
    Automatic = 0,
    
    /// <summary>
    /// Converts the Mv Noise into a target pin raw adc. Good for simulation of normal ADC scenarios
    /// </summary>
    CalculateFromVoltage = 1,
    
    /// <summary>
    /// Converts the Mv Noise into a target pin raw adc, but includes symmetrical noise. 
    /// </summary>
    CalculateFromVoltageWithNoise = 33,
    
    /// <summary>
    /// Sets the io.input_settings string to the value of io.fake_adc directly (used to simulate faults)
    /// </summary>
    Manual = 99
}
