using Gemini.Framework.Tools;

namespace GarviZa.Modules.ProjectOverviewTool
{
    /// <summary>
    /// Tool pane giving an overview of the open project.
    /// </summary>
    public interface IProjectOverviewTool : ITool
    {
    }
}
