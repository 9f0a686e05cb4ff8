/*
 * Communication channel kinds: none, USB, radio or CAN bus.
 */
namespace GarviZa.Modules.Communication;

public enum CommType
{
    None,
    USB,
    Radio,
    CAN
}
