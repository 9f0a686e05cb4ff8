using System.ComponentModel;

namespace GarviZa.Data.Logic.Blocks;

/// <summary>
/// Block whose display name is not offered to the user for editing.
/// </summary>
public abstract class LogicBlockWithoutDisplayName : LogicBlock
{
    [Browsable(false)]
    public override string DisplayName
    {
        get => base.DisplayName;
        set => base.DisplayName = value;
    }
}
