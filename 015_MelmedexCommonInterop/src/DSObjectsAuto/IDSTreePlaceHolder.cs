/*
 * Declares a COM interface that managed code uses to read a tree node from a COM server. Because
 * the interface is dual, calls can go through the vtable or through IDispatch using the DispIds
 * shown. Name is the only property with a setter; all others are read-only.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Melmedex.Common.Interop.DSObjectTypes;

    /// <summary>
    /// This GUID must equal the interface ID the COM server exposes, or casting a COM object to
    /// this interface fails.
    /// </summary>
    [Guid("84e04043-925f-4de9-ad12-dba0edf2b023")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [ComImport]
    public interface IDSTreePlaceHolder
    {
        /// <summary>
        /// The vtable layout follows declaration order, so members must stay in the order of the
        /// COM definition.
        /// </summary>
        [DispId(1)]
        string Name
        {
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;

            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        [DispId(2)]
        int ID
        {
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(3)]
        int Class
        {
            [DispId(3)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Parent, Children, Parameters and ParameterSet come back as IDispatch pointers typed as
        /// object, so callers must cast them or use late binding.
        /// </summary>
        [DispId(4)]
        object Parent
        {
            [DispId(4)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(5)]
        object Children
        {
            [DispId(5)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(6)]
        object Parameters
        {
            [DispId(6)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(7)]
        eObjectState State
        {
            [DispId(7)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(8)]
        object ParameterSet
        {
            [DispId(8)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
    }
}
