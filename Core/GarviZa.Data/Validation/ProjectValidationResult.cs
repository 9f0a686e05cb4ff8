/*
 * Holds the findings of a validation run and counts them by severity. Only Error findings make the
 * run fail, so warnings and infos alone still count as success.
 */
namespace GarviZa.Data.Validation;

public class ProjectValidationResult
{
    private readonly List<ErrorItem> errors;

    public bool Success => NumErrors == 0;

    public bool Failed => !Success;

    public int NumErrors => Errors.Count((ErrorItem e) => e.Severity == ValidationErrorSeverity.Error);

    public int NumWarnings => Errors.Count((ErrorItem e) => e.Severity == ValidationErrorSeverity.Warning);

    public int NumInfos => Errors.Count((ErrorItem e) => e.Severity == ValidationErrorSeverity.Info);

    public List<ErrorItem> Errors => errors ?? throw new InvalidOperationException("[NullGuard] Return value of property 'System.Collections.Generic.List`1<GarviZa.Data.Validation.ErrorItem> GarviZa.Data.Validation.ProjectValidationResult::Errors()' is null.");

    public ProjectValidationResult(IEnumerable<ErrorItem> errors)
    {
        if (errors == null)
        {
            throw new ArgumentNullException("errors", "[NullGuard] errors is null.");
        }

        // ToList enumerates at once, so lazy rule checks run here and may throw here. The counts
        // are recomputed on every read.
        this.errors = errors.ToList();
    }
}
