/*
 * Concrete AND gate block: it only passes BooleanFunctionType.And to the shared base, which builds
 * connectors and Sl3 output.
 */
using AutoMapper.Configuration.Annotations;
using GarviZa.Data.Logic;
using ELROLIA.Common.Firmware.Sl3;
using Protos.GarviZa;
using Util.Serialization.Attributes;

namespace GarviZa.Data.Logic.Blocks;

[AnyMap("007b3b87-ad5c-4e91-ace8-d876972b06fb")]
public class AND : BooleanFunctionBase
{
  public AND() : base(BooleanFunctionType.And)
  {
  }
}
