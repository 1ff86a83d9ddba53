/*
 * Declares a COM evaluator adaptor that extends IABrEvaluator with eight setters. Each setter
 * passes a 32-bit int by reference to the native object: one for data and one named after each
 * evaluator method. The eight evaluator methods are redeclared first, in the base order, so that
 * the setters occupy the slots that follow them.
 */
using Melmedex.Common.Interop.AnsCoreObjects;
using Melmedex.Common.Interop.MelmedexBRep;
using Melmedex.Common.Interop.MelmedexBRepTypes;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace Melmedex.Common.Interop.MelmedexBRep
{
    /// <summary>
    /// COM interop does not place inherited members into a derived ComImport interface's vtable, so
    /// each base member is repeated here with new. Removing or reordering any of them would shift
    /// every setter onto the wrong native slot.
    /// </summary>
    [ComImport, Guid("7ca7fbf0-237e-42d0-923d-696b1d3349f1"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IABrEvaluatorAdaptor : IABrEvaluator
    {
        #region IABrEvaluator Members

        /// <summary>
        /// This first slot follows the three IUnknown slots. Each redeclared signature must match
        /// IABrEvaluator exactly, including its marshaling attributes.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        new void Position([In, MarshalAs(UnmanagedType.LPArray, SizeConst = 2)] double[] st,
                                      [Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] dPnt);

        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        new void Normal([In, MarshalAs(UnmanagedType.LPArray, SizeConst = 2)] double[] st,
                                     [Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] dNormal);

        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        new void Project([In, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] dPnt,
                                      [In, Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 2)] double[] st, // Pass in a valid plane to guide the projection.
			                          [Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] dSurfPnt);

        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        new void Length([In] double s1, [In] double s2, out double dLen);

        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        new void Range([Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] dBoxMin,
                                    [Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] dBoxMax);

        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        new void Tessellation(out int piIndexArraySize, out System.IntPtr piIndexArray,
                                               out int piPointsSize, out System.IntPtr pdPoints, out System.IntPtr pdNormals);

        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        new void MassProp(out double dVol);

        #endregion

        #region callback interfaces

        /// <summary>
        /// Passes its 32-bit int by reference, and this declaration attaches no meaning to the
        /// value.
        /// </summary>
        [DispId(1001)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetDataPtr([In] ref int dataPtr);

        /// <summary>
        /// Each function-pointer setter from here to SetMassPropFuncPtr takes a 32-bit int by
        /// reference. A pointer obtained through Marshal.GetFunctionPointerForDelegate stays valid
        /// only while its delegate is kept reachable.
        /// </summary>
        [DispId(1002)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetPositionFuncPtr([In] ref int funcPtr);

        [DispId(1003)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetNormalFuncPtr([In] ref int funcPtr);

        [DispId(1004)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetProjectFuncPtr([In] ref int funcPtr);

        [DispId(1005)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetLengthFuncPtr([In] ref int funcPtr);

        [DispId(1006)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetRangeFuncPtr([In] ref int funcPtr);

        [DispId(1007)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetTessellationFuncPtr([In] ref int funcPtr);

        [DispId(1008)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetMassPropFuncPtr([In] ref int funcPtr);


        #endregion
    }
}
