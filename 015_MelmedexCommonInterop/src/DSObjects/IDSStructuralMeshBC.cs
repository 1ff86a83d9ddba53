/*
 * Sets and reads structural boundary conditions on a mesh through native code: displacements,
 * forces, moments, angles, pressures, point forces, bolt and pretension loads, imaginary parts,
 * phase angles, point masses, remote forces and applied coordinate systems. Some entries are
 * addressed by an int index and others by a uint dsId. Multi-value data goes in as ref to the
 * first element of a caller's array, and some values come out through three-double arrays. Method
 * order defines the IUnknown-based vtable.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSObjects
{
    [ComImport]
    [Guid("e93a2c6a-6f6d-46c0-b920-9b16fcfdb9b2")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSStructuralMeshBC
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setDisplacement(DSObjectTypes.BC_DISP_TYPE kType, int iIndex, double dValue);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getDisplacement(DSObjectTypes.BC_DISP_TYPE kType, int iIndex, ref double pdValue);

        /// <summary>
        /// The first and next methods share one signature with a ref index and a ref value, so the
        /// same two variables can be passed from the first call into each following one. The
        /// signature carries no end flag.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void firstDisplacement(DSObjectTypes.BC_DISP_TYPE kType, ref int piIndex, ref double pdValue);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void nextDisplacement(DSObjectTypes.BC_DISP_TYPE kType, ref int piIndex, ref double pdValue);

        /// <summary>
        /// A ref double passes the address of one double. To pass several values, pass ref arr[0]
        /// of a double array, whose later elements lie next to it in memory. The signature does not
        /// fix how many values are read or written, so the array must cover whatever the native
        /// side uses.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setForce(int iIndex, ref double pdValues);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getForce(int iIndex, ref double pdValues);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void firstForce(ref int piIndex, ref double pdValues);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void nextForce(ref int piIndex, ref double pdValues);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setDirectMoment(int iIndex, ref double pdValues);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getDirectMoment(int iIndex, ref double pdValues);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void firstDirectMoment(ref int piIndex, ref double pdValues);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void nextDirectMoment(ref int piIndex, ref double pdValues);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setPressure(uint dsId, double dValue);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getPressure(uint dsId, ref double pdValue);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setPressureVec(uint dsId, ref double pdValues);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getPressureVec(uint dsId, ref double pdValues);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setAngle(int iIndex, ref double pdValues);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getAngle(int iIndex, ref double pdValues);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void firstAngle(ref int piIndex, ref double pdValues);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void nextAngle(ref int piIndex, ref double pdValues);

        /// <summary>
        /// Node, element and face lists go in as ref to their first element, with counts alongside.
        /// The single count iNumElems covers both piElems and piFaces. For example, with iNumNodes
        /// = 4 and iNumElems = 2, the caller passes four node ids, two elements and two faces.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void addMoment(uint dsId, double dMagnitude, ref double pdDirection, ref int piNodes,
            int iNumNodes, ref int piElems, ref int piFaces, int iNumElems, ref double pdBoundingBoxMin, ref double pdBoundingBoxMax);

        /// <summary>
        /// EditorBrowsable(Never) hides this method from IntelliSense. The marshaler passes the
        /// node IntPtr through untouched, so the caller decides what it points to and handles any
        /// memory behind it. Direction and bounding-box corners come back in caller-allocated
        /// three-double arrays.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void getMoment(int iIndex, ref double pdMagnitude,
            [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] ppdDirection, IntPtr ppiNodes, ref int piNumNodes,
            [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] ppdBoundingBoxMin, [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] ppdBoundingBoxMax);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void getForceAt3dPoint(int index, ref double force, ref double location,
            IntPtr nodeList, ref int numNodes);

        /// <summary>
        /// As with addMoment, numElems gives the length of both elemList and faceList.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void addForceAt3dPoint(uint dsId, ref double force, ref double location,
            ref int nodeList, int numNodes, ref int elemList, ref int faceList, int numElems);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setBoltLoad(uint dsId, ref double pdForceComponents);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getBoltLoad(uint dsId, ref double pdForceComponents);

        /// <summary>
        /// These use the same kType and index keys as setDisplacement and setForce.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setImagDisplacement(DSObjectTypes.BC_DISP_TYPE kType, int iIndex, double dImagValue);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getImagDisplacement(DSObjectTypes.BC_DISP_TYPE kType, int iIndex, ref double ImagValue);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setImagForce(int iIndex, ref double pdImagValues);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getImagForce(int iIndex, ref double pdImagValues);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setPhaseAngle(uint dsId, double dValue);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getPhaseAngle(uint dsId, ref double pdValue);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setPreTensionLoad(uint dsId, DSObjectTypes.DSBoltLoadDefineByType loadType, double dMagnitude, ref double dOrigin, ref double pdDirection);

        /// <summary>
        /// The load type and magnitude come back through ref. The origin and direction come back
        /// into two three-double arrays that the caller must allocate.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getPreTensionLoad(uint dsId, ref DSObjectTypes.DSBoltLoadDefineByType ploadType, ref double pdMagnitude,
            [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] ppdOrigin, [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] ppdDirection);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setPointMass(uint dsId, double dMass, ref double pdLocation);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getPointMass(uint dsId, ref double pdMass, ref double pdLocation);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setRemoteForce(uint dsId, ref double dForce, ref double pdLocation);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getRemoteForce(uint dsId, ref double pdForce, ref double pdLocation);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void addMoment2(uint dsId, ref double pdValues);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getMoment2(uint dsId, ref double pdValues);

        /// <summary>
        /// Position and Euler angles are each passed as ref to the first of a caller's doubles. The
        /// getter also takes eType by ref, so the coordinate-system type comes back with them.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setAppliedCoordinateSystem(uint dsId, DSObjectTypes.DSCoordinateSystemType eType, ref double pdXYZ, ref double pdEulerAngles);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getAppliedCoordinateSystem(uint dsId, ref DSObjectTypes.DSCoordinateSystemType eType, ref double pdXYZ, ref double pdEulerAngles);
    }
}
