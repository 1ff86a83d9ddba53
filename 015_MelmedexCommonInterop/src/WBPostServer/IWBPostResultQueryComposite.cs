/*
 * Declares the managed view of a COM object that holds a name and a set of named children of its
 * own type, so instances can nest into a tree. The interface is IUnknown-based, so the runtime
 * calls it through the vtable only. The DispId values play no part in those calls, and the
 * declared member order must match the native layout.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.WBPostServer
{
    [ComImport]
    [Guid("72EC6D75-EF9B-4617-8B2F-D524294F2FE1")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IWBPostResultQueryComposite
    {
        [DispId(1)]
        string Name
        {
            [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(2)]
        int NumChildren
        {
            [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Takes an integer child index and returns that child's name as a BSTR, while get_Child
        /// and RemoveChild address children by name string instead.
        /// </summary>
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_ChildName([In] int iChild);

        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IWBPostResultQueryComposite get_Child([In, MarshalAs(UnmanagedType.BStr)] string name);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        void AddChild([In, MarshalAs(UnmanagedType.Interface)] IWBPostResultQueryComposite child, [In, MarshalAs(UnmanagedType.Interface)] IWBPostResultQueryCompositeMaps mapping);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
        void RemoveChild([In, MarshalAs(UnmanagedType.BStr)] string name);
    }
}
