/*
 * Disposable transport contract. Tx sends a read-only buffer, Rx fills a caller buffer and returns
 * an int, and each can be cancelled through an optional token.
 */
namespace ELROLIA.Common.IO.Drivers;

public interface ICynotoDriver : IDisposable
{
    string DriverSpecificName { get; }
    TimeSpan DriverTimeout { get; }
    Task Tx(ReadOnlyMemory<byte> toTx, CancellationToken ct = default);
    Task<int> Rx(Memory<byte> rxBuffer, CancellationToken ct = default);
    /// <summary>
    /// Paired with ResetCynotoStack; both are cancellable.
    /// </summary>
    Task HandleAfterReset(CancellationToken ct = default);
    Task ResetCynotoStack(CancellationToken ct = default);
}
