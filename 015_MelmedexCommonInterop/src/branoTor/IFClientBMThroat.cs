/*
 * Declares a COM dual interface through which managed code reads and sets properties on a native
 * object and calls its methods using the runtime's COM interop. Each accessor and method carries a
 * dispatch ID, so late-bound IDispatch callers and early-bound vtable callers reach the same
 * native member. Strings cross the boundary as BSTRs, and object-valued members cross as IDispatch
 * pointers.
 */
namespace Melmedex.Common.Interop.branoTor
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The Guid must match the native interface's ID for a cast from a COM object to succeed.
    /// Because the interface is dual, the order of members here sets the vtable slots, so adding,
    /// removing or reordering members breaks early-bound calls even if the dispatch IDs stay the
    /// same.
    /// </summary>
    [ComImport, Guid("bfbae0f8-83e4-4448-8148-2399ece3fcec"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IFClientBMThroat
    {
        [DispId(1)]
        string Name
        {
            // The getter and setter share dispatch ID 1; IDispatch tells them apart as
            // property-get and property-put calls.
            [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }
        /// <summary>
        /// It has only a getter, so the value is read-only through this interface.
        /// </summary>
        [DispId(2)]
        string BladeFeaSelection
        {
            [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        /// <summary>
        /// It is exposed as a raw int, and no range is enforced at this layer.
        /// </summary>
        [DispId(3)]
        int CalMethod
        {
            [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }
        [DispId(4)]
        int SurfConstMethod
        {
            [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }
        [DispId(5)]
        int SearchRegion
        {
            [DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }
        [DispId(6)]
        double FixedLocation
        {
            [DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }
        [DispId(0x65)]
        int FeatureType
        {
            [DispId(0x65), MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(0x66)]
        object Host
        {
            [DispId(0x66), MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        /// <summary>
        /// Dispatch ID 110 is written in decimal and equals 0x6E, which places it after 0x65 and
        /// 0x66 in the same block.
        /// </summary>
        [DispId(110), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDimensionReferenceByName([In, MarshalAs(UnmanagedType.BStr)] string itemname);
        [DispId(0xc9)]
        int ValidThroatNum
        {
            [DispId(0xc9), MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// The return value is a late-bound IDispatch object typed as object, so callers must cast
        /// it to a matching COM interface or call it dynamically.
        /// </summary>
        [DispId(0xca), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object GetValidThroat(int nSel);
        /// <summary>
        /// The argument goes across as an IDispatch pointer, so it must be an object the marshaler
        /// can expose through IDispatch.
        /// </summary>
        [DispId(0xcb), MethodImpl(MethodImplOptions.InternalCall)]
        void PutBladeSelection([In, MarshalAs(UnmanagedType.IDispatch)] object pIFCBlade);
        [DispId(0x12e)]
        bool ShowAdvProp
        {
            // With no MarshalAs, the bool uses the default COM interop mapping, VARIANT_BOOL.
            [DispId(0x12e), MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(0x12f)]
        object AdvancePropertiesDetails
        {
            [DispId(0x12f), MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
    }
}
