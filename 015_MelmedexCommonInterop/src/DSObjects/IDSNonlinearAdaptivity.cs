/*
 * Declares a COM interface that the runtime binds to a native object by the IID in its Guid
 * attribute. Each call goes through a vtable slot in declaration order, so members must not be
 * reordered, inserted or removed. Getters return through ref parameters, and a failing HRESULT
 * surfaces as an exception because PreserveSig is not set.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
namespace Melmedex.Common.Interop.DSObjects
{
    [ComImport()]
    [Guid("7d5062f0-301c-4763-9524-284bb9bf7ba6")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSNonlinearAdaptivity
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getName([MarshalAs(UnmanagedType.BStr)] ref string pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setName([MarshalAs(UnmanagedType.BStr)] string newVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getSystem(ref int pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setSystem(int newVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void isSuppressed(ref sbyte pbIsSuppressed);

        /// <summary>
        /// The object arrives as an IDispatch pointer, so its members are reached late-bound unless
        /// it is cast to a known interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getAnsBC([MarshalAs(UnmanagedType.IDispatch)] ref object pAnsBC);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getNonlinearAdaptivityShapeCornerAngle(ref double pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getNonlinearAdaptivityShapeAspectRatio(ref double pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getNonlinearAdaptivityShapeParallelDeviation(ref double pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setNonlinearAdaptivityShapeCornerAngle(double pVal);
    }
}
