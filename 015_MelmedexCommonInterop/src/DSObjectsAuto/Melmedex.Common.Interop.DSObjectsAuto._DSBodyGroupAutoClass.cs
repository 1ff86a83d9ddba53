/*
 * Exposes a COM object, a body group, to managed code as a class whose members have no managed
 * bodies; the runtime forwards each call to the COM object through the IDSBodyGroupAuto interface
 * it implements. Creating it with new asks COM to create the object for the class Guid, so that
 * class must be registered on the machine. Properties cover naming, visibility, material, geometry
 * and mass figures, mesh statistics and tags, and several of them return further COM objects.
 * Strings cross as BSTRs and object-valued results as IDispatch pointers, which callers cast to a
 * known interface or use late-bound.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSObjectsAuto
{
    /// <summary>
    /// ClassInterfaceType.None means no class interface is generated, so COM clients reach these
    /// members only through the implemented interface; FCanCreate marks the type as creatable.
    /// </summary>
    [ComImport, ClassInterface(ClassInterfaceType.None), Guid("49c33e29-f1b1-447a-b2fe-43a8e29dd8d8"), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class _DSBodyGroupAutoClass : Melmedex.Common.Interop.DSObjectsAuto.IDSBodyGroupAuto
    {
        /// <summary>
        /// A property with both a getter and a setter uses one DispId for both accessors, which COM
        /// tells apart as property get and property put; the setter marshals the managed string to
        /// a BSTR.
        /// </summary>
        [DispId(1)]
        public virtual extern string Name { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// Read-only here: only a getter is declared, so assigning ID does not compile.
        /// </summary>
        [DispId(2)]
        public virtual extern int ID { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)] get; }
        [DispId(3)]
        public virtual extern int Class { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)] get; }
        /// <summary>
        /// Parent and the other IDispatch-typed members return a plain object; its concrete
        /// interface is not stated here, so callers must cast or use dynamic dispatch.
        /// </summary>
        [DispId(4)]
        public virtual extern object Parent { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(5)]
        public virtual extern object Children { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(6)]
        public virtual extern object Parameters { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(6)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        /// <summary>
        /// The enum is carried across COM as its underlying integer value.
        /// </summary>
        [DispId(7)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.eObjectState State { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(7)] get; }
        /// <summary>
        /// DispIds here are not in declaration order (10 follows 7, and 12 comes before 11); each
        /// member is matched by its DispId, so reordering the declarations does not change which
        /// member is called.
        /// </summary>
        [DispId(10)]
        public virtual extern object Prototypes { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(10)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        /// <summary>
        /// bool with no MarshalAs is marshalled as a COM VARIANT_BOOL, as are the other bool
        /// members of this class.
        /// </summary>
        [DispId(12)]
        public virtual extern bool Hidden { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(12)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(12)] [param: In] set; }
        [DispId(11)]
        public virtual extern bool Suppressed { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(11)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(11)] [param: In] set; }
        /// <summary>
        /// MaterialName is read and written as a BSTR, like Name.
        /// </summary>
        [DispId(14)]
        public virtual extern string MaterialName { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(14)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(14)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(27)]
        public virtual extern int CoordinateSystemSelection { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(27)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(27)] [param: In] set; }
        /// <summary>
        /// The three bounding box lengths, like Volume and Mass below, are read-only doubles; their
        /// units are not fixed here, and get_UnitTypeByDispid and get_UnitStringByDispid take a
        /// dispid argument.
        /// </summary>
        [DispId(16)]
        public virtual extern double BoundingBoxLengthX { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(16)] get; }
        [DispId(17)]
        public virtual extern double BoundingBoxLengthY { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(17)] get; }
        [DispId(18)]
        public virtual extern double BoundingBoxLengthZ { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(18)] get; }
        [DispId(19)]
        public virtual extern double Volume { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(19)] get; }
        [DispId(20)]
        public virtual extern double Mass { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(20)] get; }
        /// <summary>
        /// The centroid is exposed as three separate scalar properties rather than one vector, so
        /// reading a full point takes three COM calls.
        /// </summary>
        [DispId(29)]
        public virtual extern double MassCentroidX { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(29)] get; }
        [DispId(30)]
        public virtual extern double MassCentroidY { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(30)] get; }
        [DispId(31)]
        public virtual extern double MassCentroidZ { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(31)] get; }
        /// <summary>
        /// The three inertia values are likewise separate read-only calls, one per value.
        /// </summary>
        [DispId(32)]
        public virtual extern double MassMomentOfInertiaP1 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(32)] get; }
        [DispId(33)]
        public virtual extern double MassMomentOfInertiaP2 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(33)] get; }
        [DispId(34)]
        public virtual extern double MassMomentOfInertiaP3 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(34)] get; }
        [DispId(35)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSGeometryType GeometryType { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(35)] get; }
        [DispId(21)]
        public virtual extern object Comments { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(21)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(22)]
        public virtual extern object Figures { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(22)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(23)]
        public virtual extern double SheetSurfaceArea { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(23)] get; }
        /// <summary>
        /// AddComment, AddFigure, AddImage and AddVirtualBody take no arguments and return the
        /// created object as IDispatch, which the caller must cast to use.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(60)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddComment();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(61)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddFigure();
        /// <summary>
        /// Nodes and Elements are plain int counts read straight from the COM object.
        /// </summary>
        [DispId(24)]
        public virtual extern int Nodes { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(24)] get; }
        [DispId(25)]
        public virtual extern int Elements { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(25)] get; }
        [DispId(26)]
        public virtual extern object Part { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(26)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(62)]
        public virtual extern bool EverHadGenBodies { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(62)] get; }
        /// <summary>
        /// Only a setter is declared, so the value passed in cannot be read back through this
        /// class; the argument is marshalled as an IDispatch pointer.
        /// </summary>
        [DispId(63)]
        public virtual extern object MaterialFromEDA { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(63)] [param: MarshalAs(UnmanagedType.IDispatch), In] set; }
        [DispId(8)]
        public virtual extern object ParameterSet { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(8)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(28)]
        public virtual extern object Images { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(28)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(65), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddImage();
        /// <summary>
        /// MeshMetric is an int, and the Min, Max, Average and STDV values after it are doubles
        /// read separately.
        /// </summary>
        [DispId(66)]
        public virtual extern int MeshMetric { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(66)] get; }
        [DispId(67)]
        public virtual extern double MeshMetricMin { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(67)] get; }
        [DispId(68)]
        public virtual extern double MeshMetricMax { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(68)] get; }
        [DispId(69)]
        public virtual extern double MeshMetricAverage { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(69)] get; }
        [DispId(70)]
        public virtual extern double MeshMetricSTDV { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(70)] get; }
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(71)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddVirtualBody();
        /// <summary>
        /// The name reads like a flag, but the declared type is int rather than bool, so callers
        /// compare the returned number themselves.
        /// </summary>
        [DispId(72)]
        public virtual extern int IsVirtualBodyGroup { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(72)] get; }
        /// <summary>
        /// get_Tag and set_Tag share DispId 10006: together they form one indexed COM property,
        /// exposed as a method pair because C# cannot declare a named indexed property here.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(10006)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_Tag([In] uint index);
        /// <summary>
        /// The index is a uint, so a negative index cannot be passed, and TagCount is also a uint.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(10006)]
        public virtual extern void set_Tag([In] uint index, [MarshalAs(UnmanagedType.BStr), In] string newVal);
        /// <summary>
        /// AddTag takes the new tag text as a BSTR and returns nothing, so any result is seen only
        /// through TagCount, get_Tag or get_IsTagInUse.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(10003)]
        public virtual extern void AddTag([MarshalAs(UnmanagedType.BStr), In] string newVal);
        /// <summary>
        /// RemoveTag is keyed by the tag text, not by index as get_Tag and set_Tag are.
        /// </summary>
        [DispId(10004), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void RemoveTag([MarshalAs(UnmanagedType.BStr), In] string tagToRemove);
        /// <summary>
        /// Declared as a method because it takes an argument; it reports in a VARIANT_BOOL whether
        /// the given tag text is present.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(10005)]
        public virtual extern bool get_IsTagInUse([MarshalAs(UnmanagedType.BStr), In] string tagToCheck);
        [DispId(10002)]
        public virtual extern uint TagCount { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(10002)] get; }
        /// <summary>
        /// MeshReadOnly can be both read and written, through one DispId as with the other
        /// read-write properties.
        /// </summary>
        [DispId(73)]
        public virtual extern bool MeshReadOnly { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(73)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(73)] [param: In] set; }
        /// <summary>
        /// Each of these lookups takes an int dispid and returns information about the member with
        /// that id, so the DispId values declared in this class are the numbers to pass.
        /// </summary>
        [DispId(74), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int get_UnitTypeByDispid([In] int dispid);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(75)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_UnitStringByDispid([In] int dispid);
        /// <summary>
        /// Returns the parameter name for the given dispid as a BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(76)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_ParamNameByDispid([In] int dispid);
        /// <summary>
        /// Returns a VARIANT_BOOL for the given dispid.
        /// </summary>
        [DispId(77), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool get_CanParameterize([In] int dispid);
        /// <summary>
        /// The two mesh ids are unsigned ints with only getters declared.
        /// </summary>
        [DispId(78)]
        public virtual extern uint ExtraMeshConfigId { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(78)] get; }
        [DispId(79)]
        public virtual extern uint ExtraMeshId { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(79)] get; }
    }
}
