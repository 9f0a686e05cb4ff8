/*
 * Outcome codes for a connect attempt, where NoError is the default zero value.
 */
namespace GarviZa.Data.Logic;

public enum ConnectError
{
    NoError,
    InputDisabled,
    OutputDisabled,
    Loop,
    IncompatibleSignalTypes,
    ConnectorMissing
}
