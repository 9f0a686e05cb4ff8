/*
 * Holds a name and a numeric output id on a logic block, notifying listeners through
 * OnPropertyChanged only when a value differs.
 */
namespace GarviZa.Data.Logic.Blocks;

public class MacroOutputBlock : LogicBlock
{
    private string? _name;
    private int _outputId;

    public string? Name
    {
        get => _name;
        set
        {
            // Comparison is ordinal and null-aware: renaming Out to out notifies, but assigning
            // null twice does not.
            if (string.Equals(_name, value, StringComparison.Ordinal))
                return;
            _name = value;
            OnPropertyChanged(nameof(Name));
        }
    }

    public int OutputId
    {
        get => _outputId;
        set
        {
            // Setting the same id again raises no OutputId notification.
            if (_outputId == value)
                return;
            _outputId = value;
            OnPropertyChanged(nameof(OutputId));
        }
    }
}
