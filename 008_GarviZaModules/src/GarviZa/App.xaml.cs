using System.IO;
using System.Windows;
using System.Windows.Markup;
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

    public App()
    {
        // Runs in the constructor so the thread culture is set before any window or resource is
        // created; OnStartup then reads this culture for WPF's default language.
        LoadLocale();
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
            language = deserializedData.Settings?.General?.Language ?? GarviZaLanguage.EnUs;
        }
        catch (Exception)
        {
            language = GarviZaLanguage.EnUs;
        }

        // EnUs and any unlisted value map to the installed UI culture, the same as Automatic, not
        // to a fixed en-US culture.
        var culture = language switch
        {
            GarviZaLanguage.Automatic => System.Globalization.CultureInfo.InstalledUICulture,
            GarviZaLanguage.EnUs      => System.Globalization.CultureInfo.InstalledUICulture,
            GarviZaLanguage.EnGb      => System.Globalization.CultureInfo.GetCultureInfo("en-GB"),
            GarviZaLanguage.DeDe      => System.Globalization.CultureInfo.GetCultureInfo("de-DE"),
            GarviZaLanguage.SvSe      => System.Globalization.CultureInfo.GetCultureInfo("sv-SE"),
            GarviZaLanguage.EsEs      => System.Globalization.CultureInfo.GetCultureInfo("es-ES"),
            GarviZaLanguage.ItIt      => System.Globalization.CultureInfo.GetCultureInfo("it-IT"),
            _                                   => System.Globalization.CultureInfo.InstalledUICulture,
        };

        System.Threading.Thread.CurrentThread.CurrentUICulture = culture;
        System.Threading.Thread.CurrentThread.CurrentCulture = culture;
    }

    protected override void OnStartup(StartupEventArgs e)
    {
        base.OnStartup(e);

        // WPF elements default to en-US for formatting in bindings; overriding the metadata makes
        // them follow the culture chosen in LoadLocale. This can only be done once per process.
        FrameworkElement.LanguageProperty.OverrideMetadata(
            typeof(FrameworkElement),
            new FrameworkPropertyMetadata(
                XmlLanguage.GetLanguage(System.Threading.Thread.CurrentThread.CurrentUICulture.IetfLanguageTag)));
    }

    private void App_OnStartup(object sender, StartupEventArgs e)
    {
    }
}
