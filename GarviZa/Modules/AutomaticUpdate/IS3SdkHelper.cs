using Amazon.S3.Model;

namespace GarviZa.Modules.AutomaticUpdate;

/// <summary>
/// Helper class for interacting with the AWS S3 bucket that stores application binaries.
/// </summary>
public interface IS3SdkHelper
{
    /// <summary>
    /// Compare local bincolls with the ones on the server and download missing ones.
    /// </summary>
    Task SyncBincolls();

    /// <summary>
    /// Gets a list of S3 objects from the specified bucket and folder within that bucket.
    /// </summary>
    Task<List<S3Object>> GetS3Objects(string bucketName, string objectPrefixFilter = "", CancellationToken ct = default);
}
