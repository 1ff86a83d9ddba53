namespace Melmedex.Toolkit.Wpf.Extensions
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// <see cref="Object"/> extensions.
    /// </summary>
    public static class ObjectExtensions
    {
        /// <summary>
        /// Converts object to byte array.
        /// </summary>
        /// <param name="instance">Object to be converted.</param>
        /// <returns>The object converted byte array.</returns>
        public static byte[] ToByteArray(this object instance)
        {
            // Marshal.SizeOf throws ArgumentException when the instance's type has no layout the
            // marshaller can size.
            var size = Marshal.SizeOf(instance);
            var intPtr = Marshal.AllocHGlobal(size);
            var data = new byte[size];

            Marshal.StructureToPtr(instance, intPtr, false);
            Marshal.Copy(intPtr, data, 0, size);
            Marshal.FreeHGlobal(intPtr);
            return data;
        }

        /// <summary>
        /// Converts byte array to object.
        /// </summary>
        /// <typeparam name="T">Object type.</typeparam>
        /// <param name="data">Byte array to be converted.</param>
        /// <returns>The object converted from the byte array.</returns>
        public static T FromByteArray<T>(byte[] data) where T : struct
        {
            var size = Marshal.SizeOf(typeof(T));
            var intPtr = Marshal.AllocHGlobal(size);

            // data must hold at least Marshal.SizeOf(T) bytes or Marshal.Copy throws; any bytes
            // past that size are ignored.
            try
            {
                Marshal.Copy(data, 0, intPtr, size);
                var result = (T)Marshal.PtrToStructure(intPtr, typeof(T));
                return result;
            }
            finally
            {
                Marshal.FreeHGlobal(intPtr);
            }
        }

        /// <summary>
        /// Check the type of the data whether it is a numerical value.
        /// </summary>
        /// <param name="data">Data object to be checked.</param>
        public static bool IsNumber(this object data)
        {
            // Only boxed primitive numeric types and decimal pass, so char, bool and null return
            // false. A boxed nullable with a value boxes as its underlying type and passes.
            return data is sbyte
                   || data is byte
                   || data is short
                   || data is ushort
                   || data is int
                   || data is uint
                   || data is long
                   || data is ulong
                   || data is float
                   || data is double
                   || data is decimal;
        }
    }
}
