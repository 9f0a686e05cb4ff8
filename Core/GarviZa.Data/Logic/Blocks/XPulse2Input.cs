/*
 * Exposes one pin, added in the Inputs mode, as five output connectors whose signal names are
 * built from the pin's signal. UpdateOutputSignalNames derives these names from the single pin
 * after the base class runs. GenerateSl3 leaves all code emission to the pins. OnOutputs is empty,
 * so none of the five outputs is listed there.
 */
using Google.Protobuf;
using Protos.GarviZa;
using ELROLIA.Common.Firmware.Sl3;
using Util.Serialization.Attributes;

namespace GarviZa.Data.Logic.Blocks;

[AnyMap("7465c560-9fe2-4367-a50e-49b71f3ace8b", typeof(Protos.GarviZa.XPulse2Input_DTO))]
[VisibleAtReleaseLevel(PreReleaseType.Drop)]
public class XPulse2Input : InputBlock
{
   private readonly OutputConnector _fixed;
   private readonly OutputConnector _pulse0;
   private readonly OutputConnector _pulse1;
   private readonly OutputConnector _pulseInverted;
   private readonly OutputConnector _pulseDetected;

   public override IEnumerable<OutputConnector> OnOutputs => [];

   public OutputConnector Fixed
   {
      get => _fixed ?? throw new InvalidOperationException();
   }

   public OutputConnector Pulse0
   {
      get => _pulse0 ?? throw new InvalidOperationException();
   }

   public OutputConnector Pulse1
   {
      get => _pulse1 ?? throw new InvalidOperationException();
   }

   public OutputConnector PulseInverted
   {
      get => _pulseInverted ?? throw new InvalidOperationException();
   }

   public OutputConnector PulseDetected
   {
      get => _pulseDetected ?? throw new InvalidOperationException();
   }

   public XPulse2Input()
   {
      _fixed = AddOutput("fixed", 0, NoConnectionValidation.Warning);
      _pulse0 = AddOutput("pulse0", 1, NoConnectionValidation.Warning);
      _pulse1 = AddOutput("pulse1", 2, NoConnectionValidation.Warning);
      _pulseInverted = AddOutput("pulse_inv", 3, NoConnectionValidation.Warning);
      _pulseDetected = AddOutput("pulse_detected", 4, NoConnectionValidation.Warning);

      // The only mode added is Inputs with one pin, which UpdateOutputSignalNames below relies on.
      PinCollection.AddMode(PinConfigurationMode.Inputs, new NewXpulseInputPin(this));
   }

   public override void UpdateOutputSignalNames()
   {
      base.UpdateOutputSignalNames();
      // Single throws unless the collection yields exactly one pin. For a pin signal x the outputs
      // become io.x.fixed, io.x.pulse0 and so on, with the connectors pulse_inv and pulse_detected
      // mapped to pulseInverted and pulseDetected.
      var pin = PinCollection.Single();
      Fixed.SignalName           = "io." + pin.SignalName + ".fixed";
      PulseInverted.SignalName   = "io." + pin.SignalName + ".pulseInverted";
      Pulse0.SignalName          = "io." + pin.SignalName + ".pulse0";
      Pulse1.SignalName          = "io." + pin.SignalName + ".pulse1";
      PulseDetected.SignalName   = "io." + pin.SignalName + ".pulseDetected";
   }

   
   public override void GenerateSl3(Sl3Doc doc, Sl3Node node)
   {
      if (doc == null) throw new ArgumentNullException(nameof(doc));
      if (node == null) throw new ArgumentNullException(nameof(node));

      // Each pin emits its own lines, and the block adds nothing itself.
      foreach(var pin in PinCollection)
         pin.GenerateSl3(doc, node);
   }
}
