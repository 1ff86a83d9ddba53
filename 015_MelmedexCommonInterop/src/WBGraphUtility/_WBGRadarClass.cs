/*
 * Wraps a creatable COM class behind IWBGRadar, and its runtime-supplied bodies forward every call
 * to the COM object, which holds all axis and display state. Axes are added with RadarAddAxis,
 * counted through RadarAxesCount and removed together by RadarAxesClear. The managed side keeps no
 * copy of this state, so every read goes to the COM object at call time. Members sharing a DispId
 * pair a getter with a setter for one COM property.
 */
namespace Melmedex.Common.Interop.WBGraphUtility
{
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [ComImport()]
    [Guid("FD000104-63E4-48AA-B0A4-D812FED7460D")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class _WBGRadarClass : IWBGRadar
    {
        /// <summary>
        /// The axis label is marshaled as a BSTR and the bool flags as VARIANT_BOOL, the default
        /// for COM interop; min, max and targetValue pass through unchanged, with no managed check
        /// that min is below max.
        /// </summary>
        [DispId(0x00000001)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RadarAddAxis([In(), MarshalAs(UnmanagedType.BStr)] string str, [In()] int divisions, [In()] double min, [In()] double max, [In()] double targetValue, bool bShowTickmarks, [In()] bool bLogarithmic);
        
        /// <summary>
        /// Get-only here, so the count is read from the COM object on every access and cannot be
        /// assigned from managed code.
        /// </summary>
        [DispId(0x00000002)]
        public virtual extern int RadarAxesCount
        {
            [DispId(0x00000002)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(0x00000003)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RadarAxesClear();
        
        [DispId(0x00000004)]
        public virtual extern bool RadarShowThumbnails
        {
            [DispId(0x00000004)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(0x00000004)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(0x00000005)]
        public virtual extern double RadarTransparency
        {
            [DispId(0x00000005)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(0x00000005)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// EditorBrowsable Never hides this DispId 6 pair from IntelliSense; both methods still
        /// compile and forward to the COM object when called.
        /// </summary>
        [DispId(0x00000006)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual extern void get_RadarAxisColor([In()] int idx);
        
        [DispId(0x00000006)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual extern void set_RadarAxisColor([In()] int idx);
        
        [DispId(0x00000007)]
        public virtual extern int RadarThumbnailsSize
        {
            [DispId(0x00000007)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(0x00000007)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(0x00000008)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual extern void get_RadarTextColor([In()] int idx);
        
        [DispId(0x00000008)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual extern void set_RadarTextColor([In()] int idx);
        
        [DispId(0x00000009)]
        public virtual extern bool RadarOnlyVisible
        {
            [DispId(0x00000009)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(0x00000009)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// get_RadarTargetVisible and set_RadarTargetVisible share DispId 10 and form one property
        /// indexed by idx, split into methods because C# cannot declare named indexed properties.
        /// </summary>
        [DispId(0x0000000A)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool get_RadarTargetVisible([In()] int idx);
        
        [DispId(0x0000000A)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_RadarTargetVisible([In()] int idx, [In()] bool val);
        
        [DispId(0x0000000B)]
        public virtual extern bool Simplified
        {
            [DispId(0x0000000B)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(0x0000000B)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
    }
}
