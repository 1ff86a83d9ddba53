/*
 * Wraps a COM class that serves results: read-only doubles in blocks of five, a few settable
 * options, and position-indexed getters that return strings or doubles. Every member is extern
 * with no managed body, so the runtime forwards each call to the COM object and all state lives on
 * that side. Members come in two layers: public virtual ones, and explicit IAQWAObjectCommonHelper
 * implementations that reuse the same DispIds. A caller can set StepRange, StartTime, FinishTime
 * or ShownAs and then read the statistic properties, but nothing here enforces any order between
 * those calls.
 */
namespace Melmedex.Common.Interop.AQWAObjects
{
    /// <summary>
    /// ComImport together with the GUID means that `new` on this class creates the COM class
    /// registered under that GUID instead of a managed object, and creation throws a COMException
    /// if nothing is registered. TypeLibType 2 is TypeLibTypeFlags.FCanCreate. ClassInterface 0 is
    /// ClassInterfaceType.None, so no class interface is exposed, and late-bound callers go through
    /// the implemented interfaces and the DispIds below.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("1FEB17CD-D8CE-44F5-AB27-496862855351")]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(2)))]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(((short)(0)))]
    public class _AQWAResultsTimeDomainStatisticsClass : IAQWAResultsTimeDomainStatistics, IAQWAObjectCommonHelper
    {
        // Generated from property 'ID'
        [global::System.Runtime.InteropServices.DispIdAttribute(51)]
        public virtual extern uint ID
        {
            // Read-only uint fetched from the COM object on each access, since the extern getter
            // has no field to cache it. DispId 51 is shared with the explicit
            // IAQWAObjectCommonHelper.ID further down, so both names target the same dispatch
            // member.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(51)]
            get;
        }
        // Generated from property 'Class'
        [global::System.Runtime.InteropServices.DispIdAttribute(52)]
        public virtual extern Melmedex.Common.Interop.AQWAObjects.KAQWAClassID Class
        {
            // Returns a KAQWAClassID enum. Enum values cross the boundary as plain integers and
            // are not checked against the defined members, so an undefined number arrives as-is in
            // the enum type.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(52)]
            get;
        }
        // Generated from property 'Name'
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern string Name
        {
            // The returned BSTR is copied into a managed string, and the interop marshaler frees
            // the native BSTR afterwards. The caller gets an ordinary string with nothing to
            // release.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            // The setter's value is marshaled In-only as a fresh BSTR for the call. Nothing flows
            // back, so the COM side can't alter what the caller holds. DispId 1 matches the
            // getter, making this a property put on the same member.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        // Generated from property 'IsPropagated'
        [global::System.Runtime.InteropServices.DispIdAttribute(64)]
        public virtual extern bool IsPropagated
        {
            // Read-only here: there is no setter, so assigning IsPropagated does not compile.
            // DispId 64 sits between LinkedItemName (63) and IsLinked (65).
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(64)]
            get;
        }
        // Generated from property 'IsLinked'
        [global::System.Runtime.InteropServices.DispIdAttribute(65)]
        public virtual extern bool IsLinked
        {
            // Read-only bool under DispId 65. This class holds no link between IsLinked and
            // LinkedItemName; the COM object supplies both values independently on each read.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(65)]
            get;
        }
        // Generated from property 'LinkedItemName'
        [global::System.Runtime.InteropServices.DispIdAttribute(63)]
        public virtual extern string LinkedItemName
        {
            // Returns the linked item's name as a BSTR-marshaled string under DispId 63. There is
            // no setter, so the name can't be changed through this wrapper.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(63)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        // Generated from property 'NameSuffix'
        [global::System.Runtime.InteropServices.DispIdAttribute(5)]
        public virtual extern string NameSuffix
        {
            // NameSuffix uses DispId 5, next to UpdateType (4) and Hash (6). The getter's BSTR
            // result becomes a managed string and the native copy is freed by the marshaler.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(5)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            // In-only BSTR setter under the same DispId 5. Because get and set share the DispId, a
            // late-bound caller sees one property with both a get and a put.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(5)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        // Generated from property 'Hash'
        [global::System.Runtime.InteropServices.DispIdAttribute(6)]
        public virtual extern string Hash
        {
            // Hash is read as a BSTR under DispId 6. The value is whatever the COM object returns
            // on this call; no hashing happens in this wrapper.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(6)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            // The Hash setter passes the string In-only as a BSTR. Any validation or recomputation
            // of the stored value is up to the COM object, since the extern accessor has no body.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(6)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        // Generated from property 'Image'
        [global::System.Runtime.InteropServices.DispIdAttribute(53)]
        public virtual extern string Image
        {
            // Image getter under DispId 53, returning a BSTR-marshaled string.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(53)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            // The public Image property has this setter, but the explicit
            // IAQWAObjectCommonHelper.Image declares only a getter. Code holding a
            // helper-interface reference therefore can't assign Image; it needs a reference of
            // this class type.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(53)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        // Generated from property 'SelectedImage'
        [global::System.Runtime.InteropServices.DispIdAttribute(54)]
        public virtual extern string SelectedImage
        {
            // SelectedImage (DispId 54) is get-only on both the public and the helper-interface
            // routes. It directly follows Image (53) in numbering.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(54)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        // Generated from property 'ChildrenCount'
        [global::System.Runtime.InteropServices.DispIdAttribute(55)]
        public virtual extern int ChildrenCount
        {
            // The count is a signed int passed through unchanged. No range check is made here, so
            // any bounds on get_Children's index have to come from the caller and the COM object.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(55)]
            get;
        }
        // Generated from property 'PropertiesCount'
        [global::System.Runtime.InteropServices.DispIdAttribute(56)]
        public virtual extern int PropertiesCount
        {
            // PropertiesCount (DispId 56) is read-only and signed, like ChildrenCount (55). The
            // value comes from the COM object on each read.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(56)]
            get;
        }
        // Generated from method 'ButtonPress'
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(59)]
        public virtual extern void ButtonPress([global::System.Runtime.InteropServices.InAttribute()] int dispid, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pDisp);
        // Generated from property 'UpdateType'
        [global::System.Runtime.InteropServices.DispIdAttribute(4)]
        public virtual extern Melmedex.Common.Interop.AQWAObjects.KAQWAUpdateType UpdateType
        {
            // UpdateType is read as a KAQWAUpdateType enum under DispId 4, the lowest DispId in
            // the class after Name (1).
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(4)]
            get;
            // The setter sends the enum's underlying integer In-only. A value cast from an
            // undefined integer reaches the COM object unchecked, because enum marshaling does no
            // validation.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(4)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        // Generated from property 'ShowIfBetaOnly'
        [global::System.Runtime.InteropServices.DispIdAttribute(7)]
        public virtual extern bool ShowIfBetaOnly
        {
            // ShowIfBetaOnly reads a bool under DispId 7, directly after Hash (6) and before
            // get_ParamNameByDispid (8).
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(7)]
            get;
            // The setter passes the bool In-only under DispId 7. Get and set share the member, so
            // a late-bound put and get address the same property.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(7)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        // Generated from property 'UptoDateState'
        [global::System.Runtime.InteropServices.DispIdAttribute(60)]
        public virtual extern Melmedex.Common.Interop.AQWAObjects.KAQWAIconState UptoDateState
        {
            // UptoDateState is read-only and returns a KAQWAIconState enum under DispId 60.
            // Whatever integer the COM object reports is cast to the enum without checking.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(60)]
            get;
        }
        // Generated from property 'IsAnalysisSpecific'
        [global::System.Runtime.InteropServices.DispIdAttribute(61)]
        public virtual extern bool IsAnalysisSpecific
        {
            // IsAnalysisSpecific (61) belongs to the consecutive run 60–65 shared with
            // UptoDateState, IsHiddenFromTree, LinkedItemName, IsPropagated and IsLinked.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(61)]
            get;
        }
        // Generated from property 'IsHiddenFromTree'
        [global::System.Runtime.InteropServices.DispIdAttribute(62)]
        public virtual extern bool IsHiddenFromTree
        {
            // IsHiddenFromTree is get-only under DispId 62. It is mirrored by the explicit helper
            // implementation with the same DispId.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(62)]
            get;
        }
        // Generated from method 'get_ParamNameByDispid'
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(8)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string get_ParamNameByDispid([global::System.Runtime.InteropServices.InAttribute()] int dispid);
        // Generated from method 'get_UnitType'
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(9)]
        public virtual extern Melmedex.Common.Interop.AQWAObjects.KAQWAType get_UnitType([global::System.Runtime.InteropServices.InAttribute()] int dispid);
        // Generated from method 'get_Children'
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(57)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
        public virtual extern object get_Children([global::System.Runtime.InteropServices.InAttribute()] int i);
        // Generated from method 'ClearResults'
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(81)]
        public virtual extern void ClearResults();
        // Generated from property 'StepRange'
        [global::System.Runtime.InteropServices.DispIdAttribute(216)]
        public virtual extern Melmedex.Common.Interop.AQWAObjects.KAQWATDSStepRange StepRange
        {
            // StepRange reads a KAQWATDSStepRange enum under DispId 216. That number lies within
            // the 200–223 range used by the members specific to this class, away from the common
            // ones below 100.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(216)]
            get;
            // The StepRange setter passes the enum In-only. No managed code checks it or relates
            // it to StartTime and FinishTime; any interaction between them happens inside the COM
            // object.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(216)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        // Generated from property 'StartTime'
        [global::System.Runtime.InteropServices.DispIdAttribute(100)]
        public virtual extern double StartTime
        {
            // StartTime is a settable double under DispId 100, paired with FinishTime at 101.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(100)]
            get;
            // Setting StartTime sends the double In-only. This wrapper does not compare it with
            // FinishTime, so an ordering rule such as start before finish is not enforced on the
            // managed side.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(100)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        // Generated from property 'FinishTime'
        [global::System.Runtime.InteropServices.DispIdAttribute(101)]
        public virtual extern double FinishTime
        {
            // FinishTime reads a double under DispId 101, one above StartTime. Both values are
            // fetched fresh from the COM object on each access.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(101)]
            get;
            // Setting FinishTime passes the double In-only. For example, assigning 50.0 while
            // StartTime is 100.0 is forwarded as-is, because no check exists here.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(101)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        // Generated from property 'ShownAs'
        [global::System.Runtime.InteropServices.DispIdAttribute(223)]
        public virtual extern Melmedex.Common.Interop.AQWAObjects.KAQWATDSShownAs ShownAs
        {
            // ShownAs uses DispId 223, the highest in the class, directly after GetValueString
            // (222). It returns a KAQWATDSShownAs enum.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(223)]
            get;
            // The ShownAs setter sends the enum's integer In-only under the same DispId. Values
            // outside the defined enum members are not filtered.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(223)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        // Generated from property 'MeanValue1'
        [global::System.Runtime.InteropServices.DispIdAttribute(147)]
        public virtual extern double MeanValue1
        {
            // The statistic getters form six blocks of five with consecutive DispIds, so DispId =
            // 147 + 5×block + (n − 1). The blocks in order are MeanValue, StdDev, Maximum,
            // Minimum, MeanHighPos and MeanHighNeg. MeanValue1 is block 0 with n = 1, giving 147.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(147)]
            get;
        }
        // Generated from property 'MeanValue2'
        [global::System.Runtime.InteropServices.DispIdAttribute(148)]
        public virtual extern double MeanValue2
        {
            // MeanValue2 works out as 147 + 5×0 + 1 = 148. Like every statistic getter it has no
            // setter and returns a double by value straight from the COM object.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(148)]
            get;
        }
        // Generated from property 'MeanValue3'
        [global::System.Runtime.InteropServices.DispIdAttribute(149)]
        public virtual extern double MeanValue3
        {
            // MeanValue3 works out as 147 + 0 + 2 = 149. Each read is a separate call into the COM
            // object, since nothing is cached in this wrapper.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(149)]
            get;
        }
        // Generated from property 'MeanValue4'
        [global::System.Runtime.InteropServices.DispIdAttribute(150)]
        public virtual extern double MeanValue4
        {
            // MeanValue4 works out as 147 + 0 + 3 = 150. The suffix digit is the only thing that
            // distinguishes these otherwise identical read-only doubles.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(150)]
            get;
        }
        // Generated from property 'MeanValue5'
        [global::System.Runtime.InteropServices.DispIdAttribute(151)]
        public virtual extern double MeanValue5
        {
            // MeanValue5 works out as 147 + 0 + 4 = 151, which closes the first block of five. The
            // next block starts at 152.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(151)]
            get;
        }
        // Generated from property 'StdDev1'
        [global::System.Runtime.InteropServices.DispIdAttribute(152)]
        public virtual extern double StdDev1
        {
            // StdDev1 opens block 1, so its DispId is 147 + 5×1 + 0 = 152. It is read-only like
            // the rest.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(152)]
            get;
        }
        // Generated from property 'StdDev2'
        [global::System.Runtime.InteropServices.DispIdAttribute(153)]
        public virtual extern double StdDev2
        {
            // StdDev2 works out as 147 + 5 + 1 = 153. The value is returned as a double by value;
            // there is no out parameter or reference involved.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(153)]
            get;
        }
        // Generated from property 'StdDev3'
        [global::System.Runtime.InteropServices.DispIdAttribute(154)]
        public virtual extern double StdDev3
        {
            // StdDev3 works out as 147 + 5 + 2 = 154. This getter and the position-taking
            // GetStdDevValue are separate dispatch members (154 and 221).
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(154)]
            get;
        }
        // Generated from property 'StdDev4'
        [global::System.Runtime.InteropServices.DispIdAttribute(155)]
        public virtual extern double StdDev4
        {
            // StdDev4 works out as 147 + 5 + 3 = 155. The COM object computes or stores it; this
            // wrapper only forwards the read.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(155)]
            get;
        }
        // Generated from property 'StdDev5'
        [global::System.Runtime.InteropServices.DispIdAttribute(156)]
        public virtual extern double StdDev5
        {
            // StdDev5 works out as 147 + 5 + 4 = 156, which closes block 1.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(156)]
            get;
        }
        // Generated from property 'Maximum1'
        [global::System.Runtime.InteropServices.DispIdAttribute(157)]
        public virtual extern double Maximum1
        {
            // Maximum1 opens block 2, so its DispId is 147 + 10 + 0 = 157.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(157)]
            get;
        }
        // Generated from property 'Maximum2'
        [global::System.Runtime.InteropServices.DispIdAttribute(158)]
        public virtual extern double Maximum2
        {
            // Maximum2 works out as 147 + 10 + 1 = 158. It is read-only with no setter, so code
            // can't overwrite it through this wrapper.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(158)]
            get;
        }
        // Generated from property 'Maximum3'
        [global::System.Runtime.InteropServices.DispIdAttribute(159)]
        public virtual extern double Maximum3
        {
            // Maximum3 works out as 147 + 10 + 2 = 159. The double comes back on every read via a
            // fresh call to the COM object.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(159)]
            get;
        }
        // Generated from property 'Maximum4'
        [global::System.Runtime.InteropServices.DispIdAttribute(160)]
        public virtual extern double Maximum4
        {
            // Maximum4 works out as 147 + 10 + 3 = 160.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(160)]
            get;
        }
        // Generated from property 'Maximum5'
        [global::System.Runtime.InteropServices.DispIdAttribute(161)]
        public virtual extern double Maximum5
        {
            // Maximum5 works out as 147 + 10 + 4 = 161, which closes block 2. Minimum continues
            // directly at 162.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(161)]
            get;
        }
        // Generated from property 'Minimum1'
        [global::System.Runtime.InteropServices.DispIdAttribute(162)]
        public virtual extern double Minimum1
        {
            // Minimum1 opens block 3, so its DispId is 147 + 15 + 0 = 162. Nothing in this class
            // compares Minimum values with the Maximum block.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(162)]
            get;
        }
        // Generated from property 'Minimum2'
        [global::System.Runtime.InteropServices.DispIdAttribute(163)]
        public virtual extern double Minimum2
        {
            // Minimum2 works out as 147 + 15 + 1 = 163.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(163)]
            get;
        }
        // Generated from property 'Minimum3'
        [global::System.Runtime.InteropServices.DispIdAttribute(164)]
        public virtual extern double Minimum3
        {
            // Minimum3 works out as 147 + 15 + 2 = 164. It is a read-only double forwarded from
            // the COM object.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(164)]
            get;
        }
        // Generated from property 'Minimum4'
        [global::System.Runtime.InteropServices.DispIdAttribute(165)]
        public virtual extern double Minimum4
        {
            // Minimum4 works out as 147 + 15 + 3 = 165.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(165)]
            get;
        }
        // Generated from property 'Minimum5'
        [global::System.Runtime.InteropServices.DispIdAttribute(166)]
        public virtual extern double Minimum5
        {
            // Minimum5 works out as 147 + 15 + 4 = 166, which closes block 3.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(166)]
            get;
        }
        // Generated from property 'MeanHighPos1'
        [global::System.Runtime.InteropServices.DispIdAttribute(167)]
        public virtual extern double MeanHighPos1
        {
            // MeanHighPos1 opens block 4, so its DispId is 147 + 20 + 0 = 167.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(167)]
            get;
        }
        // Generated from property 'MeanHighPos2'
        [global::System.Runtime.InteropServices.DispIdAttribute(168)]
        public virtual extern double MeanHighPos2
        {
            // MeanHighPos2 works out as 147 + 20 + 1 = 168. It is get-only, with the value
            // supplied by the COM object on each call.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(168)]
            get;
        }
        // Generated from property 'MeanHighPos3'
        [global::System.Runtime.InteropServices.DispIdAttribute(169)]
        public virtual extern double MeanHighPos3
        {
            // MeanHighPos3 works out as 147 + 20 + 2 = 169.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(169)]
            get;
        }
        // Generated from property 'MeanHighPos4'
        [global::System.Runtime.InteropServices.DispIdAttribute(170)]
        public virtual extern double MeanHighPos4
        {
            // MeanHighPos4 works out as 147 + 20 + 3 = 170.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(170)]
            get;
        }
        // Generated from property 'MeanHighPos5'
        [global::System.Runtime.InteropServices.DispIdAttribute(171)]
        public virtual extern double MeanHighPos5
        {
            // MeanHighPos5 works out as 147 + 20 + 4 = 171, which closes block 4.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(171)]
            get;
        }
        // Generated from property 'MeanHighNeg1'
        [global::System.Runtime.InteropServices.DispIdAttribute(172)]
        public virtual extern double MeanHighNeg1
        {
            // MeanHighNeg1 opens the last block, block 5, so its DispId is 147 + 25 + 0 = 172.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(172)]
            get;
        }
        // Generated from property 'MeanHighNeg2'
        [global::System.Runtime.InteropServices.DispIdAttribute(173)]
        public virtual extern double MeanHighNeg2
        {
            // MeanHighNeg2 works out as 147 + 25 + 1 = 173.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(173)]
            get;
        }
        // Generated from property 'MeanHighNeg3'
        [global::System.Runtime.InteropServices.DispIdAttribute(174)]
        public virtual extern double MeanHighNeg3
        {
            // MeanHighNeg3 works out as 147 + 25 + 2 = 174. It is a read-only double forwarded
            // unchanged.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(174)]
            get;
        }
        // Generated from property 'MeanHighNeg4'
        [global::System.Runtime.InteropServices.DispIdAttribute(175)]
        public virtual extern double MeanHighNeg4
        {
            // MeanHighNeg4 works out as 147 + 25 + 3 = 175.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(175)]
            get;
        }
        // Generated from property 'MeanHighNeg5'
        [global::System.Runtime.InteropServices.DispIdAttribute(176)]
        public virtual extern double MeanHighNeg5
        {
            // MeanHighNeg5 works out as 147 + 25 + 4 = 176, the last of the thirty statistic
            // DispIds (147–176). IniResults follows at 200.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(176)]
            get;
        }
        // Generated from method 'IniResults'
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(200)]
        public virtual extern bool IniResults();

        // Generated from method 'GetDataToPlot'
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(217)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetDataToPlot([global::System.Runtime.InteropServices.InAttribute()] uint Pos);
        // Generated from method 'GetGraphTitle'
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(218)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetGraphTitle([global::System.Runtime.InteropServices.InAttribute()] uint Pos);
        // Generated from method 'GetXLabel'
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(219)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetXLabel([global::System.Runtime.InteropServices.InAttribute()] uint Pos);
        // Generated from method 'GetMeanValue'
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(220)]
        public virtual extern double GetMeanValue([global::System.Runtime.InteropServices.InAttribute()] uint Pos);
        // Generated from method 'GetStdDevValue'
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(221)]
        public virtual extern double GetStdDevValue([global::System.Runtime.InteropServices.InAttribute()] uint Pos);
        // Generated from method 'GetValueString'
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(222)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetValueString([global::System.Runtime.InteropServices.InAttribute()] bool IsMean, [global::System.Runtime.InteropServices.InAttribute()] uint Pos);
        // Generated from property 'ID'
        [global::System.Runtime.InteropServices.DispIdAttribute(51)]
        extern uint IAQWAObjectCommonHelper.ID
        {
            // Explicit implementation, reachable only through an IAQWAObjectCommonHelper
            // reference. It carries DispId 51, the same as the public ID, so both routes name one
            // dispatch member.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(51)]
            get;
        }
        // Generated from property 'Class'
        [global::System.Runtime.InteropServices.DispIdAttribute(52)]
        extern Melmedex.Common.Interop.AQWAObjects.KAQWAClassID IAQWAObjectCommonHelper.Class
        {
            // Class through the helper interface, under DispId 52 like the public property. It is
            // get-only on both routes.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(52)]
            get;
        }
        // Generated from property 'Name'
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        extern string IAQWAObjectCommonHelper.Name
        {
            // The helper-interface Name getter uses DispId 1, matching the public Name. The BSTR
            // result is converted and freed exactly as on the public route.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            // Name stays settable through the helper interface. The In-only BSTR goes to the same
            // DispId 1 used by the public setter.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        // Generated from property 'IsPropagated'
        [global::System.Runtime.InteropServices.DispIdAttribute(64)]
        extern bool IAQWAObjectCommonHelper.IsPropagated
        {
            // IsPropagated through the helper interface under DispId 64. It is get-only here, as
            // on the public route.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(64)]
            get;
        }
        // Generated from property 'IsLinked'
        [global::System.Runtime.InteropServices.DispIdAttribute(65)]
        extern bool IAQWAObjectCommonHelper.IsLinked
        {
            // IsLinked through the helper interface under DispId 65, read-only on both routes.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(65)]
            get;
        }
        // Generated from property 'LinkedItemName'
        [global::System.Runtime.InteropServices.DispIdAttribute(63)]
        extern string IAQWAObjectCommonHelper.LinkedItemName
        {
            // LinkedItemName through the helper interface under DispId 63. The BSTR result is
            // marshaled to a managed string.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(63)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        // Generated from property 'NameSuffix'
        [global::System.Runtime.InteropServices.DispIdAttribute(5)]
        extern string IAQWAObjectCommonHelper.NameSuffix
        {
            // NameSuffix through the helper interface under DispId 5. This route has a getter and
            // a setter, like the public one.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(5)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            // The helper-interface NameSuffix setter passes the string In-only as a BSTR under
            // DispId 5.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(5)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        // Generated from property 'Hash'
        [global::System.Runtime.InteropServices.DispIdAttribute(6)]
        extern string IAQWAObjectCommonHelper.Hash
        {
            // Hash through the helper interface under DispId 6, with the same BSTR marshaling as
            // the public getter.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(6)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            // The helper-interface Hash setter sends the value In-only. Both routes write to the
            // same DispId 6.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(6)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        // Generated from property 'Image'
        [global::System.Runtime.InteropServices.DispIdAttribute(53)]
        extern string IAQWAObjectCommonHelper.Image
        {
            // This is the only accessor for Image on the helper route: the interface version
            // declares no setter. Writing Image therefore needs a reference typed as this class,
            // which uses DispId 53 for both get and set.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(53)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        // Generated from property 'SelectedImage'
        [global::System.Runtime.InteropServices.DispIdAttribute(54)]
        extern string IAQWAObjectCommonHelper.SelectedImage
        {
            // SelectedImage through the helper interface under DispId 54. It is get-only on both
            // routes.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(54)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        // Generated from property 'ChildrenCount'
        [global::System.Runtime.InteropServices.DispIdAttribute(55)]
        extern int IAQWAObjectCommonHelper.ChildrenCount
        {
            // ChildrenCount through the helper interface under DispId 55. The signed int is
            // returned unchanged.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(55)]
            get;
        }
        // Generated from property 'PropertiesCount'
        [global::System.Runtime.InteropServices.DispIdAttribute(56)]
        extern int IAQWAObjectCommonHelper.PropertiesCount
        {
            // PropertiesCount through the helper interface under DispId 56.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(56)]
            get;
        }
        /// <summary>
        /// Visibility is public virtual rather than an explicit helper implementation, and it
        /// carries no DispIdAttribute on the property or its accessors. Its identity for late-bound
        /// callers is therefore not fixed in this class.
        /// </summary>
        public virtual extern string Visibility
        {
            // The getter's string comes back as a BSTR. The setter has InAttribute but no
            // MarshalAs, so it uses the default COM string marshaling, which is also BSTR.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get; [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()] set;
        }
        // Generated from method 'ButtonPress'
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(59)]
        extern void IAQWAObjectCommonHelper.ButtonPress([global::System.Runtime.InteropServices.InAttribute()] int dispid, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pDisp);
        // Generated from property 'UpdateType'
        [global::System.Runtime.InteropServices.DispIdAttribute(4)]
        extern Melmedex.Common.Interop.AQWAObjects.KAQWAUpdateType IAQWAObjectCommonHelper.UpdateType
        {
            // UpdateType through the helper interface under DispId 4, returning the
            // KAQWAUpdateType enum.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(4)]
            get;
            // The helper-interface UpdateType setter sends the enum In-only under the same DispId
            // 4, unchecked against the defined members.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(4)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        // Generated from property 'ShowIfBetaOnly'
        [global::System.Runtime.InteropServices.DispIdAttribute(7)]
        extern bool IAQWAObjectCommonHelper.ShowIfBetaOnly
        {
            // ShowIfBetaOnly through the helper interface under DispId 7.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(7)]
            get;
            // The helper-interface ShowIfBetaOnly setter passes the bool In-only to DispId 7.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(7)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        // Generated from property 'UptoDateState'
        [global::System.Runtime.InteropServices.DispIdAttribute(60)]
        extern Melmedex.Common.Interop.AQWAObjects.KAQWAIconState IAQWAObjectCommonHelper.UptoDateState
        {
            // UptoDateState through the helper interface under DispId 60. It is get-only on both
            // routes.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(60)]
            get;
        }
        // Generated from property 'IsAnalysisSpecific'
        [global::System.Runtime.InteropServices.DispIdAttribute(61)]
        extern bool IAQWAObjectCommonHelper.IsAnalysisSpecific
        {
            // IsAnalysisSpecific through the helper interface under DispId 61.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(61)]
            get;
        }
        // Generated from property 'IsHiddenFromTree'
        [global::System.Runtime.InteropServices.DispIdAttribute(62)]
        extern bool IAQWAObjectCommonHelper.IsHiddenFromTree
        {
            // IsHiddenFromTree through the helper interface under DispId 62. This is the last
            // explicit helper member before ParentID.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(62)]
            get;
        }
        /// <summary>
        /// ParentID is a public virtual read-only uint with no DispIdAttribute, and there is no
        /// explicit helper counterpart in this class. Its dispatch identity is left unset here,
        /// like that of Visibility.
        /// </summary>
        public virtual extern uint ParentID
        {
            // Get-only accessor with no managed body; each read is forwarded to the COM object and
            // the uint is returned unchanged.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    }
}
