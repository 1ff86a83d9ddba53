/*
 * Declares a dual COM interface for a native radar chart. Axes are added one call at a time,
 * counted, and cleared. Global display settings such as thumbnails, transparency, visibility
 * filtering and a simplified mode are plain properties. Per-axis settings are get_/set_ method
 * pairs keyed by index. Every member is an InternalCall stub, so the runtime routes the call to
 * the COM object through its vtable or, when late-bound, through the listed DispIds.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace Melmedex.Common.Interop.WBGraphUtility
{
    /// <summary>
    /// Casting to this type triggers QueryInterface with this GUID. The member order mirrors the
    /// native vtable and must not change.
    /// </summary>
    [GuidAttribute("c7b7756b-f584-4d9c-9841-d756b486ee68")]
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IWBGRadar
    {

        /// <summary>
        /// str is marshaled as a BSTR that the runtime allocates and frees around the call. The
        /// numeric and bool arguments pass by value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void RadarAddAxis([In, MarshalAs(UnmanagedType.BStr)] string str, [In] int divisions, [In] double min, [In] double max, [In] double targetValue, bool bShowTickmarks, [In] bool bLogarithmic);

        /// <summary>
        /// This property is read-only: only a getter slot exists, so late-bound callers get no
        /// setter either.
        /// </summary>
        [DispId(2)]
        int RadarAxesCount
        {
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        void RadarAxesClear();

        [DispId(4)]
        bool RadarShowThumbnails
        {
            [DispId(4)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [param: In]
            [DispId(4)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        [DispId(5)]
        double RadarTransparency
        {
            [DispId(5)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [param: In]
            [DispId(5)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void get_RadarAxisColor([In] int idx);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void set_RadarAxisColor([In] int idx);

        [DispId(7)]
        int RadarThumbnailsSize
        {
            [DispId(7)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [param: In]
            [DispId(7)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void get_RadarTextColor([In] int idx);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void set_RadarTextColor([In] int idx);

        [DispId(9)]
        bool RadarOnlyVisible
        {
            [DispId(9)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [param: In]
            [DispId(9)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// Both methods share DispId 10, so IDispatch clients see one property indexed by idx. A
        /// bool crosses as VARIANT_BOOL.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10)]
        bool get_RadarTargetVisible([In] int idx);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10)]
        void set_RadarTargetVisible([In] int idx, [In] bool val);

        [DispId(11)]
        bool Simplified
        {
            [DispId(11)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [param: In]
            [DispId(11)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

    }
}
