/*
 * Exposes a block's pin collection and, by default, its pins.
 */
using System.Collections.Generic;
using Protos.GarviZa;

namespace GarviZa.Data.Logic.Blocks;

public interface IHavePins
{
    IPinCollection PinCollection { get; }
    
    public IEnumerable<IPin> Pins => PinCollection.Pins;
}
