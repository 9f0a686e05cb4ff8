/*
 * Holds one link as four plain integers, source block and connector to destination block and
 * connector, and maps both ways to ConnectionTemplate_DTO through the AutoMapper attribute.
 */
using AutoMapper;
using Protos.GarviZa;

namespace GarviZa.Data.Serialization.Logic;

[AutoMap(typeof(ConnectionTemplate_DTO), ReverseMap = true)]
public class ConnectionTemplate
{
    public int SrcBlock { get; set; }
    public int SrcConnector { get; set; }
    public int DstBlock { get; set; }
    public int DstConnector { get; set; }

    public ConnectionTemplate(int srcBlock, int srcConnector, int dstBlock, int dstConnector)
    {
        SrcBlock = srcBlock;
        SrcConnector = srcConnector;
        DstBlock = dstBlock;
        DstConnector = dstConnector;
    }
}
