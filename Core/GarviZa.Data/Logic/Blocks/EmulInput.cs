/*
 * Emulation input block that only provides one unnamed output. Its AddToHash returns the hash
 * unchanged, so it adds no settings.
 */
using AutoMapper.Configuration.Annotations;
using ELROLIA.Common.Firmware.Sl3;
using Util.Serialization.Attributes;

namespace GarviZa.Data.Logic.Blocks;

[AnyMap("1EB7B30C-660A-4FD9-B74E-93DBD3B65930")]
public class EmulInput : LogicBlock
{
  private readonly OutputConnector _output;

  public OutputConnector Output => _output
    ?? throw new InvalidOperationException();

  public EmulInput()
  {
    _output = AddOutput("", 0);
  }

  public override Util.SafeHashCode AddToHash(Util.SafeHashCode hash)
  {
    return hash;
  }
}
