/*
 * Wraps a COM class so managed code can create and drive it through the IDSRotationAuto interface.
 * No member has a managed body: each extern member marked InternalCall is sent by the runtime to
 * the COM object, with strings marshaled as BSTR, values typed object as VARIANT and returned
 * objects as IDispatch. The members cover naming and identity, parent and child objects, X/Y/Z
 * components and location, unit queries, per-index sequence components, load-step activity, tags,
 * and adding comments, figures and images.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Melmedex.Common.Interop.DSObjectTypes;

    /// <summary>
    /// ComImport makes the Guid the COM class id that `new` uses to create the object, and
    /// FCanCreate marks the class creatable. ClassInterfaceType.None adds no class interface of its
    /// own, so COM clients see these members only through IDSRotationAuto.
    /// </summary>
    [ComImport, Guid("2FFA7361-9CE1-459B-91FC-F1D22EB57405"), TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None)]
    public class _DSRotationAutoClass : IDSRotationAuto
    {
        /// <summary>
        /// The property and both accessors carry the same DispId, and getter and setter share it.
        /// BStr marshaling turns the managed string into a COM BSTR on the way in and back into a
        /// string on the way out.
        /// </summary>
        [DispId(1)]
        public virtual extern string Name { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] [DispId(1)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] [DispId(1)] set; }
        [DispId(2)]
        public virtual extern int ID { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(2)] get; }
        [DispId(3)]
        public virtual extern int Class { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(3)] get; }
        /// <summary>
        /// Parent and Children come back as raw IDispatch pointers typed object, so callers must
        /// cast or late-bind to use them.
        /// </summary>
        [DispId(4)]
        public virtual extern object Parent { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] [DispId(4)] get; }
        [DispId(5)]
        public virtual extern object Children { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] [DispId(5)] get; }
        [DispId(10)]
        public virtual extern string GeometrySelection { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] [DispId(10)] get; }
        /// <summary>
        /// DefineBy crosses the boundary as the enum's underlying integer. The set accessor is
        /// declared before get, so the declaration order differs from Name's.
        /// </summary>
        [DispId(11)]
        public virtual extern DefineByType DefineBy { [MethodImpl(MethodImplOptions.InternalCall)] [param: In] [DispId(11)] set; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(11)] get; }
        [DispId(23)]
        public virtual extern int CoordinateSystemSelection { [MethodImpl(MethodImplOptions.InternalCall)] [param: In] [DispId(23)] set; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(23)] get; }
        /// <summary>
        /// MarshalAs Struct passes the value as a VARIANT in both directions, so the setter can
        /// take any type a VARIANT can hold, and the getter returns a boxed value whose runtime
        /// type the COM object picks. ComponentY, ComponentZ and Magnitude follow the same pattern.
        /// </summary>
        [DispId(12)]
        public virtual extern object ComponentX { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] [DispId(12)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(12)] [param: In, MarshalAs(UnmanagedType.Struct)] set; }
        [DispId(13)]
        public virtual extern object ComponentY { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] [DispId(13)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(13)] [param: In, MarshalAs(UnmanagedType.Struct)] set; }
        [DispId(14)]
        public virtual extern object ComponentZ { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] [DispId(14)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(14)] [param: In, MarshalAs(UnmanagedType.Struct)] set; }
        /// <summary>
        /// Unlike the components, LocationX, LocationY and LocationZ are plain doubles, so no
        /// VARIANT conversion happens on either side.
        /// </summary>
        [DispId(15)]
        public virtual extern double LocationX { [MethodImpl(MethodImplOptions.InternalCall)] [param: In] [DispId(15)] set; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(15)] get; }
        /// <summary>
        /// Hex dispatch ids carry on the decimal run: 0x10 is 16 and 0x11 is 17, right after
        /// LocationX's 15.
        /// </summary>
        [DispId(0x10)]
        public virtual extern double LocationY { [MethodImpl(MethodImplOptions.InternalCall)] [param: In] [DispId(0x10)] set; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(0x10)] get; }
        [DispId(0x11)]
        public virtual extern double LocationZ { [MethodImpl(MethodImplOptions.InternalCall)] [param: In] [DispId(0x11)] set; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(0x11)] get; }
        [DispId(0x12)]
        public virtual extern object Magnitude { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] [DispId(0x12)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(0x12)] [param: In, MarshalAs(UnmanagedType.Struct)] set; }
        /// <summary>
        /// The Function members at 0x36, 0x37 and 0x38 (54, 55, 56) are VARIANT-typed like the
        /// components.
        /// </summary>
        [DispId(0x36)]
        public virtual extern object FunctionUnitSystem { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] [DispId(0x36)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(0x36)] [param: In, MarshalAs(UnmanagedType.Struct)] set; }
        [DispId(0x37)]
        public virtual extern object FunctionAngleMeasure { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] [DispId(0x37)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(0x37)] [param: In, MarshalAs(UnmanagedType.Struct)] set; }
        [DispId(0x38)]
        public virtual extern object FunctionAngularVelocityMeasure { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] [DispId(0x38)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(0x38)] [param: In, MarshalAs(UnmanagedType.Struct)] set; }
        /// <summary>
        /// AddComment, AddFigure and AddImage sit at dispatch ids 30, 31 and 32. Each returns the
        /// IDispatch of whatever the COM object hands back.
        /// </summary>
        [DispId(30), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddComment();
        [DispId(0x1f), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddFigure();
        [DispId(0x13)]
        public virtual extern object Comments { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] [DispId(0x13)] get; }
        [DispId(20)]
        public virtual extern object Figures { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] [DispId(20)] get; }
        [DispId(6)]
        public virtual extern object Parameters { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] [DispId(6)] get; }
        [DispId(8)]
        public virtual extern object ParameterSet { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] [DispId(8)] get; }
        [DispId(7)]
        public virtual extern eObjectState State { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(7)] get; }
        /// <summary>
        /// Axis has only a setter taking an IDispatch, so a value written here can't be read back
        /// through this wrapper.
        /// </summary>
        [DispId(0x15)]
        public virtual extern object Axis { [MethodImpl(MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.IDispatch), In] [DispId(0x15)] set; }
        [DispId(0x16)]
        public virtual extern bool Suppressed { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(0x16)] [param: In] set; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(0x16)] get; }
        /// <summary>
        /// NumSequenceEntries is unsigned, while the indexed sequence accessors below take a signed
        /// int index.
        /// </summary>
        [DispId(0x19)]
        public virtual extern uint NumSequenceEntries { [MethodImpl(MethodImplOptions.InternalCall)] [param: In] [DispId(0x19)] set; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(0x19)] get; }
        /// <summary>
        /// A get_/set_ pair sharing one dispatch id is the COM form of a parameterized property. C#
        /// can't declare that as a property here, so each side is a separate method and the index
        /// is passed on every call.
        /// </summary>
        [DispId(0x1a), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern double get_SequenceComponentX([In] int index);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1a)]
        public virtual extern void set_SequenceComponentX([In] int index, [In] double newVal);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1b)]
        public virtual extern double get_SequenceComponentY([In] int index);
        [DispId(0x1b), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_SequenceComponentY([In] int index, [In] double newVal);
        [DispId(0x1c), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern double get_SequenceComponentZ([In] int index);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1c)]
        public virtual extern void set_SequenceComponentZ([In] int index, [In] double newVal);
        [DispId(0x1d)]
        public virtual extern object Images { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] [DispId(0x1d)] get; }
        [DispId(0x20), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddImage();
        /// <summary>
        /// The argument is a dispatch id of the same kind as those declared in this class, for
        /// example 15 for LocationX. get_UnitStringByDispid and get_ParamNameByDispid take the same
        /// kind of argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(50)]
        public virtual extern int get_UnitTypeByDispid([In] int dispid);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x33)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_UnitStringByDispid([In] int dispid);
        /// <summary>
        /// Members with no DispId attribute, such as this pair and get_DataViewType, are still
        /// called through the IDSRotationAuto slot they implement.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool get_ActiveAtLoadStep([In] uint stepNumber);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_ActiveAtLoadStep([In] uint stepNumber, [In] bool bActive);
        /// <summary>
        /// The ComponentPosition argument is passed as a plain int, and the result comes back as an
        /// untyped IDispatch.
        /// </summary>
        [DispId(0x34), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object get_LoadVariation([In] int ComponentPosition);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int get_DataViewType([In] int iAnsBCLVType);
        [DispId(0x35), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_ParamNameByDispid([In] int dispid);
        [DispId(0x39)]
        public virtual extern int FunctionNumberOfSegments { [MethodImpl(MethodImplOptions.InternalCall)] [param: In] [DispId(0x39)] set; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(0x39)] get; }
        /// <summary>
        /// GeometryDefineBy uses its own enum type, DSGeometryDefineByType, distinct from
        /// DefineBy's DefineByType.
        /// </summary>
        [DispId(0x3a)]
        public virtual extern DSGeometryDefineByType GeometryDefineBy { [MethodImpl(MethodImplOptions.InternalCall)] [param: In] [DispId(0x3a)] set; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(0x3a)] get; }
        /// <summary>
        /// GeometrySelection reads as a BSTR but is written through this separate method taking an
        /// IDispatch, so what is written and what is read back have different managed types.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Put_GeometrySelection([In, MarshalAs(UnmanagedType.IDispatch)] object pDisp);
        [DispId(0x3b)]
        public virtual extern int ComponentSelection { [MethodImpl(MethodImplOptions.InternalCall)] [param: In] [DispId(0x3b)] set; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(0x3b)] get; }
        /// <summary>
        /// The tag members use dispatch ids 0x2712 to 0x2716 (10002 to 10006). The index is a uint,
        /// so a negative value can't be passed, and TagCount gives the count to compare indices
        /// against.
        /// </summary>
        [DispId(0x2716), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_Tag([In] uint index);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2716)]
        public virtual extern void set_Tag([In] uint index, [In, MarshalAs(UnmanagedType.BStr)] string newVal);
        /// <summary>
        /// AddTag and RemoveTag take the tag text itself, not an index, while get_IsTagInUse checks
        /// a given string.
        /// </summary>
        [DispId(0x2713), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddTag([In, MarshalAs(UnmanagedType.BStr)] string newVal);
        [DispId(0x2714), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RemoveTag([In, MarshalAs(UnmanagedType.BStr)] string tagToRemove);
        [DispId(0x2715), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool get_IsTagInUse([In, MarshalAs(UnmanagedType.BStr)] string tagToCheck);
        [DispId(0x2712)]
        public virtual extern uint TagCount { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(0x2712)] get; }
        /// <summary>
        /// The property to change is named by a BSTR and its value goes as a VARIANT, so both the
        /// name and the value's type are checked only by the COM side.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x21)]
        public virtual extern void SetPropertyByStep([In] int step, [In, MarshalAs(UnmanagedType.BStr)] string propertyName, [In, MarshalAs(UnmanagedType.Struct)] object newVal);
        [DispId(0x22)]
        public virtual extern int TabularDataIndependentVariable { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(0x22)] [param: In] set; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(0x22)] get; }
        /// <summary>
        /// StringIDForType takes no arguments and returns a BSTR.
        /// </summary>
        [DispId(0x23), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string StringIDForType();
        /// <summary>
        /// Dispatch id 60 (0x3C) follows ComponentSelection's 0x3B and sits apart from the other
        /// Function measures at 0x36 to 0x38.
        /// </summary>
        [DispId(60)]
        public virtual extern object FunctionAngularAccelerationMeasure { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] [DispId(60)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(60)] [param: In, MarshalAs(UnmanagedType.Struct)] set; }
        /// <summary>
        /// Type is a read-only uint, separate from the int-typed Class property.
        /// </summary>
        [DispId(0x24)]
        public virtual extern uint Type { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(0x24)] get; }
    }
}
