/*
 * Reads from S3-style HTTP endpoints through one shared HttpClient whose handler sends the current
 * Windows user's default credentials to both server and proxy. GetFiles sends a list-type=2
 * listing request with a prefix, converts the XML reply to JSON and turns each listed Key into a
 * full URL. Get returns a file's bytes, and SaveToFile streams one to disk. GetFiles and Get log
 * an HttpRequestException and return null, while SaveToFile lets every exception propagate.
 */
using Microsoft.Extensions.Logging;
using ELROLIA.Common.Framework;
using System.Net.Http;
using System.Xml;

using Newtonsoft.Json;

using Newtonsoft.Json.Linq;

namespace GarviZa.Modules.Startup;

public static class S3Helper
{
    private static readonly ILogger Log = Logging.GetLogger(typeof(S3Helper));

    private static readonly HttpClientHandler _handler = new()
    {
        // Use the user's Windows credentials for NTLM/Negotiate
        DefaultProxyCredentials = System.Net.CredentialCache.DefaultCredentials,

        // Needed for NTLM-style single-request auth
        UseDefaultCredentials = true
    };

    private static readonly HttpClient _http = new(_handler);

    /// <summary>
    ///     Parses files from an s3 XML object return
    /// </summary>
    /// <param name="bucketUrl">Url of s3 bucket (minus file path)</param>
    /// <param name="dir">directory to search in</param>
    /// <returns>List of file urls</returns>
    public static async Task<List<string>?> GetFiles(string bucketUrl, string dir, CancellationToken ct = default)
    {
        var list = new List<string>();
        var url = bucketUrl + "?list-type=2&prefix=" + dir;

        try
        {
            Log.LogInformation("Listing files at: " + url, url);
            var xmlString = await _http.GetStringAsync(url,ct);
            var xml = new XmlDocument();
            xml.LoadXml(xmlString);

            // Json.NET maps one Contents element to an object and repeated ones to an array, which
            // is why the loop below wraps a lone object in a JArray.
            dynamic json = JObject.Parse(JsonConvert.SerializeXmlNode(xml, Newtonsoft.Json.Formatting.Indented));

            // A listing with no matches has no Contents, so the method returns an empty list
            // rather than null.
            if (json.ListBucketResult.Contents != null)
            {
                JToken contents = json.ListBucketResult.Contents;
                foreach (dynamic item in contents as JArray ?? new JArray(contents))
                    list.Add(string.Format("{0}{1}", bucketUrl, item.Key));
            }
        }
        catch (HttpRequestException httpEx)
        {
            Log.LogError(httpEx, "Failed to get defs list.");
            // Null, unlike an empty list, tells callers the request itself failed; XML parse
            // errors are not caught here and propagate.
            return null;
        }

        return list;
    }

    public static async Task<byte[]?> Get(string url, CancellationToken ct = default)
    {
        try
        {
            return await _http.GetByteArrayAsync(url, ct);
        }
        catch (HttpRequestException httpEx)
        {
            Log.LogError(httpEx, "Failed to get file from S3.");
            return null;
        }
    }

    public static async Task SaveToFile(string url, string newFileName, CancellationToken ct = default)
    {
        await using var stream = await _http.GetStreamAsync(url, ct);
        // File.Create overwrites any existing file, and both streams are disposed when the copy
        // finishes or throws.
        await using var fileStream = File.Create(newFileName);
        await stream.CopyToAsync(fileStream, ct);
    }
}
