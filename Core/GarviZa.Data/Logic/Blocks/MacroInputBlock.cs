/*
 * A logic block carrying a name and a numeric id, each raising a property-change notification only
 * when its value actually changes.
 */
using System;

namespace GarviZa.Data.Logic.Blocks;

public class MacroInputBlock : LogicBlock
{
    private string? _name;
    
    private int _inputId;

    public string? Name
    {
        get => _name;
        set
        {
            // Ordinal comparison means a case-only change notifies, while null to null does not.
            if (string.Equals(_name, value, StringComparison.Ordinal))
                return;
            _name = value;
            OnPropertyChanged(nameof(Name));
        }
    }

    public int InputId
    {
        get => _inputId;
        set
        {
            // Setting the same id again raises no InputId notification.
            if (_inputId == value)
                return;
            _inputId = value;
            OnPropertyChanged(nameof(InputId));
        }
    }
}
