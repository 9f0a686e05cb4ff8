using Serial;

namespace Core.Tests.SerialPart;

/// <summary>
/// The definitions listing and download that DefsManager makes, against the bucket stand-in.
/// </summary>
public class S3HelperTests
{
    [Fact]
    public async Task DefinitionsAreListedAndDownloadedWithOneFileAndWithSeveral()
    {
        var dir = Directory.CreateTempSubdirectory().FullName;
        var defs = Directory.CreateDirectory(Path.Combine(dir, "public", "defs")).FullName;
        File.WriteAllBytes(Path.Combine(defs, "aa11"), [1, 2, 3]);
        await using var server = SmapiS3.Server.Create(dir, "http://127.0.0.1:0", "http://127.0.0.1:0");
        await server.StartAsync();
        try
        {
            S3Helper.BucketUrl = server.Urls.First() + "/"; // the bucket's address comes first

            var one = await S3Helper.GetFiles("public/defs");
            Assert.Equal([S3Helper.BucketUrl + "public/defs/aa11"], one);
            var copy = Path.Combine(dir, "copy");
            Assert.True(await S3Helper.SaveToFile(one.Single(), copy, default));
            Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(copy));

            File.WriteAllBytes(Path.Combine(defs, "cc33"), [3]);
            File.WriteAllBytes(Path.Combine(defs, "bb22"), [2]);
            var several = await S3Helper.GetFiles("public/defs");
            Assert.Equal(new[] { "aa11", "bb22", "cc33" }.Select(n => S3Helper.BucketUrl + "public/defs/" + n), several);
        }
        finally
        {
            await server.StopAsync();
            Directory.Delete(dir, true);
        }
    }
}
