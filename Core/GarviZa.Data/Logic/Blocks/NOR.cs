/*
 * Concrete NOR gate block: it only passes BooleanFunctionType.Nor to the shared base, which builds
 * connectors and Sl3 output.
 */
using AutoMapper.Configuration.Annotations;
using GarviZa.Data.Logic;
using ELROLIA.Common.Firmware.Sl3;
using Protos.GarviZa;
using Util.Serialization.Attributes;

namespace GarviZa.Data.Logic.Blocks;

[AnyMap("09dfd247-09ba-453e-9bd1-9c7755807e5a")]
public class NOR : BooleanFunctionBase
{
  public NOR() : base(BooleanFunctionType.Nor)
  {
  }
}
