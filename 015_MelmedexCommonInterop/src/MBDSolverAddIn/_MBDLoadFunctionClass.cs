/*
 * Exposes a native load function object through IMBDLoadFunction. A caller appends load-step
 * objects with AddLoadStep, reads them back by index with GetLoadStep, and sets a dimension, a
 * magnitude and a three-component vector. Every member forwards to the COM object, so the steps
 * and values are held only there, and NoLoadSteps has no setter, so managed code cannot change it
 * directly.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.MBDSolverAddIn
{
    [ComImport()]
    [Guid("5dae8c6a-9416-4e9e-b858-bc4fc2b37854")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class _MBDLoadFunctionClass : IMBDLoadFunction
    {
        [DispId(1)]
        public virtual extern int NoLoadSteps
        {
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }

        /// <summary>
        /// The step is passed as a COM interface pointer; a managed object that implements
        /// IMBDLoadStep is handed over through a COM-callable wrapper.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void AddLoadStep([In()] [MarshalAs(UnmanagedType.Interface)] IMBDLoadStep pLoadStep);

        /// <summary>
        /// ind is not checked here; the native object decides where indexing starts and how an
        /// index with no stored step is reported, which reaches the caller as an exception if it
        /// returns a failing HRESULT.
        /// </summary>
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern IMBDLoadStep GetLoadStep([In()] int ind);

        [DispId(4)]
        public virtual extern int Dimension
        {
            [DispId(4)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(4)]
            [param: In()]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            set;
        }

        [DispId(5)]
        public virtual extern double Magnitude
        {
            [DispId(5)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(5)]
            [param: In()]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            set;
        }

        /// <summary>
        /// In and Out let native code write into the caller's array, which is declared as three
        /// doubles, so pass new double[3] or longer and read the components after the call.
        /// </summary>
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void GetVector([In()] [Out()] [MarshalAs(UnmanagedType.LPArray, SizeConst=3, ArraySubType=UnmanagedType.R8)] double[] dVal);

        /// <summary>
        /// The array is only sent in; pass at least three elements to match the declared native
        /// size.
        /// </summary>
        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetVector([In()] [MarshalAs(UnmanagedType.LPArray, SizeConst=3, ArraySubType=UnmanagedType.R8)] double[] dVal);
    }
}
