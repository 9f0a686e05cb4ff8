/*
 * Concrete XNOR gate block: it only passes BooleanFunctionType.Xnor to the shared base, which
 * builds connectors and Sl3 output.
 */
using AutoMapper.Configuration.Annotations;
using GarviZa.Data.Logic;
using ELROLIA.Common.Firmware.Sl3;
using Protos.GarviZa;
using Util.Serialization.Attributes;

namespace GarviZa.Data.Logic.Blocks;

[AnyMap("91fdd5f2-854f-40f0-ad06-48f185b9fc53")]
public class XNOR : BooleanFunctionBase
{
  public XNOR() : base(BooleanFunctionType.Xnor)
  {
  }
}
