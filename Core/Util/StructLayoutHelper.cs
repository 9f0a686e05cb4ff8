using System;
using System.Runtime.InteropServices;

namespace Util
{
    /// <summary>
    /// This class relies on an explicit layout attribute being present on the struct
    /// to specify the packing and size.
    /// 
    /// e.g.,
    /// [StructLayout(LayoutKind.Explicit, Pack=1, Size=42)]
    /// struct Foo {
    ///    [FieldOffset(40)]
    ///    uint x;
    /// }
    /// </summary>
    public static class StructLayoutHelper
    {
        /// <summary>
        /// Prepares the structure from the array of bytes.
        /// </summary>
        /// <returns>The structure.</returns>
        /// <param name="data">Data.</param>
        /// <typeparam name="T">The 1st type parameter.</typeparam>
        public static T FromBytes<T>( byte[] data ) where T : struct
        {
            if( data == null )
            {
                throw new ArgumentNullException( "data", "[NullGuard] data is null." );
            }

            Type t = typeof(T);
            if( t.StructLayoutAttribute == null )
            {
                throw new ArgumentException( $"The type {t} does not define a StructLayoutAttribute." );
            }

            int size = SizeOf<T>();
            // Length must match exactly, so a record of N bytes accepts only an N-byte array,
            // neither truncated nor padded.
            if( data.Length != size )
            {
                throw new System.ArgumentException( "data" );
            }

            // Pinning stops the collector from moving the array while PtrToStructure reads through
            // its raw address, and finally always releases the handle, even if marshaling throws.
            GCHandle pinnedPacket = GCHandle.Alloc( data, GCHandleType.Pinned );
            try
            {
                return (T)Marshal.PtrToStructure( pinnedPacket.AddrOfPinnedObject(), typeof( T ) );
            }
            finally
            {
                pinnedPacket.Free();
            }
        }

        /// <summary>
        /// Gets the structure's size.
        /// </summary>
        /// <returns>The size in bytes.</returns>
        /// <typeparam name="T">The 1st type parameter.</typeparam>
        public static int SizeOf<T>() where T : struct
        {
            Type t = typeof(T);
            if( t.StructLayoutAttribute == null )
            {
                throw new ArgumentException( $"The type {t} does not define a StructLayoutAttribute." );
            }

            // This is the marshaled size, which follows the layout's Pack and Size settings rather
            // than the managed size.
            return Marshal.SizeOf( typeof( T ) );
        }

        /// <summary>
        /// Get the struct as an array of bytes.
        /// </summary>
        /// <returns>The bytes.</returns>
        /// <param name="instance">Instance.</param>
        /// <typeparam name="T">The 1st type parameter.</typeparam>
        public static byte[] GetBytes<T>( T instance ) where T : struct
        {
            Type t = typeof(T);
            if( t.StructLayoutAttribute == null )
            {
                throw new ArgumentException( $"The type {t} does not define a StructLayoutAttribute." );
            }

            int size = Marshal.SizeOf( instance );
            byte[] output = new byte[ size ];
            IntPtr buffer = IntPtr.Zero;

            try
            {
                buffer = Marshal.AllocHGlobal( size );
                Marshal.StructureToPtr( instance, buffer, false );
                // Copy into managed memory before finally frees the unmanaged buffer.
                Marshal.Copy( buffer, output, 0, size );

                return output;
            }
            finally
            {
                // FreeHGlobal ignores IntPtr.Zero, so this is harmless when AllocHGlobal itself
                // threw.
                Marshal.FreeHGlobal( buffer );
            }
        }
    }
}
