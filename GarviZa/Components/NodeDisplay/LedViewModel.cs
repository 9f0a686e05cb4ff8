/*
 * Change-notifying state for a single display LED, with a numbered variant for the sixteen I/O
 * LEDs and a plain variant for the menu LEDs.
 */
using Caliburn.Micro;

namespace GarviZa.Components.NodeDisplay;

public class LedViewModel : PropertyChangedBase
{
    
    private DisplayLedState _state;

    public DisplayLedState State
    {
        get => _state;
        set
        {
            if (_state == value)
            {
                return;
            }

            _state = value;
            NotifyOfPropertyChange();
        }
    }
}

public class NumberedLedViewModel : LedViewModel
{
    public NumberedLedViewModel(int number)
    {
        Number = number;
    }
    
    public int Number { get; }

    /// <summary>
    /// Zero-based position of the LED; for example, LED 1 is at index 0.
    /// </summary>
    public int Index => Number - 1;
}

public class MenuLedViewModel : LedViewModel
{
}
