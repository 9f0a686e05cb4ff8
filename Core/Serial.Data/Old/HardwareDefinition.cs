/*
 * Numbers device kinds; Unknown is zero and the three simplifier CPUs follow the dongle.
 */
namespace Serial.Data.Old
{
   public enum DeviceType
   {
      Unknown = 0,
      Dongle = 1,

      SimplifierCpu1 = 2,
      SimplifierCpu2 = 3,
      SimplifierCpu3 = 4
   }
}
