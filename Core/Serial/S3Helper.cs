/*
 * Downloads files from a bucket over HTTP. GetFiles lists keys under a prefix and turns each into
 * a full URL, which Get or SaveToFile can then fetch. All three methods share one static
 * HttpClient whose handler sends the process's default credentials, including to a proxy.
 * BucketUrl must be set before GetFiles runs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Xml;
using System.Net.Http;
using System.Net;
using System.Reflection;
using Serial;
using Util.Logging;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;



namespace Serial {
    public static class S3Helper {


        static readonly ILogger Log = Logging.GetLogger(MethodInfo.GetCurrentMethod()!.DeclaringType);

        private static readonly HttpClientHandler _handler = new HttpClientHandler() { 
            DefaultProxyCredentials = CredentialCache.DefaultCredentials,
            UseDefaultCredentials = true
        };

        private static readonly HttpClient _http = new HttpClient(_handler);

        /// <summary>
        /// Address of the bucket that GetFiles lists; the app sets it from its --defs-bucket-url option.
        /// </summary>
        public static string BucketUrl { get; set; }
        
        public static async Task<IEnumerable<string>> GetFiles(string prefix, CancellationToken ct = default)
		{
			List<string> list = new List<string>();
			string bucketUrl = BucketUrl;
			string listUrl = bucketUrl + "?list-type=2&prefix=" + prefix; 
			// Up to three attempts, one second apart, and only HttpRequestException is retried.
			// XML errors and cancellation propagate to the caller. After three failed attempts an
			// empty list is returned.
			for (var i = 0; i < 3; i++)
			{
				try
				{
					string content = await _http.GetStringAsync(listUrl, ct);
					XmlDocument doc = new XmlDocument();
					doc.LoadXml(content);
					string json = JsonConvert.SerializeXmlNode(doc, Newtonsoft.Json.Formatting.Indented);
					dynamic val = JObject.Parse(json);
					var contents = val.ListBucketResult.Contents;
					// Contents is null when no key matches the prefix, so the result is an empty
					// list.
					if (contents != null)
					{
						// When the listing holds exactly one key, the XML-to-JSON conversion
						// yields a single object rather than an array.
						foreach (var item in contents is JArray ? contents : new JArray(contents))
						{
							// The key is appended directly to bucketUrl, so a bucket URL of base/
							// and key defs/a give base/defs/a.
							list.Add($"{bucketUrl}{item.Key}");
						}
					}
					return list;
				}
				catch (HttpRequestException ex)
				{
					Log.Error("Failed to get defs list.", ex);
					await Task.Delay(1000, ct);
				}
			}
			return list;
		}
        
        public static async Task<byte[]> Get(string url, CancellationToken ct = default)
		{
			try 
			{
				return await _http.GetByteArrayAsync(url, ct);
            }
			catch (HttpRequestException ex)
			{
                Log.Error("Failed to get file from S3.", ex);
                // Unlike the other two methods, this makes a single attempt, and callers must
                // handle a null result.
                return null;
            }		
		}
       

        public static async Task<bool> SaveToFile(string url, string newDefFileName, CancellationToken ct)
		{
			// Three attempts, 100 ms apart. Errors from writing the file are not caught.
			for (var i = 0; i < 3; i++)
			{
				try
				{
					var buff = await _http.GetByteArrayAsync(url, ct);
					await File.WriteAllBytesAsync(newDefFileName, buff, ct);
					return true;
				}
				catch (HttpRequestException ex)
				{
					Log.Error("Failed to get file from S3.", ex);
					await Task.Delay(100, ct);
				}
			}
			return false;
		}
    }
}
