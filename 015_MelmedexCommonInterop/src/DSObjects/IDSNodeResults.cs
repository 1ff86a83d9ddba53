/*
 * Declares the COM interface for a native table of node results sized by a set count and a
 * component count, extending the base results interface. Callers size the table with init or
 * initWithValue and read or write whole sets through raw pointers or by-ref doubles. They can also
 * query extremes, sums and torque over a column or a node list, attach node and mesh numbers per
 * index, and mark the data as complex. Array arguments travel as a count plus a reference to the
 * first element, so blittable managed arrays are pinned and read in place rather than copied.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop;
using Melmedex.Common.Interop.DSObjectTypes;
using Melmedex.Common.Interop.AnsCoreObjects;
using Melmedex.Common.Interop.idlDSLibrary;

namespace Melmedex.Common.Interop.DSObjects
{
    #pragma warning disable 1591

    /// <summary>
    /// Inherits from IDSBaseResults.
    /// </summary>
    [Guid("1767c596-273b-4e6c-8012-0790023b8f93")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComImport]
    public interface IDSNodeResults : IDSBaseResults
    { 
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getNumSets(ref int /* int */ num);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setSetInfo([In] DSSetInformation setInfo);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getSetInfo(out DSSetInformation pSetInfo);

        /// <summary>
        /// The buffer is a raw pointer passed without marshaling. The caller allocates it, keeps it
        /// alive for the call, and must make it large enough for whatever the native side writes.
        /// The attribute hides the method from editor completion.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void getSet(int index, IntPtr _set);

        /// <summary>
        /// Passing ref array[0] of a double array hands native code the address of the pinned
        /// array. Only that pointer crosses, so the native side decides how many doubles it reads.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setSet(int index, ref double /* double */ _set);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getMax(ref double /* double */ num, int /* int */ col);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getMin(ref double /* double */ num, int /* int */ col);

        /// <summary>
        /// Both the value and its location come back through ref parameters. The caller passes
        /// variables whose starting values are sent in and then overwritten.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getMaxAndLoc(
            ref double /* double */ num,
            ref int /* int */ index,
            int col);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getMinAndLoc(
            ref double /* double */ num,
            ref int /* int */ index,
            int col);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setMeshNum(int index, int MeshNumber);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getMeshNum(int index, ref int /* int */ pMeshNumber);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setGeometryType(DSGeometryType gType);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void resolveValuesAtPhase(sbyte /* signed char */ bResolve, double /* double */ dPhase);

        /// <summary>
        /// initWithValue takes the same two sizes plus a starting value for every cell.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void init(
            int /* int  */ numSets,
            int /* int  */ numComponents);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void initWithValue(
            int /* int  */ numSets,
            int /* int  */ numComponents,
            double /* double  */ dInitialValue);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getNumComponents(ref int /* int  */ num);

        /// <summary>
        /// iNodes is the count and piNodes the first element, for example setFilterList(ids.Length,
        /// ref ids[0]) for an int[] named ids. An empty array has no element 0, so that form throws
        /// before the call when there are zero nodes.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setFilterList(int iNodes, ref int /* int  */ piNodes);

        /// <summary>
        /// The count is passed by reference alongside a raw pointer the caller owns. The caller
        /// must supply a buffer that the native side can safely fill.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void getFilterList(ref int /* int  */ iNodes, IntPtr piNodes);

        /// <summary>
        /// The set is passed by reference to its first double, with a scale factor applied during
        /// the add.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void addToSet(int index, ref double /* double */ _set, double /* double */ dFactor);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setNodeNum(int index, int nodeNumber);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getNodeNum(int index, ref int /* int */ pNodeNumber);

        /// <summary>
        /// Takes the node subset the same way as setFilterList, count first and then the first
        /// element, and writes the result to num.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getSum(ref double /* double */ num, int col, 
            [In] int numNodes, [In] ref int /* int  */ piNodes);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getMagTorque(ref double /* double */ num, int col, 
            [In] int numNodes, [In] ref int /* int  */ piNodes);

        /// <summary>
        /// The flag crosses as a one-byte signed char, and isComplex reads it back the same way
        /// through a ref parameter.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void markComplex(
            sbyte /* signed char */ bIsComplex);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void isComplex(ref sbyte /* signed char */ bIsComplex);


    } // IDSNodeResults


}
#pragma warning restore 1591
