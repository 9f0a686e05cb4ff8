/*
 * Asynchronous server client for diagnostic reports, activation emails and checks, a reachability
 * ping, and generic file saves.
 */
using System.Threading.Tasks;
using Protos.GarviZa;
using Protos.GarviZaWebApi;

namespace GarviZa.Services
{
    public interface ISmapiService
    {
        Task SaveDiagnosticReport(AppDiagnosticReport_DTO report);

        Task<SendActivationEmailReply> RequestSendActivationEmail(ActivationInfo_DTO activationInfo);

        Task<CheckActivationCodeReply> CheckActivation(ActivationInfo_DTO activationInfo);

        Task<bool> Ping();

        Task SaveS3GenericFile(SaveS3GenericFileRequest file);
    }
}
