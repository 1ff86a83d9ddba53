/*
 * Exposes a COM class as a managed type so .NET code can drive a load group object that lives in a
 * COM server. Every property and method is an extern stub whose call the runtime forwards to that
 * object, with no managed logic in between. Strings cross as BSTRs, object-typed results arrive as
 * late-bound IDispatch or VARIANT values that callers must cast or query, and enum-typed members
 * use types from the DSObjectTypes namespace. Each member is tied to its counterpart on the server
 * by its DispId, not by where it is declared. The Tag members act as a small indexed string list
 * reached through separate get, set, add, remove and lookup calls.
 */
using Melmedex.Common.Interop.DSObjectTypes;
using global::System.Runtime.CompilerServices;
using global::System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSObjectsAuto
{
    /// <summary>
    /// The Guid is the class identifier the runtime hands to COM when this class is constructed
    /// with new, so it must equal the server's registered class id. ClassInterfaceType.None means
    /// no class interface is generated and calls go through IDSLoadGroupAuto. TypeLibType(2) is the
    /// TypeLibTypeFlags.FCanCreate flag, which marks the class as creatable.
    /// </summary>
    [Guid("ef0a7431-b372-4152-a094-305e6d6c0ee3")]
    [TypeLibType(2)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport]
    public class _DSLoadGroupAutoClass : IDSLoadGroupAuto
    {
        /// <summary>
        /// Name is marshaled as a BSTR in both directions. The getter yields a new managed string,
        /// and the In marking on the setter means the value is only sent to the object, never
        /// copied back.
        /// </summary>
        [DispId(1)]
        public virtual extern string Name { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(2)]
        public virtual extern int ID { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(2)] get; }

        [DispId(3)]
        public virtual extern int Class { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(3)] get; }

        /// <summary>
        /// Parent and the other IDispatch-typed members return a bare COM object; callers need the
        /// matching interop interface or dynamic to use it, and each returned object keeps a COM
        /// reference alive until its runtime callable wrapper is released or collected.
        /// </summary>
        [DispId(4)]
        public virtual extern object Parent { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(4)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(5)]
        public virtual extern object Children { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(5)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(6)]
        public virtual extern object Parameters { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(6)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(7)]
        public virtual extern eObjectState State { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(7)] get; }

        /// <summary>
        /// GeometryDefineBy, State and the other enum-typed members cross COM as integers, so a
        /// value from the server with no named member in the enum still arrives, just as an unnamed
        /// numeric value.
        /// </summary>
        [DispId(19)]
        public virtual extern DSGeometryDefineByType GeometryDefineBy { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(19)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(19)] [param: In] set; }

        [DispId(20)]
        public virtual extern int ComponentSelection { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(20)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(20)] [param: In] set; }

        /// <summary>
        /// GeometrySelection has a setter only, so it can be assigned from managed code but never
        /// read back through this property.
        /// </summary>
        [DispId(10)]
        public virtual extern object GeometrySelection { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(10)] [param: In] [param: MarshalAs(UnmanagedType.IDispatch)] set; }

        [DispId(11)]
        public virtual extern bool HasValidGeoSelection { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(11)] get; }

        /// <summary>
        /// AddLoad passes the selection manager as IDispatch and loadType as an unsigned 32-bit
        /// value, and returns whatever object the server hands back as a late-bound object; a
        /// failing HRESULT from the server is raised as an exception rather than returned.
        /// </summary>
        [DispId(12)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object AddLoad([In] [MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr, [In] uint loadType);

        [DispId(13)]
        public virtual extern object Loads { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(13)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(14)]
        public virtual extern object Comments { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(14)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(15)]
        public virtual extern object Figures { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(15)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(17)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object AddComment();

        [DispId(16)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object AddFigure();

        /// <summary>
        /// NumberTurns and the other uint members take unsigned 32-bit values; a negative int must
        /// be converted explicitly and then wraps, for example -1 becomes 4294967295.
        /// </summary>
        [DispId(18)]
        public virtual extern uint NumberTurns { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(18)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(18)] [param: In] set; }

        [DispId(21)]
        public virtual extern double CoilCurrent { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(21)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(21)] [param: In] set; }

        [DispId(22)]
        public virtual extern double PhaseAngle { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(22)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(22)] [param: In] set; }

        [DispId(23)]
        public virtual extern int loadGroupType { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(23)] get; }

        [DispId(24)]
        public virtual extern bool Suppressed { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(24)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(24)] [param: In] set; }

        [DispId(25)]
        public virtual extern bool IsConductorSolid { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(25)] get; }

        /// <summary>
        /// Unlike the other object members, Prototypes is marshaled as a VARIANT
        /// (UnmanagedType.Struct), so the managed value can be any type a VARIANT holds, such as an
        /// array or a COM object, and must be type-checked before use.
        /// </summary>
        [DispId(26)]
        public virtual extern object Prototypes { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(26)] [return: MarshalAs(UnmanagedType.Struct)] get; }

        [DispId(8)]
        public virtual extern object ParameterSet { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(8)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(27)]
        public virtual extern object Images { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(27)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(28)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object AddImage();

        /// <summary>
        /// The three ByDispid lookups take a DispId number as their argument, for instance 21, the
        /// one CoilCurrent is declared with. They appear as get_ methods because C# has no named
        /// properties with parameters, which is what a COM property taking an argument becomes.
        /// </summary>
        [DispId(29)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int get_UnitTypeByDispid([In] int dispid);

        [DispId(30)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string get_UnitStringByDispid([In] int dispid);

        [DispId(31)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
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
        /// get_Tag and set_Tag share DispId 10006 because they are the read and write halves of one
        /// indexed Tag property; index is unsigned, so a negative position cannot be passed.
        /// </summary>
        [DispId(10006)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string get_Tag([In] uint index);

        [DispId(10006)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_Tag([In] uint index, [In] [MarshalAs(UnmanagedType.BStr)] string newVal);

        [DispId(10003)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddTag([In] [MarshalAs(UnmanagedType.BStr)] string newVal);

        [DispId(10004)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RemoveTag([In] [MarshalAs(UnmanagedType.BStr)] string tagToRemove);

        /// <summary>
        /// get_IsTagInUse sends the tag text as a BSTR and gets back a managed bool converted from
        /// the COM result.
        /// </summary>
        [DispId(10005)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool get_IsTagInUse([In] [MarshalAs(UnmanagedType.BStr)] string tagToCheck);

        /// <summary>
        /// TagCount is read-only; in this class the tag members that change the list are AddTag,
        /// RemoveTag and set_Tag.
        /// </summary>
        [DispId(10002)]
        public virtual extern uint TagCount { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(10002)] get; }

        /// <summary>
        /// InitializeWithExternalLinkInfo sends three BSTR arguments in declaration order, solver
        /// type, file name, then data identifier; swapping them still compiles because all are
        /// strings, so argument order has to be checked by hand.
        /// </summary>
        [DispId(38)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void InitializeWithExternalLinkInfo([In] [MarshalAs(UnmanagedType.BStr)] string bsSolverType, [In] [MarshalAs(UnmanagedType.BStr)] string bsFileName, [In] [MarshalAs(UnmanagedType.BStr)] string bsDataIdentifier);

        [DispId(39)]
        public virtual extern uint PrirezaSolutionId { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(39)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(39)] [param: In] set; }

        [DispId(40)]
        public virtual extern DSLoadGroupStatus LoadGroupStatus { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(40)] get; }

        [DispId(41)]
        public virtual extern DSLoadGroupUpdateOptions OnDataRefreshOption { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(41)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(41)] [param: In] set; }

        [DispId(42)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GenerateRemoteLoads();

        /// <summary>
        /// AddExternalLinkInfo takes the same file name and data identifier pair as
        /// InitializeWithExternalLinkInfo, without the solver type.
        /// </summary>
        [DispId(43)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddExternalLinkInfo([In] [MarshalAs(UnmanagedType.BStr)] string bsFileName, [In] [MarshalAs(UnmanagedType.BStr)] string bsDataIdentifier);

        [DispId(44)]
        public virtual extern bool RemotePointsInternalOption { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(44)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(44)] [param: In] set; }

        [DispId(45)]
        public virtual extern DSLoadGroupDataTypeOptions ImportedDataTypeOption { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(45)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(45)] [param: In] set; }

        /// <summary>
        /// ExternalDataCellId is also set-only; its value is sent as a BSTR and cannot be read back
        /// through this property.
        /// </summary>
        [DispId(46)]
        public virtual extern string ExternalDataCellId { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(46)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(47)]
        public virtual extern uint FrequencyPoints { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(47)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(47)] [param: In] set; }

        [DispId(48)]
        public virtual extern string TransferFile { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(48)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(48)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(49)]
        public virtual extern bool IsAutomatic { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(49)] get; }
    }
}
