/*
 * Declares a dual COM interface for reading and writing three text fields on a native object, and
 * for reading date strings from it. Every string crosses the boundary as a BSTR. The runtime calls
 * the native object by vtable slot in declaration order, so members must keep this order to line
 * up with the native interface.
 */
namespace Melmedex.Common.Interop.FEControllerObjects
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("8339baf9-baf2-4b46-b179-b9a4fa84d70f")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [ComImport]
    public interface IFEGeneralData
    {
        string Author
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        string Subject
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        string PreparedFor
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Date has only a getter, unlike Author, Subject and PreparedFor, so managed callers
        /// cannot write it through this interface.
        /// </summary>
        string Date
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// C# cannot declare a named property that takes an argument, so this getter is written as
        /// a plain method; the _eDateInfo value is passed to it as the property's index.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_DateFor(_eDateInfo eDateInfo);

        /// <summary>
        /// OnModified is marshaled as an IDispatch pointer and typed as object, so managed code can
        /// reach its members only through late binding, for example dynamic or reflection.
        /// </summary>
        object OnModified
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
    }
}
