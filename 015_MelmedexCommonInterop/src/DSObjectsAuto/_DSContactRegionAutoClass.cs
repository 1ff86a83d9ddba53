/*
 * Wraps a native COM object so that .NET code can create it and read or write its many settings
 * through ordinary properties and methods. Constructing the class makes the runtime create the COM
 * object registered under the class GUID. Every member is an extern stub with no body; the runtime
 * forwards each call to that native object, so no logic, caching or validation runs in managed
 * code. Values cross the boundary as the marshaling attributes direct: strings as BSTR, object
 * results as IDispatch pointers or VARIANTs, and enums, integers, doubles and bools as plain
 * values. Related members form parallel Source and Target groups, a family of tag members keyed by
 * DispIds from 10002 to 10006, and three lookups that take an int named dispid.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System;
    
    
    /// <summary>
    /// ComImport with this Guid means that new on this class does not allocate a managed object but
    /// asks COM to activate the class registered under that CLSID, and FCanCreate marks the coclass
    /// as creatable. If no server is registered for the GUID, construction throws a COMException.
    /// ClassInterfaceType.None stops the runtime from generating a class interface, so callers
    /// should hold the object as IDSContactRegionAuto. The GUID must stay identical to the native
    /// CLSID, or activation reaches a different class or none at all.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("F8ED2278-7AB4-4EE8-BD60-89DCAC447372")]
    [ComImport()]
    public class _DSContactRegionAutoClass : IDSContactRegionAuto {
        
        /// <summary>
        /// Each property carries the same DispId on itself and on its accessors. That number must
        /// match the dispatch ID the native object uses for the member, because IDispatch callers
        /// and type-library tools identify members by it, not by name. The BStr attributes make the
        /// marshaler convert in both directions. On set it allocates a BSTR from the string. On get
        /// it copies the returned BSTR into a managed string and frees the BSTR. A null string
        /// crosses as a null BSTR.
        /// </summary>
        [DispId(1)]
        public virtual extern string Name {
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            // [In] makes the argument one-way, so nothing the native setter does to it comes back
            // to the caller. Because none of these members uses PreserveSig, a failing HRESULT
            // from any setter or getter is raised as an exception rather than returned.
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: MarshalAs(UnmanagedType.BStr)]
            [param: In()]
            set;
        }
        
        [DispId(2)]
        public virtual extern int ID {
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Only a getter is declared, so assigning this property does not compile. Each read is a
        /// fresh call into the native object, with no managed-side caching.
        /// </summary>
        [DispId(3)]
        public virtual extern int Class {
            [DispId(3)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// IDispatch on the return means the marshaler wraps the native interface pointer in a
        /// runtime callable wrapper typed as object. Callers cast it to the interface they need or
        /// bind late. A null pointer comes back as null.
        /// </summary>
        [DispId(4)]
        public virtual extern object Parent {
            [DispId(4)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// The wrapper returned here keeps a COM reference on the native object until it is
        /// garbage-collected or released with Marshal.ReleaseComObject. When this getter is read
        /// repeatedly in a loop, those references pile up until one of those happens.
        /// </summary>
        [DispId(5)]
        public virtual extern object Children {
            [DispId(5)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// UnmanagedType.Struct on an object result means the native side returns a VARIANT, which
        /// the marshaler converts by its variant type. A number becomes a boxed value, a SAFEARRAY
        /// becomes a managed array, an interface becomes a wrapper, VT_EMPTY becomes null and
        /// VT_NULL becomes DBNull.Value. Callers must test the runtime type before casting.
        /// </summary>
        [DispId(10)]
        public virtual extern object Prototypes {
            [DispId(10)]
            [return: MarshalAs(UnmanagedType.Struct)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Parameterized properties appear as get_ methods because C# cannot declare named indexed
        /// properties. The count comes back as a VARIANT-converted object, not an int. For example,
        /// (int)result throws InvalidCastException if the VARIANT held a 16-bit integer and was
        /// boxed as short, while Convert.ToInt32(result) accepts either type.
        /// </summary>
        [DispId(11)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object get_NodeCountForSide1(int partIndex);
        
        /// <summary>
        /// Both indexes pass by value as 32-bit ints, and nothing on the managed side checks their
        /// range. How an out-of-range partIndex or index is handled is up to the native getter. If
        /// it returns a failing HRESULT, the caller sees an exception.
        /// </summary>
        [DispId(12)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object get_NodeForSide1(int partIndex, int index);
        
        /// <summary>
        /// Mirrors the Side1 count getter under its own DispId. A count and the items it counts are
        /// fetched by separate native calls, and the managed side keeps no state linking them.
        /// </summary>
        [DispId(13)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object get_NodeCountForSide2(int partIndex);
        
        /// <summary>
        /// Same signature as get_NodeForSide1 with a VARIANT result, so the same type checks on the
        /// returned object apply.
        /// </summary>
        [DispId(14)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object get_NodeForSide2(int partIndex, int index);
        
        /// <summary>
        /// Takes the same two int arguments as the per-side item getters but carries no side in its
        /// name. Its count getter follows under DispId 16.
        /// </summary>
        [DispId(15)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object get_NodeForPart(int partIndex, int index);
        
        /// <summary>
        /// Returns the count as a VARIANT-converted object, so Convert.ToInt32 is the tolerant way
        /// to read it as a number.
        /// </summary>
        [DispId(16)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object get_NodeCountForPart(int partIndex);
        
        /// <summary>
        /// Enum-typed properties cross as the enum's underlying integer. The managed side does not
        /// check that an assigned value is a defined member, since C# lets any integer be cast to
        /// the enum type. An undefined value reaches the native setter unchanged.
        /// </summary>
        [DispId(79)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSGeometryDefineByType GeometryDefineBy {
            [DispId(79)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(79)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Unlike most selectors in this class, this one is a plain int with no enum type to
        /// restrict the values a caller can assign. TargetComponentSelection is its counterpart
        /// under DispId 81.
        /// </summary>
        [DispId(80)]
        public virtual extern int SourceComponentSelection {
            [DispId(80)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(80)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(81)]
        public virtual extern int TargetComponentSelection {
            [DispId(81)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(81)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Set-only: with no getter, the assigned object cannot be read back through this property.
        /// The Source-named read-only members, such as SourceName, SourceGeometryType,
        /// SourceGeometryScopeType and NumSource, are separate native getters. The value is
        /// marshaled as an IDispatch pointer, so it must be a COM object or a COM-visible managed
        /// object, and null sends a null pointer.
        /// </summary>
        [DispId(17)]
        public virtual extern object SourceGeometry {
            [DispId(17)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }
        
        /// <summary>
        /// Target counterpart of SourceGeometry, also set-only and passed as IDispatch.
        /// AddToTargetGeometry is the other way this class offers to supply target input, taking
        /// part and topology IDs instead of an object.
        /// </summary>
        [DispId(18)]
        public virtual extern object TargetGeometry {
            [DispId(18)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }
        
        [DispId(19)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSContactType ContactType {
            [DispId(19)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(19)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Doubles cross the boundary as 8-byte floating-point values, unchanged. This layer
        /// applies no unit conversion or range check to them.
        /// </summary>
        [DispId(23)]
        public virtual extern double FrictionCoeff {
            [DispId(23)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(23)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(20)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSAutoOrMan Mode {
            [DispId(20)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(20)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(33)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSContactBehavior SymmetricContact {
            [DispId(33)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(33)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(77)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSContactTrimContactType TrimContact {
            [DispId(77)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(77)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Read-only count. Its value is whatever the native getter reports at the moment of the
        /// call, so it can differ between two reads if the object changes in between.
        /// </summary>
        [DispId(21)]
        public virtual extern int NumSource {
            [DispId(21)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(22)]
        public virtual extern int NumTarget {
            [DispId(22)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Takes no arguments and returns the new native object as an IDispatch wrapper. Any
        /// settings on that object are made afterwards through the returned object itself. Every
        /// call is a separate native call, and nothing here prevents repeated adds.
        /// </summary>
        [DispId(27)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddComment();
        
        /// <summary>
        /// Returns an IDispatch wrapper each time it is read. Holding on to one result avoids a
        /// native call per access when iterating.
        /// </summary>
        [DispId(24)]
        public virtual extern object Comments {
            [DispId(24)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(25)]
        public virtual extern object Figures {
            [DispId(25)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(6)]
        public virtual extern object Parameters {
            [DispId(6)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Read-only enum. A value outside the enum's defined members still arrives as that
        /// integer, because the marshaler does not validate it.
        /// </summary>
        [DispId(7)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.eObjectState State {
            [DispId(7)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Like AddComment, it takes no arguments and hands back a wrapper for the object the
        /// native side returns.
        /// </summary>
        [DispId(28)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddFigure();
        
        /// <summary>
        /// Another IDispatch result, typed as object, so callers cast or bind late to use it.
        /// </summary>
        [DispId(26)]
        public virtual extern object AttachedNodes {
            [DispId(26)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Read-only BSTR. The caller receives a managed copy of the string, and a null BSTR from
        /// the native side arrives as null.
        /// </summary>
        [DispId(29)]
        public virtual extern string SourceName {
            [DispId(29)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(30)]
        public virtual extern string TargetName {
            [DispId(30)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// A bool without MarshalAs uses the COM default VARIANT_BOOL, where true crosses as -1 and
        /// false as 0. On read, any nonzero value becomes true. SuppressedForSolve is a separate
        /// read-only member, and this setter does not assign it on the managed side.
        /// </summary>
        [DispId(31)]
        public virtual extern bool Suppressed {
            [DispId(31)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(31)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(35)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSContactFormulation ContactFormulation {
            [DispId(35)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(35)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Unlike UseAutoThermalConductance and the other bool UseAuto properties, this one is
        /// enum-typed, so it takes an enum member rather than true or false. PenetrationTolerance
        /// and PenetrationToleranceFactor are independent doubles stored under their own DispIds.
        /// </summary>
        [DispId(76)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSContactPenetrationToleranceType UseAutoPenetrationTolerance {
            [DispId(76)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(76)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(75)]
        public virtual extern double PenetrationTolerance {
            [DispId(75)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(75)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(36)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSContactInitialEffect InitialEffect {
            [DispId(36)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(36)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(37)]
        public virtual extern double UserOffset {
            [DispId(37)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(37)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// The selector, the factor (DispId 32) and the value (DispId 152) are three independent
        /// native properties. Setting one does not set the others in managed code.
        /// </summary>
        [DispId(34)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSStiffnessValueType NormalStiffnessValueType {
            [DispId(34)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(34)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(32)]
        public virtual extern double NormalStiffnessFactor {
            [DispId(32)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(32)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(152)]
        public virtual extern double NormalStiffnessValue {
            [DispId(152)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(152)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Read-only int under DispId 153, read by its own native call. This layer does not combine
        /// it with NormalStiffnessValue or apply it to that value.
        /// </summary>
        [DispId(153)]
        public virtual extern int NormalStiffnessValueUnitCategory {
            [DispId(153)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(74)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSUpdateContactStiffness UpdateContactStiffness {
            [DispId(74)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(74)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Bool switch paired by name with the ThermalConductance double. The two are separate
        /// native properties, and the managed side neither couples them nor makes one depend on the
        /// other.
        /// </summary>
        [DispId(38)]
        public virtual extern bool UseAutoThermalConductance {
            [DispId(38)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(38)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(39)]
        public virtual extern double ThermalConductance {
            [DispId(39)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(39)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Enum selector followed by two independent doubles, PinballFactor and PinballRadius. Each
        /// has its own DispId and setter.
        /// </summary>
        [DispId(40)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSContactPinballType PinballType {
            [DispId(40)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(40)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(41)]
        public virtual extern double PinballFactor {
            [DispId(41)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(41)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(42)]
        public virtual extern double PinballRadius {
            [DispId(42)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(42)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Read-only enum with no setter. The matching Target member under DispId 46 uses the same
        /// DSScopingType, so values from the two sides can be compared directly.
        /// </summary>
        [DispId(45)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSScopingType SourceGeometryType {
            [DispId(45)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(46)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSScopingType TargetGeometryType {
            [DispId(46)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(47)]
        public virtual extern bool ExpandEdgesAsFaces {
            [DispId(47)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(47)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(64)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSContactSearchDirection SearchDirection {
            [DispId(64)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(64)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Read-only uint. Comparing it with an int needs a cast, and an unchecked cast wraps large
        /// values. For example, 4294967295u cast to int gives -1.
        /// </summary>
        [DispId(65)]
        public virtual extern uint SourceGeometryScopeType {
            [DispId(65)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(66)]
        public virtual extern uint TargetGeometryScopeType {
            [DispId(66)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(67)]
        public virtual extern bool SuppressedForSolve {
            [DispId(67)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// The subset-taking counterpart of the argument-free Prototypes property. Its result is
        /// also a VARIANT-converted object whose runtime type must be checked.
        /// </summary>
        [DispId(68)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object get_PrototypesForSubset([In()] int subset);
        
        /// <summary>
        /// NumFaces, NumEdges (DispId 143) and NumVertices (DispId 70) are three separate read-only
        /// counts. They sit beside the per-index string getters that follow.
        /// </summary>
        [DispId(69)]
        public virtual extern int NumFaces {
            [DispId(69)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(143)]
        public virtual extern int NumEdges {
            [DispId(143)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(70)]
        public virtual extern int NumVertices {
            [DispId(70)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Returns a BSTR for one index, copied into a managed string. The index passes as an int
        /// with no range check in this layer. The Edge variant uses DispId 85 and the Vertex
        /// variant uses 72.
        /// </summary>
        [DispId(71)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string GetUnsuppressedPartFaceTopoPair([In()] int index);
        
        [DispId(85)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string GetUnsuppressedPartEdgeTopoPair([In()] int index);
        
        [DispId(72)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string GetUnsuppressedPartVertexTopoPair([In()] int index);
        
        /// <summary>
        /// No arguments and no return value, so its only observable effect is on the native
        /// object's state. Each call is a separate native invocation, and nothing on the managed
        /// side records that it happened.
        /// </summary>
        [DispId(73)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void FlipSourceTargetSurfaces();
        
        /// <summary>
        /// Returns a wrapper for a newly added native object. The CommandEditors getter under
        /// DispId 88 is read separately.
        /// </summary>
        [DispId(78)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object AddCommandEditor();
        
        /// <summary>
        /// The IDs are uint, so passing a negative int needs an explicit cast, and an unchecked
        /// cast wraps. For example, -1 becomes 4294967295. Nothing is validated before the native
        /// call, and AddToTargetGeometry has the same signature.
        /// </summary>
        [DispId(82)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddToSourceGeometry([In()] uint partID, [In()] uint topoID);
        
        [DispId(83)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddToTargetGeometry([In()] uint partID, [In()] uint topoID);
        
        /// <summary>
        /// Takes nothing and returns nothing. Any effect on previously set properties is visible
        /// only by reading them again from the native object.
        /// </summary>
        [DispId(84)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ResetDefaults();
        
        /// <summary>
        /// The path or URL string goes out as a BSTR, and null becomes a null BSTR. Any failing
        /// HRESULT from the native save is raised as an exception. LoadXML under DispId 87 takes
        /// the same kind of argument.
        /// </summary>
        [DispId(86)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SaveXML([MarshalAs(UnmanagedType.BStr)] [In()] string url);
        
        [DispId(87)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void LoadXML([MarshalAs(UnmanagedType.BStr)] [In()] string url);
        
        [DispId(88)]
        public virtual extern object CommandEditors {
            [DispId(88)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Read-only IDispatch result, like Parameters under DispId 6. The two are separate native
        /// getters with separate DispIds.
        /// </summary>
        [DispId(8)]
        public virtual extern object ParameterSet {
            [DispId(8)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(89)]
        public virtual extern object Images {
            [DispId(89)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Third of the argument-free Add methods that return an IDispatch wrapper. Images under
        /// DispId 89 is its read-only collection-style getter.
        /// </summary>
        [DispId(90)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddImage();
        
        /// <summary>
        /// The int argument is named dispid, and the DispId values declared in this class are ints
        /// of that kind. For example, a caller can pass 152, the DispId of NormalStiffnessValue.
        /// The result comes back as a plain int with no VARIANT wrapping.
        /// </summary>
        [DispId(91)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int get_UnitTypeByDispid([In()] int dispid);
        
        /// <summary>
        /// Same dispid argument as get_UnitTypeByDispid, but the result is returned as a BSTR and
        /// copied into a managed string.
        /// </summary>
        [DispId(92)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_UnitStringByDispid([In()] int dispid);
        
        [DispId(93)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSContactTimeStepControl TimeStepControl {
            [DispId(93)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(93)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Third lookup taking a dispid int. Like the others, it is a single native call with no
        /// managed-side table behind it.
        /// </summary>
        [DispId(94)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_ParamNameByDispid([In()] int dispid);
        
        /// <summary>
        /// Bool switch beside the ElectricConductance double under DispId 96. Like the thermal
        /// pair, the two are independent native properties.
        /// </summary>
        [DispId(95)]
        public virtual extern bool UseAutoElectricConductance {
            [DispId(95)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(95)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(96)]
        public virtual extern double ElectricConductance {
            [DispId(96)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(96)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Both this property and TargetShellFaceEnum use the same DSShellFaceEnum type, so a value
        /// read from one side can be assigned to the other without conversion.
        /// </summary>
        [DispId(97)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSShellFaceEnum ContactShellFaceEnum {
            [DispId(97)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(97)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(98)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSShellFaceEnum TargetShellFaceEnum {
            [DispId(98)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(98)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Double paired with the BondedBreakable enum that follows. Each is set by its own native
        /// call.
        /// </summary>
        [DispId(99)]
        public virtual extern double BondedMaximumOffset {
            [DispId(99)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(99)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(100)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSBondedBreakable BondedBreakable {
            [DispId(100)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(100)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// The four limit and exponent double pairs under DispIds 101 to 108 are independent
        /// properties. Nothing in this layer keeps a limit and its exponent consistent, or requires
        /// one to be set before the other.
        /// </summary>
        [DispId(101)]
        public virtual extern double NormalForceLimit {
            [DispId(101)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(101)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(102)]
        public virtual extern double NormalForceExponent {
            [DispId(102)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(102)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(103)]
        public virtual extern double ShearForceLimit {
            [DispId(103)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(103)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(104)]
        public virtual extern double ShearForceExponent {
            [DispId(104)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(104)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(105)]
        public virtual extern double NormalStressLimit {
            [DispId(105)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(105)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(106)]
        public virtual extern double NormalStressExponent {
            [DispId(106)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(106)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(107)]
        public virtual extern double ShearStressLimit {
            [DispId(107)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(107)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(108)]
        public virtual extern double ShearStressExponent {
            [DispId(108)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(108)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// The static and dynamic coefficients, the decay constant and RestitutionFactor are
        /// separate doubles. They are also distinct from FrictionCoeff under DispId 23, and this
        /// layer does not derive any of them from another.
        /// </summary>
        [DispId(109)]
        public virtual extern double StaticFrictionCoefficient {
            [DispId(109)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(109)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(110)]
        public virtual extern double DynamicFrictionCoefficient {
            [DispId(110)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(110)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(111)]
        public virtual extern double DecayFrictionConstant {
            [DispId(111)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(111)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(112)]
        public virtual extern double RestitutionFactor {
            [DispId(112)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(112)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Enum selector stored under DispId 113. BondEffectiveDiameter, which follows, is an
        /// independent double.
        /// </summary>
        [DispId(113)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSContactConstraintType ConstraintType {
            [DispId(113)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(113)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(114)]
        public virtual extern double BondEffectiveDiameter {
            [DispId(114)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(114)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// IsEdgeToEdge, IsFaceToEdge and IsFaceToFace (DispId 156) are three separate read-only
        /// bool getters, not one enum. Nothing on the managed side makes them mutually exclusive.
        /// </summary>
        [DispId(117)]
        public virtual extern bool IsEdgeToEdge {
            [DispId(117)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(118)]
        public virtual extern bool IsFaceToEdge {
            [DispId(118)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Read-only VARIANT result, so the runtime type of the returned object must be checked
        /// before use.
        /// </summary>
        [DispId(119)]
        public virtual extern object ObjectsShareGeometriesList {
            [DispId(119)]
            [return: MarshalAs(UnmanagedType.Struct)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Read-only double with no setter, unlike most double properties here.
        /// </summary>
        [DispId(43)]
        public virtual extern double AutoDetectionValue {
            [DispId(43)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Double with its own setter. DetectionMethod, which follows, is an enum-typed property
        /// under DispId 121.
        /// </summary>
        [DispId(120)]
        public virtual extern double DampingFactor {
            [DispId(120)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(120)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(121)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSContactDetectionPoint DetectionMethod {
            [DispId(121)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(121)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// get_Tag and set_Tag are the get and put halves of one indexed property under DispId
        /// 10006. IDispatch tells them apart by the invoke flag, property get versus property put,
        /// so both must keep the same number. The index is a uint, matching TagCount.
        /// </summary>
        [DispId(10006)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_Tag([In()] uint index);
        
        /// <summary>
        /// The new string goes out as a BSTR along with the uint index. Any index validation
        /// happens on the native side, and a failure there is raised as an exception.
        /// </summary>
        [DispId(10006)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_Tag([In()] uint index, [MarshalAs(UnmanagedType.BStr)] [In()] string newVal);
        
        /// <summary>
        /// AddTag, RemoveTag, get_IsTagInUse and TagCount share the 10002 to 10005 DispId range
        /// with the indexed Tag property. They all work on the native object's tags, with no
        /// managed copy kept here.
        /// </summary>
        [DispId(10003)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddTag([MarshalAs(UnmanagedType.BStr)] [In()] string newVal);
        
        /// <summary>
        /// Enum-typed despite the UseAuto name, like UseAutoPenetrationTolerance.
        /// ElasticSlipTolerance and ElasticSlipToleranceFactor are the separate doubles beside it.
        /// </summary>
        [DispId(122)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSContactElasticSlipToleranceType UseAutoElasticSlipTolerance {
            [DispId(122)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(122)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(123)]
        public virtual extern double ElasticSlipTolerance {
            [DispId(123)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(123)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Bool marshaled as VARIANT_BOOL by default, like the other bool properties without
        /// MarshalAs.
        /// </summary>
        [DispId(44)]
        public virtual extern bool ShellThicknessEffect {
            [DispId(44)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(44)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Takes the tag string as a BSTR and returns nothing. Whether a tag not in use is ignored
        /// or causes a failing HRESULT depends on the native method.
        /// </summary>
        [DispId(10004)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RemoveTag([MarshalAs(UnmanagedType.BStr)] [In()] string tagToRemove);
        
        /// <summary>
        /// Returns a bool marshaled as VARIANT_BOOL, so any nonzero result reads as true.
        /// </summary>
        [DispId(10005)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool get_IsTagInUse([MarshalAs(UnmanagedType.BStr)] [In()] string tagToCheck);
        
        /// <summary>
        /// Read-only uint, the same type as get_Tag's index, so a loop comparing the two needs no
        /// cast.
        /// </summary>
        [DispId(10002)]
        public virtual extern uint TagCount {
            [DispId(10002)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(124)]
        public virtual extern double TrimTolerance {
            [DispId(124)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(124)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(125)]
        public virtual extern double PenetrationToleranceFactor {
            [DispId(125)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(125)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(126)]
        public virtual extern double ElasticSlipToleranceFactor {
            [DispId(126)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(126)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Enum selector that opens a run of independent settings: three bolt doubles (DispIds 128
        /// to 130) and two bolt enums (131 and 132). Each is set by its own call.
        /// </summary>
        [DispId(127)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSContactCorrection ContactCorrection {
            [DispId(127)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(127)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(128)]
        public virtual extern double BoltDiameter {
            [DispId(128)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(128)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(129)]
        public virtual extern double BoltPitch {
            [DispId(129)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(129)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(130)]
        public virtual extern double BoltAngle {
            [DispId(130)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(130)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(131)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSContactBoltThreadType BoltThreadType {
            [DispId(131)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(131)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(132)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSContactBoltThreadHand BoltThreadHand {
            [DispId(132)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(132)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(133)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSMelteMexrientation MelteMexrientation {
            [DispId(133)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(133)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// The starting, ending and center points under DispIds 134 to 136 are plain ints with
        /// setters. No enum restricts them, and nothing here relates one to another.
        /// </summary>
        [DispId(134)]
        public virtual extern int ContactStartingPoint {
            [DispId(134)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(134)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(135)]
        public virtual extern int ContactEndingPoint {
            [DispId(135)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(135)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(136)]
        public virtual extern int ContactCenterPoint {
            [DispId(136)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(136)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Target-side enums for correction and orientation, followed by target point ints under
        /// DispIds 139 to 141. These parallel the Contact point ints but are stored separately.
        /// </summary>
        [DispId(137)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSTargetCorrection TargetCorrection {
            [DispId(137)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(137)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(138)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSTargetOrientation TargetOrientation {
            [DispId(138)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(138)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(139)]
        public virtual extern int TargetStartingPoint {
            [DispId(139)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(139)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(140)]
        public virtual extern int TargetEndingPoint {
            [DispId(140)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(140)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(141)]
        public virtual extern int TargetCenterPoint {
            [DispId(141)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(141)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Read-write BSTR property. On set, the marshaler allocates a BSTR from the string, and
        /// null crosses as a null BSTR.
        /// </summary>
        [DispId(142)]
        public virtual extern string PregeneratedInterface {
            [DispId(142)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(142)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: MarshalAs(UnmanagedType.BStr)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Another read-write BSTR, followed by the BeamRadius double under DispId 146.
        /// </summary>
        [DispId(144)]
        public virtual extern string BeamMaterialName {
            [DispId(144)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(144)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: MarshalAs(UnmanagedType.BStr)]
            [param: In()]
            set;
        }
        
        [DispId(146)]
        public virtual extern double BeamRadius {
            [DispId(146)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(146)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Declared as a pair of plain methods rather than a property, so a C# caller reads with
        /// this method and writes with SetDistanceWithoutUnitConversion. The two use different
        /// DispIds, 148 and 149, unlike get_Tag and set_Tag, which share one.
        /// </summary>
        [DispId(148)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern double GetDistanceWithoutUnitConversion();
        
        /// <summary>
        /// Takes the double by value with [In]. This layer converts nothing, and it stores the
        /// value only through the native call.
        /// </summary>
        [DispId(149)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetDistanceWithoutUnitConversion([In()] double newVal);
        
        /// <summary>
        /// Enum properties under DispIds 150, 151 and 155, with the read-write bool Protected
        /// between them. Each is an independent native property.
        /// </summary>
        [DispId(150)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSRBDContactDetection RBDContactDetection {
            [DispId(150)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(150)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(151)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSContactSmallSliding SmallSliding {
            [DispId(151)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(151)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(154)]
        public virtual extern bool Protected {
            [DispId(154)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(154)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(155)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSBeamBeamDetection BeamBeamDetection {
            [DispId(155)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(155)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(156)]
        public virtual extern bool IsFaceToFace {
            [DispId(156)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Each of these two settings has an enum selector plus separate Value and Factor doubles:
        /// 157, 158 and 161 for one, and 159, 160 and 162 for the other. This layer sets the three
        /// independently and does not choose between Value and Factor by the selector.
        /// </summary>
        [DispId(157)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSPressureAtZeroPenetrationType PressureAtZeroPenetration {
            [DispId(157)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(157)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(158)]
        public virtual extern double PressureAtZeroPenetrationValue {
            [DispId(158)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(158)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(159)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSInitialClearanceType InitialClearance {
            [DispId(159)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(159)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(160)]
        public virtual extern double InitialClearanceValue {
            [DispId(160)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(160)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(161)]
        public virtual extern double PressureAtZeroPenetrationFactor {
            [DispId(161)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(161)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(162)]
        public virtual extern double InitialClearanceFactor {
            [DispId(162)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(162)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// FlipContactEdgeNormal, FlipTargetEdgeNormal and DisplayElementNormal are independent
        /// VARIANT_BOOL properties. Setting one does not set the others on the managed side.
        /// </summary>
        [DispId(163)]
        public virtual extern bool FlipContactEdgeNormal {
            [DispId(163)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(163)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(164)]
        public virtual extern bool FlipTargetEdgeNormal {
            [DispId(164)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(164)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(165)]
        public virtual extern bool DisplayElementNormal {
            [DispId(165)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(165)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Bool switch with the ElectricChargeCapacitance double under DispId 167, following the
        /// same separate-property pattern as the other UseAuto bool and value pairs.
        /// </summary>
        [DispId(166)]
        public virtual extern bool UseAutoElectricChargeCapacitance {
            [DispId(166)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(166)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(167)]
        public virtual extern double ElectricChargeCapacitance {
            [DispId(167)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(167)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(170)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSEdgeContactType EdgeContactType {
            [DispId(170)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(170)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// SharedRefSourceBody and SharedRefTargetBody under DispId 172 are plain read-write ints,
        /// another Source and Target pair with no enum type.
        /// </summary>
        [DispId(171)]
        public virtual extern int SharedRefSourceBody {
            [DispId(171)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(171)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(172)]
        public virtual extern int SharedRefTargetBody {
            [DispId(172)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(172)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Returns a wrapper for the object the native method adds, as the other Add methods do.
        /// Each call is a separate native invocation.
        /// </summary>
        [DispId(174)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object AddPythonCodeEventBased();
        
        /// <summary>
        /// Enum-typed read-write property under DispId 175. Like every enum setter here, it passes
        /// the value through without checking that it is a defined member.
        /// </summary>
        [DispId(175)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSContactBeamBeamModel BeamBeamModel {
            [DispId(175)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(175)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
    }
}
