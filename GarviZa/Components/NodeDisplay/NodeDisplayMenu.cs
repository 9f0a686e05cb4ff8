/*
 * Eighteen menu entries, in six named groups numbered one to three.
 */
namespace GarviZa.Components.NodeDisplay;

public enum NodeDisplayMenu
{
    N1, N2, N3,
    IO1, IO2, IO3,
    U1, U2, U3,
    M1, M2, M3,
    Radio1, Radio2, Radio3,
    CAN1, CAN2, CAN3
}
