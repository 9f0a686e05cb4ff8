/*
 * Concrete NAND gate block: it only passes BooleanFunctionType.Nand to the shared base, which
 * builds connectors and Sl3 output.
 */
using AutoMapper.Configuration.Annotations;
using GarviZa.Data.Logic;
using ELROLIA.Common.Firmware.Sl3;
using Protos.GarviZa;
using Util.Serialization.Attributes;

namespace GarviZa.Data.Logic.Blocks;

[AnyMap("728cd9f3-e81a-4e3e-b0a9-f3cebecd3e76")]
public class NAND : BooleanFunctionBase
{
  public NAND() : base(BooleanFunctionType.Nand)
  {
  }
}
