/*
 * A runtime-callable wrapper class for a COM object: it holds no managed code, and each member is
 * an extern accessor or method whose body the runtime supplies by forwarding the call to the
 * underlying COM object. The members fall into groups that work together: identity and tree state,
 * typed user-data slots read and written by a uint ID, detail-data entries with their option
 * ranges, class filters and user combos, and result-display objects. Some flows need calls in
 * order, such as reading a count before indexing items, or creating a filter or combo before
 * adding to it. The explicit IAQWAObjectCommonHelper members reuse the public members' dispatch
 * ids, so both routes reach the same COM member.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.AQWAObjects
{
    /// <summary>
    /// ComImport with this Guid makes the Guid the CLSID, so constructing the class with new asks
    /// COM to create the object. FCanCreate marks the coclass as creatable, and
    /// ClassInterfaceType.None means no extra class interface is generated, so callers reach the
    /// object through IAQWAUserObject and IAQWAObjectCommonHelper.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("3B9E7155-D28C-4C00-B232-95007FAAE7AB")]
    [ComImport()]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class _AQWAUserObjectClass : IAQWAUserObject, IAQWAObjectCommonHelper
    {
        /// <summary>
        /// Every accessor in this class repeats MethodImplOptions.InternalCall with
        /// MethodCodeType.Runtime because that attribute applies to methods, not properties. DispId
        /// 51 on the property and its getter is the dispatch id used when the member is invoked
        /// late-bound through IDispatch.
        /// </summary>
        [DispId(51)]
        public virtual extern uint ID { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(51)] get; }

        [DispId(52)]
        public virtual extern KAQWAClassID Class { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(52)] get; }

        /// <summary>
        /// Name is marshaled as a BSTR in both directions, converting between a .NET string and a
        /// COM BSTR at the call boundary. Both accessors share dispatch id 1, which is how COM
        /// pairs a property get and put on one member.
        /// </summary>
        [DispId(1)]
        public virtual extern string Name { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(1)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// IsPropagated, IsLinked and LinkedItemName are read-only here and in the helper members,
        /// so none of them can be assigned through either route.
        /// </summary>
        [DispId(64)]
        public virtual extern bool IsPropagated { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(64)] get; }

        [DispId(65)]
        public virtual extern bool IsLinked { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(65)] get; }

        [DispId(63)]
        public virtual extern string LinkedItemName { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(63)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(5)]
        public virtual extern string NameSuffix { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(5)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(5)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// Hash is read-write both here and in the explicit helper member, and both sides use
        /// dispatch id 6.
        /// </summary>
        [DispId(6)]
        public virtual extern string Hash { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(6)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(6)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// Image has a setter here, but the explicit IAQWAObjectCommonHelper.Image declares only a
        /// getter. Code holding the object through that interface can read the image string but
        /// cannot assign it.
        /// </summary>
        [DispId(53)]
        public virtual extern string Image { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(53)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(53)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(54)]
        public virtual extern string SelectedImage { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(54)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        /// <summary>
        /// ChildrenCount is the size to read before walking get_Children by index. The index base
        /// and what an out-of-range index does are decided by the COM object, not by this wrapper.
        /// </summary>
        [DispId(55)]
        public virtual extern int ChildrenCount { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(55)] get; }

        [DispId(56)]
        public virtual extern int PropertiesCount { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(56)] get; }

        public virtual extern string Visibility { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [param: In] set; }

        /// <summary>
        /// pDisp is marshaled as an IDispatch pointer, so it must be an object that can be exposed
        /// to COM, or null. The int dispid is passed beside it as a plain value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(59)]
        public virtual extern void ButtonPress([In] int dispid, [MarshalAs(UnmanagedType.IDispatch), In] object pDisp);

        /// <summary>
        /// UpdateType and ShowIfBetaOnly are read-write on dispatch ids 4 and 7. The explicit
        /// helper members repeat both accessors on the same ids, so setting through either
        /// reference reaches the same COM member.
        /// </summary>
        [DispId(4)]
        public virtual extern KAQWAUpdateType UpdateType { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(4)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(4)] [param: In] set; }

        [DispId(7)]
        public virtual extern bool ShowIfBetaOnly { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(7)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(7)] [param: In] set; }

        [DispId(60)]
        public virtual extern KAQWAIconState UptoDateState { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(60)] get; }

        [DispId(61)]
        public virtual extern bool IsAnalysisSpecific { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(61)] get; }

        [DispId(62)]
        public virtual extern bool IsHiddenFromTree { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(62)] get; }

        /// <summary>
        /// get_ParamNameByDispid and get_UnitType take a dispatch id rather than a name. For
        /// example, passing 1, the id used by Name here, asks for the name string and the KAQWAType
        /// tied to that member.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(8)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_ParamNameByDispid([In] int dispid);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(9)]
        public virtual extern KAQWAType get_UnitType([In] int dispid);

        /// <summary>
        /// UnmanagedType.Struct on an object return means the child comes back as a VARIANT. The
        /// caller receives a boxed value or a COM object and must cast it to the type it expects.
        /// </summary>
        [DispId(57)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object get_Children([In] int i);

        /// <summary>
        /// UserClass and CanDelete are read-write on dispatch ids 102 and 103 and have no
        /// counterparts among the explicit IAQWAObjectCommonHelper members in this class.
        /// </summary>
        [DispId(102)]
        public virtual extern uint UserClass { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(102)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(102)] [param: In] set; }

        [DispId(103)]
        public virtual extern bool CanDelete { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(103)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(103)] [param: In] set; }

        /// <summary>
        /// AddDetailData takes a BSTR name and a uint type and returns a uint. get_DetailDataID
        /// looks a value up by that same name, and get_DetailDataType takes a uint id of the same
        /// type those two return.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(104)]
        public virtual extern uint AddDetailData([In][MarshalAs(UnmanagedType.BStr)] string Name, [In] uint type);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(105)]
        public virtual extern uint get_DetailDataID([In][MarshalAs(UnmanagedType.BStr)] string Name);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(106)]
        public virtual extern uint get_DetailDataType([In] uint id);

        /// <summary>
        /// Each typed user-data slot pairs a getter and a setter under one dispatch id, one id per
        /// value type: 1000 for uint, 2000 for double, 3000 for BSTR strings, 6000 for int and 7000
        /// for bool. A call such as set_UserDataDOUBLE(5, 2.5) goes to dispatch id 2000 with 5 as
        /// its index argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1000)]
        public virtual extern uint get_UserDataUINT([In] uint ID);

        /// <summary>
        /// set_UserDataUINT shares dispatch id 1000 with the getter above, so the pair forms one
        /// indexed COM property: ID is the index and userData is the value being put.
        /// </summary>
        [DispId(1000), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void set_UserDataUINT([In] uint ID, [In] uint userData);

        [DispId(2000), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern double get_UserDataDOUBLE([In] uint ID);

        [DispId(2000), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void set_UserDataDOUBLE([In] uint ID, [In] double userData);

        /// <summary>
        /// The string slot's setter is declared before its getter, but both bind to dispatch id
        /// 3000 regardless of order. The value crosses the boundary as a BSTR.
        /// </summary>
        [DispId(3000), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void set_UserDataBSTR([In] uint ID, [In, MarshalAs(UnmanagedType.BStr)] string userData);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3000)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_UserDataBSTR([In] uint ID);

        /// <summary>
        /// UptoDate is write-only: it has no getter, so this bool cannot be read back through this
        /// member.
        /// </summary>
        [DispId(107)]
        public virtual extern bool UptoDate { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(107)] [param: In] set; }

        /// <summary>
        /// Update, OutOfDate and ShowResult each return an object marshaled from an IDispatch
        /// pointer. Callers get a COM object they can invoke late-bound or cast to an interface it
        /// supports.
        /// </summary>
        [DispId(108)]
        public virtual extern object Update { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(108)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(110)]
        public virtual extern object OutOfDate { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(110)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(111)]
        public virtual extern object ShowResult { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(111)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        /// <summary>
        /// FireShowResult on dispatch id 112 takes no arguments and returns nothing, so any result
        /// of the call is visible only through the object's other members.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(112)]
        public virtual extern void FireShowResult();

        /// <summary>
        /// DisplayType is read-write, while DisplayFile is read-only. The file name the object
        /// holds is supplied through RegisterFile together with the IsText flag.
        /// </summary>
        [DispId(113)]
        public virtual extern KAQWAOUDisplayType DisplayType { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(113)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(113)] [param: In] set; }

        [DispId(114)]
        public virtual extern string DisplayFile { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(114)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(109), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void RegisterFile([In] bool IsText, [In, MarshalAs(UnmanagedType.BStr)] string Filename);

        /// <summary>
        /// GetGroupString reads a BSTR for a dispatch id, and SetDetailDataOptionGroup writes one
        /// for a dispatch id of the same int type.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(115)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetGroupString([In] int dispId);

        [DispId(116), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void SetDetailDataOptionGroup([In] int dispId, [In, MarshalAs(UnmanagedType.BStr)] string Group);

        /// <summary>
        /// SetDetailDataOptionIrange sends min, max and step as 32-bit ints, and
        /// SetDetailDataOptionDrange sends them as doubles. A range of 0 to 1 in steps of 0.25 can
        /// therefore go only through the double version, because an int cannot hold 0.25. Any
        /// checks on min, max and step are done by the COM object.
        /// </summary>
        [DispId(117), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void SetDetailDataOptionIrange([In] int dispId, [In] int min, [In] int max, [In] int step);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(118)]
        public virtual extern void SetDetailDataOptionDrange([In] int dispId, [In] double min, [In] double max, [In] double step);

        /// <summary>
        /// SetDetailDataClassFilterId attaches a filter to the entry named by dispId. Its filterId
        /// has the same int type that CreateClassesFilter returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(119)]
        public virtual extern void SetDetailDataClassFilterId([In] int dispId, [In] int filterId);

        /// <summary>
        /// CreateClassesFilter returns an int, and AddToClassesFilter takes that kind of value as
        /// FilterID with one ClassID per call. A filter of several classes therefore needs one
        /// create call followed by one add call per class.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(120)]
        public virtual extern int CreateClassesFilter();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(121)]
        public virtual extern void AddToClassesFilter([In] int FilterID, [In] int ClassID);

        /// <summary>
        /// The int and bool slots on ids 6000 and 7000 follow the same pattern as the slots above,
        /// each indexed by a uint ID.
        /// </summary>
        [DispId(6000), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern int get_UserDataINT([In] uint ID);

        [DispId(6000), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void set_UserDataINT([In] uint ID, [In] int userData);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(7000)]
        public virtual extern bool get_UserDataBOOL([In] uint ID);

        [DispId(7000), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void set_UserDataBOOL([In] uint ID, [In] bool userData);

        /// <summary>
        /// GetSelectedlength gives a count for a uint ID, and GetSelected reads one entry of that
        /// ID by index, passing topo through as a flag. For a length of 3, a loop would call
        /// GetSelected(id, topo, i) three times, with the index base set by the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(122)]
        public virtual extern uint GetSelected([In] uint ID, [In] bool topo, [In] int index);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(123)]
        public virtual extern int GetSelectedlength([In] uint ID);

        /// <summary>
        /// The combo members mirror the filter members. CreateUserCombo returns an int, each
        /// AddToUserCombo call passes that int as FilterID along with one BSTR string, and
        /// SetDetailDataComboId attaches the result to the entry named by dispId.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(124)]
        public virtual extern void SetDetailDataComboId([In] int dispId, [In] int filterId);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(125)]
        public virtual extern int CreateUserCombo();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(126)]
        public virtual extern void AddToUserCombo([In] int FilterID, [In][MarshalAs(UnmanagedType.BStr)] string predefStr);

        /// <summary>
        /// The explicit IAQWAObjectCommonHelper members below reuse the public dispatch ids, such
        /// as 51 for ID and 52 for Class. A call through an IAQWAObjectCommonHelper reference
        /// therefore lands on the same COM member as the public property, and these members can be
        /// reached only through that interface type.
        /// </summary>
        [DispId(51)]
        extern uint IAQWAObjectCommonHelper.ID
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(51)]
            get;
        }

        [DispId(52)]
        extern KAQWAClassID IAQWAObjectCommonHelper.Class
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(52)]
            get;
        }

        /// <summary>
        /// Name keeps both get and set through the helper interface, with BSTR marshaling on
        /// dispatch id 1 to match the public Name.
        /// </summary>
        [DispId(1)]
        extern string IAQWAObjectCommonHelper.Name
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(1)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(64)]
        extern bool IAQWAObjectCommonHelper.IsPropagated
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(64)]
            get;
        }

        [DispId(65)]
        extern bool IAQWAObjectCommonHelper.IsLinked
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(65)]
            get;
        }

        [DispId(63)]
        extern string IAQWAObjectCommonHelper.LinkedItemName
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(63)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        [DispId(5)]
        extern string IAQWAObjectCommonHelper.NameSuffix
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(5)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(5)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(6)]
        extern string IAQWAObjectCommonHelper.Hash
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(6)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(6)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(53)]
        extern string IAQWAObjectCommonHelper.Image
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(53)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        [DispId(54)]
        extern string IAQWAObjectCommonHelper.SelectedImage
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(54)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(55)]
        extern int IAQWAObjectCommonHelper.ChildrenCount
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(55)]
            get;
        }

        [DispId(56)]
        extern int IAQWAObjectCommonHelper.PropertiesCount
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(56)]
            get;
        }

        /// <summary>
        /// The helper route for ButtonPress marshals pDisp as IDispatch exactly as the public
        /// method does, so both routes accept the same arguments.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(59)]
        extern void IAQWAObjectCommonHelper.ButtonPress([In] int dispid, [MarshalAs(UnmanagedType.IDispatch), In] object pDisp);

        [DispId(4)]
        extern KAQWAUpdateType IAQWAObjectCommonHelper.UpdateType
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(4)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(4)]
            [param: In]
            set;
        }

        [DispId(7)]
        extern bool IAQWAObjectCommonHelper.ShowIfBetaOnly
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(7)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(7)]
            [param: In]
            set;
        }

        [DispId(60)]
        extern KAQWAIconState IAQWAObjectCommonHelper.UptoDateState
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(60)]
            get;
        }

        [DispId(61)]
        extern bool IAQWAObjectCommonHelper.IsAnalysisSpecific
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(61)]
            get;
        }

        [DispId(62)]
        extern bool IAQWAObjectCommonHelper.IsHiddenFromTree
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(62)]
            get;
        }

        /// <summary>
        /// ParentID is a read-only uint whose getter, like every other member, is supplied by the
        /// runtime.
        /// </summary>
        public virtual extern uint ParentID { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
    }
}
