/*
 * Immutable snapshot of one online signal: its value, data type and the Stopwatch timestamp of its
 * last update. Helpers derive the signal's age, whether it has timed out and a boolean reading.
 */
namespace GarviZa.Modules.OnlineMode;

using System;
using System.Diagnostics;
using ELROLIA.Common.Protos.C3;

public readonly record struct OnlineSignalStateV2(
    object? Value,
    VariableDef.Types.DataType Type,
    long? UpdatedStopwatchTimestamp
)
{
    public static readonly TimeSpan Timeout = TimeSpan.FromSeconds(30);

    public static OnlineSignalStateV2 DefaultTimedOutSignal => new OnlineSignalStateV2(
        Value: null,
        Type: VariableDef.Types.DataType.Bool,
        UpdatedStopwatchTimestamp: 0
    );

    /// <summary>
    /// Same contents as DefaultTimedOutSignal; a timestamp of 0 makes Age count from the Stopwatch
    /// origin rather than from any update.
    /// </summary>
    public static OnlineSignalStateV2 Unknown => new OnlineSignalStateV2(
        Value: null,
        Type: VariableDef.Types.DataType.Bool,
        UpdatedStopwatchTimestamp: 0
    );

    public TimeSpan? Age => UpdatedStopwatchTimestamp is { } d
        ? Stopwatch.GetElapsedTime(d)
        : null;

    /// <summary>
    /// A null Age compares false, so a signal with no timestamp never reports timed out.
    /// </summary>
    public bool IsTimedOut => Age > OnlineSignalStateV2.Timeout;

    public bool HasValue => this.Value is not null;

    /// <summary>
    /// A missing value or non-Bool type reads false; the cast only runs once both checks pass.
    /// </summary>
    public bool AsBool => HasValue && Type == VariableDef.Types.DataType.Bool && (bool)Value!;
}
