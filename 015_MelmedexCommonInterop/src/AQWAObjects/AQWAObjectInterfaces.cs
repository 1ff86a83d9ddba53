// ReSharper disable InconsistentNaming
namespace Melmedex.Common.Interop.AQWAObjects
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Provides access to Time History Motion results data.
    /// </summary>
    [ComImport]
    [Guid("7138a180-2082-4110-a0d1-aa180c7a0d0f")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAQWAResultsTimeHistoryMotions
    {
        /// <summary>
        /// ID of the item.
        /// </summary>
        [DispId(11)]
        uint ID { [DispId(11)] get; }

        /// <summary>
        /// Class type of item.
        /// </summary>
        [DispId(12)]
        KAQWAClassID Class { [DispId(12)] get; }

        /// <summary>
        /// Name of the object.
        /// </summary>
        [DispId(1)]
        string Name { [DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get;
            // The setter carries the same DispId as the getter so late-bound callers reach one
            // DISPID, and IDispatch picks the get or put form. Giving the two accessors different
            // ids would split the property for script and automation clients.
            [DispId(1)] [param: In] [param: MarshalAs(UnmanagedType.BStr)]
            set; }

        /// <summary>
        /// Gets the propagated state of the item.
        /// </summary>
        [DispId(24)]
        bool IsPropagated { [DispId(24)] get; }

        /// <summary>
        /// Gets the linked state of the item.
        /// </summary>
        [DispId(25)]
        bool IsLinked { [DispId(25)] get; }

        /// <summary>
        /// Gets the name the item is linked against.
        /// </summary>
        [DispId(23)]
        string LinkedItemName { [DispId(23)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        /// <summary>
        /// Gets or sets the wildcard extension applied to the name of the object.
        /// </summary>
        [DispId(5)]
        string NameSuffix { [DispId(5)] [return: MarshalAs(UnmanagedType.BStr)] get;
            // The suffix crosses as a BSTR with [In] only, so the callee reads the caller's copy
            // and returns nothing through it. A changed value is seen only by reading NameSuffix
            // again.
            [DispId(5)] [param: In] [param: MarshalAs(UnmanagedType.BStr)]
            set; }

        /// <summary>
        /// Gets or sets the hash of the item.
        /// </summary>
        [DispId(6)]
        string Hash { [DispId(6)] [return: MarshalAs(UnmanagedType.BStr)] get;
            // On a ComImport dual interface, the order in which members are declared fixes the
            // vtable slots used by early-bound calls. Moving this setter, or any member above it,
            // shifts every later slot.
            [DispId(6)] [param: In] [param: MarshalAs(UnmanagedType.BStr)]
            set; }

        /// <summary>
        /// Gets or sets the image shown in the tree, additional to the normal class icon.
        /// </summary>
        [DispId(13)]
        string Image { [DispId(13)] [return: MarshalAs(UnmanagedType.BStr)] get;
            // For the setter to be reachable by both late-bound and early-bound callers, it needs
            // both the shared DispId and its declared place in the member order.
            [DispId(13)] [param: In] [param: MarshalAs(UnmanagedType.BStr)]
            set; }

        /// <summary>
        /// Gets the image displayed for the object when it is selected.
        /// </summary>
        [DispId(14)]
        string SelectedImage { [DispId(14)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        /// <summary>
        /// Number of children in the objects children sub-set.
        /// </summary>
        [DispId(15)]
        int ChildrenCount { [DispId(15)] get; }

        /// <summary>
        /// Handles a button press on the parameter represented by the supplied dispatch ID.
        /// </summary>
        [DispId(19)]
        void ButtonPress([In] int dispid, [In][MarshalAs(UnmanagedType.IDispatch)] object pDisp);

        /// <summary>
        /// Gets or sets the UpdateType property for the item.
        /// </summary>
        [DispId(4)]
        KAQWAUpdateType UpdateType { [DispId(4)] get;
            // UpdateType is an enum passed by value, so it needs no MarshalAs. The value crosses
            // as its underlying integer, and the shown code does not check its range.
            [DispId(4)] [param: In] set; }

        /// <summary>
        /// Gets or sets a value indicating whether to show the object even when showing only Released Objects.
        /// </summary>
        [DispId(7)]
        bool ShowIfBetaOnly { [DispId(7)] get;
            // A bool with no MarshalAs is marshalled by the interop default for interface methods,
            // a 4-byte Win32 BOOL. Adding a VARIANT_BOOL marshalling attribute here would change
            // what the callee receives.
            [DispId(7)] [param: In] set; }

        /// <summary>
        /// Gets the parameter name from a dispatch ID.
        /// </summary>
        /// <returns>Name as a string</returns>
        [DispId(8)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_ParamNameByDispid([In] int dispid);

        /// <summary>
        /// Gets the unit type of the parameter value represented by the supplied ID.
        /// </summary>
        /// <returns>Unit type of the parameter the dispid represents.</returns>
        [DispId(9)]
        KAQWAType get_UnitType([In] int dispid);

        /// <summary>
        /// Gets the up to date state of the object.
        /// </summary>
        [DispId(20)]
        KAQWAIconState UptoDateState { [DispId(20)] get; }

        /// <summary>
        /// Gets a value indicating whether the branch is associated with a specific analysis
        /// </summary>
        [DispId(21)]
        bool IsAnalysisSpecific { [DispId(21)] get; }

        /// <summary>
        /// Gets a value indicating whether the branch is hidden from the tree
        /// </summary>
        [DispId(22)]
        bool IsHiddenFromTree { [DispId(22)] get; }

        /// <summary>
        /// Gets the requested child from the objects child collection.
        /// </summary>
        /// <returns>Child item.</returns>
        [DispId(17)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object get_Children([In] int i);

        /// <summary>
        /// Clears results data from object.
        /// </summary>
        [DispId(30)]
        void ClearResults();

        /// <summary>
        /// Gets or sets the animating state of the tree item.
        /// </summary>
        [DispId(123)]
        bool IsAnimating { [DispId(123)] get;
            // IsAnimating uses DispId 123, which lies outside the range shared by both interfaces.
            // It exists only on this interface, so a caller holding an IAQWASnapshot cannot reach
            // it by this id.
            [DispId(123)] [param: In] set; }
    }

    /// <summary>
    /// Provides access to Snapshot results data.
    /// </summary>
    [ComImport]
    [Guid("086c68a5-079c-4866-bb89-b2eccc237a70")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAQWASnapshot
    {
        /// <summary>
        /// ID of the item.
        /// </summary>
        [DispId(11)]
        uint ID { [DispId(11)] get; }

        /// <summary>
        /// Class type of item.
        /// </summary>
        [DispId(12)]
        KAQWAClassID Class { [DispId(12)] get; }

        /// <summary>
        /// Name of the object.
        /// </summary>
        [DispId(1)]
        string Name { [DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get;
            // This member repeats the DispId and marshalling of the same property on
            // IAQWAResultsTimeHistoryMotions. Keeping the two in step lets late-bound code use
            // either item through the same ids, even though the interfaces have different Guids.
            [DispId(1)] [param: In] [param: MarshalAs(UnmanagedType.BStr)]
            set; }

        /// <summary>
        /// Gets the propagated state of the item.
        /// </summary>
        [DispId(24)]
        bool IsPropagated { [DispId(24)] get; }

        /// <summary>
        /// Gets the linked state of the item.
        /// </summary>
        [DispId(25)]
        bool IsLinked { [DispId(25)] get; }

        /// <summary>
        /// Gets the name the item is linked against.
        /// </summary>
        [DispId(23)]
        string LinkedItemName { [DispId(23)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        /// <summary>
        /// Gets or sets the wildcard extension applied to the name of the object.
        /// </summary>
        [DispId(5)]
        string NameSuffix { [DispId(5)] [return: MarshalAs(UnmanagedType.BStr)] get;
            // As on the motions interface, the suffix is passed [In] as a BSTR. Passing null sends
            // a null BSTR, and the shown code does not say how the callee handles it.
            [DispId(5)] [param: In] [param: MarshalAs(UnmanagedType.BStr)]
            set; }

        /// <summary>
        /// Gets or sets the hash of the item.
        /// </summary>
        [DispId(6)]
        string Hash { [DispId(6)] [return: MarshalAs(UnmanagedType.BStr)] get;
            // The vtable order of this interface is its own. Here get_ParamNameByDispid and
            // get_UnitType follow IsHiddenFromTree, unlike on the motions interface. Copying
            // member order from one interface into the other would misroute early-bound calls.
            [DispId(6)] [param: In] [param: MarshalAs(UnmanagedType.BStr)]
            set; }

        /// <summary>
        /// Gets or sets the image shown in the tree, additional to the normal class icon.
        /// </summary>
        [DispId(13)]
        string Image { [DispId(13)] [return: MarshalAs(UnmanagedType.BStr)] get;
            // The Image setter keeps DispId 13 for both accessors. Only Image is settable, since
            // SelectedImage below exposes a getter alone.
            [DispId(13)] [param: In] [param: MarshalAs(UnmanagedType.BStr)]
            set; }

        /// <summary>
        /// Gets the image displayed for the object when it is selected.
        /// </summary>
        [DispId(14)]
        string SelectedImage { [DispId(14)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        /// <summary>
        /// Number of children in the objects children sub-set.
        /// </summary>
        [DispId(15)]
        int ChildrenCount { [DispId(15)] get; }

        /// <summary>
        /// Handles a button press on the parameter represented by the supplied dispatch ID.
        /// </summary>
        [DispId(19)]
        void ButtonPress([In] int dispid, [In][MarshalAs(UnmanagedType.IDispatch)] object pDisp);

        /// <summary>
        /// Gets or sets the UpdateType property for the item.
        /// </summary>
        [DispId(4)]
        KAQWAUpdateType UpdateType { [DispId(4)] get;
            // UpdateType keeps DispId 4 on both interfaces, so late-bound code can set it without
            // first testing which item type it holds.
            [DispId(4)] [param: In] set; }

        /// <summary>
        /// Gets or sets a value indicating whether to show the object even when showing only Released Objects.
        /// </summary>
        [DispId(7)]
        bool ShowIfBetaOnly { [DispId(7)] get;
            // ShowIfBetaOnly is the last setter before the read-only block, so inserting a member
            // after it moves the slots of every method that follows, down to RemoveFile.
            [DispId(7)] [param: In] set; }

        /// <summary>
        /// Gets the up to date state of the object.
        /// </summary>
        [DispId(20)]
        KAQWAIconState UptoDateState { [DispId(20)] get; }

        /// <summary>
        /// Gets a value indicating whether the branch is associated with a specific analysis
        /// </summary>
        [DispId(21)]
        bool IsAnalysisSpecific { [DispId(21)] get; }

        /// <summary>
        /// Gets a value indicating whether the branch is hidden from the tree
        /// </summary>
        [DispId(22)]
        bool IsHiddenFromTree { [DispId(22)] get; }

        /// <summary>
        /// Gets the parameter name from a dispatch ID.
        /// </summary>
        /// <returns>Name as a string</returns>
        [DispId(8)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_ParamNameByDispid([In] int dispid);

        /// <summary>
        /// Gets the unit type of the parameter value represented by the supplied ID.
        /// </summary>
        /// <returns>Unit type of the parameter the dispid represents.</returns>
        [DispId(9)]
        KAQWAType get_UnitType([In] int dispid);

        /// <summary>
        /// Gets the requested child from the objects child collection.
        /// </summary>
        /// <returns>Child item.</returns>
        [DispId(17)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object get_Children([In] int i);

        /// <summary>
        /// Executes a state check for the snapshot.
        /// </summary>
        [DispId(102)]
        void StateCheck();

        /// <summary>
        /// Gets or sets the text displayed over the snapshot.
        /// </summary>
        [DispId(101)]
        string Text { [DispId(101)] [return: MarshalAs(UnmanagedType.BStr)] get;
            // Text uses DispId 101, the first of the ids 101 to 106 that belong to this interface
            // only. Adding members with ids in this range would clash with the snapshot
            // operations.
            [DispId(101)] [param: In] [param: MarshalAs(UnmanagedType.BStr)]
            set; }

        /// <summary>
        /// Gets or sets the file path to the image snapshot.
        /// </summary>
        [DispId(103)]
        string ImagePath { [DispId(103)] [return: MarshalAs(UnmanagedType.BStr)] get;
            // ImagePath is a plain BSTR property, and the shown code does not tie it to the paths
            // passed to SnapshotCopyFile or CaptureToFile. Setting it does not by itself copy or
            // capture a file.
            [DispId(103)] [param: In] [param: MarshalAs(UnmanagedType.BStr)]
            set; }

        /// <summary>
        /// Copies the snapshot data into the file at the supplied path.
        /// </summary>
        [DispId(104)]
        void SnapshotCopyFile([In][MarshalAs(UnmanagedType.BStr)] string path);

        /// <summary>
        /// Captures the contents to a file.
        /// </summary>
        [DispId(105)]
        void CaptureToFile([In][MarshalAs(UnmanagedType.BStr)] string path, [In] int mode);

        /// <summary>
        /// Removes a snapshot file
        /// </summary>
        [DispId(106)]
        void RemoveFile();
    }
}
// ReSharper restore InconsistentNaming
