using System.Diagnostics.CodeAnalysis;
using Gemini.Framework.Util;
using JetBrains.Annotations;
using Util;

namespace GarviZa.Modules.ProjectManager;

/// <summary>
///     Exception handle result for project load.
/// </summary>
public class ProjectLoadExceptionHandleResult : ExceptionHandleResult
{
    /// <summary>
    ///     Gets a value indicating whether the project load can try to continue after handling the exception.
    /// </summary>
    [UsedImplicitly]
    public bool CanTryContinue { get; }

    /// <summary>
    ///     Initializes a new instance of the <see cref="ProjectLoadExceptionHandleResult" /> class.
    /// </summary>
    /// <param name="handled">A value indicating whether the exception has been handled.</param>
    /// <param name="canTryContinue">A value indicating whether the project load can try to continue.</param>
    public ProjectLoadExceptionHandleResult(bool handled, bool canTryContinue) : base(handled)
    {
        // Stored as given; the base records whether the exception was handled, this adds whether
        // loading may proceed, so a handled but fatal error passes true and false.
        CanTryContinue = canTryContinue;
    }
}
