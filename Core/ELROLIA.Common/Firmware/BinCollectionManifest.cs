/*
 * Deserialises a bincoll's _manifest.yaml with YamlDotNet using snake_case keys, so CreatedUtc
 * comes from created_utc and GitHash from git_hash. It then walks the object tree through the
 * Verify methods. ReadManifest reports any deserialisation or verification error as a
 * FormatException.
 */
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using YamlDotNet.Serialization;
using YamlDotNet.Serialization.NamingConventions;
using SemanticVersion = Util.SemanticVersion;

namespace ELROLIA.Common.Firmware;

public static class RequiredMemberVerifier
{
    /// <summary>
    /// Reflects over public properties and requires each one marked with RequiredMemberAttribute,
    /// which the compiler adds for required members, to be non-null, because the deserialiser can
    /// leave them unset. Value types are never null when boxed, so a missing int such as
    /// FormatVersion arrives as 0 and is caught by later checks instead.
    /// </summary>
    public static void VerifyObjectRequiredFields(object obj)
    {
        var props = obj.GetType().GetProperties();
        foreach (var prop in props) {
            var att = prop.GetCustomAttribute<RequiredMemberAttribute>();
            
            if (att != null && prop.GetValue(obj) == null) {
                throw new InvalidOperationException("Required property " + prop.Name + " was null.");
            }
        }
    }
}

public class BinCollectionManifest
{
    /// <summary>
    /// These two aliases opt out of the snake_case convention, so the keys must appear exactly as
    /// written.
    /// </summary>
    [YamlMember(Alias = "FORMAT_TYPE", ApplyNamingConventions = false)]
    public required string FormatType { get; set; }
    [YamlMember(Alias = "FORMAT_VERSION", ApplyNamingConventions = false)]
    public required int FormatVersion { get; set; }
    public required BinCollectionMetaData Metadata { get; set; }
    public required Dictionary<string, BinCollectionFile> Files { get; init; } = new Dictionary<string, BinCollectionFile>();

    private static readonly IDeserializer ManifestDeserializer = new DeserializerBuilder()
                                                                 .WithNamingConvention(UnderscoredNamingConvention.Instance)
                                                                 .Build();

    /// <summary>
    /// Reads the whole stream as text and disposes it through the StreamReader. Every exception,
    /// including the InvalidOperationException from Verify, is rewrapped as FormatException with
    /// the original as inner exception.
    /// </summary>
    public static BinCollectionManifest ReadManifest(Stream stream) {
        using (var reader = new StreamReader(stream)) {
            var manifestYaml = reader.ReadToEnd();

            try {
                var manifest = ManifestDeserializer.Deserialize<BinCollectionManifest>(manifestYaml);
                manifest.Verify();
                return manifest;
            }
            catch (Exception e) {
                throw new FormatException("Manifest was invalid.", e);
            }
        }
    }

    /// <summary>
    /// Required members are checked first so the later uses of Metadata and Files cannot hit null.
    /// Then come format type BINCOLL and version 1, then the metadata, then each file entry.
    /// </summary>
    private void Verify() {
        RequiredMemberVerifier.VerifyObjectRequiredFields(this);

        if (FormatType != "BINCOLL") {
            throw new InvalidOperationException("Invalid format type: " + FormatType);
        }

        if (FormatVersion != 1) {
            throw new InvalidOperationException($"Unknown format version: {FormatVersion}");
        }

        Metadata.Verify();

        foreach (var value in Files.Values) {
            value.Verify();
        }
    }
}

public class BinCollectionFile
{
    public required BinCollectionIdentity Identity { get; set; }


    public required string Platform { get; set; }


    public required string Typ { get; set; }


    public required BinCollectionVersion Version { get; set; }
    
    [System.Diagnostics.CodeAnalysis.SuppressMessage("ReSharper", "UnusedParameter.Local")]
    public BinCollectionFileType GetFileType() {
        if (string.IsNullOrWhiteSpace(Typ)) return BinCollectionFileType.Undefined;

        if (Enum.TryParse<BinCollectionFileType>(Typ, out var result)) {
            return result;
        }

        return BinCollectionFileType.Unknown;
    }

    public void Verify() {
        RequiredMemberVerifier.VerifyObjectRequiredFields(this);
        Version.Verify();
        Identity.Verify();
    }
}

public class BinCollectionIdentity
{
    public required int Major { get; set; }
    public required int Minor { get; set; }
    
    public required string Typ { get; set; }
    public required string Ending { get; set; }

    public JTSoftwareID SoftwareID => new JTSoftwareID(Major, Minor);

    public void Verify() {
    }
}

public class BinCollectionVersion
{
    public string? CreatedUtc { get; set; }

    public string? GitHash { get; set; }

    public string? OtherVersion { get; set; }
    public string? SemanticVersion { get; set; }

    /// <summary>
    /// Passes when any one form is usable: a parsable semantic version, or a non-blank OtherVersion
    /// or GitHash. An unparsable semantic version string is therefore accepted if a git hash is
    /// present.
    /// </summary>
    public void Verify() {
        if (global::Util.SemanticVersion.TryParse(SemanticVersion, out var sv)) {
            return;
        }

        if (!string.IsNullOrWhiteSpace(OtherVersion)) {
            return;
        }

        if (!string.IsNullOrWhiteSpace(GitHash)) {
            return;
        }

        throw new InvalidOperationException("Invalid version: needs at least SemanticVersion, OtherVersion, or GitHash.");
    }
}

public class BinCollectionMetaData
{
    /// <summary>
    /// Description of other details about this bincoll.
    /// Can e.g. be used to distinguish between multiple bincolls with the same git hash.
    /// </summary>
    public string? Description { get; set; }

    /// <summary>
    /// A descriptive, human-readable name. Example: driverID123E-2025-05-23-1411
    /// </summary>
    public string? DescriptiveName { get; set; }

    public required BinCollectionIdentity Identity { get; set; }

    public required BinCollectionVersion Version { get; set; }

    public void Verify() {
        RequiredMemberVerifier.VerifyObjectRequiredFields(this);
        Identity.Verify();
        Version.Verify();
    }
}
