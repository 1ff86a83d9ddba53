/*
 * A dual COM interface for a multibody add-in that extends the workbench add-in interface. Callers
 * can bind to it through its vtable or late-bind through IDispatch using the DispIds 1 to 21.
 * Strings cross as BSTRs, and the Solver, UI and DOF-mask results come back as IDispatch objects.
 * CreateFitting returns a typed IMBDFitting interface.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.MBDSolverAddIn
{
    /// <summary>
    /// The runtime builds an imported interface's vtable only from members declared in that
    /// interface, in declaration order after the IDispatch slots. That is why OnLoad and OnUnload
    /// are restated here, and why no member may be moved or removed.
    /// </summary>
    [ComImport]
    [Guid("4dee7149-0677-450d-a35d-b9065b9753ad")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IMBDAddIn : MelmedexWB.IWBAddin
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void OnLoad(
          [In] [MarshalAs(UnmanagedType.Interface)] MelmedexWB.IWBAddinManager pAddInManager);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void OnUnload();

        /// <summary>
        /// The getter is typed object and marshaled as IDispatch, so the caller gets a late-bound
        /// object and must cast or use dynamic dispatch to reach its members.
        /// </summary>
        [DispId(3)]
        object Solver
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(4)]
        object UI
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        void UpdateGizmo([In] int dof, [In] double val);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        void InitializeRedundancyAnalysis();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        void AnalyzeRedundancies();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        void ReleaseJointDOF([In] uint jointId, [In] int dof);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(9)]
        void FixJointDOF([In] uint jointId, [In] int dof);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10)]
        void AcceptProposedJointModification([In] uint jointId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(11)]
        void RestoreAllJointsByGeneralJoints();

        /// <summary>
        /// Written as a get_ method because it takes a joint id, and a C# property cannot take a
        /// parameter. It still shares the numbered DispId scheme with the other members.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(12)]
        uint get_JointType([In] uint jId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(13)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object get_JointDOFMask([In] uint jId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(14)]
        void TerminateRedundancyAnalysis();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(15)]
        void ExportMotionLoads(
          [In] double dSampleTime,
          [In] [MarshalAs(UnmanagedType.BStr)] string fileName);

        /// <summary>
        /// This is a read-only property. Its getter carries the same DispId, 16, as the property,
        /// so dispatch callers reach it by that one number.
        /// </summary>
        [DispId(16)]
        int NumberOfDriveableDOFS
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(16)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(17)]
        void InitializeModelTopology();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(18)]
        void TerminateModelTopology();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(19)]
        void GenerateMechdatFilesFromResultTime(
          [In] uint environmentID,
          [In] double dSampleTime,
          [In] [MarshalAs(UnmanagedType.BStr)] string fileName);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(20)]
        void RotateAllBodies([In] double XAngle, [In] double YAngle, [In] double ZAngle, [In] double XTrans, [In] double YTrans, [In] double ZTrans, [In] [MarshalAs(UnmanagedType.BStr)] string bodyIds);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(21)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IMBDFitting CreateFitting();
    }
}
