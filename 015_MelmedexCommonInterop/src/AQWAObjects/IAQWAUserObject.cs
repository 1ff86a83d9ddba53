/*
 * Lets managed code drive an existing COM object through a dual interface, so each member can be
 * reached either by vtable slot or through IDispatch with its DispId. The object exposes node
 * state (identity, name, link and up-to-date flags, children), typed user data keyed by uint IDs,
 * option settings keyed by int dispIds, and objects returned as IDispatch such as Update and
 * ShowResult. AddDetailData and get_DetailDataID both produce a uint of the kind that the
 * get_/set_UserData accessors take as their ID. Filters and combos use an int handle that a Create
 * call returns and later calls take back.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.AQWAObjects
{
    /// <summary>
    /// ComImport with this Guid makes the runtime ask the COM object for this interface by IID, so
    /// casting an object that does not implement it throws InvalidCastException, and changing the
    /// GUID breaks every such cast.
    /// </summary>
    [ComImport]
    [Guid("df3b5dfa-2a35-4a10-b759-eb4ce5695190")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAQWAUserObject
    {
        [DispId(11)]
        uint ID { [DispId(11), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(12)]
        KAQWAClassID Class { [DispId(12), MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// Both directions cross as BSTRs, and the marshaler converts the returned BSTR into a
        /// managed string.
        /// </summary>
        [DispId(1)]
        string Name { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)] get; [DispId(1), MethodImpl(MethodImplOptions.InternalCall)][param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(24)]
        bool IsPropagated { [DispId(24), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(25)]
        bool IsLinked { [DispId(25), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(23)]
        string LinkedItemName { [DispId(23), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(5)]
        string NameSuffix { [DispId(5), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)] get; [DispId(5), MethodImpl(MethodImplOptions.InternalCall)][param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(6)]
        string Hash { [DispId(6), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)] get; [DispId(6), MethodImpl(MethodImplOptions.InternalCall)][param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(13)]
        string Image { [DispId(13), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)] get; [DispId(13), MethodImpl(MethodImplOptions.InternalCall)][param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(14)]
        string SelectedImage { [DispId(14), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(15)]
        int ChildrenCount { [DispId(15), MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// The second argument is marshaled as an IDispatch pointer, and the int dispid travels
        /// alongside it unchanged.
        /// </summary>
        [DispId(19), MethodImpl(MethodImplOptions.InternalCall)]
        void ButtonPress([In] int dispid, [In, MarshalAs(UnmanagedType.IDispatch)] object pDisp);

        [DispId(4)]
        KAQWAUpdateType UpdateType { [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(4), MethodImpl(MethodImplOptions.InternalCall)][param: In] set; }
        [DispId(7)]
        bool ShowIfBetaOnly { [DispId(7), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(7), MethodImpl(MethodImplOptions.InternalCall)][param: In] set; }
        [DispId(20)]
        KAQWAIconState UptoDateState { [DispId(20), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(21)]
        bool IsAnalysisSpecific { [DispId(21), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(22)]
        bool IsHiddenFromTree { [DispId(22), MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Declared as plain methods rather than indexed properties, so callers call
        /// get_ParamNameByDispid and get_UnitType directly with the int dispid.
        /// </summary>
        [DispId(8), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_ParamNameByDispid([In] int dispid);

        [DispId(9), MethodImpl(MethodImplOptions.InternalCall)]
        KAQWAType get_UnitType([In] int dispid);

        /// <summary>
        /// The child comes back as a VARIANT (UnmanagedType.Struct) and surfaces as object, so
        /// callers must cast or inspect it; the int index pairs with ChildrenCount.
        /// </summary>
        [DispId(17), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object get_Children([In] int i);

        [DispId(102)]
        uint UserClass { [DispId(102), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(102), MethodImpl(MethodImplOptions.InternalCall)][param: In] set; }
        [DispId(103)]
        bool CanDelete { [DispId(103), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(103), MethodImpl(MethodImplOptions.InternalCall)][param: In] set; }

        [DispId(104), MethodImpl(MethodImplOptions.InternalCall)]
        uint AddDetailData([In, MarshalAs(UnmanagedType.BStr)] string Name, [In] uint type);

        [DispId(105), MethodImpl(MethodImplOptions.InternalCall)]
        uint get_DetailDataID([In, MarshalAs(UnmanagedType.BStr)] string Name);

        [DispId(106), MethodImpl(MethodImplOptions.InternalCall)]
        uint get_DetailDataType([In] uint id);

        /// <summary>
        /// Each get_/set_ pair shares one DispId because IDispatch uses the same DispId for
        /// property get and put and tells them apart by invoke flags; the pairs at 1000, 2000,
        /// 3000, 6000 and 7000 each form one typed property keyed by the uint ID.
        /// </summary>
        [DispId(1000), MethodImpl(MethodImplOptions.InternalCall)]
        uint get_UserDataUINT([In] uint ID);

        [DispId(1000), MethodImpl(MethodImplOptions.InternalCall)]
        void set_UserDataUINT([In] uint ID, [In] uint userData);

        [DispId(2000), MethodImpl(MethodImplOptions.InternalCall)]
        double get_UserDataDOUBLE([In] uint ID);

        [DispId(2000), MethodImpl(MethodImplOptions.InternalCall)]
        void set_UserDataDOUBLE([In] uint ID, [In] double userData);

        /// <summary>
        /// Here the setter is declared before the getter, unlike the other pairs; since declaration
        /// order sets vtable slots, the two must stay in this order.
        /// </summary>
        [DispId(3000), MethodImpl(MethodImplOptions.InternalCall)]
        void set_UserDataBSTR([In] uint ID, [In, MarshalAs(UnmanagedType.BStr)] string userData);

        [DispId(3000), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_UserDataBSTR([In] uint ID);

        /// <summary>
        /// Only a setter exists, so this state can be written but not read back here; UptoDateState
        /// is the readable counterpart, of type KAQWAIconState.
        /// </summary>
        [DispId(107)]
        bool UptoDate { [DispId(107), MethodImpl(MethodImplOptions.InternalCall)][param: In] set; }
        /// <summary>
        /// Update, OutOfDate and ShowResult arrive as IDispatch pointers wrapped as object, so they
        /// are used late-bound or cast to a known interface.
        /// </summary>
        [DispId(108)]
        object Update { [DispId(108), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(110)]
        object OutOfDate { [DispId(110), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(111)]
        object ShowResult { [DispId(111), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(112), MethodImpl(MethodImplOptions.InternalCall)]
        void FireShowResult();

        [DispId(113)]
        KAQWAOUDisplayType DisplayType { [DispId(113), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(113), MethodImpl(MethodImplOptions.InternalCall)][param: In] set; }
        [DispId(114)]
        string DisplayFile { [DispId(114), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(109), MethodImpl(MethodImplOptions.InternalCall)]
        void RegisterFile([In] bool IsText, [In, MarshalAs(UnmanagedType.BStr)] string Filename);

        [DispId(115), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGroupString([In] int dispId);

        [DispId(116), MethodImpl(MethodImplOptions.InternalCall)]
        void SetDetailDataOptionGroup([In] int dispId, [In, MarshalAs(UnmanagedType.BStr)] string Group);

        /// <summary>
        /// The int and double range setters differ only in the types of min, max and step, and each
        /// targets its option by the int dispId, as the group and class-filter setters do.
        /// </summary>
        [DispId(117), MethodImpl(MethodImplOptions.InternalCall)]
        void SetDetailDataOptionIrange([In] int dispId, [In] int min, [In] int max, [In] int step);

        [DispId(118), MethodImpl(MethodImplOptions.InternalCall)]
        void SetDetailDataOptionDrange([In] int dispId, [In] double min, [In] double max, [In] double step);

        [DispId(119), MethodImpl(MethodImplOptions.InternalCall)]
        void SetDetailDataClassFilterId([In] int dispId, [In] int filterId);

        /// <summary>
        /// Returns an int handle of the type that AddToClassesFilter takes as FilterID and
        /// SetDetailDataClassFilterId takes as filterId.
        /// </summary>
        [DispId(120), MethodImpl(MethodImplOptions.InternalCall)]
        int CreateClassesFilter();

        [DispId(121), MethodImpl(MethodImplOptions.InternalCall)]
        void AddToClassesFilter([In] int FilterID, [In] int ClassID);

        [DispId(6000), MethodImpl(MethodImplOptions.InternalCall)]
        int get_UserDataINT([In] uint ID);

        [DispId(6000), MethodImpl(MethodImplOptions.InternalCall)]
        void set_UserDataINT([In] uint ID, [In] int userData);

        /// <summary>
        /// In an imported COM interface bool marshals by default as VARIANT_BOOL, so true crosses
        /// as -1 and false as 0.
        /// </summary>
        [DispId(7000), MethodImpl(MethodImplOptions.InternalCall)]
        bool get_UserDataBOOL([In] uint ID);

        [DispId(7000), MethodImpl(MethodImplOptions.InternalCall)]
        void set_UserDataBOOL([In] uint ID, [In] bool userData);

        /// <summary>
        /// GetSelected takes an int index alongside the uint ID and a topo flag, while
        /// GetSelectedlength takes only the ID and returns an int.
        /// </summary>
        [DispId(122), MethodImpl(MethodImplOptions.InternalCall)]
        uint GetSelected([In] uint ID, [In] bool topo, [In] int index);

        [DispId(123), MethodImpl(MethodImplOptions.InternalCall)]
        int GetSelectedlength([In] uint ID);

        /// <summary>
        /// The combo handle is passed in a parameter named filterId; it has the int type that
        /// CreateUserCombo returns and that AddToUserCombo takes as FilterID together with a BSTR
        /// entry.
        /// </summary>
        [DispId(124), MethodImpl(MethodImplOptions.InternalCall)]
        void SetDetailDataComboId([In] int dispId, [In] int filterId);

        [DispId(125), MethodImpl(MethodImplOptions.InternalCall)]
        int CreateUserCombo();

        [DispId(126), MethodImpl(MethodImplOptions.InternalCall)]
        void AddToUserCombo([In] int FilterID, [In, MarshalAs(UnmanagedType.BStr)] string predefStr);
    }
}
