/*
 * Wraps a native COM class that holds one nodal result. Each member is an extern runtime stub that
 * the CLR forwards to the COM object created from the class GUID. The properties expose the scalar
 * and vector ranges, animation scale factor, phase angle and result type. Each getter and setter
 * pair shares one DispId, as COM property get and put do. Result data goes in through
 * set_resultData, which takes a ref double, or through set_resultDataForManagedCode, which takes a
 * raw pointer.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.DSObjectTypes;

namespace Melmedex.Common.Interop.WBGfxPostCore
{
    /// <summary>
    /// ComImport with this Guid makes `new _PostNodalResultClass()` create the native object by
    /// CLSID, and with ClassInterfaceType.None members are reached through IPostNodalResult.
    /// </summary>
    [Guid("c31fcd44-06c8-4a72-9749-3e8a95e2ff1a")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComImport]
    public class _PostNodalResultClass : IPostNodalResult
    {
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void invalidate();

        /// <summary>
        /// Reads and writes both go straight to the native object, so nothing is cached on the
        /// managed side, and a value can change between reads if the native side updates it.
        /// </summary>
        [DispId(3)]
        public virtual extern double animationScaleFactor
        {
            [DispId(3)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [DispId(3)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: In]
            set;
        }

        [DispId(4)]
        public virtual extern double min
        {
            [DispId(4)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [DispId(4)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: In]
            set;
        }

        [DispId(5)]
        public virtual extern double max
        {
            [DispId(5)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [DispId(5)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: In]
            set;
        }

        [DispId(7)]
        public virtual extern double phaseAngle
        {
            [DispId(7)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [DispId(7)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: In]
            set;
        }

        /// <summary>
        /// The property is typed as the DSResultType enum from the DSObjectTypes interop namespace,
        /// so the enum values cross as their underlying integers.
        /// </summary>
        [DispId(8)]
        public virtual extern DSResultType resultType
        {
            [DispId(8)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [DispId(8)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: In]
            set;
        }

        [DispId(11)]
        public virtual extern double vecMin
        {
            [DispId(11)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [DispId(11)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: In]
            set;
        }

        [DispId(12)]
        public virtual extern double vecMax
        {
            [DispId(12)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [param: In]
            [DispId(12)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            set;
        }

        [DispId(13)]
        public virtual extern double vecLenMin
        {
            [DispId(13)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [DispId(13)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: In]
            set;
        }

        [DispId(14)]
        public virtual extern double vecLenMax
        {
            [DispId(14)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [DispId(14)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: In]
            set;
        }

        /// <summary>
        /// nNum is marked [In][Out] ref, so the native side can write back a different count, and
        /// the caller must read nNum again after the call. vals crosses as the address of one
        /// double.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(15)]
        public virtual extern void set_resultData([In] int iNodalOrElemntal, [In] int type, [In][Out] ref int nNum, [In] ref double vals);

        /// <summary>
        /// Returns the vector minimum, vector maximum, vector-length minimum and vector-length
        /// maximum in one call through four out doubles.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(16)]
        public virtual extern void getVecLenMinMaxComplex(out double minV, out double maxV, out double minVL, out double maxVL);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(17)]
        public virtual extern void refreshNodalResult();

        /// <summary>
        /// Takes vals as a raw IntPtr, so the caller supplies unmanaged or pinned memory and must
        /// keep it valid for the whole call. nNum is passed the same [In][Out] way as in
        /// set_resultData.
        /// </summary>
        [DispId(99)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void set_resultDataForManagedCode([In] int iNodalOrElemntal, [In] int type, [In][Out] ref int nNum, [In] IntPtr vals);
    }
}
