namespace ELROLIA.Common.IO.Old;

/// <summary>
/// Fits PC time against dongle time by least squares over a ring buffer of at most numSamplesMax
/// samples.
/// </summary>
public class DongleSyncInfo(int numSamplesMax)
{
    private readonly SyncInfoSample[] samples = new SyncInfoSample[numSamplesMax];

    private double _slope = 0;
    private long _intercept = 0;
    private int _numSamples = 0;
    private int _index = 0;

    /// <summary>
    /// Sums are kept relative to a pivot sample to keep the squares small enough for long
    /// arithmetic.
    /// </summary>
    private long _pivotX = 0;
    private long _pivotY = 0;
    private long _sumX = 0;
    private long _sumY = 0;
    private long _sumXX = 0;
    private long _sumXY = 0;

    public double Slope => _slope;

    public long Intercept => _intercept;

    public int NumSamplesMax { get; } = numSamplesMax;

    public long OldestPCMicros => _pivotY;

    public void Reset()
    {
        _pivotX = 0;
        _pivotY = 0;
        _sumX = 0;
        _sumY = 0;
        _sumXX = 0;
        _sumXY = 0;
        _numSamples = 0;
        _index = 0;
    }

    public bool Update(long dongleMicros, long pcMicros)
    {
        return Update(new SyncInfoSample(dongleMicros, pcMicros));
    }

    // Clear out the old value.
    // Support if numSamples == numSamplesMax but it support to not remove the next index.
    public bool Update(SyncInfoSample ts)
    {
        if (_numSamples == NumSamplesMax)
        {
            // When the buffer is full, the oldest kept sample becomes the new pivot, and the sums
            // are shifted to that origin with the sample being dropped left out.
            var index_to_remove_plus_one = (_index + 1) % NumSamplesMax;

            var x_removed = samples[index_to_remove_plus_one].DongleTimeMicros - _pivotX;
            var y_removed = samples[index_to_remove_plus_one].PerformanceCounterMicros - _pivotY;
            long n_1 = _numSamples - 1;

            _sumXX = _sumXX - 2 * x_removed * _sumX + n_1 * x_removed * x_removed;
            _sumXY = _sumXY - x_removed * _sumY - y_removed * _sumX + n_1 * x_removed * y_removed;
            _sumX = _sumX - n_1 * x_removed;
            _sumY = _sumY - n_1 * y_removed;

            _pivotX = samples[index_to_remove_plus_one].DongleTimeMicros;
            _pivotY = samples[index_to_remove_plus_one].PerformanceCounterMicros;
        }

        // Add new entry to the offset.
        samples[_index] = ts;

        if (_numSamples < NumSamplesMax)
        {
            if (_numSamples == 0)
            {
                _pivotX = ts.DongleTimeMicros;
                _pivotY = ts.PerformanceCounterMicros;
            }

            _numSamples++;
        }

        _index = (_index + 1) % NumSamplesMax;

        var x = ts.DongleTimeMicros - _pivotX;
        var y = ts.PerformanceCounterMicros - _pivotY;

        _sumX += x;
        _sumY += y;
        _sumXX += x * x;
        _sumXY += x * y;

        // With fewer than 2 samples there is no line. The fit also divides by zero if all dongle
        // times are equal.
        if (_numSamples < 2)
        {
            return false;
        }

        // Calculate the newest slope and intercept with the current offset.
        double n = _numSamples;
        double sumX = _sumX;
        double sumY = _sumY;
        double sumXX = _sumXX;
        double sumXY = _sumXY;

        // Linear regression slope
        _slope = ((n * sumXY) - (sumX * sumY)) / ((n * sumXX) - (sumX * sumX));

        // Linear regression intercept in offset domain
        var interceptInOffsetDomain = (sumY - (_slope * sumX)) / n;

        // Convert intercept back to the real domain
        _intercept = (long)(interceptInOffsetDomain + _pivotY - (_slope * _pivotX));

        // Returns true only once the buffer is full.
        return _numSamples >= NumSamplesMax;
    }

    /// <summary>
    /// Converts a dongle microsecond timestamp to the most recent correlated PC microsecond timestamp 
    /// using the currently calculated linear regression parameters.
    /// </summary>
    /// <param name="dongleMicros">Unspecified dongle timestamp in microseconds.</param>
    /// <returns>Correlated PC timestamp in microseconds.</returns>
    public long GetPCMicrosFromDongleMicros(long dongleMicros)
    {
        // Y = mX + C
        return _intercept + (long)(_slope * dongleMicros);
    }
}

public readonly struct SyncInfoSample
{
    public long DongleTimeMicros { get; }
    public long PerformanceCounterMicros { get; }

    public SyncInfoSample(long dongleTimeMicros, long performanceCounterMicros)
    {
        DongleTimeMicros = dongleTimeMicros;
        PerformanceCounterMicros = performanceCounterMicros;
    }
}
