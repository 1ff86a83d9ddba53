/*
 * Declares the COM interfaces through which managed code reads imported model data from native
 * objects: bolt pretension nodes, remote and spring connectors, shell thickness and stress points.
 * It also declares a sequential struct that carries nonlinear spring details. Each interface is
 * IUnknown-based, so the runtime binds its members to vtable slots in declaration order, and
 * reordering, inserting or removing a member shifts every later slot. No method carries
 * PreserveSig, so a failing HRESULT surfaces as a COMException, and the void methods hand back
 * values only through ref and out parameters or through list wrapper objects that the caller
 * creates and passes in.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSExternalModelObjects
{
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("5f063df4-a8f8-4931-a1ff-9c2d40e3bd2c")]
    public interface IDSImportedPremeshedBoltPretensionData
    {
        /// <summary>
        /// The ref string travels as a BSTR in both directions. The marshaler converts the caller's
        /// string on the way in and replaces it with whatever string the callee leaves on the way
        /// out.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getPretensionNodeName([MarshalAs(UnmanagedType.BStr)] ref string pbsNodeName);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getPretensionNodeId(ref int pId);
        /// <summary>
        /// pLoc passes the address of one double. If a caller wants to supply contiguous storage
        /// for several values, it has to pass the first element of an array, as in ref loc[0].
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getPretensionNodeLocation(ref double pLoc, ref int piWBUnitSystemType);
        /// <summary>
        /// Both wrappers are supplied by the caller and are the method's only output, so they must
        /// be created before the call. getNodeIds below follows the same two-list pattern.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getNodes([MarshalAs(UnmanagedType.Interface)] idlDSLibrary.IDSListWrapper pINodes, [MarshalAs(UnmanagedType.Interface)] idlDSLibrary.IDSListWrapper pJNodes);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getNodeIds([MarshalAs(UnmanagedType.Interface)] idlDSLibrary.IDSListWrapper pINodes, [MarshalAs(UnmanagedType.Interface)] idlDSLibrary.IDSListWrapper pJNodes);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getOrientation(ref double nx, ref double ny, ref double nz);
    }

    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("10b0da8b-833b-497e-a714-6f649c95f2e8")]
    public interface IDSImportedRemoteConnectorData
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getMasterNodeReferenceId(ref int pRefId);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getMasterId(ref int pId);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getMasterLocation(ref double pLoc, ref int units);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getMasterEulerAngles(ref double pAngles);
        /// <summary>
        /// The mask depends on the physics type passed in, so the same connector can report
        /// different masks for different physics.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getDOFMask(DSObjectTypes.DSPhysicsType physicsType, ref uint pDOFMask);
        /// <summary>
        /// Unlike getDOFMask, this variant takes a caller-supplied DOF list instead of a physics
        /// type. pdofs is the address of the first int, for example ref dofs[0], and dofCount
        /// should not exceed the number of ints available from that element on.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getComputedDOFMask(ref int pdofs, int dofCount, ref uint pDOFMask);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getFormulationType(ref int formulationType);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getSlaveNodeIds([MarshalAs(UnmanagedType.Interface)] idlDSLibrary.IDSListWrapper pNodeIds);
        /// <summary>
        /// Flags on this interface come back as a one-byte sbyte written by the callee, not as a
        /// marshaled bool, so callers compare the value with zero themselves.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void isRigid(ref sbyte pbVal);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void is170LineSegment(ref sbyte pbVal);
        /// <summary>
        /// weights is a raw IntPtr that the marshaler passes through untouched, and the attribute
        /// hides the method from IntelliSense. The caller alone is responsible for what memory that
        /// pointer refers to and how long it stays valid.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void getWeights(DSObjectTypes.DSPhysicsType physicsType, ref int weightType, IntPtr weights);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getDOFLabel(DSObjectTypes.DSPhysicsType physicsType, [MarshalAs(UnmanagedType.BStr)] ref string dofs);
        /// <summary>
        /// This works like getComputedDOFMask: the caller passes the first element of a DOF list
        /// and its count, and receives a BSTR label in place of a mask.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getComputedDOFLabel(ref int pdofs, int dofCount, [MarshalAs(UnmanagedType.BStr)] ref string dofs);
        /// <summary>
        /// ppdofs is passed as a raw pointer with no marshaling, and dofCount is passed by
        /// reference. Interpreting and releasing whatever the pointer leads to is left to the
        /// caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void getDOFs(DSObjectTypes.DSPhysicsType physicsType, IntPtr ppdofs, ref int dofCount);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void sendWarningMessages();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void isMasterNodeIndependent(ref sbyte pbVal);
        /// <summary>
        /// nodeList passes the address of a single int. To check a list, pass its first element, as
        /// in ref nodes[0], with numNodes no larger than the array's length.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void areNodesColinear(int numNodes, ref int nodeList, ref sbyte pbVal);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void shouldGrowNodes(ref sbyte pbVal);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void shouldUseContactFormulation(DSObjectTypes.DSPhysicsType physicsType, ref sbyte pbVal);
    }

    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("bc99d96f-92b6-4395-ab10-63958e138b95")]
    public interface IDSImportedShellThicknessData
    {
        /// <summary>
        /// The element ids arrive through a raw IntPtr plus a count, with no marshaling.
        /// getElementRefs is the list wrapper alternative for the element references.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void getElementIds(IntPtr ppElementIds, ref int count);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getElementRefs([MarshalAs(UnmanagedType.Interface)] idlDSLibrary.IDSListWrapper pRefList);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getThickness(ref double thickness);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getOffset(ref double offset);
        /// <summary>
        /// The enum is passed by reference, so the callee writes its value directly into the
        /// caller's variable.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getOffsetType(ref DSObjectTypes.DSShellOffsetType offsetType);
    }

    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("d223c6c3-dd37-499a-8173-164346df71de")]
    public interface IDSImportedSpringConnectorData
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getNodeReferenceIds(ref int pRefId1, ref int pRefId2);
        /// <summary>
        /// One call returns both node ids and a third int named as a grounded node index.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getNodeIds(ref int pId1, ref int pId2, ref int pGroundedNodeIndex);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void sendWarningMessages();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void isNode1Independent(ref sbyte pbVal);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void isNode2Independent(ref sbyte pbVal);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getStiffnessCount(ref int count);
        /// <summary>
        /// Each call reads one spring entry, selected by index, into five ref outputs. The number
        /// of entries is reported separately by getStiffnessCount.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getSpringInfo(int index, ref int springType, ref int springBehavior, ref int dof, ref double pStiffness, ref double damping);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getNodesArrName([MarshalAs(UnmanagedType.BStr)] ref string pbsName);
        /// <summary>
        /// The location type, factor, coordinate system collection id and index, and location all
        /// come back together from one call. pLoc is again the address of a single double.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getSpringLocation(ref int pLocationType, ref double pdFactor, ref uint pCoordSysCollId, ref int pCoordSysIndex, ref double pLoc);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getElementCoordinateSystem(ref int pSystemType, ref int pNodeId, ref uint pCoordSysCollId, ref int pCoordSysIndex);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void isNonlinear(ref sbyte pbVal);
        /// <summary>
        /// The struct is blittable, so the callee writes straight into the caller's
        /// NonlinearSpringInfo through its address.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getNonlinearSpringInfo(out NonlinearSpringInfo info);
    }

    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("483ca7a9-de7a-4511-85cd-47eb5583e02b")]
    public interface IDSImportedStressData
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getElementId(ref int pElementId);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getElementReferenceId(ref int pRefId);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getPointId(ref int pId);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getInPlanePointId(ref int pId);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getSXX(ref double sxx);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getSYY(ref double syy);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getSZZ(ref double szz);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getSXY(ref double sxy);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getSYZ(ref double syz);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getSZX(ref double szx);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getEPS(ref double eps);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getGaussCordinate(ref double gauss);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getElementRefs([MarshalAs(UnmanagedType.Interface)] idlDSLibrary.IDSListWrapper pRefList);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void isOnShellElement(ref sbyte pbshell);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getProtoIntegrationScheme(ref DSObjectTypes.DSFEIntegrationTypeEnum pVal);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getProtoReferenceId(ref int pRefId);
    }

    /// <summary>
    /// Sequential layout keeps the fields in declaration order as four consecutive 32-bit ints, 16
    /// bytes in all, which must match the struct the native side writes. Reordering, retyping or
    /// adding a field changes that layout.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct NonlinearSpringInfo
    {
        public int _springType;
        public int _node1dof;
        public int _node2dof;
        public int _coincidentNodes;
    }

}
