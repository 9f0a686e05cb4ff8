/*
 * Maps a command id to a new, empty answer packet object of the matching type. Each call builds a
 * fresh instance. The ids mix decimal and hex literals: small decimal ids from 0 to 56, 0x666,
 * 4096, a 0x2000 to 0x2409 range of SSP_ answers, and a 0x3001 to 0x300d range. Any id not listed
 * throws instead of yielding an object.
 */
using System;
using ELROLIA.Common.Util;
namespace ELROLIA.Common.Dsg.Generated._main;
public class SSPCynotoAnsFactory : CynotoAnsFactory
{
    /// <summary>
    /// Despite the nullable return type, every case returns a new object and the default throws, so
    /// null never comes back.
    /// </summary>
    public override CynotoPktBase? FromCmd(ushort cmd)
    {
        // Case order has no effect: the switch picks the single label equal to cmd, so the Probe
        // case at 0, placed last, is reached like any other.
        switch (cmd)
        {
            case 32: return new CynotoAnswerBBLUpdateFirmware();
            case 34: return new CynotoAnswerBigBootloaderBootyPrg();
            case 14: return new CynotoAnswerBootyFlash();
            case 20: return new CynotoAnswerCalcCrcMem();
            case 4: return new CynotoAnswerEcho();
            case 7: return new CynotoAnswerEchoExt();
            case 54: return new CynotoAnswerEraseSettings();
            case 56: return new CynotoAnswerGetDsgSignature();
            case 37: return new CynotoAnswerGetFlashHashes();
            case 11: return new CynotoAnswerGetUnitInfo();
            case 22: return new CynotoAnswerJumpToMem();
            // Hex ids here interleave with decimal cases; each must stay unique, since a duplicate
            // case label does not compile.
            case 0x3006: return new CynotoAnswerJalmevoUartGetTime();
            case 0x3009: return new CynotoAnswerJalmevoUartRx();
            case 0x300a: return new CynotoAnswerJalmevoUartTx();
            case 2: return new CynotoAnswerNOK();
            case 0x3004: return new CynotoAnswerPicoControl();
            // 0x666 is 1638 decimal and maps to Probe2, not to the Probe answer at 0.
            case 0x666: return new CynotoAnswerProbe2();
            case 17: return new CynotoAnswerReadMem();
            case 27: return new CynotoAnswerReadMemoryArea();
            case 51: return new CynotoAnswerReadSettings();
            case 48: return new CynotoAnswerReadSettingsBasicInfo();
            case 0x3001: return new CynotoAnswerReadYaml();
            case 8: return new CynotoAnswerReset();
            // The SSP_ CAN answers occupy 0x2400 to 0x2409, apart from the other SSP_ ids at
            // 0x2000 to 0x2205.
            case 0x2409: return new CynotoAnswerSSP_CANRx();
            case 0x2406: return new CynotoAnswerSSP_CANTx();
            case 0x2403: return new CynotoAnswerSSP_CANTxRx();
            case 0x2102: return new CynotoAnswerSSP_CPU2_FastCommStart();
            case 0x2100: return new CynotoAnswerSSP_CPU2_VrefSettings();
            case 0x2400: return new CynotoAnswerSSP_ConfigureCAN();
            case 0x2200: return new CynotoAnswerSSP_ErrorInject();
            case 0x2404: return new CynotoAnswerSSP_GetCANStatus();
            case 0x2024: return new CynotoAnswerSSP_GetFatalErrorInfo();
            case 0x200a: return new CynotoAnswerSSP_GetLogTimingInfo();
            case 0x2026: return new CynotoAnswerSSP_GetLogicInfo();
            case 0x2014: return new CynotoAnswerSSP_GetOnlineModeInfo();
            case 0x2023: return new CynotoAnswerSSP_GetQLogMsgs();
            case 0x2205: return new CynotoAnswerSSP_GetRuntimeParameters();
            case 0x2140: return new CynotoAnswerSSP_ReadWriteAuxSignals();
            case 0x2142: return new CynotoAnswerSSP_SetAuxInputTimeout();
            case 0x2020: return new CynotoAnswerSSP_SetLoggingFilter();
            case 0x2202: return new CynotoAnswerSSP_SetRuntimeParameters();
            case 0x2012: return new CynotoAnswerSSP_SetupBigLoggerMode();
            case 0x2147: return new CynotoAnswerSSP_TVectReadData();
            case 0x2144: return new CynotoAnswerSSP_TVectSetSRC();
            case 0x2006: return new CynotoAnswerSSP_XFlashEraseAllQlogEntries();
            case 0x201a: return new CynotoAnswerSSP_XFlashEraseChip();
            case 0x2018: return new CynotoAnswerSSP_XFlashEraseOldestLogSector();
            case 0x2008: return new CynotoAnswerSSP_XFlashGetInfo();
            case 0x2005: return new CynotoAnswerSSP_XFlashGetQlogEntries();
            case 0x2017: return new CynotoAnswerSSP_XFlashGetSector();
            case 0x2000: return new CynotoAnswerSSP_XFlashGetStatus();
            case 0x2002: return new CynotoAnswerSSP_XFlashStoreQlogEntries();
            case 24: return new CynotoAnswerSetMem();
            case 12: return new CynotoAnswerTestChaskey();
            case 0x300c: return new CynotoAnswerUartStreamRx();
            case 0x300d: return new CynotoAnswerUartStreamRxExt();
            case 18: return new CynotoAnswerWriteMem();
            case 52: return new CynotoAnswerWriteSettings();
            case 0x3002: return new CynotoAnswerWriteYaml();
            // 4096 is 0x1000, the same value as the ID constant of
            // CynotoAnswerold__FlashBootloaderAndRestart.
            case 4096: return new CynotoAnswerold__FlashBootloaderAndRestart();
            case 0: return new CynotoAnswerProbe();

            default:
                // For cmd 0x30ff the message reads "No cmd matched cmd = 0x30ff": nameof yields
                // the literal word cmd, and x4 gives four lowercase hex digits.
                throw new ArgumentException($"No cmd matched {nameof(cmd)} = 0x{cmd:x4}");
        }
    }
}
