/*
 * Splits one progress reporter's range of 0 to 1 into consecutive SubProgress slices, each
 * starting where the previous one ended.
 */
using System;

using Microsoft.Extensions.Logging;

using static ELROLIA.Common.Framework;

namespace Util;

public class SubProgressDivider
{
    private static readonly ILogger Log = Logging.GetLogger(System.Reflection.MethodBase.GetCurrentMethod()!.DeclaringType!);

    private readonly IProgress<ELROLIA.Common.Util.ProgressMessage> _progress;

    public double Offset { get; private set; }

    public double Remaining
    {
        get => 1.0 - Offset;
    }

    public SubProgressDivider(IProgress<ELROLIA.Common.Util.ProgressMessage> progress)
    {
        ArgumentNullException.ThrowIfNull(progress);
        _progress = progress;
    }

    public SubProgress Slice(double size)
    {
        if (size > Remaining)
        {
            // A request larger than what is left is clamped and logged: Slice(0.3) then Slice(0.8)
            // yields 0 to 0.3 and then 0.3 to 1.0.
            size = Remaining;
            Log.LogError("Tried to take more than was left in progress!");
        }

        SubProgress ret = new SubProgress(_progress, Offset, Offset + size);
        Offset += size;

        return ret!;
    }
}
