/*
 * Emulation output block with one unnamed input. The input's required signal type is set to Any
 * after creation. AddToHash leaves the hash unchanged.
 */
using AutoMapper.Configuration.Annotations;
using ELROLIA.Common.Firmware.Sl3;
using Util.Serialization.Attributes;

namespace GarviZa.Data.Logic.Blocks;

[AnyMap("1e390c04-9821-4baf-a7ed-e0d9f6cc579c")]
public class EmulOutput : LogicBlockWithoutDisplayName
{
  private readonly InputConnector _input;

  public InputConnector Input => _input ?? throw new InvalidOperationException();

  public EmulOutput()
  {
    _input = AddInput("", 0);
    Input.RequiredLogicSignalType = LogicSignalTypes.Any;
  }

  public override Util.SafeHashCode AddToHash(Util.SafeHashCode hash)
  {
    return hash;
  }
}
