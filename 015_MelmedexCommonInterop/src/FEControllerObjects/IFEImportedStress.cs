/*
 * Declares a dual COM interface for a native stress record. Each entry is addressed by a pair of
 * indices: an in-plane integration point and a through-thickness point. Writes go through one
 * method that takes all components at once. Reads come back one quantity at a time, either as a
 * return value or through out parameters. DispIds 1 to 7 let late-bound callers reach the members
 * without the vtable.
 */
namespace Melmedex.Common.Interop.FEControllerObjects
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("4fca3ba4-b993-4d28-b014-070496e4eac6")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [ComImport]
    public interface IFEImportedStress
    {
        /// <summary>
        /// All ten values are plain doubles passed by value, so arguments swapped within this list
        /// still compile and marshal without error.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void AddStressAtIntegrationPointAndInPlaneLocation([In] ulong pointId, [In] ulong ThickId, [In] double sxx, [In] double syy, [In] double szz, [In] double sxy, [In] double syz, [In] double szx, [In] double t, [In] double eps);

        [DispId(2)]
        int NumberOfIntegrationPoints
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            get;
        }

        [DispId(3)]
        int NumberOfThroughThicknessIntegrationPoints
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            get;
        }

        /// <summary>
        /// These parameters are C# long, which is 64-bit, while both count properties return 32-bit
        /// int; a value must fit in int for the counts to report it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        void setIntegrationType([In] long @nint, [In] long nthick);
        /// <summary>
        /// A parameterized getter written as a method; the two ulong indices take the same pointId
        /// and thickId pair used by the add method.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        double get_ShellParametricCoordinateAtIntegrationPointAndInPlaneLocation([In] ulong PointId, [In] ulong ThickId);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        void getTensorAtIntegrationPointAndInPlaneLocation([In] ulong pointId, [In] ulong thickId, out double tensor);
        /// <summary>
        /// eps is returned through an out double rather than as the return value, so callers read
        /// it from the argument after the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        void getEquivalentPlasticStrainAtIntegrationPointAndInPlaneLocation([In] ulong pointId, [In] ulong thickId, out double eps);
    }
}
