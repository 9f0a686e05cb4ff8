/*
 * Looks up the target info for a project target and exposes all known targets plus a default one.
 */
using System.Collections.Generic;

namespace GarviZa.Modules.ProjectManager
{
    public interface IProjectTargetManager
    {
        ProjectTargetInfo GetTargetInfo(Protos.GarviZa.ProjectTarget target);

        IEnumerable<ProjectTargetInfo> Targets { get; }

        ProjectTargetInfo Default { get; }

    }
}
