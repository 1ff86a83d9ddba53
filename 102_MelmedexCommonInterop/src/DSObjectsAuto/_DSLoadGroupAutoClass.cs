/*
 * Exposes a COM load-group object to managed code through a runtime-callable wrapper. Creating an
 * instance with new asks COM for the class whose CLSID is the Guid below. Each extern member has
 * no managed body, so every get, set or call is forwarded to that COM object, and the class itself
 * holds no state. The DispId on each member is the dispatch number a late-bound caller uses, and
 * the MarshalAs settings decide how strings, objects and variants cross the boundary. A failing
 * HRESULT from the COM side reaches the caller as an exception, not as a return value.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Melmedex.Common.Interop.DSObjectTypes;

namespace Melmedex.Common.Interop.DSObjectsAuto
{
    /// <summary>
    /// ComImport with this Guid makes the runtime treat the class as a wrapper around an existing
    /// COM class rather than a managed type, and FCanCreate marks that class as creatable.
    /// </summary>
    [ComImport]
    [Guid("ef0a7431-b372-4152-a094-305e6d6c0ee3")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class _DSLoadGroupAutoClass : IDSLoadGroupAuto
    {
        /// <summary>
        /// The value crosses as a BSTR in both directions, and a null managed string crosses as a
        /// null BSTR.
        /// </summary>
        [DispId(1)]
        public virtual extern string Name { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] [param: MarshalAs(UnmanagedType.BStr), In] set; }
        
        /// <summary>
        /// Only a getter is declared for ID and Class, so assigning either one will not compile.
        /// </summary>
        [DispId(2)]
        public virtual extern int ID { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(2)] get; }
        
        [DispId(3)]
        public virtual extern int Class { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(3)] get; }
        
        /// <summary>
        /// The parent arrives as an IDispatch pointer wrapped in a managed object, so callers must
        /// cast it or use late binding before calling anything on it.
        /// </summary>
        [DispId(4)]
        public virtual extern object Parent { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(4)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        
        [DispId(5)]
        public virtual extern object Children { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(5)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        
        [DispId(6)]
        public virtual extern object Parameters { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(6)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        
        /// <summary>
        /// The enum comes back as its underlying integer and is reinterpreted as eObjectState, so a
        /// number with no named member still comes through unchanged.
        /// </summary>
        [DispId(7)]
        public virtual extern eObjectState State { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(7)] get; }
        
        [DispId(19)]
        public virtual extern DSGeometryDefineByType GeometryDefineBy { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(19)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(19)] [param: In] set; }
        
        [DispId(20)]
        public virtual extern int ComponentSelection { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(20)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(20)] [param: In] set; }
        
        /// <summary>
        /// Only a setter is declared, so the selection handed over as an IDispatch pointer cannot
        /// be read back through this class.
        /// </summary>
        [DispId(10)]
        public virtual extern object GeometrySelection { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(10)] [param: MarshalAs(UnmanagedType.IDispatch), In] set; }
        
        [DispId(11)]
        public virtual extern bool HasValidGeoSelection { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(11)] get; }
        
        /// <summary>
        /// The selection manager goes in as an IDispatch pointer and the result comes back as one.
        /// loadType is a raw uint, so nothing on the managed side checks it against a set of
        /// allowed values.
        /// </summary>
        [DispId(12)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddLoad([MarshalAs(UnmanagedType.IDispatch), In] object piSelectMgr, [In] uint loadType);
        
        [DispId(13)]
        public virtual extern object Loads { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(13)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        
        [DispId(14)]
        public virtual extern object Comments { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(14)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        
        [DispId(15)]
        public virtual extern object Figures { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(15)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        
        [DispId(17)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddComment();
        
        [DispId(16)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddFigure();
        
        /// <summary>
        /// The count is unsigned. In unchecked code, casting a negative int to uint wraps it, so -1
        /// arrives as 4294967295 rather than being rejected here.
        /// </summary>
        [DispId(18)]
        public virtual extern uint NumberTurns { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(18)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(18)] [param: In] set; }
        
        [DispId(21)]
        public virtual extern double CoilCurrent { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(21)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(21)] [param: In] set; }
        
        [DispId(22)]
        public virtual extern double PhaseAngle { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(22)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(22)] [param: In] set; }
        
        /// <summary>
        /// This is a read-only int, unlike the other settings around it, which have setters.
        /// </summary>
        [DispId(23)]
        public virtual extern int loadGroupType { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(23)] get; }
        
        [DispId(24)]
        public virtual extern bool Suppressed { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(24)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(24)] [param: In] set; }
        
        [DispId(25)]
        public virtual extern bool IsConductorSolid { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(25)] get; }
        
        /// <summary>
        /// UnmanagedType.Struct marshals the result as a VARIANT rather than an IDispatch pointer.
        /// The managed object can therefore be whatever the variant holds, such as a string, an
        /// array, a boxed number or null for an empty variant.
        /// </summary>
        [DispId(26)]
        public virtual extern object Prototypes { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(26)] [return: MarshalAs(UnmanagedType.Struct)] get; }
        
        [DispId(8)]
        public virtual extern object ParameterSet { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(8)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        
        [DispId(27)]
        public virtual extern object Images { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(27)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        
        [DispId(28)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddImage();
        
        /// <summary>
        /// The lookup takes an int named dispid and adds no range check on the managed side. The
        /// DispIds this class declares run from 1 to 45 and from 10002 to 10006.
        /// </summary>
        [DispId(29)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int get_UnitTypeByDispid([In] int dispid);
        
        [DispId(30)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_UnitStringByDispid([In] int dispid);
        
        [DispId(31)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_ParamNameByDispid([In] int dispid);
        
        [DispId(33)]
        public virtual extern double ConductingArea { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(33)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(33)] [param: In] set; }
        
        [DispId(35)]
        public virtual extern double CoilResistanceTotal { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(35)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(35)] [param: In] set; }
        
        [DispId(36)]
        public virtual extern double CoilLengthTotal { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(36)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(36)] [param: In] set; }
        
        [DispId(37)]
        public virtual extern uint SymmetryMultiplier { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(37)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(37)] [param: In] set; }
        
        [DispId(32)]
        public virtual extern uint SourceConductorType { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(32)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(32)] [param: In] set; }
        
        [DispId(34)]
        public virtual extern uint WindingPropertyType { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(34)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(34)] [param: In] set; }
        
        /// <summary>
        /// get_Tag and set_Tag share DispId 10006 as the get and put halves of one property indexed
        /// by a uint, so a late-bound caller sees a single Tag.
        /// </summary>
        [DispId(10006)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_Tag([In] uint index);
        
        [DispId(10006)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_Tag([In] uint index, [In, MarshalAs(UnmanagedType.BStr)] string newVal);
        
        /// <summary>
        /// The tag text crosses as a BSTR, and the call returns nothing to confirm whether the tag
        /// was added.
        /// </summary>
        [DispId(10003)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddTag([In, MarshalAs(UnmanagedType.BStr)] string newVal);
        
        [DispId(10004)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RemoveTag([In, MarshalAs(UnmanagedType.BStr)] string tagToRemove);
        
        /// <summary>
        /// This check takes the tag text rather than an index, unlike get_Tag.
        /// </summary>
        [DispId(10005)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool get_IsTagInUse([In, MarshalAs(UnmanagedType.BStr)] string tagToCheck);
        
        /// <summary>
        /// The count is a uint. A loop bound written as TagCount - 1 wraps to 4294967295 in
        /// unchecked code when the count is 0, rather than going negative.
        /// </summary>
        [DispId(10002)]
        public virtual extern uint TagCount { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(10002)] get; }
        
        /// <summary>
        /// The solver type, file name and data identifier each cross as a separate BSTR.
        /// </summary>
        [DispId(38)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void InitializeWithExternalLinkInfo([In, MarshalAs(UnmanagedType.BStr)] string bsSolverType, [In, MarshalAs(UnmanagedType.BStr)] string bsFileName, [In, MarshalAs(UnmanagedType.BStr)] string bsDataIdentifier);
        
        /// <summary>
        /// The value is an unsigned number with both a getter and a setter, and no check is made on
        /// the managed side.
        /// </summary>
        [DispId(39)]
        public virtual extern uint PrirezaSolutionId { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(39)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(39)] [param: In] set; }
        
        /// <summary>
        /// This status is read-only, while OnDataRefreshOption just below can be both read and
        /// written.
        /// </summary>
        [DispId(40)]
        public virtual extern DSLoadGroupStatus LoadGroupStatus { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(40)] get; }
        
        [DispId(41)]
        public virtual extern DSLoadGroupUpdateOptions OnDataRefreshOption { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(41)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(41)] [param: In] set; }
        
        /// <summary>
        /// The call takes no arguments and returns nothing, so its outcome can only be seen through
        /// other members or through an exception from a failing HRESULT.
        /// </summary>
        [DispId(42)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GenerateRemoteLoads();
        
        /// <summary>
        /// The call takes the same file name and data identifier pair as
        /// InitializeWithExternalLinkInfo, but no solver type.
        /// </summary>
        [DispId(43)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddExternalLinkInfo([In, MarshalAs(UnmanagedType.BStr)] string bsFileName, [In, MarshalAs(UnmanagedType.BStr)] string bsDataIdentifier);
        
        [DispId(44)]
        public virtual extern bool RemotePointsInternalOption { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(44)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(44)] [param: In] set; }
        
        /// <summary>
        /// The enum crosses as its underlying integer in both directions, so any value cast to
        /// DSLoadGroupDataTypeOptions is passed through unchecked.
        /// </summary>
        [DispId(45)]
        public virtual extern DSLoadGroupDataTypeOptions ImportedDataTypeOption { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(45)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(45)] [param: In] set; }
    }
}
