/*
 * Holds the project's CAN networks, mapped to and from their DTO, and finds one by GUID.
 */
using AutoMapper;
using PropertyChanged;
using Protos.GarviZa;
using ELROLIA.Common.Util;

namespace GarviZa.Data;


[AutoMap(typeof(CANNetworksDefinition_DTO), ReverseMap = true)]
[AddINotifyPropertyChangedInterface]
public class CANNetworksDefinition
{
    public List<SimpleCANNetworkConfiguration> Networks { get; set; } = new List<SimpleCANNetworkConfiguration>();

    public SimpleCANNetworkConfiguration? GetNetworkForGuid(Guid networkGuid)
    {
        // The empty GUID means no network, so it returns null without searching; otherwise the
        // first match wins.
        if (Guid.Empty.Equals(networkGuid))
            return null;

        return Networks.FirstOrDefault(n => n.NetworkGuid.Equals(networkGuid));
    }
}
