/*
 * Declares a runtime-callable wrapper for a COM result-table object and keeps no managed state.
 * Every member is an extern InternalCall stub, so each call goes through COM interop to the native
 * object, which computes the result. Strings cross as BSTRs and object-valued members come back as
 * IDispatch references. Members are grouped as identity and hierarchy, comments and images,
 * conductor-indexed table values, display settings, unit and parameter lookups, and tags.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ComImport with this Guid lets `new _DSResultTableAutoClass()` create the native object
    /// through COM activation, as FCanCreate marks it creatable. ClassInterfaceType.None means no
    /// class interface is generated, so COM clients reach the object through IDSResultTableAuto.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("16bd4f96-ff98-477c-80bb-7dd0f6adaf47"), ComImport, ClassInterface(ClassInterfaceType.None)]
    public class _DSResultTableAutoClass : IDSResultTableAuto
    {
        /// <summary>
        /// The getter and setter share DispId 1, so late-bound callers see one read-write property;
        /// the value is marshalled as a BSTR in both directions.
        /// </summary>
        [DispId(1)]
        public virtual extern string Name { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(2)]
        public virtual extern int ID { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] get; }
        [DispId(3)]
        public virtual extern int Class { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] get; }
        /// <summary>
        /// Parent, Children, Parameters and the other object-valued members return IDispatch
        /// pointers typed as object, so callers must cast them or use late binding.
        /// </summary>
        [DispId(4)]
        public virtual extern object Parent { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(5)]
        public virtual extern object Children { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(6)]
        public virtual extern object Parameters { [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        /// <summary>
        /// Declaration order does not follow DispId order, as ParameterSet (8) comes before State
        /// (7). Members can be reordered, but each DispId must still match the number the native
        /// dispatch interface uses.
        /// </summary>
        [DispId(8)]
        public virtual extern object ParameterSet { [MethodImpl(MethodImplOptions.InternalCall), DispId(8)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(7)]
        public virtual extern DSObjectTypes.eObjectState State { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] get; }
        [DispId(10)]
        public virtual extern object Comments { [MethodImpl(MethodImplOptions.InternalCall), DispId(10)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        /// <summary>
        /// Takes no arguments and returns the new item as an IDispatch reference; AddImage follows
        /// the same pattern.
        /// </summary>
        [DispId(11), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddComment();

        [DispId(12)]
        public virtual extern DSObjectTypes.DSResultTableType TableType { [MethodImpl(MethodImplOptions.InternalCall), DispId(12)] get; }
        [DispId(13)]
        public virtual extern int NumConductors { [MethodImpl(MethodImplOptions.InternalCall), DispId(13)] get; }
        /// <summary>
        /// C# cannot declare parameterized properties, so indexed reads appear as get_ methods that
        /// take the index as an argument.
        /// </summary>
        [DispId(14), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_ColumnHeading([In] int index);

        /// <summary>
        /// Takes two indices, so the inductance values form a two-dimensional table; the flux-link
        /// and conductor-ID reads take only one.
        /// </summary>
        [DispId(15), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern double get_InductanceVal([In] int index1, [In] int index2);

        [DispId(16), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern double get_FluxLinkVal([In] int index);

        [DispId(17), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern double get_ConductorId([In] int index);

        [DispId(18)]
        public virtual extern double SymmetryMultiplier { [MethodImpl(MethodImplOptions.InternalCall), DispId(18)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(18)] [param: In] set; }
        /// <summary>
        /// Takes conductor IDs as uint, while GetValueFromConductorIds and get_ParamNameByDispid
        /// take int. Callers have to convert between the two types.
        /// </summary>
        [DispId(20), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool IsEntryParameterized([In] uint conductor1ID, [In] uint conductor2ID);

        [DispId(0x18)]
        public virtual extern uint CoordinateSystemSelection { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x18)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x18)] [param: In] set; }
        [DispId(0x19)]
        public virtual extern bool MomentsAtSummationPoint { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x19)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x19)] [param: In] set; }
        [DispId(0x16)]
        public virtual extern DSObjectTypes.DSReactionDisplayFilter ForceDisplayFilter { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x16)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x16)] [param: In] set; }
        [DispId(0x17)]
        public virtual extern DSObjectTypes.DSReactionDisplayFilter MomentDisplayFilter { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x17)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x17)] [param: In] set; }
        [DispId(0x1a)]
        public virtual extern object Images { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1a)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1b)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddImage();

        [DispId(0x1c), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern double GetValueFromConductorIds([In] int dsId1, [In] int dsId2);

        /// <summary>
        /// These three lookups take an int named dispid rather than a conductor index; the name
        /// lookup also takes a pair of conductor IDs.
        /// </summary>
        [DispId(0x1d), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int get_UnitTypeByDispid([In] int dispid);

        [DispId(30), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_UnitStringByDispid([In] int dispid);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1f)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_ParamNameByDispid([In] int dispid, [In] int conductor1ID, [In] int conductor2ID);

        /// <summary>
        /// get_Tag and set_Tag share DispId 0x2716, so on the dispatch side they form the getter
        /// and setter of one indexed Tag property with a uint index.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2716)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_Tag([In] uint index);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2716)]
        public virtual extern void set_Tag([In] uint index, [In, MarshalAs(UnmanagedType.BStr)] string newVal);

        /// <summary>
        /// AddTag, RemoveTag and get_IsTagInUse each take the tag text as a BSTR and, unlike
        /// get_Tag, take no index.
        /// </summary>
        [DispId(0x2713), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddTag([In, MarshalAs(UnmanagedType.BStr)] string newVal);

        [DispId(0x2714), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RemoveTag([In, MarshalAs(UnmanagedType.BStr)] string tagToRemove);

        [DispId(0x2715), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool get_IsTagInUse([In, MarshalAs(UnmanagedType.BStr)] string tagToCheck);

        /// <summary>
        /// TagCount is read-only and returns a uint, matching the uint index of get_Tag and
        /// set_Tag.
        /// </summary>
        [DispId(0x2712)]
        public virtual extern uint TagCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2712)] get; }
    }
}
