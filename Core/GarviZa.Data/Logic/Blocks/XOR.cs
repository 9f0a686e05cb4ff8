/*
 * Concrete XOR gate block: it only passes BooleanFunctionType.Xor to the shared base, which builds
 * connectors and Sl3 output.
 */
using AutoMapper.Configuration.Annotations;
using GarviZa.Data.Logic;
using ELROLIA.Common.Firmware.Sl3;
using Protos.GarviZa;
using Util.Serialization.Attributes;

namespace GarviZa.Data.Logic.Blocks;

[AnyMap("a5309e70-880d-4811-989b-67a9155dba8f")]
public class XOR : BooleanFunctionBase
{
  public XOR() : base(BooleanFunctionType.Xor)
  {
  }
}
