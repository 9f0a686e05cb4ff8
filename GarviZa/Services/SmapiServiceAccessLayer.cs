/*
 * Wraps a gRPC Smapi client to upload generic files and diagnostic or exception reports, request
 * activation emails, check activation codes and ping the server. Each public method first calls
 * CreateChannel, which builds one shared channel from the command-line Smapi URL and reuses it,
 * then makes a fresh client on that channel for the call. File-name checks run before any request
 * is sent and throw ArgumentException. RpcException from the save methods is logged and swallowed,
 * while the activation calls let failures reach the caller. Dispose releases the shared channel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Grpc.Core;
using Grpc.Net.Client;
using Protos;
using Protos.GarviZa;
using Protos.GarviZaWebApi;
using Util.Logging;
using Smapi = Protos.GarviZaWebApi.Smapi;

namespace GarviZa.Services
{
  public class SmapiServiceAccessLayer : ISmapiService, IDisposable
  {
    private static readonly ILogger Log =
      Logging.GetLogger(
        System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

    /// <summary>
    /// Null until the first CreateChannel call; after that it is shared by every later call until
    /// Dispose.
    /// </summary>
    private GrpcChannel? _channel;

    private string ApiGarviZaUrl { get { return SMCommandLineArgs.Instance.SmapiUrl; } }

    private string LocalUrl { get { return "https://localhost:5001"; } }

    /// <summary>
    /// Throws InvalidOperationException if read before CreateChannel has set the channel.
    /// </summary>
    public GrpcChannel Channel { get => _channel ?? throw new InvalidOperationException(); }



    /// <summary>
    /// Only the first call creates the channel; later calls return at once, so every RPC method can
    /// call it first.
    /// </summary>
    private async Task CreateChannel()
    {
      if (_channel != null)
      {
        return;
      }
      _channel = GrpcChannel.ForAddress(ApiGarviZaUrl);
    }

    


    public void Dispose()
    {
      // Null-conditional, so Dispose does nothing when no call ever created a channel.
      _channel?.Dispose();
    }

    public async Task SaveS3GenericFiles(
      IEnumerable<SaveS3GenericFileRequest> files)
    {
      await CreateChannel();
      // ToList enumerates the caller's sequence once; the validation below then walks
      // request.Files.
      SaveS3GenericFilesRequest request =
        new()
        {
          Files = { files.ToList() }
        };

      // One bad name aborts the whole batch with ArgumentException before anything is sent.
      foreach (var r in request.Files)
      {
        if (!IsValidFileName(r.FileFullName))
        {
          throw new ArgumentException("Invalid file name: " + r.FileFullName);
        }
      }
      // Empty input is logged and returns without contacting the server, though the channel has
      // already been created above.
      if (!request.Files.Any())
      {
        Log.Info("No files, skipping.", "SaveS3GenericFiles");
        return;
      }

      var _client = new Smapi.SmapiClient(Channel);
      try
      {
        await _client.SaveS3GenericFilesAsync(request);
      }
      catch (Grpc.Core.RpcException e)
      {
        // The exception is logged, not rethrown, so the caller's await completes normally even
        // when the upload failed.
        Log.Error(e, "SaveS3GenericFiles", 110);
      }
    }

    public async Task SaveS3GenericFile(
      SaveS3GenericFileRequest file)
    {
      await CreateChannel();
      // Validation runs after CreateChannel, so an invalid name still leaves a channel created.
      if (!IsValidFileName(file.FileFullName))
      {
        throw new ArgumentException("Invalid file name: " + file.FileFullName);
      }

      var _client = new Smapi.SmapiClient(Channel);
      try
      {
        await _client.SaveS3GenericFileAsync(file);
      }
      catch (Grpc.Core.RpcException e)
      {
        Log.Error(e,"SaveS3GenericFile", 128);
      }
    }

    public async Task SaveDiagnosticReport(
      AppDiagnosticReport_DTO report)
    {
      await CreateChannel();
      // Unlike the file uploads, the report is sent without any client-side check.
      var _client = new Smapi.SmapiClient(Channel);
      try
      {        
        await _client.SaveDiagnosticReportAsync(
        new SaveDiagnosticReportRequest() { Report = report });
      }
      catch (Grpc.Core.RpcException e)
      {
        Log.Error(e, "SaveDiagnosticReport", 142);
      }
    }

    public async Task SaveExceptionReport(
      SaveS3GenericFileRequest file)
    {
      await CreateChannel();
      if (!IsValidFileName(file.FileFullName))
      {
        throw new ArgumentException("Invalid file name: " + file.FileFullName);
      }
      var _client = new Smapi.SmapiClient(Channel);
      try
      {
        await _client.SaveExceptionReportAsync(file);
      }
      catch (Grpc.Core.RpcException e)
      {
        Log.Error(e, "SaveExceptionReport", 157);
      }
    }

    public async Task<SendActivationEmailReply>
      RequestSendActivationEmail(ActivationInfo_DTO activationInfo)
    {
      await CreateChannel();
      var _client = new Smapi.SmapiClient(Channel);
      // The language code comes from the calling thread's CurrentCulture, e.g. "en" under en-US.
      SendActivationEmailRequest request =
          new()
          {
            UserCompany = activationInfo.Company,
            UserEmail = activationInfo.Email,
            UserName = activationInfo.Name,
            UserGuid = activationInfo.UserGuid,
            UserLocalePreferredLanguageCode =
              System.Globalization.CultureInfo
              .CurrentCulture.TwoLetterISOLanguageName
          };
      // There is no catch here, so RpcException reaches the caller.
      var result = await _client.SendActivationEmailAsync(request);
      return result;
    }

    public async Task<CheckActivationCodeReply> CheckActivation(
      ActivationInfo_DTO activationInfo)
    {
      await CreateChannel();

      var _client = new Smapi.SmapiClient(Channel);
      var request = new CheckActivationCodeRequest()
      {
        Code = activationInfo.ActivationCode,
        Email = activationInfo.Email,
        UserGuid = activationInfo.UserGuid,
        UserAppVersion = AppInfo.GetAppVersion().ToString()
      };
      Log.Debug("Sending CheckActivationCodeRequest for user: "
        + request.UserGuid, "CheckActivation");
      try
      {
        var result = await _client.CheckActivationCodeAsync(request);
        Log.Info("Got activation result: " + result, "CheckActivation");
        return result!;
      }
      catch (Exception e)
      {
        // The exception is written to the console, then rethrown with its original stack trace.
        Console.WriteLine(e);
        throw;
      }
    }

    public async Task<bool> Ping()
    {
      await CreateChannel();

      try
      {
        var _client = new Smapi.SmapiClient(Channel);
        await _client.PingAsync(new Empty());
        return true;
      }
      catch(Exception e)
      {
        // Any exception, not only RpcException, is turned into false, so callers get a
        // reachability flag instead of an error.
        Log.Info("Ping Smapi failed", e, "Ping");
        return false;
      }
    }
    
    /// <summary>
    /// Returns false for null, empty or whitespace-only names and for any name containing a listed
    /// character. For example, "report 1.txt" fails on its space while "report_1.txt" passes.
    /// Forward slash is not listed, so "dir/file.txt" passes, but backslash is listed, so
    /// "dir\file.txt" fails.
    /// </summary>
    private static bool IsValidFileName(string name)
    {
      if (string.IsNullOrWhiteSpace(name))
      {
        return false;
      }
      var invalid = "@%&,=+?;: \\^´`<>{}[]#\"~|".ToCharArray();
      if (name.Any(c => invalid.Contains(c)))
      {
        return false;
      }
      return true;
    }
  }
}
