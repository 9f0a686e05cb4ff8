namespace GarviZa.Modules.Toolbox;

/// <summary>
/// Shared constants for toolbox drag/drop.
/// </summary>
public static class ToolboxDragDrop
{
    /// <summary>
    /// Drag/drop data format key; the drag source and drop target must use the same value.
    /// </summary>
    public const string DataFormat = "GarviZaToolboxItem";
}
