/*
 * Reset kinds and negative NOK codes. General sits at -100, apart from the run from -1 to -6.
 */
namespace ELROLIA.Common.IO;

public enum CynotoResetType
{
    NoReset,
    Booty,
    BigBootloader,
    NormalMode,
    NormalModeNoAnswer
}

public enum CynotoNOKCommonCodes
{
    BadExtDataChecksum = -1,
    ReqExtDataBadChecksum = -2,
    UnknownCmd = -3,
    InternalError = -4,
    BadLength = -5,
    ExtDatNoBuf = -6,
    General = -100
}
