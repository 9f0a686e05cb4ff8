// Stand-in for the servers the program calls: the file buckets (`--defs-bucket-url`, `--hwdefs-url`,
// `--downloads-url`) and the web API (`--smapi-url`, gRPC service Smapi of smapi.proto), both kept in one folder.
// Start: dotnet run --project stubs/SmapiS3 -- <folder> <bucket url> <web API url>
using System.Security;
using Microsoft.Extensions.FileProviders;

namespace SmapiS3;

public static class Server
{
    public static Task Main(string[] args) =>
        Create(Directory.CreateDirectory(args[0]).FullName, args[1], args[2]).RunAsync();

    /// <summary>
    /// The bucket over <paramref name="folder"/> at <paramref name="bucketUrl"/> (HTTP/1.1, its first address)
    /// and the web API at <paramref name="smapiUrl"/>. Without TLS, Kestrel cannot offer both HTTP versions on
    /// one address, and the gRPC client sends HTTP/2 at once to an http:// address: so the web API has an
    /// address of its own that speaks HTTP/2 only.
    /// </summary>
    public static WebApplication Create(string folder, string bucketUrl, string smapiUrl)
    {
        var builder = WebApplication.CreateSlimBuilder();
        builder.Configuration["Kestrel:Endpoints:Bucket:Url"] = bucketUrl;
        builder.Configuration["Kestrel:Endpoints:Smapi:Url"] = smapiUrl;
        builder.Configuration["Kestrel:Endpoints:Smapi:Protocols"] = "Http2";
        builder.Services.AddGrpc();
        builder.Services.AddSingleton(new SmapiService(folder));
        var app = builder.Build();
        app.MapGrpcService<SmapiService>();
        app.MapGet("/", (string? prefix) => Results.Content(Listing(folder, prefix ?? ""), "application/xml"));
        app.UseStaticFiles(new StaticFileOptions
        {
            FileProvider = new PhysicalFileProvider(folder),
            ServeUnknownFileTypes = true,
        });
        return app;
    }

    /// <summary>
    /// The S3 list-objects (version 2) answer: every file of the folder whose key starts with the prefix, keys
    /// being the paths below the folder with '/' between their parts, sorted, all on one page.
    /// </summary>
    private static string Listing(string folder, string prefix)
    {
        var keys = Directory.EnumerateFiles(folder, "*", SearchOption.AllDirectories)
            .Select(f => Path.GetRelativePath(folder, f).Replace(Path.DirectorySeparatorChar, '/'))
            .Where(k => k.StartsWith(prefix, StringComparison.Ordinal))
            .Order(StringComparer.Ordinal)
            .ToList();
        var contents = keys.Select(k => $"<Contents><Key>{SecurityElement.Escape(k)}</Key></Contents>");
        return "<?xml version=\"1.0\" encoding=\"UTF-8\"?>"
               + "<ListBucketResult xmlns=\"http://s3.amazonaws.com/doc/2006-03-01/\">"
               + $"<Prefix>{SecurityElement.Escape(prefix)}</Prefix><KeyCount>{keys.Count}</KeyCount><IsTruncated>false</IsTruncated>"
               + string.Concat(contents) + "</ListBucketResult>";
    }
}
