using Gemini.Framework.Dialogs;
using GarviZa.Properties;
using SemanticVersion = Util.SemanticVersion;

namespace GarviZa.Modules.AutomaticUpdate;

/// <summary>
/// Offers the newer version found on the release channel: OK installs it (the caller reads
/// ClickedButton.IsAccept), Cancel keeps the running one.
/// </summary>
public class UpdateAvailableDialog : DialogBase
{
    public SemanticVersion Version { get; }

    public UpdateAvailableDialog(SemanticVersion version)
    {
        Version = version ?? throw new ArgumentNullException(nameof(version));
        DisplayName = Resources.UpdateAvailable;

        BottomButtons.Add(new OkButton());
        BottomButtons.Add(new CancelButton());
    }
}
