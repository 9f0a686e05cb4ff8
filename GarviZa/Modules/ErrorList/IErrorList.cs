/*
 * Error list tool whose items can be added or removed one at a time, cleared, or replaced through
 * the RefreshErrorItems overloads.
 */
using Caliburn.Micro;
using Gemini.Framework.Layout;
using Gemini.Framework.Tools;
using GarviZa.Data.Validation;

namespace GarviZa.Modules.ErrorList;

public interface IErrorList : ITool, ILayoutItem
{
    void Add(ErrorViewModel item);
    void Remove(ErrorViewModel item);
    /// <summary>
    /// Returns the validation result it refreshes from; both flags default to true and control
    /// whether success and error dialogs are shown.
    /// </summary>
    Task<ProjectValidationResult> RefreshErrorItems(bool showSuccessDialog = true, bool showErrorDialogs = true);
    Task RefreshErrorItems(ProjectValidationResult errors, bool showSuccessDialog = true, bool showErrorDialogs = true);
    Task RefreshErrorItems(IEnumerable<ErrorItem> errors);
    void ClearErrorItems();
}
