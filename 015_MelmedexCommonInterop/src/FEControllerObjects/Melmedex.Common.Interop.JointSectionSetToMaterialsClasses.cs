/*
 * Managed proxies for COM coclasses of a finite-element controller: sets of joint sections, mass
 * properties and materials, a linear equation solver, a linear static simulation, a 3D location, a
 * mass-property record and a material. Each class is marked ComImport with a Guid, so constructing
 * one with new asks COM to create the registered unmanaged object. Every member is virtual extern
 * with InternalCall, so the runtime forwards each call to that object and no managed body runs.
 * All state read or written here lives in the unmanaged objects. The set classes hand out and
 * accept their element interfaces as COM interface pointers, strings cross as BSTRs, and a
 * simulation reaches its solver through EquationSolver.
 */
namespace Melmedex.Common.Interop.FEControllerObjects {
    /// <summary>
    /// TypeLibType 2 is TypeLibTypeFlags.FCanCreate, marking the coclass creatable, and
    /// ClassInterface 0 is ClassInterfaceType.None, so no class interface is generated and
    /// late-bound callers see only IFEJointSectionSet. The Guid is the CLSID used when new creates
    /// the object; if it does not match a registered coclass, construction throws instead of
    /// returning an instance.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.TypeLibType((short)(2))]
    [System.Runtime.InteropServices.ClassInterface((short)(0))]
    [System.Runtime.InteropServices.Guid("9012c04c-7c77-43eb-8364-e5ae5d1fa528")]
    public class _FEJointSectionSetClass : Melmedex.Common.Interop.FEControllerObjects.IFEJointSectionSet {
        
        /// <summary>
        /// Read-only element count. Each read is a fresh call into the unmanaged set, so it
        /// reflects any Add or Clear made since the last read; cache it only while the set cannot
        /// change.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern int Count {
            // The accessor repeats the property's DispId 1; when renumbering, the property and its
            // accessor must keep the same value.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            get;
        }
        
        /// <summary>
        /// Takes the element as an In interface pointer and returns its int position. The get_
        /// prefix is a type-library parameterized getter, which C# can only call as an ordinary
        /// method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern int get_IndexOf([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.FEControllerObjects.IFEJointSection pIFEJointSection);
        
        /// <summary>
        /// Lookup by position. The returned interface pointer is wrapped in a runtime callable
        /// wrapper, and a null pointer comes back as a null reference, so check the result before
        /// using it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Melmedex.Common.Interop.FEControllerObjects.IFEJointSection get_Item([System.Runtime.InteropServices.InAttribute()] int lIndex);
        
        /// <summary>
        /// Lookup by identifier rather than position. Both lIndex and lId are plain int, so passing
        /// one where the other is meant compiles without any warning.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Melmedex.Common.Interop.FEControllerObjects.IFEJointSection get_ItemById([System.Runtime.InteropServices.InAttribute()] int lId);
        
        /// <summary>
        /// Returns nothing, so the new element's position can only be learned afterwards through
        /// get_IndexOf. A managed implementation of IFEJointSection crosses as a COM-callable
        /// wrapper around that object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        public virtual extern void Add([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.FEControllerObjects.IFEJointSection pIFEJointSection);
        
        /// <summary>
        /// Takes and returns nothing. Any positions obtained from get_IndexOf before the call were
        /// taken against the old contents, so read Count again before indexing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        public virtual extern void Clear();
        
        /// <summary>
        /// Same int-in, interface-out shape as get_ItemById but with dispatch ID 7 instead of 4, so
        /// it is a separate call into the unmanaged object. Nothing here makes the two
        /// interchangeable.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Melmedex.Common.Interop.FEControllerObjects.IFEJointSection GetJointSectionObj([System.Runtime.InteropServices.InAttribute()] int lId);
    }

    /// <summary>
    /// Created the same way as the set above, from its own CLSID. Its members are two read-only
    /// names, a read-write solver type and two per-type name lookups that leave Type unchanged.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.TypeLibType((short)(2))]
    [System.Runtime.InteropServices.ClassInterface((short)(0))]
    [System.Runtime.InteropServices.Guid("5c24d4ce-7797-4dd4-8378-13a7c45d07f7")]
    public class _FELinearEquationSolverClass : Melmedex.Common.Interop.FEControllerObjects.IFELinearEquationSolver {
        
        /// <summary>
        /// Read-only. The BSTR that comes back is copied into a managed string and freed by the
        /// marshaler, so the caller owns only the managed copy.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern string Name {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            get;
        }
        
        /// <summary>
        /// A second read-only name at DispId 2, separate from Name at DispId 1. Its per-type lookup
        /// is get_MELMEDEXNameForType.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern string MELMEDEXName {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            get;
        }
        
        /// <summary>
        /// Read-write enum that crosses as its underlying integer. C# allows casting any int to
        /// _eLinearEquationSolver, so an undefined value compiles and reaches the unmanaged object
        /// with no managed check.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        public virtual extern Melmedex.Common.Interop.FEControllerObjects._eLinearEquationSolver Type {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            get;
            // In on the setter's value: the value travels only to the unmanaged object and nothing
            // is copied back.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            set;
        }
        
        /// <summary>
        /// Returns a name for any enum value without touching Type. The parameter is called newVal
        /// but, being In, it is only read. For example, get_NameForType(Type) asks for the name of
        /// the current type.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        public virtual extern string get_NameForType([System.Runtime.InteropServices.InAttribute()] Melmedex.Common.Interop.FEControllerObjects._eLinearEquationSolver newVal);

        /// <summary>
        /// This is the MELMEDEXName counterpart of get_NameForType and follows the same rule: the
        /// enum value in, a BStr out.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        public virtual extern string get_MELMEDEXNameForType([System.Runtime.InteropServices.InAttribute()] Melmedex.Common.Interop.FEControllerObjects._eLinearEquationSolver newVal);
    }

    /// <summary>
    /// Proxy for a simulation object with a settable Id, Model and Enabled flag, and a read-only
    /// EquationSolver. The solver is therefore configured through the object it returns, not by
    /// replacing it.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.TypeLibType((short)(2))]
    [System.Runtime.InteropServices.ClassInterface((short)(0))]
    [System.Runtime.InteropServices.Guid("7a9c32ed-19e2-44d8-a0ff-e78a03af2a63")]
    public class _FELinearStaticSimulationClass : Melmedex.Common.Interop.FEControllerObjects.IFELinearStaticSimulation {
        
        /// <summary>
        /// Read-write int identifier; both accessors share DispId 1.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern int Id {
            // Each get is a call into the unmanaged simulation, not a read of a managed field.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            set;
        }
        
        /// <summary>
        /// Read-write interface reference. Setting it passes the IFEModel's COM pointer. Reading it
        /// wraps whatever pointer the unmanaged object holds, which can be null.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern Melmedex.Common.Interop.FEControllerObjects.IFEModel Model {
            // The return MarshalAs Interface makes the runtime build or reuse a wrapper for the
            // returned pointer.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            get;
            // The value is passed as an interface pointer; In means the unmanaged side cannot hand
            // a different object back through this parameter.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            set;
        }
        
        /// <summary>
        /// Has no setter. The solver can be changed in place, for example
        /// simulation.EquationSolver.Type = value, but it cannot be swapped out through this class.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        public virtual extern Melmedex.Common.Interop.FEControllerObjects.IFELinearEquationSolver EquationSolver {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            get;
        }
        
        /// <summary>
        /// No MarshalAs, so the default COM Boolean marshaling applies: a VARIANT_BOOL, where true
        /// is -1 and false is 0 on the unmanaged side.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        public virtual extern bool Enabled {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(4)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.InteropServices.DispIdAttribute(4)]
            set;
        }
    }

    /// <summary>
    /// Proxy for a point whose X, Y and Z can only be read. setup is the only member of this class
    /// that takes values.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.TypeLibType((short)(2))]
    [System.Runtime.InteropServices.ClassInterface((short)(0))]
    [System.Runtime.InteropServices.Guid("7cdcdd9a-d07d-4366-9cd6-605477d77d77")]
    public class _FELocation3DClass : Melmedex.Common.Interop.FEControllerObjects.IFELocation3D {
        
        /// <summary>
        /// Read-only double coordinate, each read a separate unmanaged call. Reading all three is
        /// three calls, so the values are not fetched as one snapshot.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern double X {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern double Y {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        public virtual extern double Z {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            get;
        }
        
        /// <summary>
        /// Takes three doubles by value, in the order written, and returns nothing. The parameter
        /// names are as given in the type library.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        public virtual extern void setup(double _BIDL_NAME_0000, double _BIDL_NAME_0001, double _BIDL_NAME_0002);
    }

    /// <summary>
    /// Proxy for one mass-property record: an Id, a mass, a coordinate-system id, three offsets,
    /// six inertia components and a source string, all read-write, plus an equality test against
    /// another record.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.TypeLibType((short)(2))]
    [System.Runtime.InteropServices.ClassInterface((short)(0))]
    [System.Runtime.InteropServices.Guid("38a35678-74c6-4c1d-953a-b1801b14d319")]
    public class _FEMassPropertiesClass : Melmedex.Common.Interop.FEControllerObjects.IFEMassProperties {
        
        /// <summary>
        /// Read-write int identifier, DispId 1.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern int Id {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            set;
        }
        
        /// <summary>
        /// Read-write double. No range is enforced on the managed side, so zero or negative values
        /// pass straight through.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern double Mass {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            set;
        }
        
        /// <summary>
        /// Unsigned 32-bit, unlike the int Id. A value such as 4000000000 fits here but overflows
        /// int, so converting to int needs a checked cast.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        public virtual extern uint CsysId {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            set;
        }
        
        /// <summary>
        /// The three offsets are separate properties with DispIds 4, 5 and 6. Setting all of them
        /// takes three calls, and between calls the unmanaged record holds a mix of old and new
        /// values.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        public virtual extern double OffsetX1 {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(4)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.InteropServices.DispIdAttribute(4)]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        public virtual extern double OffsetX2 {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(5)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.InteropServices.DispIdAttribute(5)]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        public virtual extern double OffsetX3 {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(6)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.InteropServices.DispIdAttribute(6)]
            set;
        }
        
        /// <summary>
        /// Six inertia components with DispIds 7 to 12. In every name the first index is never
        /// smaller than the second, so there is no I12, I13 or I23 property to set.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        public virtual extern double InertiaI11 {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(7)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.InteropServices.DispIdAttribute(7)]
            set;
        }
        
        /// <summary>
        /// Read-write double, DispId 8; the same pattern holds for the remaining inertia properties
        /// below.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        public virtual extern double InertiaI21 {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(8)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.InteropServices.DispIdAttribute(8)]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        public virtual extern double InertiaI22 {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(9)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.InteropServices.DispIdAttribute(9)]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        public virtual extern double InertiaI31 {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(10)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.InteropServices.DispIdAttribute(10)]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        public virtual extern double InertiaI32 {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(11)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.InteropServices.DispIdAttribute(11)]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        public virtual extern double InertiaI33 {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(12)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.InteropServices.DispIdAttribute(12)]
            set;
        }
        
        /// <summary>
        /// Compares this record with another one passed as an interface pointer and returns a bool.
        /// The rule belongs to the unmanaged object; == on two references still compares
        /// references.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        public virtual extern bool get_IsEqualTo([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.FEControllerObjects.IFEMassProperties pIFEMassProperties);
        
        /// <summary>
        /// Read-write string at DispId 14, marshaled as a BSTR in both directions.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        public virtual extern string SourceType {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.InteropServices.DispIdAttribute(14)]
            get;
            // The setter converts the managed string to a BSTR for the call; a null string travels
            // as a null BSTR.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.InteropServices.DispIdAttribute(14)]
            set;
        }
    }

    /// <summary>
    /// Created the same way as the other proxies. This set adds get_AllEqualTo and Grouped, both of
    /// which return the same set interface, to the usual count, lookup, Add and Clear members.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.TypeLibType((short)(2))]
    [System.Runtime.InteropServices.ClassInterface((short)(0))]
    [System.Runtime.InteropServices.Guid("6b861f06-3968-43e9-ac16-ba34806e8a56")]
    public class _FEMassPropertiesSetClass : Melmedex.Common.Interop.FEControllerObjects.IFEMassPropertiesSet {
        
        /// <summary>
        /// Returns a set typed as IFEMassPropertiesSet, so results chain:
        /// set.get_AllEqualTo(m).Count reads the count of the returned set.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern Melmedex.Common.Interop.FEControllerObjects.IFEMassPropertiesSet get_AllEqualTo([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.FEControllerObjects.IFEMassProperties pIFEMassProperties);
        
        /// <summary>
        /// Here Count is DispId 2, not 1 as in _FEJointSectionSetClass, because get_AllEqualTo
        /// holds 1. Numbers are per interface, so a member copied between these classes must be
        /// renumbered.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern int Count {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            get;
        }
        
        /// <summary>
        /// Get-only and typed as the set interface, so Grouped.Count and Grouped.get_Item work as
        /// on this set. Each read is a fresh unmanaged call.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        public virtual extern Melmedex.Common.Interop.FEControllerObjects.IFEMassPropertiesSet Grouped {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            get;
        }
        
        /// <summary>
        /// Returns the int position of the given record. The record is passed as In, so nothing is
        /// copied back.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        public virtual extern int get_IndexOf([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.FEControllerObjects.IFEMassProperties pIFEMassProperties);
        
        /// <summary>
        /// Lookup by position; a null interface pointer comes back as null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        public virtual extern Melmedex.Common.Interop.FEControllerObjects.IFEMassProperties get_Item([System.Runtime.InteropServices.InAttribute()] int lIndex);
        
        /// <summary>
        /// Lookup by int identifier. Like lIndex above it is a plain int, so the two keys are easy
        /// to swap by mistake.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        public virtual extern Melmedex.Common.Interop.FEControllerObjects.IFEMassProperties get_ItemById([System.Runtime.InteropServices.InAttribute()] int lId);
        
        /// <summary>
        /// Adds a record and returns nothing; use get_IndexOf afterwards if its position is needed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        public virtual extern void Add([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.FEControllerObjects.IFEMassProperties pIFEMassProperties);
        
        /// <summary>
        /// Removes all records through one call. Earlier positions and the earlier Count then
        /// describe the old contents.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        public virtual extern void Clear();
        
        /// <summary>
        /// Same signature as get_ItemById but a separate dispatch ID, 9 instead of 6. Each is its
        /// own unmanaged call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Melmedex.Common.Interop.FEControllerObjects.IFEMassProperties GetMassPropertiesObj([System.Runtime.InteropServices.InAttribute()] int lId);
    }

    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.TypeLibType((short)(2))]
    [System.Runtime.InteropServices.ClassInterface((short)(0))]
    [System.Runtime.InteropServices.Guid("2f6869c6-719e-45ea-93ab-e14a5893e665")]
    public partial class _FEMaterialClass : Melmedex.Common.Interop.FEControllerObjects.IFEMaterial {
        
        /// <summary>
        /// Read-write int identifier, DispId 1, as on the other record proxies.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern int Id {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            set;
        }
        
        /// <summary>
        /// Read-write string marshaled as a BSTR. The getter's BSTR is freed by the marshaler once
        /// it has been copied into a managed string.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern string DisplayName {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            set;
        }

        /// <summary>
        /// Read-write double at DispId 6. No range check runs in managed code.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        public virtual extern double ShearModulus {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(6)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.InteropServices.DispIdAttribute(6)]
            set;
        }

        /// <summary>
        /// Compares with another material through the unmanaged rule and returns a bool; it has
        /// dispatch ID 16.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(16)]
        public virtual extern bool get_IsEqualTo([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.FEControllerObjects.IFEMaterial pMat);
        
        /// <summary>
        /// Read-write object marshaled as IDispatch. Setting it needs a value that can expose
        /// IDispatch, for example a COM object or a COM-visible managed object, and reading it
        /// wraps the returned pointer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(18)]
        public virtual extern object MaterialObject {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.InteropServices.DispIdAttribute(18)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.InteropServices.DispIdAttribute(18)]
            set;
        }
        
        /// <summary>
        /// Set-only: there is no getter, so the value cannot be read back through this class.
        /// UnmanagedType.Struct marshals the object as a VARIANT whose type follows the value's
        /// runtime type, for example 5 becomes VT_I4, a string becomes VT_BSTR and null becomes
        /// VT_EMPTY.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(19)]
        public virtual extern object UnitSystem {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [System.Runtime.InteropServices.DispIdAttribute(19)]
            set;
        }
        
        /// <summary>
        /// Takes no arguments and returns nothing; any result can only be seen through the object's
        /// properties afterwards.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(20)]
        public virtual extern void Migrate();
        
        /// <summary>
        /// Read-write string at DispId 21, marshaled as a BSTR on both get and set.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(21)]
        public virtual extern string DataTransferId {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.InteropServices.DispIdAttribute(21)]
            get;
            // In on the setter: the BSTR is built for the call and nothing is returned through it.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.InteropServices.DispIdAttribute(21)]
            set;
        }
    }

    /// <summary>
    /// Proxy for a set of materials with the same member layout as _FEMassPropertiesSetClass.
    /// Elements are IFEMaterial, and its object-lookup method also takes a name.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.TypeLibType((short)(2))]
    [System.Runtime.InteropServices.ClassInterface((short)(0))]
    [System.Runtime.InteropServices.Guid("e0d9f783-2376-4487-9648-6dbe7e98c439")]
    public class _FEMaterialsClass : Melmedex.Common.Interop.FEControllerObjects.IFEMaterials {
        
        /// <summary>
        /// Returns another IFEMaterials, so calls can chain, for example
        /// materials.get_AllEqualTo(m).get_Item(i).
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern Melmedex.Common.Interop.FEControllerObjects.IFEMaterials get_AllEqualTo([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.FEControllerObjects.IFEMaterial pIFEMaterial);
        
        /// <summary>
        /// Read-only count, DispId 2, read fresh from the unmanaged set on each access.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern int Count {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            get;
        }
        
        /// <summary>
        /// Get-only, returning a set of the same interface type; each read is a separate unmanaged
        /// call.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        public virtual extern Melmedex.Common.Interop.FEControllerObjects.IFEMaterials Grouped {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            get;
        }
        
        /// <summary>
        /// Returns the int position of the given material, passed as an In interface pointer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        public virtual extern int get_IndexOf([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.FEControllerObjects.IFEMaterial pIFEMaterial);
        
        /// <summary>
        /// Lookup by position; a null pointer comes back as a null reference.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        public virtual extern Melmedex.Common.Interop.FEControllerObjects.IFEMaterial get_Item([System.Runtime.InteropServices.InAttribute()] int lIndex);
        
        /// <summary>
        /// Lookup by int identifier, distinct from the positional lIndex even though both are int.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        public virtual extern Melmedex.Common.Interop.FEControllerObjects.IFEMaterial get_ItemById([System.Runtime.InteropServices.InAttribute()] int lId);
        
        /// <summary>
        /// Adds one material and returns nothing. A managed IFEMaterial implementation crosses as a
        /// COM-callable wrapper.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        public virtual extern void Add([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.FEControllerObjects.IFEMaterial pIFEMaterial);
        
        /// <summary>
        /// Empties the set in one call; read Count again before indexing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        public virtual extern void Clear();
        
        /// <summary>
        /// Takes the id first and then a string converted to a BSTR. Both are In, so neither is
        /// changed for the caller, and a null string goes across as a null BSTR.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        public virtual extern Melmedex.Common.Interop.FEControllerObjects.IFEMaterial GetMaterialObj([System.Runtime.InteropServices.InAttribute()] int lId, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsExtMdlMatName);
    }
}
