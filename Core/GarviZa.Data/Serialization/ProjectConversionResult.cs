/*
 * Holds the outcome of a project conversion: the project (null on failure), the connections
 * dropped along the way, and any exception. Success depends only on Project being non-null.
 */
using GarviZa.Data.Serialization.Logic;

namespace GarviZa.Data.Serialization;

public class ProjectConversionResult {
    public ProjectConversionResult(Project project, IEnumerable<FailedConnection> failedConnections, Exception exception) {
        Project = project;
        Exception = exception;
        // A null list leaves the empty default from the property initializer in place.
        if (failedConnections != null) {
            FailedConnections = failedConnections.ToList();
        }
    }

    public Project Project { get; }
    public IEnumerable<FailedConnection> FailedConnections { get; } = [];
    public Exception Exception { get; }
    public bool Success => Project != null;
}
