/*
 * Defines an input pin whose old-format entry, from GenOldSsplog, holds only its on signal type as
 * a V06 input string and its pin number.
 */
using Google.Protobuf.Collections;
using Protos.GarviZa;
using GarviZa.Data.Project.V06;
using Util;
using Util.c1;
using Util.c2;

namespace GarviZa.Data.Logic.Blocks;

public class WindowInputPin : InputPin
{
    public override SsplogV06_Pin GenOldSsplog()
    {
        SsplogV06_Pin result = new SsplogV06_Pin
        {
            OnSignal = SignalTypeOn.ToV06InputString(),
            PinNumber = PinNumber
        };
        return result;
    }

}
