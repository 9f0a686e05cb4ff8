/*
 * Product capability bits; each member is a single bit, so values combine with bitwise or.
 */
using System;

namespace Serial.Data
{
   [Flags]
   public enum ProdIDFlags
   {
      Display = 2,
      CAN = 4,
      Radio = 32,
      RelayGroup2 = 0x40,
      RelayGroup1 = 0x80,
   }
}
