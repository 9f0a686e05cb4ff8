namespace Serial.Data.Old
{
   /// <summary>
   /// The three Simplifier values each stand for one CPU of the same device.
   /// </summary>
   public enum DeviceType
   {
      Unknown = 0,
      Dongle = 1,

      SimplifierCpu1 = 2,
      SimplifierCpu2 = 3,
      SimplifierCpu3 = 4
   }

   public enum SettingDataType
   {
      u8 = 0,
      u16 = 1,
      u32 = 2,

      i16 = 3,
      i32 = 4,

      fp1616 = 5,
      fp0824 = 6,
   }
}
