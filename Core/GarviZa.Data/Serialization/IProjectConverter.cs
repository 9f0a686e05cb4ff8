using Protos.GarviZa;

namespace GarviZa.Data.Serialization;

/// <summary>
/// Converts <see cref="Project"/> objects to/from their serialized representations.
/// </summary>
public interface IProjectConverter
{
    /// <summary>
    /// Reads only the file's summary information, so the whole project does not have to be built.
    /// </summary>
    ProjectFileInfo GetInfoFromFile(string fileName);
    Project Load(string fileName);
    ProjectConversionResult Convert(Project_DTO serializableProject);
    Project_DTO Convert(Project project);
    /// <summary>
    /// Returns the DTO rather than a Project, so the result still has to pass through Convert.
    /// </summary>
    Project_DTO LoadFromOldFormat(Stream fileStream);
    Node CreateNodeFromTemplate(NodeTemplate_DTO template);
}
