/*
 * Gives the signal direction of a pin, which IPin exposes as a read-only property.
 */
namespace GarviZa.Data.Logic.Blocks;

public enum IoDirection
{
    Input, Output
}
