/*
 * Declares wrapper classes for COM classes. Each class is marked ComImport with a class GUID and
 * implements one or two interfaces. All of its members are extern with InternalCall, so the CLR
 * forwards each call to the native COM object and the classes declare no fields of their own.
 * Strings cross the boundary as BSTRs, and object results come back as COM interface pointers that
 * the runtime wraps again. Callers move from one wrapper to the next: several classes hand out
 * further objects through getScalar, getVector or getBodyAttributes, and the node collection
 * stores and returns node wrappers.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.CAERepObjects
{
    /// <summary>
    /// With ComImport, the Guid is the class ID that `new` uses to create the native object.
    /// ClassInterfaceType.None means callers reach members only through the implemented interfaces,
    /// not through a generated class interface.
    /// </summary>
    [ComImport, ClassInterface(ClassInterfaceType.None), Guid("b82e5f17-b1a0-476d-994e-d8437bb9f76d"), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public class _CAEMomentClass : ICAEMoment
    {
        // Methods
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICAEBCVector getVector();
        /// <summary>
        /// Each Pinball value is paired with a units string. It is set here and read back through
        /// get_Pinball, so callers pass a units string in both directions.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_Pinball([In, MarshalAs(UnmanagedType.BStr)] string sUnits, [In] double dPinball);

        // Properties
        public virtual extern string Behavior { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// Scoping is a BSTR-marshalled string that can be read and written. It recurs on most
        /// classes here with the same marshalling.
        /// </summary>
        public virtual extern string Scoping { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// A C# property cannot take arguments, so the units-dependent getter appears as a plain
        /// method next to set_Pinball.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern double get_Pinball([In, MarshalAs(UnmanagedType.BStr)] string sUnits);
    }

    /// <summary>
    /// Both members are BSTR strings that can be read and written, and the class declares no
    /// methods.
    /// </summary>
    [ComImport, Guid("c21cbc11-6ca5-4ed6-876f-3ed0e2c3143d"), TypeLibType(TypeLibTypeFlags.FDispatchable), ClassInterface(ClassInterfaceType.None)]
    public class _CAENamedSelectionRepClass : ICAENamedSelectionRep
    {
        /// <summary>
        /// Reading this property returns a new managed string converted from the native BSTR.
        /// </summary>
        public virtual extern string Scoping { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// Reads and writes the scoping type, which is kept apart from Scoping in its own member.
        /// </summary>
        public virtual extern string ScopingType { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] set; }
    }

    /// <summary>
    /// Exposes four values with no setters, so node data can only be read through this wrapper.
    /// </summary>
    [ComImport, ClassInterface(ClassInterfaceType.None), Guid("06d5b533-1e02-4590-a838-38622436d97f"), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public class _CAENodeClass : ICAENode
    {
        /// <summary>
        /// The dispatch IDs (Id 1, X 2, Y 3, Z 4) identify members to IDispatch callers, and the
        /// order of declaration here does not.
        /// </summary>
        [DispId(2)]
        public virtual extern double X { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(2)] get; }
        /// <summary>
        /// The DispId attribute is repeated on the accessor so that late-bound calls resolve the
        /// getter to the same ID.
        /// </summary>
        [DispId(3)]
        public virtual extern double Y { [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// Z completes the coordinate triple read from the native node.
        /// </summary>
        [DispId(4)]
        public virtual extern double Z { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(4)] get; }
        /// <summary>
        /// Id is an int, while the coordinates are doubles.
        /// </summary>
        [DispId(1)]
        public virtual extern int Id { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] get; }
    }

    /// <summary>
    /// A collection of node interfaces. Add takes a node, the indexer returns one, and Count
    /// reports how many are held.
    /// </summary>
    [ComImport, Guid("82d220d5-6345-4ac8-b6fd-de89d42f5ba7"), ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public class _CAENodesClass : ICAENodes
    {
        // Methods
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Add([In, MarshalAs(UnmanagedType.Interface)] ICAENode piParam);

        // Properties
        [DispId(0)]
        public virtual extern ICAENode this[[In] uint lNum] { [DispId(0)] [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// The index and the count are both unsigned, so a negative index cannot be passed. The
        /// indexer has DispId 0, which makes it the default member for late-bound callers.
        /// </summary>
        [DispId(1)]
        public virtual extern uint Count { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; }
    }

    /// <summary>
    /// The constraint value is fetched as a scalar object through getScalar, and the two predicates
    /// below ask about it without fetching it.
    /// </summary>
    [ComImport, ClassInterface(ClassInterfaceType.None), Guid("5ca7bd38-b755-47cf-b80a-e8023c196369"), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public class _CAENormalDisplacementConstraintClass : ICAENormalDisplacementConstraint
    {
        // Methods
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICAEBCScalar getScalar();
        /// <summary>
        /// The bool return uses the default COM marshalling for interop methods, which is
        /// VARIANT_BOOL.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool isMagnitudeConstantZero();
        /// <summary>
        /// Asks the native object whether it is spatially dependent and returns its answer
        /// unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool isSpatiallyDependent();

        // Properties
        public virtual extern string Scoping { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] set; }
    }

    /// <summary>
    /// Has the same scalar and scoping shape as the constraint classes, but tests path dependence
    /// in place of a constant-zero magnitude.
    /// </summary>
    [ComImport, Guid("d263b48d-4582-4505-b3c1-03b700fd8148"), ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public class _CAENormalPressureClass : ICAENormalPressure
    {
        // Methods
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICAEBCScalar getScalar();
        /// <summary>
        /// Returns the native object's path-dependence flag.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool isPathDependent();
        /// <summary>
        /// Returns the native object's spatial-dependence flag.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool isSpatiallyDependent();

        // Properties
        public virtual extern string Scoping { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] set; }
    }

    /// <summary>
    /// Offers only the constant-zero test, without a spatial-dependence predicate.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable), ClassInterface(ClassInterfaceType.None), Guid("ba0a8ce8-8e42-4d8b-b8a5-bce06bdcd9f1")]
    public class _CAENormalVelocityConstraintClass : ICAENormalVelocityConstraint
    {
        // Methods
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICAEBCScalar getScalar();
        /// <summary>
        /// Lets a caller ask the native object about the magnitude without fetching the scalar
        /// first.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool isMagnitudeConstantZero();

        // Properties
        public virtual extern string Scoping { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] set; }
    }

    /// <summary>
    /// Unlike the other scalar holders, this class has no Scoping property and instead carries a
    /// boundary-condition ID and an orientation string.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable), ClassInterface(ClassInterfaceType.None), Guid("bf725446-0499-4e6e-a966-ee4778eb35a1")]
    public class _CAEPSDLoadClass : ICAEPSDLoad
    {
        /// <summary>
        /// A plain int property that can be read and written, with no marshalling attribute needed.
        /// </summary>
        public virtual extern int BoundaryConditionId { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        /// <summary>
        /// The orientation is held as a free-form BSTR, and no set of values is enforced on the
        /// .NET side.
        /// </summary>
        public virtual extern string Orientation { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] set; }

        // Methods
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICAEBCScalar getScalar();
    }

    /// <summary>
    /// Bodies are counted with numBodies and fetched one at a time with getBodyAttributes using an
    /// int argument.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable), Guid("2dec63ba-7be6-4c36-a81d-6e53aa2001bd"), ClassInterface(ClassInterfaceType.None)]
    public class _CAEPartAttributesClass : ICAEPartAttributes
    {
        // Methods
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICAEBodyAttributes getBodyAttributes([In] int Id);
        /// <summary>
        /// Returns the count reported by the native object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int numBodies();

        // Properties
        public virtual extern ICAEPropertyValue PartId { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] get; [param: In, MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] set; }
    }

    /// <summary>
    /// Holds only a Type string, which is separate from the units-based Pinball value on the moment
    /// class.
    /// </summary>
    [ComImport, ClassInterface(ClassInterfaceType.None), Guid("6b54604b-7ca3-4383-b31e-44da8ad4c10c"), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public class _CAEPinballClass : ICAEPinball
    {
        /// <summary>
        /// Any string can be assigned here, and any check on it is done by the native object.
        /// </summary>
        public virtual extern string Type { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] set; }
    }

    /// <summary>
    /// Offers only the scalar and Scoping, with no dependence predicates.
    /// </summary>
    [ComImport, Guid("d6081eef-af80-4421-9409-d5adf78d52ae"), ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public class _CAEPipePressureClass : ICAEPipePressure
    {
        // Methods
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICAEBCScalar getScalar();

        // Properties
        public virtual extern string Scoping { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] set; }
    }

    /// <summary>
    /// Has the same member set as the normal-pressure class, but is a distinct COM class with its
    /// own class ID.
    /// </summary>
    [ComImport, Guid("d2ff35b5-4ff2-49e2-9fbe-4e4465b381bb"), TypeLibType(TypeLibTypeFlags.FDispatchable), ClassInterface(ClassInterfaceType.None)]
    public class _CAEPipeTemperatureClass : ICAEPipeTemperature
    {
        // Methods
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICAEBCScalar getScalar();
        /// <summary>
        /// Returns the native object's path-dependence flag.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool isPathDependent();
        /// <summary>
        /// Returns the native object's spatial-dependence flag.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool isSpatiallyDependent();

        // Properties
        public virtual extern string Scoping { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] set; }
    }

    /// <summary>
    /// Implements both ICAEPoint3D and ICAEUnitsBuilder, so a single object can be cast to either
    /// interface.
    /// </summary>
    [ComImport, Guid("0aac3e64-3113-42b1-b86c-dcaa8fd6f4eb"), ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public class _CAEPoint3DClass : ICAEPoint3D, ICAEUnitsBuilder
    {
        // Methods
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void changeUnits([In, MarshalAs(UnmanagedType.BStr)] string s_UnitCategory, [In, MarshalAs(UnmanagedType.BStr)] string s_Units);
        /// <summary>
        /// The _eANS_Directions value selects which coordinate is read.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern double getComponent([In] _eANS_Directions e_Dir);
        /// <summary>
        /// Writes one coordinate, chosen by direction, and leaves the other two unchanged on the
        /// native object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void setComponent([In] _eANS_Directions e_Dir, [In] double d_Location);
        /// <summary>
        /// Sets all three coordinates in one call instead of three setComponent calls.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void setComponents([In] double d_x, [In] double d_y, [In] double d_z);
        /// <summary>
        /// Takes the same unit category and units strings as changeUnits.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void setUnits([In, MarshalAs(UnmanagedType.BStr)] string s_UnitCategory, [In, MarshalAs(UnmanagedType.BStr)] string s_Units);
    }
}
