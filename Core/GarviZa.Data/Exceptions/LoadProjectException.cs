namespace GarviZa.Data.Exceptions;


/// <summary>
/// Raised when a project cannot be loaded; every constructor rejects a null message or inner
/// exception.
/// </summary>
public class LoadProjectException : Exception
{
    /// <summary>
    /// The null check runs only after the chained constructor, which has already thrown for a null
    /// inner.
    /// </summary>
    public LoadProjectException(Exception inner)
        : this("An exception occurred when loading project.", inner)
    {
        if (inner == null) throw new ArgumentNullException(nameof(inner));
    }

    public LoadProjectException(string message) : base(message)
    {
        if (message == null) throw new ArgumentNullException(nameof(message));
    }

    public LoadProjectException(string message, Exception inner) : base(message, inner)
    {
        if (message == null) throw new ArgumentNullException(nameof(message));
        if (inner == null) throw new ArgumentNullException(nameof(inner));
    }
    
    /// <summary>
    /// True if this exception was thrown as a result of the file being opened as a zip,
    /// but it wasn't a valid zip file.
    /// </summary>
    public bool WasZipButFileCorrupt { get;set; }
}
