using System.IO;
using System.Windows;
using System.Windows.Markup;
using CommandLine;
using Microsoft.Extensions.Logging;
using Protos.GarviZa;
using GarviZa.Data.Serialization;
using GarviZa.Modules.AppState;
using GarviZa.Modules.Diagnostic;
using GarviZa.Modules.ProjectManager;
using ELROLIA.Common.Framework;
using Util;

namespace GarviZa;

/// <summary>
/// Interaction logic for App.xaml
/// </summary>
public sealed partial class App
{
    private readonly ILogger<App> _logger = Logging.GetLogger<App>();

    /// <summary>
    /// Runs before the first logger is taken: parses the command line (unknown options, such as
    /// the updater's --squirrel-*, are left to the startup tasks, which get the raw arguments) and
    /// initialises logging with its --log and --log-misc-radio options.
    /// </summary>
    static App()
    {
        var parsed = new Parser(s => { s.IgnoreUnknownArguments = true; s.HelpWriter = Console.Error; })
            .ParseArguments<SMCommandLineArgs>(Environment.GetCommandLineArgs().Skip(1));
        // --help, --version or a malformed option: the parser has written why.
        if (parsed.Value is null)
            Environment.Exit(1);
        SMCommandLineArgs.Instance = parsed.Value;
        Logging.Initialize(new LoggingOptions
        {
            MinimumLevel = (LogLevel)SMCommandLineArgs.Instance.DefaultLogLevel,
            LogRadioPackets = SMCommandLineArgs.Instance.LogMiscRadio
        });
    }

    public App()
    {
        // Runs in the constructor so the thread culture is set before any window or resource is
        // created; OnStartup then reads this culture for WPF's default language.
        LoadLocale();
        // Hooks Startup, where it shows the main window and runs the startup tasks.
        new Bootstrapper();
    }

    private void LoadLocale()
    {
        string stateFile = Path.Join(Paths.AppDataFolder, "state.bin");
        // With no saved state the thread keeps its installed culture.
        if (!File.Exists(stateFile))
        {
            return;
        }

        // An unreadable or corrupt state file falls back to EnUs instead of stopping startup.
        GarviZaLanguage language;
        try
        {
            var deserializedData = AppState_DTO.Parser.ParseFrom(File.ReadAllBytes(stateFile));
            language = deserializedData.Settings?.General?.Language ?? GarviZaLanguage.English;
        }
        catch (Exception)
        {
            language = GarviZaLanguage.English;
        }

        // English and any unlisted value map to the installed UI culture, the same as SystemDefault,
        // not to a fixed en-US culture.
        var culture = language switch
        {
            GarviZaLanguage.SystemDefault => System.Globalization.CultureInfo.InstalledUICulture,
            GarviZaLanguage.English   => System.Globalization.CultureInfo.InstalledUICulture,
            GarviZaLanguage.EnGb      => System.Globalization.CultureInfo.GetCultureInfo("en-GB"),
            GarviZaLanguage.German    => System.Globalization.CultureInfo.GetCultureInfo("de-DE"),
            GarviZaLanguage.Swedish   => System.Globalization.CultureInfo.GetCultureInfo("sv-SE"),
            GarviZaLanguage.Spanish   => System.Globalization.CultureInfo.GetCultureInfo("es-ES"),
            GarviZaLanguage.Italian   => System.Globalization.CultureInfo.GetCultureInfo("it-IT"),
            _                                   => System.Globalization.CultureInfo.InstalledUICulture,
        };

        System.Threading.Thread.CurrentThread.CurrentUICulture = culture;
        System.Threading.Thread.CurrentThread.CurrentCulture = culture;
    }

    protected override void OnStartup(StartupEventArgs e)
    {
        // WPF elements default to en-US for formatting in bindings; overriding the metadata makes
        // them follow the culture chosen in LoadLocale. This can only be done once per process,
        // and before base.OnStartup raises Startup, where the bootstrapper creates the main window.
        FrameworkElement.LanguageProperty.OverrideMetadata(
            typeof(FrameworkElement),
            new FrameworkPropertyMetadata(
                XmlLanguage.GetLanguage(System.Threading.Thread.CurrentThread.CurrentUICulture.IetfLanguageTag)));

        base.OnStartup(e);
    }

    private void App_OnStartup(object sender, StartupEventArgs e)
    {
    }
}
