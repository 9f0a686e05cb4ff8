/*
 * Holds the LED model for one node's display: sixteen numbered LEDs split into odd and even
 * columns, and six menu LEDs. SetLeds decodes a green mask and a red mask per group into per-LED
 * states, where a green bit adds 1 and a red bit adds 2. The odd and even collections feed the
 * view. An internal list holds the same LED objects in number order, so bit i reaches LED i+1.
 * Changing IOStates, IOErrors or SelectedMenu reruns RefreshLeds before raising that property's
 * change notification.
 */
using System;
using System.Collections.Generic;
using Caliburn.Micro;
using Util;

namespace GarviZa.Components.NodeDisplay;

public class NodeDisplayViewModel : PropertyChangedBase
{
    private readonly IObservableCollection<NumberedLedViewModel> _evenLeds =
        new BindableCollection<NumberedLedViewModel>();

    private readonly IObservableCollection<NumberedLedViewModel> _oddLeds =
        new BindableCollection<NumberedLedViewModel>();

    private readonly IObservableCollection<MenuLedViewModel> _menuLeds =
        new BindableCollection<MenuLedViewModel>();

    /// <summary>
    /// Same LED objects as the odd and even collections, interleaved in number order 1, 2, 3 … 16,
    /// so SetLeds can index by bit position.
    /// </summary>
    private readonly List<LedViewModel> _oddAndEven = new();
    private readonly MenuLedViewModel _menu_N;
    private readonly MenuLedViewModel _menu_IO;
    private readonly MenuLedViewModel _menu_U;
    private readonly MenuLedViewModel _menu_M;
    private readonly MenuLedViewModel _menu_Radio;
    private readonly MenuLedViewModel _menu_CAN;
    private ushort _ioStates;
    private ushort _ioErrors;
    private NodeDisplayMenu _selectedIOMenu = NodeDisplayMenu.IO1;

    public NodeDisplayViewModel(int nodeNumber)
    {
        NodeNumber = nodeNumber;

        // Builds the LEDs in pairs: i = 3 gives odd LED 7 and even LED 8. Each goes into its
        // column and, odd first, into _oddAndEven.
        for (int i = 0 ; i < 8 ; i++)
        {
            NumberedLedViewModel odd = new(2 * i + 1);
            NumberedLedViewModel even = new(2 * i + 2);
            EvenLeds.Add(even);
            OddLeds.Add(odd);
            _oddAndEven.Add(odd);
            _oddAndEven.Add(even);
        }

        _menu_N = new MenuLedViewModel { State = DisplayLedState.Off};
        _menu_IO = new MenuLedViewModel { State = DisplayLedState.Off};
        _menu_U = new MenuLedViewModel { State = DisplayLedState.Off};
        _menu_M = new MenuLedViewModel { State = DisplayLedState.Off};
        _menu_Radio = new MenuLedViewModel() { State = DisplayLedState.Off};
        _menu_CAN = new MenuLedViewModel() { State = DisplayLedState.Off};

        // This order fixes the menu bit mapping in SetLeds: bit 0 is Radio, bit 1 CAN, bit 2 N,
        // bit 3 IO, bit 4 M and bit 5 U.
        MenuLeds.AddRange(new MenuLedViewModel[]
        {
            _menu_Radio,
            _menu_CAN,
            _menu_N,
            _menu_IO,
            _menu_M,
            _menu_U,
        });
    }

    public int NodeNumber { get; }

    public IObservableCollection<NumberedLedViewModel> EvenLeds =>
        _evenLeds;

    public IObservableCollection<NumberedLedViewModel> OddLeds =>
        _oddLeds;

    public IObservableCollection<MenuLedViewModel> MenuLeds =>
        _menuLeds;

    public MenuLedViewModel Menu_N => _menu_N;

    public MenuLedViewModel Menu_IO => _menu_IO;

    public MenuLedViewModel Menu_U => _menu_U;

    public MenuLedViewModel Menu_M => _menu_M;

    public MenuLedViewModel Menu_Radio => _menu_Radio;

    public MenuLedViewModel Menu_CAN => _menu_CAN;

    public void RandLeds()
    {
        Random rnd = new Random();
        // Fixed pattern: bit 0 is red only (state 2) and bit 1 is green only (state 1), so the
        // LEDs alternate red and green from LED 1. Only the first menu LED, Radio, is set green.
        SetLeds(
            green: 0xaaaa, 
            red: 0x5555,
            greenMenu: 1, 
            redMenu: 0
        );
    }

    public void SetLeds(ushort green, ushort red, ushort greenMenu, ushort redMenu)
    {
        // Bit i of each mask drives LED number i+1. Example: green=0x0001 and red=0x0001 give
        // state 1|2 = 3 for LED 1 and 0 for every other LED.
        for (int i = 0 ; i < 16 ; i++)
        {
            int state = (green >> i & 1) > 0 ? 1 : 0;
            state |= (red >> i & 1) > 0 ? 2 : 0;
            _oddAndEven[i].State = (DisplayLedState)state;
        }

        // Runs over the six menu LEDs only, so mask bits above bit 5 have no effect.
        for (int i = 0 ; i < MenuLeds.Count ; i++)
        {
            int state = (greenMenu >> i & 1) > 0 ? 1 : 0;
            state |= (redMenu >> i & 1) > 0 ? 2 : 0;
            MenuLeds[i].State = (DisplayLedState)state;
        }
    }

    public ushort IOStates
    {
        get => _ioStates;
        set
        {
            if (_ioStates == value)
            {
                return;
            }

            _ioStates = value;
            OnIOStatesChanged();
            NotifyOfPropertyChange();
        }
    }

    public ushort IOErrors
    {
        get => _ioErrors;
        set
        {
            if (_ioErrors == value)
            {
                return;
            }

            _ioErrors = value;
            OnIOErrorsChanged();
            NotifyOfPropertyChange();
        }
    }

    public NodeDisplayMenu SelectedMenu
    {
        get => _selectedIOMenu;
        set
        {
            if (_selectedIOMenu == value)
            {
                return;
            }

            _selectedIOMenu = value;
            OnSelectedMenuChanged();
            NotifyOfPropertyChange();
        }
    }

    private void OnIOStatesChanged()
    {
        RefreshLeds();
    }

    private void OnIOErrorsChanged()
    {
        RefreshLeds();
    }

    private void OnSelectedMenuChanged()
    {
        RefreshLeds();
    }

    /// <summary>
    /// Matches the selected menu by group. Each listed group leaves the LEDs unchanged, and any
    /// value outside them throws.
    /// </summary>
    private void RefreshLeds()
    {
        switch (SelectedMenu)
        {
            case NodeDisplayMenu.N1:
            case NodeDisplayMenu.N2:
            case NodeDisplayMenu.N3:
                break;
            case NodeDisplayMenu.IO1:
            case NodeDisplayMenu.IO2:
            case NodeDisplayMenu.IO3:
                break;
            case NodeDisplayMenu.U1:
            case NodeDisplayMenu.U2:
            case NodeDisplayMenu.U3:
                break;
            case NodeDisplayMenu.M1:
            case NodeDisplayMenu.M2:
            case NodeDisplayMenu.M3:
                break;
            case NodeDisplayMenu.Radio1:
            case NodeDisplayMenu.Radio2:
            case NodeDisplayMenu.Radio3:
                break;
            case NodeDisplayMenu.CAN1:
            case NodeDisplayMenu.CAN2:
            case NodeDisplayMenu.CAN3:
                break;
            default:
                throw new ArgumentOutOfRangeException();
        }
    }
}
