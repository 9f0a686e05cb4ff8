using Microsoft.Extensions.Logging;
using GarviZa.Data;
using ELROLIA.Common.Framework;
using ELROLIA.Common.Util;
using SemanticVersion = Util.SemanticVersion;
using System.Runtime.InteropServices;

namespace GarviZa
{
  /// <summary>
  /// Singleton containing update-dependent information about this app.
  /// </summary>
  /// <remarks>
  /// "Dependent" as in dependent upon Squirrel's update logic.
  /// </remarks> 
  public class AppInfo : IAppInfo, Gemini.IApp
  {
    private readonly SemanticVersion _version;
    private readonly String _appDir;

    public SemanticVersion Version
    {
      get => _version ?? throw new InvalidOperationException("[NullGuard] Return value of property 'ELROLIA.Common.Util.SemanticVersion GarviZa.AppInfo::Version()' is null.");
    }

    public ReleaseChannel ReleaseChannel { get; }

    /// <summary>
    /// Whether this program was updated via Squirrel
    /// </summary>
    public Boolean UpdateExeExists => File.Exists(SquirrelUpdateExe);

    public String AppDir => _appDir ?? throw new InvalidOperationException("[NullGuard] Return value of property 'System.String GarviZa.AppInfo::AppDir()' is null.");


    public String? SquirrelUpdateExe { get; }

    public String? ReleaseChannelName { get; }

    /// <summary>
    /// Whether the app was installed via Squirrel.
    /// When building and debugging locally, this is false.
    /// </summary>
    public Boolean IsDeployed => File.Exists(SquirrelUpdateExe);


    public Boolean IsAdvancedSettingsEnabled => IsDebug || ReleaseChannel == ReleaseChannel.Testing || Version.IsDropRelease;

    public event EventHandler? InDebugModeChanged;

    /// <summary>
    /// Set by the hidden Debug menu's key sequence (EnterDebugModeCommand) and never cleared.
    /// </summary>
    public Boolean InDebugMode { get; private set; }

    public String AppInformationalVersion => Version.ToString();

    public SemanticVersion AppVersion => Version;

    public void EnterDebugMode()
    {
      InDebugMode = true;
      InDebugModeChanged?.Invoke(this, EventArgs.Empty);
    }


    public Boolean IsDebug
    {
      get
      {
#if DEBUG
        return true;
#else
        return false;
#endif
      }
    }

    public AppInfo(ILogger<AppInfo>? logger, SMCommandLineArgs? args)
    {
      if (logger is null)
        throw new ArgumentNullException("logger", "[NullGuard] logger is null.");

      if (args is null)
        throw new ArgumentNullException("args", "[NullGuard] args is null.");

      _version = GetAppVersion();
      _appDir = DefaultPaths.GetApplicationLocation();
      Guard.Assert.IsNotNull(AppDir, "AppDir");
      logger.LogInformation("App dir: {dir}", AppDir);

      // Following Squirrel, the update exe is in the parent folder of the executable's folder
      SquirrelUpdateExe = Path.GetFullPath(Path.Combine(AppDir, "..", "Update.exe"));

      if (!File.Exists(SquirrelUpdateExe))
      {
        SquirrelUpdateExe = null;
        logger.LogInformation("Squirrel update exe not found.");
      }
      else
      {
        logger.LogInformation("Squirrel update exe: {exe}", SquirrelUpdateExe);
      }

      // Get release channel
      ReleaseChannelName = args.ReleaseChannel;
      if (args.ReleaseChannel is not null)
      {
        ReleaseChannelName = args.ReleaseChannel;
        logger.LogInformation("cli arg release channel: {channel}", ReleaseChannelName);
      }
      else if (UpdateExeExists)
      {
        var updatePath = Path.GetFullPath(Path.GetDirectoryName(SquirrelUpdateExe) ?? throw new InvalidOperationException());
        updatePath = Path.GetFileName(updatePath);
        ReleaseChannelName = updatePath.Split('-').Last();
        logger.LogInformation("Found release channel from update folder: {channel}", ReleaseChannelName);
      }

      ReleaseChannel = ReleaseChannelName switch
      {
        "testing" => ReleaseChannel.Testing,
        "rc" => ReleaseChannel.PreRelease,
        "production" => ReleaseChannel.Live,
        null => ReleaseChannel.Debug,
        _ => ReleaseChannel.None,
      };

      logger.LogInformation("On release channel: {channel}", ReleaseChannel);
    }

    /// Reads from the .csproj / assemblyInfo.cs via reflection.
    /// Even if we are serving a different version (via Squirrel auto-update)
    /// this library's version should always be consistent unless we are doing
    /// a breaking auto-migration of the app client.
    public static SemanticVersion GetAppVersion()
    {
      return typeof(App).Assembly.GetSemanticVersion() ?? throw new InvalidOperationException("[NullGuard] Return value of method 'ELROLIA.Common.Util.SemanticVersion GarviZa.AppInfo::GetAppVersion()' is null.");
    }
  }
}
