/*
 * Declares a runtime-callable wrapper for a COM coclass identified by the GUID below. Creating it
 * with new asks COM for an instance of that class, and every member is an extern stub whose body
 * the runtime supplies by forwarding the call to the underlying COM object. Members are reachable
 * on the class and, through the explicit implementations near the end, through
 * IAQWAObjectCommonHelper, with matching DispIds so both routes reach the same COM member. Detail
 * data is added by name to yield a uint ID that keys the typed user-data accessors, and the int
 * IDs returned by the Create methods feed the matching Add and SetDetailData methods.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.AQWAObjects
{
    /// <summary>
    /// ComImport with Guid makes constructing this class perform COM activation for that CLSID, and
    /// FCanCreate marks it creatable in the type library. ClassInterfaceType.None means no class
    /// interface is generated, so COM clients see only the implemented interfaces. No member uses
    /// PreserveSig, so a failing HRESULT from any call surfaces as a managed exception rather than
    /// a return value.
    /// </summary>
    [ComImport]
    [Guid("3B9E7155-D28C-4C00-B232-95007FAAE7AB")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class _AQWAUserObjectClass : IAQWAUserObject, IAQWAObjectCommonHelper
    {
        /// <summary>
        /// Read-only. This DispId matches the one on the explicit IAQWAObjectCommonHelper.ID below,
        /// so a late-bound call by DispId reaches the same COM member whichever interface the
        /// caller holds.
        /// </summary>
        [DispId(11)]
        public virtual extern uint ID
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(11)]
            get;
        }

        /// <summary>
        /// The enum crosses the boundary as its underlying integer value, so the value read back is
        /// only meaningful if the enum's members match the numbers the COM object uses.
        /// </summary>
        [DispId(12)]
        public virtual extern KAQWAClassID Class
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(12)]
            get;
        }

        /// <summary>
        /// The getter receives a BSTR that the marshaler turns into a managed string, and the
        /// setter copies the managed string into a BSTR for the duration of the call; every string
        /// member in this class follows the same pattern.
        /// </summary>
        [DispId(1)]
        public virtual extern string Name
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// bool members cross the COM boundary as VARIANT_BOOL, the default for COM interop, not as
        /// a four-byte Win32 BOOL.
        /// </summary>
        [DispId(24)]
        public virtual extern bool IsPropagated
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(24)]
            get;
        }

        [DispId(25)]
        public virtual extern bool IsLinked
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(25)]
            get;
        }

        [DispId(23)]
        public virtual extern string LinkedItemName
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(23)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(5)]
        public virtual extern string NameSuffix
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(6)]
        public virtual extern string Hash
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(6)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(6)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Settable here, while the explicit IAQWAObjectCommonHelper.Image below has only a getter;
        /// an explicit implementation must match its interface's accessors exactly, so assigning
        /// Image through an IAQWAObjectCommonHelper reference does not compile.
        /// </summary>
        [DispId(13)]
        public virtual extern string Image
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(13)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(13)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(14)]
        public virtual extern string SelectedImage
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(14)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Read together with get_Children, which takes an int index of the same type.
        /// </summary>
        [DispId(15)]
        public virtual extern int ChildrenCount
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(15)]
            get;
        }

        /// <summary>
        /// pDisp is marshaled as an IDispatch pointer, so the argument must be a COM object or a
        /// managed object the runtime can expose through IDispatch. dispid is the same kind of int
        /// that get_ParamNameByDispid and get_UnitType take.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(19)]
        public virtual extern void ButtonPress([In] int dispid, [In][MarshalAs(UnmanagedType.IDispatch)] object pDisp);

        /// <summary>
        /// Readable and writable; like Class, the enum travels as its integer value.
        /// </summary>
        [DispId(4)]
        public virtual extern KAQWAUpdateType UpdateType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            [param: In]
            set;
        }

        [DispId(7)]
        public virtual extern bool ShowIfBetaOnly
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            [param: In]
            set;
        }

        /// <summary>
        /// Read-only; no setter is declared.
        /// </summary>
        [DispId(20)]
        public virtual extern KAQWAIconState UptoDateState
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(20)]
            get;
        }

        [DispId(21)]
        public virtual extern bool IsAnalysisSpecific
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(21)]
            get;
        }

        [DispId(22)]
        public virtual extern bool IsHiddenFromTree
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(22)]
            get;
        }

        /// <summary>
        /// A get_ method with a parameter is how a parameterized property from a type library
        /// appears in C#, which cannot declare such properties directly.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_ParamNameByDispid([In] int dispid);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(9)]
        public virtual extern KAQWAType get_UnitType([In] int dispid);

        /// <summary>
        /// The result is a VARIANT (UnmanagedType.Struct) converted to object, so its runtime type
        /// follows the variant's content; a COM interface pointer arrives as a wrapper object that
        /// callers cast to the interface they need.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(17)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object get_Children([In] int i);

        /// <summary>
        /// Both accessors share DispId 102, so this is a single read-write uint property on the COM
        /// side.
        /// </summary>
        [DispId(102)]
        public virtual extern uint UserClass
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(102)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(102)]
            [param: In]
            set;
        }

        [DispId(103)]
        public virtual extern bool CanDelete
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(103)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(103)]
            [param: In]
            set;
        }

        /// <summary>
        /// Returns a uint ID for the entry named Name. type is a plain uint rather than an enum, so
        /// the caller supplies whatever numeric code the COM side expects. The returned ID has the
        /// type the get_ and set_UserData methods below take as their key.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(104)]
        public virtual extern uint AddDetailData([In, MarshalAs(UnmanagedType.BStr)] string Name, [In] uint type);

        /// <summary>
        /// Looks an entry up by Name and returns a uint of the same type AddDetailData returns;
        /// get_DetailDataType then takes such an ID.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(105)]
        public virtual extern uint get_DetailDataID([In, MarshalAs(UnmanagedType.BStr)] string Name);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(106)]
        public virtual extern uint get_DetailDataType([In] uint id);

        /// <summary>
        /// Each getter and setter pair shares one DispId (1000, 2000 and 3000 here) because
        /// together they form one indexed property keyed by ID. The suffix names the value type:
        /// uint, double or BSTR string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1000)]
        public virtual extern uint get_UserDataUINT([In] uint ID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1000)]
        public virtual extern void set_UserDataUINT([In] uint ID, [In] uint userData);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2000)]
        public virtual extern double get_UserDataDOUBLE([In] uint ID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2000)]
        public virtual extern void set_UserDataDOUBLE([In] uint ID, [In] double userData);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3000)]
        public virtual extern void set_UserDataBSTR([In] uint ID, [In][MarshalAs(UnmanagedType.BStr)] string userData);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3000)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_UserDataBSTR([In] uint ID);

        /// <summary>
        /// Write-only: no getter is declared, so reading this property from C# does not compile.
        /// </summary>
        [DispId(107)]
        public virtual extern bool UptoDate
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(107)]
            [param: In]
            set;
        }

        /// <summary>
        /// Returns an IDispatch pointer wrapped as object; calls on it are late-bound, through
        /// dynamic or reflection, unless it is cast to a known interface. OutOfDate and ShowResult
        /// below are declared the same way.
        /// </summary>
        [DispId(108)]
        public virtual extern object Update
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(108)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(110)]
        public virtual extern object OutOfDate
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(110)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(111)]
        public virtual extern object ShowResult
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(111)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// Takes no arguments and returns nothing; any error comes back only as an exception from
        /// the HRESULT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(112)]
        public virtual extern void FireShowResult();

        [DispId(113)]
        public virtual extern KAQWAOUDisplayType DisplayType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(113)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(113)]
            [param: In]
            set;
        }

        [DispId(114)]
        public virtual extern string DisplayFile
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(114)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// IsText travels as VARIANT_BOOL and Filename as a BSTR. DisplayFile above is the
        /// read-only string member declared next to it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(109)]
        public virtual extern void RegisterFile([In] bool IsText, [In][MarshalAs(UnmanagedType.BStr)] string Filename);

        /// <summary>
        /// Takes the same kind of int dispId that SetDetailDataOptionGroup takes with its Group
        /// string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(115)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetGroupString([In] int dispId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(116)]
        public virtual extern void SetDetailDataOptionGroup([In] int dispId, [In][MarshalAs(UnmanagedType.BStr)] string Group);

        /// <summary>
        /// The int and double range setters share one argument order, min, max, step, but need
        /// different names and DispIds because COM dispatch has no overloading.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(117)]
        public virtual extern void SetDetailDataOptionIrange([In] int dispId, [In] int min, [In] int max, [In] int step);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(118)]
        public virtual extern void SetDetailDataOptionDrange([In] int dispId, [In] double min, [In] double max, [In] double step);

        /// <summary>
        /// dispId here is an int, unlike the uint IDs used by the user-data accessors.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(119)]
        public virtual extern void SetDetailDataClassFilterId([In] int dispId, [In] int filterId);

        /// <summary>
        /// Returns an int of the type AddToClassesFilter takes as FilterID and
        /// SetDetailDataClassFilterId takes as filterId.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(120)]
        public virtual extern int CreateClassesFilter();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(121)]
        public virtual extern void AddToClassesFilter([In] int FilterID, [In] int ClassID);

        /// <summary>
        /// The int and bool user-data accessors repeat the shared-DispId pair pattern (6000 and
        /// 7000), keyed by the same uint ID as the accessors above.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6000)]
        public virtual extern int get_UserDataINT([In] uint ID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6000)]
        public virtual extern void set_UserDataINT([In] uint ID, [In] int userData);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7000)]
        public virtual extern bool get_UserDataBOOL([In] uint ID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7000)]
        public virtual extern void set_UserDataBOOL([In] uint ID, [In] bool userData);

        /// <summary>
        /// topo and index are passed straight through to the COM object. GetSelectedlength takes
        /// the same uint ID and returns an int, the same type as index.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(122)]
        public virtual extern uint GetSelected([In] uint ID, [In] bool topo, [In] int index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(123)]
        public virtual extern int GetSelectedlength([In] uint ID);

        /// <summary>
        /// Its parameter is named filterId, but it takes the same int type that CreateUserCombo
        /// returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(124)]
        public virtual extern void SetDetailDataComboId([In] int dispId, [In] int filterId);

        /// <summary>
        /// Returns an int of the type AddToUserCombo takes as FilterID. AddToUserCombo then adds
        /// one predefStr string per call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(125)]
        public virtual extern int CreateUserCombo();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(126)]
        public virtual extern void AddToUserCombo([In] int FilterID, [In][MarshalAs(UnmanagedType.BStr)] string predefStr);

        /// <summary>
        /// Explicit implementations are used when the object is referenced as
        /// IAQWAObjectCommonHelper. They are extern as well and repeat the DispIds of the public
        /// members above, so both paths reach the same COM members.
        /// </summary>
        [DispId(11)]
        extern uint IAQWAObjectCommonHelper.ID
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(11)]
            get;
        }

        [DispId(12)]
        extern KAQWAClassID IAQWAObjectCommonHelper.Class
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(12)]
            get;
        }

        [DispId(1)]
        extern string IAQWAObjectCommonHelper.Name
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Declared public virtual rather than as an explicit interface implementation, so it is
        /// callable on the class directly even though it sits among the IAQWAObjectCommonHelper
        /// members; the getter returns a BSTR.
        /// </summary>
        public virtual extern string Visibility
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(24)]
        extern bool IAQWAObjectCommonHelper.IsPropagated
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(24)]
            get;
        }

        [DispId(25)]
        extern bool IAQWAObjectCommonHelper.IsLinked
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(25)]
            get;
        }

        [DispId(23)]
        extern string IAQWAObjectCommonHelper.LinkedItemName
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(23)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(5)]
        extern string IAQWAObjectCommonHelper.NameSuffix
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(6)]
        extern string IAQWAObjectCommonHelper.Hash
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(6)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(6)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(13)]
        extern string IAQWAObjectCommonHelper.Image
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(13)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(14)]
        extern string IAQWAObjectCommonHelper.SelectedImage
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(14)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(15)]
        extern int IAQWAObjectCommonHelper.ChildrenCount
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(15)]
            get;
        }

        /// <summary>
        /// Same marshaling as the public ButtonPress: pDisp goes across as an IDispatch pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(19)]
        extern void IAQWAObjectCommonHelper.ButtonPress([In] int dispid, [In][MarshalAs(UnmanagedType.IDispatch)] object pDisp);

        [DispId(4)]
        extern KAQWAUpdateType IAQWAObjectCommonHelper.UpdateType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            [param: In]
            set;
        }

        [DispId(7)]
        extern bool IAQWAObjectCommonHelper.ShowIfBetaOnly
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            [param: In]
            set;
        }

        [DispId(20)]
        extern KAQWAIconState IAQWAObjectCommonHelper.UptoDateState
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(20)]
            get;
        }

        [DispId(21)]
        extern bool IAQWAObjectCommonHelper.IsAnalysisSpecific
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(21)]
            get;
        }

        [DispId(22)]
        extern bool IAQWAObjectCommonHelper.IsHiddenFromTree
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(22)]
            get;
        }

        /// <summary>
        /// Read-only and of type uint, the same type as ID; like Visibility, it is callable on the
        /// class directly.
        /// </summary>
        public virtual extern uint ParentID
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
    }
}
