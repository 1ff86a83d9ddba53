/*
 * Declares COM access to grid defaults. Major spacing, minor step count and minor snap are read
 * and written per unit through Get and Set method pairs. Showing and snapping the grid are plain
 * int properties that take no unit.
 */
namespace Melmedex.Common.Interop.AGObjects
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("CE4F5614-CE55-4FA1-8901-01F641D994B0"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAnsDefaults
    {
        /// <summary>
        /// Each Get and Set pair takes the unit as its first argument, so each read or write
        /// addresses one unit at a time. The pairs use DispIds 1 to 6, and the two properties use
        /// 10 and 11.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        double GetGridMajorDist([In] int unit);
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        void SetGridMajorDist([In] int unit, [In] double val);
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        int GetGridMinorSteps([In] int unit);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        void SetGridMinorSteps([In] int unit, [In] int val);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        int GetGridSnapMinor([In] int unit);
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
        void SetGridSnapMinor([In] int unit, [In] int val);
        [DispId(10)]
        int GridShow { [DispId(10), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(10), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(11)]
        int GridSnap { [DispId(11), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(11), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
    }
}
