/*
 * Declares a transport for Cynoto packets: send a request, read an answer (typed or untyped), or
 * do both through CmdAsync. It also offers raw byte sends, reset requests, and settable timeout
 * and destination CPU values.
 */
using Serial.Data.Structs;
using Serial.Data.Dsg;
using CT = System.Threading.CancellationToken;

namespace Serial.Dalsavel;

public interface ICynotoTransport : IDisposable
{
    Task<TAns> CmdAsync<
        TAns>(
        CynotoPktBase req,
        CT ct = default) where TAns : CynotoPktBase;

    TimeSpan CommandTimeout { get; set; }

    int DstCpu { get; set; }

    Task Send(byte[] data, CT ct = default);

    Task SendRequest(CynotoPktBase req, CT ct = default);

    Task<TAns> ReadAnswer<
        TAns>(
        CT ct = default) where TAns : CynotoPktBase;

    Task<CynotoPktBase> ReadAnswer(CT ct = default);

    Task RequestReset(
        RESET_MAGIC_TYPE resetType, CT ct = default);
}
