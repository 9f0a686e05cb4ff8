/*
 * Concrete OR gate block: it only passes BooleanFunctionType.Or to the shared base, which builds
 * connectors and Sl3 output.
 */
using AutoMapper.Configuration.Annotations;
using GarviZa.Data.Logic;
using ELROLIA.Common.Firmware.Sl3;
using Protos.GarviZa;
using Util.Serialization.Attributes;

namespace GarviZa.Data.Logic.Blocks;

[AnyMap("62292313-1efe-4cfe-af02-288dcbb4adc6")]
public class OR : BooleanFunctionBase
{
  public OR() : base(BooleanFunctionType.Or)
  {
  }
}
