/*
 * Lets managed code create two COM classes with new and call them through the segmentation
 * interfaces in the same namespace, each class identified by the CLSID in its Guid attribute.
 * Every member is an extern InternalCall that the runtime forwards to the matching COM interface
 * slot, so none of it runs managed logic. Both classes share AssemblyMesh and Run and differ only
 * in what SetParams takes.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.AnsSkinDetectionToolObjects
{
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("3d040adc-09d1-4b52-80b1-f6423150422c")]
    [ClassInterface(ClassInterfaceType.None)]
    public class _SDTAngleAlgorithmClass : ISDTAngleAlgorithm, ISDTSegmentationAlgorithm
    {

        public extern virtual object AssemblyMesh
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IUnknown)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IUnknown)]
            set;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void Run();

        /// <summary>
        /// LPArray sends only a pointer to the first element of pAngles, so iNumAngles carries the
        /// count and must not exceed pAngles.Length.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void SetParams(
            [In] int iNumAngles,
            [In] [MarshalAs(UnmanagedType.LPArray)] double[] pAngles);
    }


    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("477b24f6-a0eb-4dd2-95f2-748872569ac3")]
    public class _SDTCurvaturesAlgorithmClass : ISDTCurvaturesAlgorithm, ISDTSegmentationAlgorithm
    {

        public extern virtual object AssemblyMesh
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IUnknown)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IUnknown)]
            set;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void Run();

        /// <summary>
        /// bIgnoreSecondaryNodes crosses as a plain 32-bit int, not a marshaled bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void SetParams(
            [In] double dSharpEdgesAngle,
            [In] int bIgnoreSecondaryNodes,
            [In] double dPlanesToleranceAngle);
    }

}
