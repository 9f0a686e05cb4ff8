// Stand-in for the web API service Smapi (GarviZa/proto/smapi.proto), with the calls the program
// makes: Ping, the activation calls and the file uploads. No activation code is ever accepted.
using Grpc.Core;
using Protos.GarviZaWebApi;

namespace SmapiS3;

internal class SmapiService(string folder) : Smapi.SmapiBase
{
    public override Task<Empty> Ping(Empty request, ServerCallContext context) => Task.FromResult(new Empty());

    public override Task<CheckActivationCodeReply> CheckActivationCode(CheckActivationCodeRequest request, ServerCallContext context) =>
        Task.FromResult(new CheckActivationCodeReply { Result = CheckActivationResult.ErrorInvalidCode });

    public override Task<SendActivationEmailReply> SendActivationEmail(SendActivationEmailRequest request, ServerCallContext context) =>
        Task.FromResult(new SendActivationEmailReply());

    public override async Task<Empty> SaveS3GenericFile(SaveS3GenericFileRequest request, ServerCallContext context)
    {
        await Save(request);
        return new Empty();
    }

    public override async Task<Empty> SaveS3GenericFiles(SaveS3GenericFilesRequest request, ServerCallContext context)
    {
        foreach (var file in request.Files)
        {
            await Save(file);
        }
        return new Empty();
    }

    /// <summary>
    /// Writes the bytes to &lt;folder&gt;/&lt;bucket&gt;/&lt;name&gt;; a bucket or name that leads out of
    /// the folder, or a name that leads out of its bucket, is refused.
    /// </summary>
    private async Task Save(SaveS3GenericFileRequest file)
    {
        var root = Path.GetFullPath(folder) + Path.DirectorySeparatorChar;
        var bucket = Path.GetFullPath(Path.Combine(root, file.BucketName)) + Path.DirectorySeparatorChar;
        var path = Path.GetFullPath(Path.Combine(bucket, file.FileFullName));
        if (!bucket.StartsWith(root, StringComparison.Ordinal) || bucket == root || !path.StartsWith(bucket, StringComparison.Ordinal))
        {
            throw new RpcException(new Status(StatusCode.InvalidArgument, $"Invalid name: {file.BucketName}/{file.FileFullName}"));
        }
        Directory.CreateDirectory(Path.GetDirectoryName(path)!);
        await File.WriteAllBytesAsync(path, file.FileContent.ToByteArray());
    }
}
