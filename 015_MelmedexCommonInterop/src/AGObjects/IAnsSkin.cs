/*
 * Declares the managed view of a COM skin-feature object, so .NET code can call it through its
 * vtable or through IDispatch late binding. Properties expose the feature's settings and counts,
 * methods run feature-level queries and edits, and GetSkinGroup hands out IAnsSkinGroup objects
 * for per-group details. No member has a body: the runtime forwards each call to the COM object
 * behind this GUID, so behaviour, index ranges and return codes are fixed by that object. Because
 * the interface is ComImport, the order in which members are declared sets their vtable slots and
 * must match the implementing object's layout.
 */
namespace Melmedex.Common.Interop.AGObjects
{
    using Melmedex.Common.Interop.agmTypes;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The Guid is the interface identifier the runtime asks for when a COM object is cast to this
    /// type, so changing it makes that cast fail. InterfaceIsDual places these members after the
    /// IUnknown and IDispatch slots, so the first member here is not slot zero.
    /// </summary>
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("15AE2F90-DF7C-421f-9210-44A116AE79FE")]
    public interface IAnsSkin
    {
        /// <summary>
        /// Each property takes a vtable slot for its getter and then one for its setter, so adding,
        /// removing or reordering an accessor shifts every later member. The string crosses as a
        /// BSTR in both directions.
        /// </summary>
        [DispId(1)]
        string Name { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] set; }
        [DispId(2)]
        int TopoCountAtProfiles { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] set; }
        [DispId(3)]
        valteFenType Operation { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] set; }
        [DispId(4)]
        melvirenYN Walled { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] set; }
        [DispId(5)]
        double Thin1 { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] set; }
        [DispId(6)]
        double Thin2 { [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] set; }
        [DispId(7)]
        int SkinTargets { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] set; }
        /// <summary>
        /// A read-only property such as NumBodies has a single getter slot; giving it a setter here
        /// would insert a slot and misalign every member after it.
        /// </summary>
        [DispId(8)]
        int NumBodies { [MethodImpl(MethodImplOptions.InternalCall), DispId(8)] get; }
        [DispId(9)]
        ansMergeType MergeTopology { [MethodImpl(MethodImplOptions.InternalCall), DispId(9)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(9)] set; }
        [DispId(10)]
        int Profiles { [MethodImpl(MethodImplOptions.InternalCall), DispId(10)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(10)] set; }
        [DispId(11)]
        ansFeatureState State { [MethodImpl(MethodImplOptions.InternalCall), DispId(11)] get; }
        [DispId(12)]
        int NumSkinGroups { [MethodImpl(MethodImplOptions.InternalCall), DispId(12)] get; }
        [DispId(13)]
        int SkinGroups { [MethodImpl(MethodImplOptions.InternalCall), DispId(13)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(13)] set; }
        [DispId(14)]
        int NumFacesAtCurrentGrp { [MethodImpl(MethodImplOptions.InternalCall), DispId(14)] get; }
        [DispId(15)]
        int NumEdgesAtCurrentGrp { [MethodImpl(MethodImplOptions.InternalCall), DispId(15)] get; }
        /// <summary>
        /// DispIds mix decimal and hex: 0x10 is 16 and follows 15 above, and NumChildren's 20
        /// continues after 0x13, which is 19.
        /// </summary>
        [DispId(0x10)]
        int NumVerticesAtCurrentGrp { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x10)] get; }
        [DispId(0x11)]
        int NumPointsAtCurrentGrp { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x11)] get; }
        [DispId(0x12)]
        int NumBodiesAtCurrentGrp { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x12)] get; }
        [DispId(0x13)]
        ansFSkinProfileSelType SkinProfileSelType { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x13)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x13)] set; }
        [DispId(20)]
        int NumChildren { [MethodImpl(MethodImplOptions.InternalCall), DispId(20)] get; }
        /// <summary>
        /// Method DispIds start at 0x65 (101), leaving 1 to 20 for properties. Many methods return
        /// int rather than bool, so their results are plain COM integers whose meaning comes from
        /// the implementing object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x65)]
        int IsGenerated();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x66)]
        int FeatureType();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x67)]
        int ModelState();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68)]
        void UpdateProfileStart();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x69)]
        void ClearSketches();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6a)]
        void Preview();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6b)]
        int isDeleteable();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6c)]
        int isSuppressible();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6d)]
        int isSuppressed();
        /// <summary>
        /// DispId 110 is 0x6e, so getChange and setChange (0x6f) follow 0x6d in sequence despite
        /// the decimal spelling.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(110)]
        int getChange();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6f)]
        void setChange([In] int change);
        /// <summary>
        /// The result is marshaled as an IDispatch pointer and surfaces as object, so callers cast
        /// it or bind late; GetSkinGroup, by contrast, returns a typed interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x70)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object Child([In] int index);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x71)]
        int IsActive();
        /// <summary>
        /// AddBody accepts only an IAnsBody interface pointer, whereas AddBaseObject and
        /// RemoveBaseObject below take any object passed through IDispatch.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x73)]
        void AddBody([In, MarshalAs(UnmanagedType.Interface)] IAnsBody pBody);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x74)]
        void ClearBodies();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x75)]
        int isEditable();
        /// <summary>
        /// propname is a by-reference BSTR marked In, which limits marshaling to the inbound
        /// direction; isCheckable declares its argument the same way.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x76)]
        int isApplyCancel([In, MarshalAs(UnmanagedType.BStr)] ref string propname);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x77)]
        int isCheckable([In, MarshalAs(UnmanagedType.BStr)] ref string propname);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(120)]
        void AdjustSketchVis([In] int vis);
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x79)]
        string GetIcon();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x7a)]
        int isEdit();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x7b)]
        int IsValidFeatureSelection();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x7c)]
        int getNumPointProfiles();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x7d)]
        int getNumProfiles();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x7e)]
        void AddBaseObject([In, MarshalAs(UnmanagedType.IDispatch)] object piObj);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x7f)]
        void RemoveBaseObject([In, MarshalAs(UnmanagedType.IDispatch)] object piObj);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x80)]
        void SwapSketches([In] int Index1, [In] int Index2);
        /// <summary>
        /// Arguments travel by position over COM, and piObj and Edge share a type, so swapping them
        /// still compiles but passes different objects.
        /// </summary>
        [DispId(0x81), MethodImpl(MethodImplOptions.InternalCall)]
        void ModStartVertex([In, MarshalAs(UnmanagedType.IDispatch)] object piObj, [In, MarshalAs(UnmanagedType.IDispatch)] object Edge, [In] int Vertex);
        [DispId(130), MethodImpl(MethodImplOptions.InternalCall)]
        void ModOnlyVertex([In, MarshalAs(UnmanagedType.IDispatch)] object piObj, [In, MarshalAs(UnmanagedType.IDispatch)] object vertex);
        /// <summary>
        /// Method DispIds jump from 130 (0x82) to 0xc9 (201), opening a second block of IDs.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0xc9), MethodImpl(MethodImplOptions.InternalCall)]
        string GetDimensionReference([In, MarshalAs(UnmanagedType.BStr)] string propname);
        /// <summary>
        /// The first eight arguments are all BSTRs matched by position, so reordering them compiles
        /// without error but hands the implementing object different values; _checked is the only
        /// integer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xca)]
        void SetParameter([In, MarshalAs(UnmanagedType.BStr)] string propName, [In, MarshalAs(UnmanagedType.BStr)] string dimName, [In, MarshalAs(UnmanagedType.BStr)] string typeName, [In, MarshalAs(UnmanagedType.BStr)] string minDef, [In, MarshalAs(UnmanagedType.BStr)] string minVal, [In, MarshalAs(UnmanagedType.BStr)] string maxDef, [In, MarshalAs(UnmanagedType.BStr)] string maxVal, [In, MarshalAs(UnmanagedType.BStr)] string paramName, [In] int _checked);
        [DispId(0xcb), MethodImpl(MethodImplOptions.InternalCall)]
        void HighlightProfile([In, MarshalAs(UnmanagedType.BStr)] string _BIDL_NAME_0000);
        [DispId(0xcc), MethodImpl(MethodImplOptions.InternalCall)]
        int GetIndexByProfileName([In, MarshalAs(UnmanagedType.BStr)] string profile);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xcd)]
        void SetSelectedProperty([In] int index);
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0xce), MethodImpl(MethodImplOptions.InternalCall)]
        string GetDimensionReferenceType([In, MarshalAs(UnmanagedType.BStr)] string propname);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xcf)]
        int probGeomPresent();
        /// <summary>
        /// The result is marshaled as the IAnsSkinGroup interface declared in IAnsSkinGroup.cs,
        /// giving early-bound access to one group's counts and items.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0xd0)]
        IAnsSkinGroup GetSkinGroup([In] int index);
        /// <summary>
        /// groupTag is marshaled as a VARIANT, because UnmanagedType.Struct on an object parameter
        /// means VARIANT; ExpandGroup passes its groupTag the same way.
        /// </summary>
        [DispId(0xd1), MethodImpl(MethodImplOptions.InternalCall)]
        int SetGroupIndex([In, MarshalAs(UnmanagedType.Struct)] object groupTag, [In] int display);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(210)]
        int GetGroupIndex();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xd3)]
        void ExpandGroup([In, MarshalAs(UnmanagedType.Struct)] object groupTag, [In] int state);
        [DispId(0xd4), MethodImpl(MethodImplOptions.InternalCall)]
        void ProcessContextMenu([In] int mode);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xd5)]
        void ProcessSelectionProfile([In] int mode);
        [DispId(0xd6), MethodImpl(MethodImplOptions.InternalCall)]
        void PutEntityFromSelection([In] int forceClearCurrentSelections);
        /// <summary>
        /// Here the group is named by an int position, while SetGroupIndex and ExpandGroup identify
        /// a group by a VARIANT tag.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xd7)]
        int IsSkinGroupEmpty([In] int grpIndx);
    }
}
