/*
 * Binding source for a logic page's information block: author and company from the current project
 * settings, page and node names, a checksum and verification state. Property changes on the page,
 * its node and the node's project refresh every binding. The page logic's LogicChanged event
 * revalidates the logic through the project validator and recomputes the checksum. Verification
 * flags combine the page hash, its hash-verified flag and that validation result.
 */
using System;
using System.ComponentModel;
using Caliburn.Micro;
using GarviZa.Data.Validation;
using GarviZa.Modules.LogicEditor.ViewModels;
using GarviZa.Modules.ProjectManager;
using GarviZa.Properties;

namespace GarviZa.Modules.PdfPrinter.UserControls;

public class LogicPageInfoViewModel : PropertyChangedBase
{
    private readonly LogicPageViewModel _page;
    private readonly IProjectManager _projectManager;

    private readonly IProjectValidator _validator;
    private string _checksum;

    private bool _logicIsValid;

    public LogicPageInfoViewModel(LogicPageViewModel page)
    {
        _projectManager = IoC.Get<IProjectManager>();
        _validator = IoC.Get<IProjectValidator>();
        _page = page ?? throw new ArgumentNullException(nameof(page));

        // Any property change on the page refreshes every binding of this view model.
        _page.PropertyChanged += (_, _) => Refresh();

        // Node and project subscriptions exist only for pages attached to a node; the checksum
        // subscription below applies to every page.
        if (_page.Node != null)
        {
            _page.Node.PropertyChanged += (_, _) => Refresh();
            _page.Node.Project.PropertyChanged += (_, _) => Refresh();

            // Re-raises the verification-related names; recomputing the checksum is left to the
            // handler attached next.
            _page.Page.Logic.LogicChanged += (sender, args) =>
            {
                NotifyOfPropertyChange("Checksum");
                NotifyOfPropertyChange("Verified");
                NotifyOfPropertyChange("NotVerified");
                NotifyOfPropertyChange("NoNeedToVerify");
            };
        }
        _page.Page.Logic.LogicChanged += LogicOnLogicChanged;

        // Sets the initial validity and checksum before any binding reads them.
        UpdateChecksum();
    }

    public string Author => _projectManager.Project?.Settings.UserName;

    public string Company => _projectManager.Project?.Settings.UserCompany;

    public string PageName => _page.Name;

    /// <summary>
    /// A node named Main with number 3 gives "Main (N03)"; a page without a node gives an empty
    /// string.
    /// </summary>
    public string NodeName => _page.Node != null ? _page.Node.Name + $" (N{_page.Node.NodeNumber:d2})" : "";
    
    public string Checksum
    {
        get => _checksum;
        set
        {
            if (string.Equals(_checksum, value, StringComparison.Ordinal))
            {
                return;
            }
            _checksum = value;
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(Checksum)));
        }
    }

    /// <summary>
    /// A single space when there is no verification record; otherwise the time to the minute on a
    /// 24-hour clock.
    /// </summary>
    public string VerifiedDate =>
        _page.Page.PageVerificationInfo == null
            ? " "
            : _page.Page.PageVerificationInfo.Time.ToString("yyyy-MM-dd HH:mm")
              ?? throw new InvalidOperationException(
                  "[NullGuard] Return value of property 'System.String GarviZa.Modules.PdfPrinter.UserControls.LogicPageInfoViewModel::VerifiedDate()' is null.");

    public string VerifiedBy =>
        _page.Page.PageVerificationInfo == null
            ? " "
            : Resources.By + " " + (_page.Page.PageVerificationInfo.UserName ?? Resources.Unknown)
              ?? throw new InvalidOperationException(
                  "[NullGuard] Return value of property 'System.String GarviZa.Modules.PdfPrinter.UserControls.LogicPageInfoViewModel::VerifiedBy()' is null.");

    /// <summary>
    /// A zero page hash means no verification is needed, and then Verified and NotVerified are both
    /// false.
    /// </summary>
    public bool NoNeedToVerify => _page.Page.Hash == 0;

    /// <summary>
    /// Requires a non-zero hash, a verified hash and logic that passes validation; NotVerified
    /// covers every other non-zero-hash case.
    /// </summary>
    public bool Verified => !NoNeedToVerify && _page.Page.IsHashVerified && LogicIsValid;

    public bool NotVerified => !Verified && !NoNeedToVerify;

    public bool LogicIsValid
    {
        get => _logicIsValid;
        // Also notifies Verified and NotVerified, since both depend on this value.
        private set
        {
            if (_logicIsValid == value)
            {
                return;
            }

            _logicIsValid = value;
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(Verified)));
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(NotVerified)));
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(LogicIsValid)));
        }
    }

    private void LogicOnLogicChanged(object sender, EventArgs e)
    {
        UpdateChecksum();
    }
    
    private void UpdateChecksum()
    {
        var validationResult = _validator.Validate(_page.Page.Logic);
        LogicIsValid = validationResult.Success;
        // On success the logic hash becomes eight uppercase hex digits with a hyphen after the
        // fourth, e.g. 0x1A2B3C4D gives "1A2B-3C4D"; on failure a single space.
        Checksum = validationResult.Success ? _page.Page.Logic.Hash.ToString("X8").Insert(4, "-") : " ";
    }
}
