using System;
using System.Runtime.InteropServices;

namespace Util
{
    /// <summary>
    /// http://stackoverflow.com/questions/12484367/c-sharp-converting-byte-array-to-struct-in-file-having-structlayout-attributes
    /// </summary>
    public static class StructLayoutHelper
    {
        // Converts an array of bytes to a struct
        public static T FromBytes<T>(byte[] data) where T : struct
        {
            // The buffer must match the marshaled size exactly. Shorter or longer input throws
            // rather than being truncated or padded.
            if(data == null)
                throw new ArgumentNullException(nameof(data));

            Type typ = typeof(T);

            // does the type define a StructLayout Attribute?
            if (typ.StructLayoutAttribute == null)
                throw new ArgumentException($"The type {typ} does not define a StructLayoutAttribute.");

            int size = SizeOf<T>();
            if (data.Length != size)
            {
                throw new ArgumentException(nameof(data));
            }

            // pin the data array in memory
            GCHandle pinnedBlob = GCHandle.Alloc(data, GCHandleType.Pinned);

            // Pinning keeps the GC from moving the array while PtrToStructure reads through the
            // raw pointer.
            try
            {
                // get the address of the pinned data array
                IntPtr ptr = pinnedBlob.AddrOfPinnedObject();

                // create a new instance of T and return it
                return Marshal.PtrToStructure<T>(ptr);
            }
            finally
            {
                // the GC handle must be freed to prevent memory leaks
                pinnedBlob.Free();
            }
        }

        /// <summary>
        /// Returns the marshaled (unmanaged) size, which can differ from the managed size of T.
        /// </summary>
        public static int SizeOf<T>() where T : struct
        {
            var type = typeof(T);

            if (type.StructLayoutAttribute == null)
                throw new ArgumentException($"The type {type} does not define a StructLayoutAttribute.");

            return Marshal.SizeOf<T>();
        }

        // converts a struct to an array of bytes
        public static byte[] GetBytes<T>(T instance) where T : struct
        {
            Type type = typeof(T);

            // does the type define a StructLayout Attribute?
            if (type.StructLayoutAttribute == null)
                throw new ArgumentException($"The type {type} does not define a StructLayoutAttribute.");

            var size = Marshal.SizeOf<T>(instance);

            var output = new byte[size];

            // allocate memory for the byte array and get its address
            IntPtr buffAddr = IntPtr.Zero;

            // buffAddr starts at IntPtr.Zero, so the finally block is harmless if AllocHGlobal
            // throws, because freeing zero does nothing.
            try
            {
                buffAddr = Marshal.AllocHGlobal(size);

                // false because the freshly allocated block holds no earlier structure whose
                // references would need releasing.
                Marshal.StructureToPtr(instance, buffAddr, false);

                // copy the struct to the byte array
                Marshal.Copy(buffAddr, output, 0, size);

                return output ?? throw new InvalidOperationException();
            }
            finally
            {
                Marshal.FreeHGlobal(buffAddr);
            }
        }
    }
}
