/*
 * Pin kinds numbered from 1, so default(PinType), which is 0, matches no member.
 */
namespace GarviZa.Data;

public enum PinType
{
    Sio = 1,
    Relay = 2,
}
