/*
 * Holds the options the CommandLine parser binds from the process arguments. The static
 * constructor of App stores the parsed object in Instance before logging starts, and the
 * bootstrapper registers it and reads its URLs. The Instance getter throws
 * InvalidOperationException until it is set, and the setter rejects null.
 */
using CommandLine;
using ELROLIA.Common.Framework.CLI;

namespace GarviZa;

/// <summary>
/// Contains all the command line arguments
/// </summary>
public class SMCommandLineArgs
{
    /// <summary>
    /// App casts this value to Microsoft.Extensions.Logging.LogLevel by number, so the CLILogLevel
    /// values must stay aligned with LogLevel.
    /// </summary>
    [Option("log", Default = CLILogLevel.Information, Required = false, HelpText = $"Set log level of whole application.")]
    public CLILogLevel DefaultLogLevel { get; set; }

    [Option("log-misc-radio", Default = false, Required = false, HelpText =
        $"Set log level of raw radio communication. Prints raw RX/TX radio packets with timestamp+RSSI+channel.")]
    public bool LogMiscRadio { get; set; }

    [Option("dbgOut", Required = false)]
    public string? CompileDataDirectory { get; set; }

    [Option("c3", Required = false)]
    public string? C3Override { get; set; }
    
    [Option("dbg-release-channel-override", Required = false)]
    public string? ReleaseChannel { get; set; }

    /// <summary>
    /// The parser leaves an empty list when the option is not given.
    /// </summary>
    [Option("firmware", Required = false)]
    public IList<string> FirmwareOverrideFiles { get; set; } = null; 
    

    // The servers the app calls by itself; a run that must not reach them points these elsewhere.

    [Option("smapi-url", Default = "https://api.service.example", Required = false)]
    public string SmapiUrl { get; set; }

    [Option("release-channels-url", Default = "https://releasechannels.example", Required = false)]
    public string ReleaseChannelsUrl { get; set; }

    [Option("downloads-url", Default = "https://downloads.example/public", Required = false)]
    public string DownloadsUrl { get; set; }

    [Option("hwdefs-url", Default = "https://defs-storage.example/public/hwdefs.yaml", Required = false)]
    public string HwDefsUrl { get; set; }

    /// <summary>
    /// At registration the bootstrapper copies this value into Serial.S3Helper.BucketUrl.
    /// </summary>
    [Option("defs-bucket-url", Default = "https://defs-bucket.example/", Required = false)]
    public string DefsBucketUrl { get; set; }

    private static SMCommandLineArgs _instance;

    public static SMCommandLineArgs Instance
    {
        get => _instance ?? throw new InvalidOperationException();
        // Rejecting null keeps the getter's check meaningful: once set, Instance can never go back
        // to throwing.
        set => _instance = value ?? throw new ArgumentNullException(nameof(value));
    }
}
