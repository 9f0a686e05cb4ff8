namespace GarviZa.Modules.ProjectManager.NodeParts.NodeIos;

/// <summary>
/// Niti vhod, niti izhod.
/// </summary>
public enum TerminalType
{
    /// <summary>
    /// Terminal direction; Nothing means neither input nor output.
    /// </summary>
    Nothing,
    Input,
    Output
}
