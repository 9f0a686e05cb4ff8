/*
 * Block with one unnamed input and a U8 output named time. It keeps no fields and looks both
 * connectors up by index 0 on each access.
 */
using AutoMapper.Configuration.Annotations;
using ELROLIA.Common.Firmware.Sl3;
using Util.Serialization.Attributes;

namespace GarviZa.Data.Logic.Blocks;

[AnyMap("cfb91f08-a906-4332-8546-602c15b5e60a")]
public class U8Timer : LogicBlock
{
  public OutputConnector Output => GetOutput(0)
    ?? throw new InvalidOperationException();
  public InputConnector Input => GetInput(0)
    ?? throw new InvalidOperationException();

  public U8Timer()
  {
    AddInput("", 0);
    AddOutput("time", 0).SignalType = LogicSignalTypes.U8;
  }
}
