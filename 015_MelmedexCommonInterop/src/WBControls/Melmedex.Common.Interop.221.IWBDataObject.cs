/*
 * Wraps a COM data object through a dual interface. GetFormat tests a 16-bit format code, GetData
 * reads the value for that code as a VARIANT, SetData stores a value, Clear empties the object,
 * and Files exposes a list of file names.
 */
namespace Melmedex.Common.Interop.WBControls
{
    using Melmedex.Common.Interop.AnsCoreObjects;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("cfe48193-b74f-4dd4-9cfe-de97d343383b"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IWBDataObject
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        void Clear();
        /// <summary>
        /// UnmanagedType.Struct on an object return marshals a VARIANT, so the caller gets a boxed
        /// value whose type depends on the stored data.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetData([In] short sFormat);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        bool GetFormat([In] short sFormat);
        /// <summary>
        /// Unlike GetData and GetFormat, this method receives the format as a VARIANT rather than a
        /// short.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        void SetData([In, MarshalAs(UnmanagedType.Struct)] object vValue, [In, MarshalAs(UnmanagedType.Struct)] object vFormat);
        [DispId(5)]
        IWBDataObjectFiles Files { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }
}
