/*
 * Declares three COM interfaces that managed code uses to call objects held by a COM server: an
 * extended mesh item, a disc item and a comment-editor handler. None has a managed implementation.
 * The runtime wraps the COM object and forwards each member call to it. The mesh and disc
 * interfaces begin with the same block of item members, such as identity, name, link and tree
 * state and children, and then add their own settings. Because every interface is dual, managed
 * calls go through the vtable in declaration order, while the DispId values serve late-bound
 * IDispatch callers.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace Melmedex.Common.Interop.AQWAObjects
{
    /// <summary>
    /// AQWA Extended Mesh ref
    /// </summary>
    [ComImport()]
    [GuidAttribute("C6B8E85E-167E-4F4F-BCCE-1AE4DC30C2D5")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAQWAExtendedMesh
    {
        /// <summary>
        /// Member order here must match the server's vtable, because with InterfaceIsDual the
        /// runtime calls each member by slot after the IDispatch methods. Inserting, removing or
        /// reordering a member shifts every later call to the wrong function. ID is read-only and
        /// comes back as an unsigned 32-bit value.
        /// </summary>
        [DispId(11)]
        uint ID
        {
            [DispId(11)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(12)]
        KAQWAClassID Class
        {
            [DispId(12)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// BStr marshaling converts between a managed string and a COM BSTR in both directions, so
        /// the getter and setter each cross the COM boundary as BSTRs.
        /// </summary>
        [DispId(1)]
        string Name
        {
            [DispId(1)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            // The setter repeats DispId 1 from the getter. A property's get and put share one
            // dispatch ID and are told apart by the invoke kind, so the two numbers must stay
            // equal.
            [DispId(1)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// A bool on a COM interface member marshals as VARIANT_BOOL by default, so the server's -1
        /// and 0 arrive as managed true and false.
        /// </summary>
        [DispId(24)]
        bool IsPropagated
        {
            [DispId(24)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(25)]
        bool IsLinked
        {
            [DispId(25)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(23)]
        string LinkedItemName
        {
            [DispId(23)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(5)]
        string NameSuffix
        {
            [DispId(5)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(5)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(6)]
        string Hash
        {
            [DispId(6)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(6)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(13)]
        string Image
        {
            [DispId(13)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(13)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(14)]
        string SelectedImage
        {
            [DispId(14)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// ChildrenCount and get_Children are separate COM calls, and nothing here ties the count
        /// to the index passed to get_Children.
        /// </summary>
        [DispId(15)]
        int ChildrenCount
        {
            [DispId(15)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// pDisp is marshalled as an IDispatch pointer, so the object passed must be reachable
        /// through IDispatch. dispid crosses as a plain int.
        /// </summary>
        [DispId(19)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void ButtonPress([In] int dispid, [In] [MarshalAs(UnmanagedType.IDispatch)] object pDisp);

        /// <summary>
        /// An enum-typed property crosses as the enum's underlying integer. A value the server
        /// sends with no named member still arrives as that number, so switch statements over it
        /// need a default case.
        /// </summary>
        [DispId(4)]
        KAQWAUpdateType UpdateType
        {
            [DispId(4)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [DispId(4)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(7)]
        bool ShowIfBetaOnly
        {
            [DispId(7)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [DispId(7)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(20)]
        KAQWAIconState UptoDateState
        {
            [DispId(20)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(21)]
        bool IsAnalysisSpecific
        {
            [DispId(21)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(22)]
        bool IsHiddenFromTree
        {
            [DispId(22)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Declared as int rather than bool, so the setter sends the integer unchanged and the
        /// server decides which values it accepts. PinchingOnOff below behaves the same way.
        /// </summary>
        [DispId(316)]
        int InflationOnOff
        {
            [DispId(316)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [DispId(316)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(317)]
        int PinchingOnOff
        {
            [DispId(317)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [DispId(317)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// Declared as a method with an int argument, not as a property, so callers write
        /// get_ParamNameByDispid(n). The result is converted from a BSTR.
        /// </summary>
        [DispId(8)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_ParamNameByDispid([In] int dispid);

        [DispId(9)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        KAQWAType get_UnitType([In] int dispid);

        /// <summary>
        /// MarshalAs(UnmanagedType.Struct) on an object return means a VARIANT. The marshaller
        /// turns it into whatever managed value the variant holds, so callers must test or cast the
        /// result, for example with is or as, before using it.
        /// </summary>
        [DispId(17)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object get_Children([In] int i);

        /// <summary>
        /// DispId 102 is StateCheck on this interface but Y on IAQWADisc. Dispatch IDs are scoped
        /// to one interface, so a late-bound caller must use the number for the interface it holds.
        /// </summary>
        [DispId(102)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void StateCheck();

        /// <summary>
        /// ControlType and ImportFileName occupy the last two vtable slots here. New members
        /// appended after them keep the earlier slots in place.
        /// </summary>
        [DispId(324)]
        KAQWAExtMeshControlType ControlType
        {
            [DispId(324)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [DispId(324)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(325)]
        string ImportFileName
        {
            [DispId(325)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(325)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
    }


    /// <summary>
    /// AQWA Disc Interface ref.
    /// </summary>
    [ComImport]
    [Guid("22ec29ee-ebc1-4790-b211-289ecd28b78d")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAQWADisc
    {
        /// <summary>
        /// IAQWADisc repeats the item members of IAQWAExtendedMesh with the same DispIds, but it is
        /// a separate interface with its own IID and its own vtable order. A reference of one type
        /// casts to the other only if the COM object answers QueryInterface for both, and this
        /// member order must match the server's layout for this interface.
        /// </summary>
        [DispId(11)]
        uint ID { [DispId(11)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(12)]
        KAQWAClassID Class { [DispId(12)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(1)]
        string Name { [DispId(1)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(1)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(24)]
        bool IsPropagated { [DispId(24)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(25)]
        bool IsLinked { [DispId(25)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(23)]
        string LinkedItemName { [DispId(23)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(5)]
        string NameSuffix { [DispId(5)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(5)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(6)]
        string Hash { [DispId(6)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(6)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(13)]
        string Image { [DispId(13)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(13)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(14)]
        string SelectedImage { [DispId(14)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(15)]
        int ChildrenCount { [DispId(15)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// The setter has no MarshalAs, unlike the getter. It still marshals as a BSTR, because
        /// that is the default for strings on COM interface members.
        /// </summary>
        [DispId(2)]
        string Visibility { [DispId(2)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(2)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(19)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ButtonPress([In] int dispid, [In][MarshalAs(UnmanagedType.IDispatch)] object pDisp);

        [DispId(4)]
        KAQWAUpdateType UpdateType { [DispId(4)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(4)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(7)]
        bool ShowIfBetaOnly { [DispId(7)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(7)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(20)]
        KAQWAIconState UptoDateState { [DispId(20)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(21)]
        bool IsAnalysisSpecific { [DispId(21)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(22)]
        bool IsHiddenFromTree { [DispId(22)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_ParamNameByDispid([In] int dispid);

        [DispId(9)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        KAQWAType get_UnitType([In] int dispid);

        [DispId(17)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object get_Children([In] int i);

        /// <summary>
        /// X, Y and Z are separate 8-byte double properties. Moving the point therefore takes three
        /// COM calls, and the server can observe the point between them. NX, NY and NZ work the
        /// same way.
        /// </summary>
        [DispId(101)]
        double X { [DispId(101)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(101)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(102)]
        double Y { [DispId(102)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(102)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(103)]
        double Z { [DispId(103)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(103)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        /// <summary>
        /// Vertex and NormalVertex are read-only BSTR strings. Unlike the double properties around
        /// them, they have no setter.
        /// </summary>
        [DispId(113)]
        string Vertex { [DispId(113)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(112)]
        string NormalVertex { [DispId(112)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(104)]
        double NX { [DispId(104)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(104)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(105)]
        double NY { [DispId(105)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(105)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(106)]
        double NZ { [DispId(106)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(106)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(107)]
        double Diameter { [DispId(107)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(107)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(108)]
        double AddedMass { [DispId(108)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(108)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(109)]
        double ViscousDrag { [DispId(109)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(109)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        /// <summary>
        /// CentroidDefinition and NormalDefinition share one enum type but use separate dispatch
        /// IDs, 100 and 111. They are read and written independently.
        /// </summary>
        [DispId(100)]
        KAQWAPointDefinition CentroidDefinition { [DispId(100)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(100)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(111)]
        KAQWAPointDefinition NormalDefinition { [DispId(111)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(111)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        /// <summary>
        /// StateCheck is DispId 114 here and 102 on IAQWAExtendedMesh, so the same member name maps
        /// to different dispatch IDs on the two interfaces.
        /// </summary>
        [DispId(114)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void StateCheck();
    }

    /// <summary>
    /// AQWA Editor handler interface
    /// </summary>
    [ComImport]
    [Guid("213478b4-2010-4496-aa3f-d10cc48812c2")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAQWAEditorsHandler
    {
        /// <summary>
        /// OpenCommentEditor and UpdateCommentEditorText take the comment object as an IDispatch
        /// pointer. Their parameters carry no In attribute, which for these parameters is still the
        /// default direction.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OpenCommentEditor([MarshalAs(UnmanagedType.IDispatch)] object pComment);

        /// <summary>
        /// Takes no argument, so what it acts on comes from state held by the COM object, not from
        /// the caller. The same holds for SaveActiveCommentEditorText and CloseActiveCommentEditor.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetActiveCommentEditorText();

        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SaveActiveCommentEditorText();

        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void CloseActiveCommentEditor();

        /// <summary>
        /// Takes a comment object like OpenCommentEditor does, so the caller names the target here
        /// instead of relying on the object's active state.
        /// </summary>
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void UpdateCommentEditorText([MarshalAs(UnmanagedType.IDispatch)] object pComment);
    }

}
