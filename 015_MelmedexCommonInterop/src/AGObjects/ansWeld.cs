/*
 * Declares two dual COM interfaces whose members are forwarded by the runtime to COM objects, with
 * no managed bodies. IAnsFWeld's GetWeldGroup returns a typed IAnsFWeldGroup wrapper, and
 * IAnsFWeldGroup in turn returns IAnsFWeldGroupEdgeSplit and IAnsFWeldType interfaces, so callers
 * move from one object down to its groups and their sub-objects. Strings cross as BSTRs, the
 * object parameters of SetGroupIndex and ExpandGroup cross as VARIANTs, and enum-typed properties
 * come from agmTypes. IAnsFWeld's methods fall into two DispId blocks, 101–121 and 201–221.
 */
namespace Melmedex.Common.Interop.AGObjects
{
    using Melmedex.Common.Interop.agmTypes;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The Guid is the IID used in QueryInterface when casting a COM object to IAnsFWeld, and the
    /// declaration order below fixes the vtable layout, so neither may change independently of the
    /// COM side.
    /// </summary>
    [ComImport, Guid("b372feef-4e59-41aa-989d-34640acd80c9"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAnsFWeld
    {
        /// <summary>
        /// Unlike IAnsFWeldGroup.Name, this Name has a setter; both accessors share DispId 1 and
        /// are distinguished by IDispatch invoke flags.
        /// </summary>
        [DispId(1)]
        string Name { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(2)]
        ansFeatureState State { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)] get; }
        [DispId(3)]
        int NumWeldGroups { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)] get; }
        /// <summary>
        /// WeldGroups is a read-write int with its own DispId 4, separate from the read-only
        /// NumWeldGroups at DispId 3.
        /// </summary>
        [DispId(4)]
        int WeldGroups { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)] [param: In] set; }
        /// <summary>
        /// IsGenerated through isCheckable carry DispIds 101–112, the same ids as in
        /// IAnsFVertexBlend; from GetIcon onward the ids differ, for example GetIcon is 0x71 here
        /// but 0x72 there.
        /// </summary>
        [DispId(0x65), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int IsGenerated();
        [DispId(0x66), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int FeatureType();
        [DispId(0x67), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int ModelState();
        [DispId(0x68), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int isDeleteable();
        [DispId(0x69), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int isSuppressible();
        [DispId(0x6a), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int isSuppressed();
        [DispId(0x6b), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int getChange();
        [DispId(0x6c), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void setChange([In] int change);
        [DispId(0x6d), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int IsActive();
        [DispId(110), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int isEditable();
        /// <summary>
        /// As with the other ref BSTR parameter below, [In] asks the marshaler to copy the string
        /// in only.
        /// </summary>
        [DispId(0x6f), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int isApplyCancel([In, MarshalAs(UnmanagedType.BStr)] ref string propname);
        [DispId(0x70), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int isCheckable([In, MarshalAs(UnmanagedType.BStr)] ref string propname);
        [DispId(0x71), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetIcon();
        /// <summary>
        /// Child sits at DispId 114 here but at 120 in IAnsFVertexBlend, so a late-bound caller
        /// cannot reuse one interface's DispId on the other.
        /// </summary>
        [DispId(0x72), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object Child([In] int index);
        [DispId(0x73), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int isEdit();
        [DispId(0x74), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void highlightItem([In] int index);
        [DispId(0x75), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int BodyStateChanged();
        [DispId(0x76), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void setBodyDisplayState();
        [DispId(0x77), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void addGroupAuto();
        /// <summary>
        /// The default of 0 is compiled into each C# call site that omits the argument, so
        /// early-bound callers always send an explicit 0.
        /// </summary>
        [DispId(120), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void PutBodiesSearched([In] int checkSelectedBodies = 0);
        /// <summary>
        /// DispId 0x79 (121) closes the first block; the next member jumps to 0xc9 (201).
        /// </summary>
        [DispId(0x79), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void DisplayPreviewCircle([In] int reset = 0);
        /// <summary>
        /// The second block starts at 201 and runs without gaps to 221 at ProcessSelection.
        /// </summary>
        [DispId(0xc9), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDimensionReference([In, MarshalAs(UnmanagedType.BStr)] string propname);
        [DispId(0xca), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetParameter([In, MarshalAs(UnmanagedType.BStr)] string propName, [In, MarshalAs(UnmanagedType.BStr)] string dimName, [In, MarshalAs(UnmanagedType.BStr)] string typeName, [In, MarshalAs(UnmanagedType.BStr)] string minDef, [In, MarshalAs(UnmanagedType.BStr)] string minVal, [In, MarshalAs(UnmanagedType.BStr)] string maxDef, [In, MarshalAs(UnmanagedType.BStr)] string maxVal, [In, MarshalAs(UnmanagedType.BStr)] string paramName, [In] int _checked);
        [DispId(0xcb), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDimensionReferenceType([In, MarshalAs(UnmanagedType.BStr)] string propname);
        [DispId(0xcc), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int probGeomPresent();
        [DispId(0xcd), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ProcessDirection([In] int mode);
        [DispId(0xce), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Preview([In] int sel_Prop);
        /// <summary>
        /// When the argument is omitted, C# supplies 0 at the call site, as with PutBodiesSearched
        /// and DisplayPreviewCircle.
        /// </summary>
        [DispId(0xcf), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void PutEntityFromSelection([In] int forceClearCurrentSelections = 0);
        [DispId(0xd0), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void PutSurfaceFromSelection();
        /// <summary>
        /// UnmanagedType.Interface makes the returned pointer arrive already typed as
        /// IAnsFWeldGroup, so no cast is needed before using the group.
        /// </summary>
        [DispId(0xd1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsFWeldGroup GetWeldGroup([In] int index);
        /// <summary>
        /// groupName is marshaled as a VARIANT, so a string, an int or another value can be passed;
        /// which kinds are accepted is decided by the COM object.
        /// </summary>
        [DispId(210), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int SetGroupIndex([In, MarshalAs(UnmanagedType.Struct)] object groupName, [In] int display);
        [DispId(0xd3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int GetGroupIndex();
        [DispId(0xd4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ProcessContextMenuSelection([In] int numSelected);
        /// <summary>
        /// groupTag is also marshaled as a VARIANT, with the same open typing as SetGroupIndex's
        /// groupName.
        /// </summary>
        [DispId(0xd5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ExpandGroup([In, MarshalAs(UnmanagedType.Struct)] object groupTag, [In] int state);
        [DispId(0xd6), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int GetGroupErrorStatus();
        [DispId(0xd7), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int ShowProblematicGeometry();
        [DispId(0xd8), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetHeaderText();
        [DispId(0xd9), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int CheckForDuplicateSelection();
        [DispId(0xda), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int GetGroupIndexForSelectedEdge();
        [DispId(0xdb), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int EdgeInExistingGroup();
        [DispId(220), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetBodiesConvertedForAutoSearchToFalse();
        /// <summary>
        /// DispId 221 ends IAnsFWeld; new members must be appended after this one to keep the
        /// existing vtable slots and DispIds stable.
        /// </summary>
        [DispId(0xdd), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ProcessSelection([In] int listSel);
    }

    /// <summary>
    /// A separate IID identifies this interface, so an object returned by GetWeldGroup is reached
    /// through this declaration, not through IAnsFWeld.
    /// </summary>
    [ComImport, Guid("9622e35a-2557-4fbf-ba0e-c96edb331696"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAnsFWeldGroup
    {
        /// <summary>
        /// Name here declares only a getter, so groups cannot be renamed through this interface.
        /// </summary>
        [DispId(1)]
        string Name { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        /// <summary>
        /// ExType, Extent and WeldThicknessStyle are agmTypes enums, which cross the boundary as
        /// their underlying integer values.
        /// </summary>
        [DispId(2)]
        ansWeldType ExType { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)] [param: In] set; }
        [DispId(3)]
        int NumEdges { [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        [DispId(4)]
        ansWeldExtent Extent { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)] [param: In] set; }
        [DispId(5)]
        int NumFaces { [DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        [DispId(6)]
        string ExtentSurface { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(6)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        /// <summary>
        /// Expanded is a read-write int with DispId 7.
        /// </summary>
        [DispId(7)]
        int Expanded { [DispId(7), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(7)] [param: In] set; }
        [DispId(8)]
        ansWeldThicknessStyle WeldThicknessStyle { [DispId(8), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(8), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }
        [DispId(9)]
        double WeldThicknessDef { [DispId(9), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(9)] [param: In] set; }
        /// <summary>
        /// Methods start at DispId 201 while properties use 1–9, so new properties can take ids 10
        /// and up without clashing with methods.
        /// </summary>
        [DispId(0xc9), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetCustomFDString([In, MarshalAs(UnmanagedType.BStr)] string name);
        /// <summary>
        /// The order of DispId and MethodImpl within the attribute list has no effect on marshaling
        /// or dispatch.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xca)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGroupHeaderText();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xcb)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsFWeldGroupEdgeSplit GetWeldGroupEdgeSplit();
        /// <summary>
        /// DispId 0xcc (204) is the last member; as in IAnsFWeld, new members belong after it to
        /// keep earlier slots in place.
        /// </summary>
        [DispId(0xcc), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsFWeldType GetWeldTypeObject();
    }
}
