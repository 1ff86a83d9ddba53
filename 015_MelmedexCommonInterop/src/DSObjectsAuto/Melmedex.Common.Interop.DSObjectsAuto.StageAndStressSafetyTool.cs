/*
 * Declares two dual COM interfaces through which managed code reads and changes a stage object and
 * a stress safety tool object held by a COM server, either early-bound through the vtable or
 * late-bound through IDispatch by DispId. Casting a COM object to either interface makes the
 * runtime query it for that interface's GUID, and a failed query throws InvalidCastException. Both
 * interfaces expose name, identity, parent and child navigation, object state, comment, figure and
 * image collections, and a list of string tags. Members typed object cross the boundary as
 * IDispatch pointers, so callers must cast them again or use late binding.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSObjectsAuto {

    /// <summary>
    /// With ComImport and InterfaceIsDual, the runtime maps members to vtable slots in declaration
    /// order after the seven IUnknown and IDispatch slots, so reordering, inserting or removing
    /// members sends early-bound calls to the wrong native function. Because PreserveSig is not
    /// set, a failing native HRESULT becomes a managed exception, and each declared return value is
    /// the native out parameter.
    /// </summary>
    [ComImport]
    [Guid("87f0406f-904b-45a9-af95-424d5f282749")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IDSStageAuto {
        /// <summary>
        /// The getter and setter share DispId 1, which is how COM pairs a property get and put
        /// under one dispatch identifier; the string travels as a BSTR both ways.
        /// </summary>
        [DispId(1)]
        string Name {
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
        /// ID and Class below have getters only, so there is no put slot and assigning them does
        /// not compile.
        /// </summary>
        [DispId(2)]
        int ID {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            get;
        }

        [DispId(3)]
        int Class {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            get;
        }

        /// <summary>
        /// Parent comes back as an untyped IDispatch object whose COM interface is not stated here,
        /// so the caller must cast it or call it late-bound.
        /// </summary>
        [DispId(4)]
        object Parent {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(5)]
        object Children {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// The enum marshals as its underlying integer, so the native value passes through
        /// unchanged even when it matches no named member.
        /// </summary>
        [DispId(7)]
        Melmedex.Common.Interop.DSObjectTypes.eObjectState State {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            get;
        }

        /// <summary>
        /// C# cannot declare a named property that takes an index, so the indexed Tag property
        /// appears as a get_ and set_ method pair sharing DispId 10006; late-bound callers see one
        /// property, while early-bound callers use these two methods, whose order matches their
        /// vtable slots.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10006)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_Tag([In] uint index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10006)]
        void set_Tag([In] uint index, [In][MarshalAs(UnmanagedType.BStr)] string newVal);

        /// <summary>
        /// AddTag, RemoveTag and get_IsTagInUse take the tag text, while get_Tag and set_Tag
        /// address a tag by unsigned position; the result of a duplicate or unknown tag is decided
        /// on the native side.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10003)]
        void AddTag([In][MarshalAs(UnmanagedType.BStr)] string newVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10004)]
        void RemoveTag([In][MarshalAs(UnmanagedType.BStr)] string tagToRemove);

        /// <summary>
        /// The bool return marshals by default as a two-byte VARIANT_BOOL in COM interop.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10005)]
        bool get_IsTagInUse([In][MarshalAs(UnmanagedType.BStr)] string tagToCheck);

        /// <summary>
        /// TagCount is unsigned, like the index taken by get_Tag and set_Tag.
        /// </summary>
        [DispId(10002)]
        uint TagCount {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10002)]
            get;
        }

        [DispId(10)]
        Melmedex.Common.Interop.DSObjectTypes.DSGeometryDefineByType GeometryDefineBy {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10)]
            [param: In]
            set;
        }

        /// <summary>
        /// GeometrySelection has only a setter, so the value written cannot be read back through
        /// this interface; the argument is marshaled as an IDispatch pointer.
        /// </summary>
        [DispId(11)]
        object GeometrySelection {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(11)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }

        [DispId(12)]
        int ComponentSelection {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(12)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(12)]
            [param: In]
            set;
        }

        /// <summary>
        /// Suppressed also marshals as a VARIANT_BOOL.
        /// </summary>
        [DispId(13)]
        bool Suppressed {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(13)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(13)]
            [param: In]
            set;
        }

        [DispId(14)]
        Melmedex.Common.Interop.DSObjectTypes.DSStageBehavior StageBehavior {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(14)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(14)]
            [param: In]
            set;
        }

        /// <summary>
        /// CyclicRegion and CyclicSectorsNumber are unsigned, so an int must be converted
        /// explicitly before assignment; an unchecked conversion of -1 yields 4294967295.
        /// </summary>
        [DispId(15)]
        uint CyclicRegion {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(15)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(15)]
            [param: In]
            set;
        }

        [DispId(16)]
        uint CyclicSectorsNumber {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(16)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(16)]
            [param: In]
            set;
        }

        /// <summary>
        /// A second indexed property split into get_ and set_ methods sharing DispId 17, keyed by
        /// envId.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(17)]
        uint get_HarmonicIndexNumberForEnvironment([In] uint envId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(17)]
        void set_HarmonicIndexNumberForEnvironment([In] uint envId, [In] uint newVal);

        /// <summary>
        /// This indexed property takes two keys, envId and a signed index, and shares DispId 18
        /// between getter and setter; as COM orders property-put parameters, the setter's new value
        /// comes last, after both keys.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(18)]
        uint get_HarmonicIndexForEnvironmentByIndex([In] uint envId, [In] int index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(18)]
        void set_HarmonicIndexForEnvironmentByIndex([In] uint envId, [In] int index, [In] uint newVal);

        /// <summary>
        /// StageName is read-only here, unlike Name with DispId 1.
        /// </summary>
        [DispId(19)]
        string StageName {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(19)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Comments, Figures and Images return IDispatch objects; AddComment, AddFigure and
        /// AddImage below take no arguments and also return an IDispatch object for the caller to
        /// cast.
        /// </summary>
        [DispId(20)]
        object Comments {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(20)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(21)]
        object Figures {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(21)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(22)]
        object Images {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(22)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(23)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddComment();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(24)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddFigure();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(25)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddImage();
    }

    /// <summary>
    /// This interface has its own GUID and shares no managed base interface with IDSStageAuto, so
    /// code handling both must cast to each separately or bind late. Name, ID, Class, Parent,
    /// Children, State and the tag members keep the same DispIds as in IDSStageAuto, but Comments,
    /// Figures, Images and the add methods do not, and DispId 10 means Comments here but
    /// GeometryDefineBy there, so one DispId table cannot serve both.
    /// </summary>
    [ComImport]
    [Guid("936f5733-122b-43c8-af18-3442c6cd07fa")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IDSStressSafetyToolAuto {
        [DispId(1)]
        string Name {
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

        [DispId(2)]
        int ID {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            get;
        }

        [DispId(3)]
        int Class {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            get;
        }

        [DispId(4)]
        object Parent {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(5)]
        object Children {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(10)]
        object Comments {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// The DispIds of Results, Parameters and ParameterSet (12, 6, 8) do not follow declaration
        /// order; only declaration order fixes vtable slots, so sorting members by DispId would
        /// break early-bound calls.
        /// </summary>
        [DispId(12)]
        object Results {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(12)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(6)]
        object Parameters {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(6)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(8)]
        object ParameterSet {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(8)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// SafetyTheory and the three limit-type properties are plain ints rather than enums, so
        /// this interface places no restriction on the value passed.
        /// </summary>
        [DispId(13)]
        int SafetyTheory {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(13)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(13)]
            [param: In]
            set;
        }

        /// <summary>
        /// The four double limits each have a get and a put; any double, including NaN or infinity,
        /// can be passed, and any validation happens on the native side.
        /// </summary>
        [DispId(14)]
        double LimitFactor {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(14)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(14)]
            [param: In]
            set;
        }

        [DispId(15)]
        double StressLimit {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(15)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(15)]
            [param: In]
            set;
        }

        [DispId(16)]
        double TensileLimit {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(16)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(16)]
            [param: In]
            set;
        }

        [DispId(17)]
        double CompressiveLimit {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(17)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(17)]
            [param: In]
            set;
        }

        [DispId(18)]
        int StressLimitType {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(18)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(18)]
            [param: In]
            set;
        }

        [DispId(19)]
        int TensileLimitType {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(19)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(19)]
            [param: In]
            set;
        }

        [DispId(20)]
        int CompressiveLimitType {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(20)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(20)]
            [param: In]
            set;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(30)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddComment();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(31)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddFigure();

        /// <summary>
        /// AddResult is the only add method in either interface that takes arguments: an IDispatch
        /// object as piSelectMgr and an unsigned resType, marshaled in that order.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(32)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddResult([In][MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr, [In] uint resType);

        /// <summary>
        /// State keeps DispId 7 although it is declared after DispId 32; its place in the
        /// declaration order, not its DispId, fixes its vtable slot.
        /// </summary>
        [DispId(7)]
        Melmedex.Common.Interop.DSObjectTypes.eObjectState State {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            get;
        }

        [DispId(11)]
        object Figures {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(11)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(21)]
        object Images {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(21)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(33)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddImage();

        /// <summary>
        /// These three lookups are plain methods with their own DispIds (34, 35, 36) and an int
        /// argument named dispid; the two string lookups return BSTRs that arrive as managed
        /// strings.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(34)]
        int get_UnitTypeByDispid([In] int dispid);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(35)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_UnitStringByDispid([In] int dispid);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(36)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_ParamNameByDispid([In] int dispid);

        /// <summary>
        /// The tag members repeat those of IDSStageAuto with the same DispIds, 10002 to 10006, so
        /// late-bound tag code works on both objects alike, while early-bound calls still need a
        /// cast to this interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10006)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_Tag([In] uint index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10006)]
        void set_Tag([In] uint index, [In][MarshalAs(UnmanagedType.BStr)] string newVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10003)]
        void AddTag([In][MarshalAs(UnmanagedType.BStr)] string newVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10004)]
        void RemoveTag([In][MarshalAs(UnmanagedType.BStr)] string tagToRemove);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10005)]
        bool get_IsTagInUse([In][MarshalAs(UnmanagedType.BStr)] string tagToCheck);

        [DispId(10002)]
        uint TagCount {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10002)]
            get;
        }
    }
}
