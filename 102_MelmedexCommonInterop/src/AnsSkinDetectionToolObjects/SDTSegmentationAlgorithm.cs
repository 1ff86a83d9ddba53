/*
 * Declares IUnknown-based COM interfaces for segmentation algorithms that receive a mesh object
 * through AssemblyMesh and execute with Run. The curvatures and angle variants each add a
 * SetParams method with their own parameters.
 */
namespace Melmedex.Common.Interop.AnsSkinDetectionToolObjects
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// IUnknown-based interfaces have no DispIds and are called only through the vtable, so member
    /// order must match the native layout.
    /// </summary>
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("3ddaf476-fb82-4158-8bad-0fca13220137")]
    public interface ISDTSegmentationAlgorithm
    {
        object AssemblyMesh { [return: MarshalAs(UnmanagedType.IUnknown)] get; [param: In, MarshalAs(UnmanagedType.IUnknown)] set; }
        void Run();
    }

    [ComImport, Guid("a2e14c2a-41a1-4f0b-af1b-e669c5f40baf"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISDTCurvaturesAlgorithm : ISDTSegmentationAlgorithm
    {
        /// <summary>
        /// COM interop interfaces do not inherit the base's vtable slots. The base members are
        /// therefore redeclared with new, ahead of SetParams and in the same order.
        /// </summary>
        new object AssemblyMesh { [return: MarshalAs(UnmanagedType.IUnknown)] get; [param: In, MarshalAs(UnmanagedType.IUnknown)] set; }
        new void Run();
        /// <summary>
        /// The flag is passed as an int, not a marshalled bool.
        /// </summary>
        void SetParams([In] double dSharpEdgesAngle, [In] int bIgnoreSecondaryNodes, [In] double dPlanesToleranceAngle);
    }

    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("3989611b-929e-4efb-9c38-d644eb236775")]
    public interface ISDTAngleAlgorithm : ISDTSegmentationAlgorithm
    {
        new object AssemblyMesh { [return: MarshalAs(UnmanagedType.IUnknown)] get; [param: In, MarshalAs(UnmanagedType.IUnknown)] set; }
        new void Run();
        /// <summary>
        /// The array is marshalled as a pointer to its first element with no length, so iNumAngles
        /// is the only count passed.
        /// </summary>
        void SetParams([In] int iNumAngles, [In, MarshalAs(UnmanagedType.LPArray)] double[] pAngles);
    }
}
