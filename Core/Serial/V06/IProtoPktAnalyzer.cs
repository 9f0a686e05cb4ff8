/*
 * Declares a per-packet analyzer with shared state, and severity levels ascending from Debug to
 * Fatal.
 */
using Protos;

namespace Serial.V06;

public interface IProtoPktAnalyzer
{
    void Analyze(Protos.TestJigRunner.ProtoNormalOpPacket packet, ProtoPktsAnalyzer state);
}

public enum Severity
{
    Debug,
    Success,
    Info,
    Warn,
    Error,
    Fatal,
}
