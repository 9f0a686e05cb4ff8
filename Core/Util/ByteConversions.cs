using System;
using System.Text;

namespace Util
{
   /// <summary>
   /// Thin wrappers over BitConverter that produce bytes in the platform's native order.
   /// </summary>
   public static class ByteConversions
    {
        /// <summary>
        /// Returns the specified 32-bit unsigned integer value as a sequence of bytes.
        /// </summary>
        /// <param name="number"></param>
        /// <returns></returns>
        public static Byte[] GetBytes(this UInt32 number)
        {
            return BitConverter.GetBytes(number) ?? throw new InvalidOperationException(); ;
        }

        /// <summary>
        /// Returns the specified 32-bit signed integer value as a sequence of bytes.
        /// </summary>
        /// <param name="number"></param>
        /// <returns></returns>
        public static Byte[] GetBytes(this Int32 number)
        {
            return BitConverter.GetBytes(number) ?? throw new InvalidOperationException(); ;
        }

        /// <summary>
        /// Returns the specified 64-bit signed integer value as a sequence of bytes.
        /// </summary>
        /// <param name="number"></param>
        /// <returns></returns>
        public static Byte[] GetBytes(this Int64 number)
        {
            return BitConverter.GetBytes(number) ?? throw new InvalidOperationException(); ;
        }

        /// <summary>
        /// Returns the specified 64-bit unsigned integer value as a sequence of bytes.
        /// </summary>
        /// <param name="number"></param>
        /// <returns></returns>
        public static Byte[] GetBytes(this UInt64 number)
        {
            return BitConverter.GetBytes(number) ?? throw new InvalidOperationException(); ;
        }

        /// <summary>
        /// Returns the specified 16-bit unsigned integer value as a sequence of bytes.
        /// </summary>
        /// <param name="number"></param>
        /// <returns></returns>
        public static Byte[] GetBytes(this UInt16 number)
        {
            return BitConverter.GetBytes(number) ?? throw new InvalidOperationException(); ;
        }

        /// <summary>
        /// Returns the specified 16-bit signed integer value as a sequence of bytes.
        /// </summary>
        /// <param name="number"></param>
        /// <returns></returns>
        public static Byte[] GetBytes(this Int16 number)
        {
            return BitConverter.GetBytes(number) ?? throw new InvalidOperationException(); ;
        }

        /// <summary>
        /// Converts a byte to a binary string
        /// </summary>
        /// <param name="b"></param>
        /// <returns></returns>
        public static string ToBitString(this byte b)
        {
            // PadLeft keeps leading zeros so every byte gives exactly eight characters, e.g. 5
            // becomes 00000101.
            return Convert.ToString(b, 2).PadLeft(8, '0') ?? throw new InvalidOperationException();
        }
    }
}
