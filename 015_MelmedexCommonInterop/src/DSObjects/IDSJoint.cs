/*
 * Declares the managed view of a native COM joint object, so .NET code can read and change a
 * joint's type, coordinate-system and remote-point selections, stops, bushing, friction and
 * radial-gap settings. Because the interface is imported and based on IUnknown, the runtime calls
 * each method through a vtable slot taken from declaration order, so members must not be
 * reordered, inserted or removed unless the native interface changes the same way. Every method
 * returns void: a failing native HRESULT surfaces as an exception, and results come back only
 * through ref or out parameters or through list objects the caller passes in.
 */
using Melmedex.Common.Interop.AnsSharedArrays;
using Melmedex.Common.Interop.DSObjectTypes;
using Melmedex.Common.Interop.idlDSLibrary;
using System;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSObjects
{
    /// <summary>
    /// The Guid must equal the native interface identifier, because casting a COM object to this
    /// type queries for exactly that identifier; IUnknown means only QueryInterface, AddRef and
    /// Release, supplied by the runtime, precede the first declared method.
    /// </summary>
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("9b2464ab-ae90-4882-a75b-dba2bacb42d7")]
    public interface IDSJoint
    {
        // Returns the Joint Type.
        void getJointType(ref DSJointType pVal);
        // Returns the scoping type for the joint.
        void getJointScopingType(ref DSJointScopingType pVal);
        // Returns the reference CSSystem selection ID for specifying the
        // Joint axis.
        void getReferenceCoordinateSystemSelection(
            ref UInt32 CSSystemSelectionID);
        // Sets the reference CSSystem selection ID for specifying the Joint
        // axis.
        void setReferenceCoordinateSystemSelection(
            UInt32 CSSystemSelectionID);
        // Sets whether the joint is suppressed.
        void setSuppressedState(sbyte bIsSuppressed);
        // Gets whether the joint is suppressed.
        void isSuppressed(ref sbyte pbIsSuppressed);
        /// <summary>
        /// Fetches several properties in one call: the caller passes two list wrappers for the
        /// method to fill, and the ref arguments return the joint type and two selection IDs, so C#
        /// requires each ref variable to be assigned before the call.
        /// </summary>
        void getJoint(
            [MarshalAs(UnmanagedType.Interface)] IDSListWrapper pSurfList1,
            [MarshalAs(UnmanagedType.Interface)] IDSListWrapper pSurfList2,
            ref DSJointType jointType,
            ref UInt32 CSSystemSelectionID,
            ref UInt32 CSSystemSelection2ID);
        /// <summary>
        /// All degrees of freedom arrive packed into one 32-bit value rather than one call per DOF.
        /// </summary>
        void getJointDOFMask(ref UInt32 pulDOFMask);
        /// <summary>
        /// Behavior and pinball size exist separately for the reference and mobile sides, and the
        /// interface offers only getters for them.
        /// </summary>
        void getJointBehaviorReference(
            ref DSLoadBehavior pVal);
        void getJointBehaviorMobile(ref DSLoadBehavior pVal);
        void getJointPinballSizeReference(ref double pVal);
        void getJointPinballSizeMobile(ref double pVal);
        /// <summary>
        /// Mobile-side counterpart of the reference coordinate-system selection pair above.
        /// </summary>
        void getMobileCoordinateSystemSelection(
            ref UInt32 CSSystemSelectionID);
        void setMobileCoordinateSystemSelection(
            UInt32 CSSystemSelectionID);
        /// <summary>
        /// The caller owns and supplies the list; it is the only channel through which the bodies
        /// reach the caller.
        /// </summary>
        void getReferenceBodies(
            [MarshalAs(UnmanagedType.Interface)] IDSListWrapper idlist);
        void getMobileBodies(
            [MarshalAs(UnmanagedType.Interface)] IDSListWrapper idlist);
        void getMeshReferenceID(ref UInt32 refID);
        /// <summary>
        /// The setter takes the value directly, while the getter returns it through its ref
        /// parameter despite the name newVal.
        /// </summary>
        void setInitialPosition(DSJointInitialPosition newVal);
        void getInitialPosition(ref DSJointInitialPosition newVal);
        // stops for joints
        void setJointStopsMinType([System.Runtime.InteropServices.In]DSKinematicDOF kJointDOF, [System.Runtime.InteropServices.In]DSJointStopType newVal);
        /// <summary>
        /// Stop getters use out, so the caller need not initialize the variable, whereas the ref
        /// getters earlier in the interface need it assigned first.
        /// </summary>
        void getJointStopsMinType([System.Runtime.InteropServices.In] DSKinematicDOF kJointDOF, out DSJointStopType newVal);
        /// <summary>
        /// Each DOF carries its own minimum type and value, and the maximum methods below mirror
        /// them.
        /// </summary>
        void setJointStopsMin([System.Runtime.InteropServices.In]DSKinematicDOF kJointDOF, [System.Runtime.InteropServices.In]double newVal);
        void getJointStopsMin([System.Runtime.InteropServices.In] DSKinematicDOF kJointDOF, out double newVal);

        void setJointStopsMaxType([System.Runtime.InteropServices.In]DSKinematicDOF kJointDOF, [System.Runtime.InteropServices.In] DSJointStopType newVal);
        void getJointStopsMaxType([System.Runtime.InteropServices.In] DSKinematicDOF kJointDOF, out DSJointStopType newVal);
        void setJointStopsMax([System.Runtime.InteropServices.In]DSKinematicDOF kJointDOF, [System.Runtime.InteropServices.In]double newVal);
        void getJointStopsMax([System.Runtime.InteropServices.In] DSKinematicDOF kJointDOF, out double newVal);
        
        /// <summary>
        /// Restitution takes no DOF argument, so one value applies to the whole joint rather than
        /// to each DOF.
        /// </summary>
        void setJointStopsRestitution([System.Runtime.InteropServices.In] double newVal);
        void getJointStopsRestitution(out double newVal);
        // returns if its free or not
        void isJointDOFFree([System.Runtime.InteropServices.In] DSKinematicDOF kJointDOF,
            out sbyte bIsFree);
        /// <summary>
        /// Reference and mobile sides each hold one remote-point selection ID with a get/set pair.
        /// </summary>
        void getReferenceRemotePointSelection(ref UInt32 pRemotePointSelectionID);
        void setReferenceRemotePointSelection(UInt32 remotePointSelectionID);
        void getMobileRemotePointSelection(ref UInt32 pRemotePointSelectionID);
        void setMobileRemotePointSelection(UInt32 remotePointSelectionID);
        // bushing
        void getJointBushingType(ref DSJointBushingType pJointBushingType);
        void setJointBushingType(DSJointBushingType pJointBushingType);
        void getJointBushingStiffnessCoefficients(ref DSJointBushingType pJointBushingStiffnessCoefficients);
        void setJointBushingStiffnessCoefficients(DSJointBushingType pJointBushingStiffnessCoefficients);
        void getJointBushingDampingCoefficients(ref DSJointBushingType pJointBushingDampingCoefficients);
        void setJointBushingDampingCoefficients(DSJointBushingType pJointBushingDampingCoefficients);
        /// <summary>
        /// Each of the six directions has an indexed get/set pair for stiffness and, below, for
        /// damping; MarshalAs U4 fixes the index as a 4-byte unsigned value, the same size as uint.
        /// </summary>
        void getBushingStiffnessPerUnitX([MarshalAs(UnmanagedType.U4)] uint ulIndex, ref double pVal);
        void setBushingStiffnessPerUnitX([MarshalAs(UnmanagedType.U4)] uint ulIndex, double newVal);
        void getBushingStiffnessPerUnitY([MarshalAs(UnmanagedType.U4)] uint ulIndex, ref double pVal);
        void setBushingStiffnessPerUnitY([MarshalAs(UnmanagedType.U4)] uint ulIndex, double newVal);
        void getBushingStiffnessPerUnitZ([MarshalAs(UnmanagedType.U4)] uint ulIndex, ref double pVal);
        void setBushingStiffnessPerUnitZ([MarshalAs(UnmanagedType.U4)] uint ulIndex, double newVal);
        void getBushingStiffnessPerUnitThetaX([MarshalAs(UnmanagedType.U4)] uint ulIndex, ref double pVal);
        void setBushingStiffnessPerUnitThetaX([MarshalAs(UnmanagedType.U4)] uint ulIndex, double newVal);
        void getBushingStiffnessPerUnitThetaY([MarshalAs(UnmanagedType.U4)] uint ulIndex, ref double pVal);
        void setBushingStiffnessPerUnitThetaY([MarshalAs(UnmanagedType.U4)] uint ulIndex, double newVal);
        void getBushingStiffnessPerUnitThetaZ([MarshalAs(UnmanagedType.U4)] uint ulIndex, ref double pVal);
        void setBushingStiffnessPerUnitThetaZ([MarshalAs(UnmanagedType.U4)] uint ulIndex, double newVal);
        /// <summary>
        /// Damping repeats the stiffness order, and the pairs must stay in this order because slot
        /// positions follow it.
        /// </summary>
        void getBushingDampingPerUnitX([MarshalAs(UnmanagedType.U4)] uint ulIndex, ref double pVal);
        void setBushingDampingPerUnitX([MarshalAs(UnmanagedType.U4)] uint ulIndex, double newVal);
        void getBushingDampingPerUnitY([MarshalAs(UnmanagedType.U4)] uint ulIndex, ref double pVal);
        void setBushingDampingPerUnitY([MarshalAs(UnmanagedType.U4)] uint ulIndex, double newVal);
        void getBushingDampingPerUnitZ([MarshalAs(UnmanagedType.U4)] uint ulIndex, ref double pVal);
        void setBushingDampingPerUnitZ([MarshalAs(UnmanagedType.U4)] uint ulIndex, double newVal);
        void getBushingDampingPerUnitThetaX([MarshalAs(UnmanagedType.U4)] uint ulIndex, ref double pVal);
        void setBushingDampingPerUnitThetaX([MarshalAs(UnmanagedType.U4)] uint ulIndex, double newVal);
        void getBushingDampingPerUnitThetaY([MarshalAs(UnmanagedType.U4)] uint ulIndex, ref double pVal);
        void setBushingDampingPerUnitThetaY([MarshalAs(UnmanagedType.U4)] uint ulIndex, double newVal);
        void getBushingDampingPerUnitThetaZ([MarshalAs(UnmanagedType.U4)] uint ulIndex, ref double pVal);
        void setBushingDampingPerUnitThetaZ([MarshalAs(UnmanagedType.U4)] uint ulIndex, double newVal);
        /// <summary>
        /// These three calls take and return nothing, so their effects show only on the native
        /// object, and any failure arrives as an exception.
        /// </summary>
        void migrateDataToRemotePoint();
        void createDefaultRemotePoint();
        void migrateSuppressionToRemotePoint();
        // Torsional stiffness and damping
        void getJointTorsStiffness(out double pVal);
        /// <summary>
        /// Returned through out, like the torsional stiffness just above.
        /// </summary>
        void getJointTorsDamping(out double pVal);
        // Getting the edge orientation ID
        void getEdgeOrientationID(ref UInt32 pEdgeOrientationID);
        // radial gap stops
        void setRadialGapType([System.Runtime.InteropServices.In] DSJointStopType newVal);
        /// <summary>
        /// The radial gap reuses the stop type enum of the per-DOF stops but holds a single setting
        /// with no DOF argument.
        /// </summary>
        void getRadialGapType(out DSJointStopType newVal);
        void setRadialGapInnerDiameter([System.Runtime.InteropServices.In]double newVal);
        void getRadialGapInnerDiameter(out double newVal);
        void setRadialGapOuterDiameter([System.Runtime.InteropServices.In]double newVal);
        void getRadialGapOuterDiameter(out double newVal);
        void setRadialGapHeight([System.Runtime.InteropServices.In]double newVal);
        void getRadialGapHeight(out double newVal);
        /// <summary>
        /// Both node IDs come back from one call through two ref parameters.
        /// </summary>
        void getNodeIDs(ref UInt32 referenceNode, ref UInt32 mobileNode);
        void updateRBDJointsAfterResume();
        /// <summary>
        /// Solver element type and the friction settings that follow use set/get pairs with out
        /// getters.
        /// </summary>
        void setSolverElementType([System.Runtime.InteropServices.In] DSJointSolverElementType newVal);
        void getSolverElementType(out DSJointSolverElementType eVal);
        void setJointDynamicFrictionCoefficient([System.Runtime.InteropServices.In]double newVal);
        void getJointDynamicFrictionCoefficient(out double newVal);
        void setJointFrictionRadius([System.Runtime.InteropServices.In]double newVal);
        void getJointFrictionRadius(out double newVal);
        void setJointFrictionInnerRadius([System.Runtime.InteropServices.In]double newVal);
        void getJointFrictionInnerRadius(out double newVal);
        void setJointFrictionOuterRadius([System.Runtime.InteropServices.In]double newVal);
        void getJointFrictionOuterRadius(out double newVal);
        void setJointFrictionEffectiveLength([System.Runtime.InteropServices.In]double newVal);
        void getJointFrictionEffectiveLength(out double newVal);
        void setJointFrictionType([System.Runtime.InteropServices.In] DSJointFrictionType newVal);
        void getJointFrictionType(out DSJointFrictionType newVal);
        /// <summary>
        /// Unlike the one-byte sbyte flags used for suppression, bool gets the runtime's default
        /// COM marshaling as VARIANT_BOOL, so the native parameter must use that type.
        /// </summary>
        void setJointRBDInternalForceKinematic([System.Runtime.InteropServices.In] bool newVal);
        void getJointRBDInternalForceKinematic(out bool newVal);
        /// <summary>
        /// Formulation is read-only through this interface.
        /// </summary>
        void getJointFormulation(ref DSJointFormulation pVal);
        void setJointScrewPitch([System.Runtime.InteropServices.In]double newVal);
        void getJointScrewPitch(out double newVal);
    }
}
