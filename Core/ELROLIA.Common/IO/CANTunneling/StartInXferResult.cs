/*
 * Values set when an inbound transfer starts; ReadGatewayConfigResult reads the attribute byte.
 */
namespace ELROLIA.Common.IO.CANTunneling;

public class StartInXferResult
{
    public bool CrcInEnd { get; set; }
    public byte FileTypeSpecificAttribute { get; set; }
}
