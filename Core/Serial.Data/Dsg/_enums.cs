using System;

namespace Serial.Data.Dsg
{


/*
 *  -- public --
 */
[Flags]
public enum BBL_UF_FLAGS : byte
{
   None = 0x0,
   BBL_UF_NONE = None,
   MERGE_PRODUCTION_DATA = 0x1, // flash configuration before
   NO_BOOTLOADER = 0x2, // Skip flashing of the bootloader
   // The firmware definitions in the tree lack the next three; the app sends them, so their bits are assumed.
   Finalize = 0x4,
   CardFlash = 0x8,
   BBL_UF_DONT_VERIFY = 0x10,
}


/*
 *  -- public --
 */
public enum CMD_PRG_TYPE : byte
{
   /// <summary>
   /// Same numbers as PRG_TYPE, so a value can be cast between the two.
   /// </summary>
   CONFIGURATION = 16, // Was dlr_PRG_TYPE::CONFIG.
   /// <summary>
   /// FIRMWARE and FIRMWARE_SLICE_1 share the value 1, so ToString may give either name.
   /// </summary>
   FIRMWARE = 1, // Was dlr_PRG_TYPE::FW_SLICE_1.
   FIRMWARE_SLICE_1 = 1,
   FIRMWARE_SLICE_2 = 2,
   FIRMWARE_SLICE_3 = 3,
   FIRMWARE_SLICE_4 = 4,
   FIRMWARE_NO_PDATA_OVERWRITE = 129, // Outputs warnings and overwrites from NON-production data instead of errors.
}


/*
 *  -- public --
 */
public enum CPU_FAMILY : ushort
{
   STM32 = 0x64,
   GD32 = 0xc8,
}


/*
 *  -- public --
 */
/*
 * STM32 F0 series.
 */
/*
 * GD pretends to be a STM32F1 CPU (but it's not).
 */
public enum CPU_SUB_FAMILY : ushort
{
   /// <summary>
   /// Each sub family is its family code plus a small index, so STM32G0 = 0x64 + 2 = 102.
   /// </summary>
   STM32F0 = (ushort)CPU_FAMILY.STM32 + 0,
   STM32L0 = (ushort)CPU_FAMILY.STM32 + 1,
   STM32G0 = (ushort)CPU_FAMILY.STM32 + 2,
   GD32F105 = (ushort)CPU_FAMILY.GD32 + 0,
   GD32F13X = (ushort)CPU_FAMILY.GD32 + 1,
}


/*
 *  -- public --
 */
public enum CPU_TYPE : byte
{
   //  -- STM32F0 --

   STM32G070RBT6 = 0, // stm32g070rbx / stm32g070rbt6.

   //  -- GD32F13X --

   GD32F130G4 = 0, // Did not confirm, just a guess.
   GD32F130R8 = 1,
   GD32F130G8 = 2,

   //  -- GD32F105 --

   GD32F105VC = 0,
}


/*
 *  -- public --
 */
[Flags]
public enum DONGLE_SETTINGS_FLAGS : byte
{
   None = 0x0,
   RESET_FIFO_ON_TX = 0x1, // flush RX fifo.
   KEEP_BAD_CRC = 0x2, // Was RECV_BAD_CRC
   ENABLE_IDLE_TIMEOUT = 0x4, // RX idles if all other submodules are idling, and no packet arrives for some uS.
   RESET_TIME_ON_TX = 0x8, // Reset [RX end of packet timer] on TX.
   /// <summary>
   /// Bits 0x20 to 0x80 are not named.
   /// </summary>
   RETRIEVE = 0x10,
   // The firmware definitions in the tree lack the next two; the app sends them, so their bits are assumed.
   debug = 0x20,
   flush_printf_buf = 0x40,
}


/*
 *  -- public --
 */
public enum PDESCR_FLASH_BLK_SIZE : byte
{
   UNDEF_2KB = 0,
}


/*
 * CPU number of 1 or 2.
 */
public enum PRG_CPU : byte
{
   cpu1 = 1,
   cpu2 = 2,
}


/*
 *  -- public --
 */
/*
 * Configuration data is directly following the production data.
 */
public enum PRG_TYPE : byte
{
   FW_SLICE_1 = 1,
   FW_SLICE_2 = 2,
   FW_SLICE_3 = 3,
   FW_SLICE_4 = 4,
   CONFIG = 16,
}


/*
 *  -- public --
 */
[Flags]
public enum PROBE_OP_FLAGS : ushort
{
   None = 0x0, // Default is application mode.
   IN_SMALL_BOOTLOADER = 0x1,
   IN_BIG_BOOTLOADER = 0x2,
   SETTINGS_WRITE_OK = 0x4, // Only valid if we are not in the bootloader.
   ROUTING_OK = 0x8, // Only valid if we are not in the bootloader.
   NORMAL_OP = 0x10, // Only valid if we are not in the bootloader.
   FATAL_ERROR = 0x20, // Fatal error detected and will not unset until booted with correct firmware load.
   HALF_DUPLEX = 0x40, // UART in half duplex mode.
   RESTART_NEEDS_FF = 0x80, // The node wants a restart from 0xff (case for bootloader slow to reboot)
}


/*
 *  -- public --
 */
[Flags]
public enum PROD_DESCR_FLAGS : uint
{
   None = 0,
   /// <summary>
   /// Written as 1 &lt;&lt; (n - 1) so a 1-based bit number gives the mask: bit 1 is 0x1 and bit 2
   /// is 0x2.
   /// </summary>
   CAN_FORWARD = (uint)((1u) << (1 - 1)), // This is a forwarder.
   FORWARD_FLOW_CTRL = (uint)((1u) << (2 - 1)), // Does this node supports forward flow control measures.
}


/*
 *  -- public --
 */
public enum RESET_MAGIC_TYPE : uint
{
   RESTART_IN_BOOTLOADER = 239704906u,

   // Request restart in warm mode which means: don't touch SRAM, preserve it
   // when restarting.
   RESTART_WARM = 1649979262,
   // The firmware definitions in the tree lack this one; the app sends it, so its value is assumed.
   RESET_PLAIN = RESTART_WARM,

   RESTART_IN_CONFIG_MODE = 3077814188,
   RESTART_IN_SPECIAL = 2072738357,
   /// <summary>
   /// RESTART_IN_SPECIAL lies above this base by 31285.
   /// </summary>
   RESTART_IN_SPECIAL_BASE = 2072707072,
   NO_RESET = 0x0, // No restart pending. Note: This only makes sense with RESTART_NEEDS_FF.
   Nothing = NO_RESET,
   /// <summary>
   /// Equals uint.MaxValue, all bits set.
   /// </summary>
   COLD_RESET = 4294967295u, // -1 which is "uninitialized" state of bootloader memory.
}


/*
 *  -- public --
 */
[Flags]
public enum SSP_SETUP_BIG_LOGGER_MODE_FLAGS : byte
{
   None = 0,
   SEND_ACK = 0x1,
}


/*
 *  -- public --
 */
public enum XFLASH_TYPE : ushort
{
   GD25Q64C = 1, // 64 Mbit or 8 MByte.
}
}
