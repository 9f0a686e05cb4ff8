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
            // Ordinal comparison means a change in letter case alone still counts as a change and
            // raises a notification.
            if (string.Equals(_name, value, StringComparison.Ordinal))
                return;
            _name = value;
            NotifyFieldChanged(FieldKind.Name);
        }
    }

    public int InputId
    {
        get => _inputId;
        set
        {
            // Setting the same id again raises no FieldKind.InputId notification.
            if (_inputId == value)
                return;
            _inputId = value;
            NotifyFieldChanged(FieldKind.InputId);
        }
    }
}
