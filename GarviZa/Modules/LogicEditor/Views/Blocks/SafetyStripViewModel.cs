/*
 * Derives the online state of a safety strip block's single voltage-window pin from its two source
 * signals.
 */
using System;
using System.Linq;
using JetBrains.Annotations;
using Protos.GarviZa;
using GarviZa.Data.Logic.Blocks;
using GarviZa.Modules.OnlineMode;

namespace GarviZa.Modules.LogicEditor.Views.Blocks;

public class SafetyStripViewModel : InputBlockViewModel<SafetyStrip>
{
    public SafetyStripViewModel(SafetyStrip block) : base(block)
    {
        if (block == null)
        {
            throw new ArgumentNullException("block");
        }
    }

    public override void OnOnlineUpdate([NotNull] OnlineNode node)
    {
        if (node == null)
        {
            throw new ArgumentNullException("node");
        }
        base.OnOnlineUpdate(node);
        // Single throws unless the block has exactly one pin, and the cast requires that pin to be
        // a voltage-window pin.
        VoltageWindowInputPin pin = (VoltageWindowInputPin)Pins.Single().Pin;
        bool src0On = node.GetOnlineModeState(pin.SignalNameSrc0).AsBool;
        bool src1On = node.GetOnlineModeState(pin.SignalNameSrc1).AsBool;
        // src0 sets bit 0 and src1 sets bit 1. Both off gives 0 and shows Error, only src0 gives 1
        // and shows On, both on gives 3 and shows Off, and only src1 gives 2, which falls through
        // to Unknown.
        int num = 0;
        if (src0On)
        {
            num |= 1;
        }
        if (src1On)
        {
            num |= 2;
        }
        Pins.Single().State = (num switch
        {
            0 => OnlinePinState.Error, 
            1 => OnlinePinState.On, 
            3 => OnlinePinState.Off, 
            _ => OnlinePinState.Unknown, 
        });
    }
}
