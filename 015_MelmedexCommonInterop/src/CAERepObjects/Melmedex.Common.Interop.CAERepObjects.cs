/*
 * Declares managed views of native COM interfaces so that .NET code can call objects implemented
 * in native code through runtime callable wrappers. Each interface is marked ComImport with a
 * fixed IID. Each member takes a slot in the native vtable in the order it is declared, and a
 * property's getter comes before its setter. Strings cross the boundary as BSTRs and object
 * results as interface pointers. No method preserves its signature, so a failing HRESULT from the
 * native side is raised as a .NET exception rather than returned. Some interfaces are
 * IUnknown-only and others dual, which decides whether their DispIds can be used for late binding.
 */
namespace Melmedex.Common.Interop.CAERepObjects {
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;


    /// <summary>
    /// ComImport means no managed code implements this interface; the Guid must equal the native
    /// IID, or the QueryInterface made during a cast fails and the cast throws
    /// InvalidCastException. Because the interface is IUnknown-only, calls go straight through
    /// vtable slots in declaration order, so reordering, inserting or removing members here shifts
    /// every later slot and calls the wrong native function.
    /// </summary>
    [ComImport]
    [Guid("4c28fbb1-6b54-4742-a3c6-7b2a5ddf7e67")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICAERSLoad {

        /// <summary>
        /// The getter and the setter take two consecutive vtable slots. The string is passed as a
        /// BSTR in both directions.
        /// </summary>
        [DispId(1)]
        string Orientation {
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// The native value is a 32-bit signed integer, matching C# int, so this property needs no
        /// MarshalAs attribute.
        /// </summary>
        [DispId(2)]
        int BoundaryConditionId {
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }

        /// <summary>
        /// Returns the native object as an interface pointer wrapped in a runtime callable wrapper,
        /// which is typed as ICAEBCScalar. Its slot follows the four accessor slots declared above
        /// it.
        /// </summary>
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICAEBCScalar getScalar();
    }

    /// <summary>
    /// IUnknown-only like ICAERSLoad, so the DispId values play no part in calls, and the jump from
    /// DispId 1 to 3 leaves no gap in the vtable.
    /// </summary>
    [ComImport]
    [Guid("eb76fdaa-0c9c-47fc-a5fa-83d05c5f07bb")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICAERadiation {

        [DispId(1)]
        string Scoping {
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Takes the next two vtable slots after Scoping's accessors, whatever its DispId says.
        /// </summary>
        [DispId(3)]
        string Correlation {
            [DispId(3)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(3)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// bool in a COM interop signature is marshaled by default as a two-byte VARIANT_BOOL, read
        /// from the native method's retval parameter.
        /// </summary>
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool isTemperatureDependent();
    }

    /// <summary>
    /// The native interface exposes dimensions as parameterized properties that take a units
    /// string. C# cannot declare such properties, so each accessor is written out as a method named
    /// get_ or set_.
    /// </summary>
    [ComImport]
    [Guid("5a0d4784-68d8-4882-b8f2-15cbcb64b1fa")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICAERectangleBeamSection {

        /// <summary>
        /// The setter is declared before its getter, and the vtable keeps that order: set_Height,
        /// get_Height, set_Width, get_Width. Swapping any pair would call the wrong native entry.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void set_Height(
            [In(), MarshalAs(UnmanagedType.BStr)] string sUnits,
            [In()] double dHeight);

        /// <summary>
        /// The same units string is passed as for set_Height; the double comes back through the
        /// native retval.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        double get_Height([In(), MarshalAs(UnmanagedType.BStr)] string sUnits);

        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void set_Width(
            [In(), MarshalAs(UnmanagedType.BStr)] string sUnits,
            [In()] double dWidth);

        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        double get_Width([In(), MarshalAs(UnmanagedType.BStr)] string sUnits);
    }

    /// <summary>
    /// Dual interface: vtable calls begin after the IUnknown and IDispatch slots, and late-bound
    /// callers can reach each member by its DispId through IDispatch. Every property here is
    /// read-only, so each one takes a single slot.
    /// </summary>
    [ComImport]
    [Guid("4f7413aa-e503-46c0-80b0-cca683b7ddc4")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ICAEReference {

        /// <summary>
        /// Read-only; the native object supplies the value, and no setter exists to change it from
        /// managed code.
        /// </summary>
        [DispId(1)]
        int Id {
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(2)]
        int Value {
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Returns an integer collection typed by an interface from the sibling AnsCoreObjects
        /// interop namespace, wrapped as an interface pointer.
        /// </summary>
        [DispId(3)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl BodyIds {
            [DispId(3)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(4)]
        int PartId {
            [DispId(4)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(5)]
        int Type {
            [DispId(5)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(6)]
        int Item {
            [DispId(6)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
    }

    /// <summary>
    /// IUnknown-only, with ten read/write properties that all carry an ICAEVector. That gives
    /// twenty slots, laid out as getter then setter for each property in declaration order.
    /// </summary>
    [ComImport]
    [Guid("f0e3d969-d075-42aa-a5f8-4cdc4f0e8a00")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICAEReferenceDataRep {

        /// <summary>
        /// The setter marshals the managed object back to its native interface pointer and passes
        /// it as an in-only argument.
        /// </summary>
        [DispId(1)]
        ICAEVector ScopeId {
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }

        [DispId(2)]
        ICAEVector RefId {
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }

        [DispId(3)]
        ICAEVector Type {
            [DispId(3)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [DispId(3)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }

        [DispId(4)]
        ICAEVector BodyId {
            [DispId(4)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [DispId(4)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }

        [DispId(5)]
        ICAEVector PartId {
            [DispId(5)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [DispId(5)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }

        [DispId(6)]
        ICAEVector ReferenceValue {
            [DispId(6)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [DispId(6)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }

        [DispId(7)]
        ICAEVector ReferenceType {
            [DispId(7)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [DispId(7)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }

        [DispId(8)]
        ICAEVector UniqueBodyId {
            [DispId(8)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [DispId(8)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }

        [DispId(9)]
        ICAEVector UniquePartId {
            [DispId(9)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [DispId(9)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }

        [DispId(10)]
        ICAEVector ReferenceItem {
            [DispId(10)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [DispId(10)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }
    }

    /// <summary>
    /// Dual interface, so these four methods can also be reached late-bound by DispIds 1 to 4.
    /// </summary>
    [ComImport]
    [Guid("20488116-a0c0-4850-8af9-0a05821ed287")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ICAEReferenceManager {

        /// <summary>
        /// Takes a path string as a BSTR. The method returns nothing, so any failure the native
        /// side reports arrives only as an exception.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Load([In(), MarshalAs(UnmanagedType.BStr)] string bsCAERepPath);

        /// <summary>
        /// Takes a scope identifier string and returns the matching ICAEScoping object as an
        /// interface pointer.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICAEScoping Scope([In(), MarshalAs(UnmanagedType.BStr)] string bsScopeId);

        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Clear();

        /// <summary>
        /// The argument is marshaled as an interface pointer typed ICAEObject, passed in only.
        /// </summary>
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Consume([In(), MarshalAs(UnmanagedType.Interface)] ICAEObject pDisp);
    }

    /// <summary>
    /// IUnknown-only. Scoping has DispId 5 but is declared before getConstraints with DispId 4, so
    /// in the vtable Scoping's two accessors come before getConstraints. The slot order follows the
    /// declaration order, not the DispIds.
    /// </summary>
    [ComImport]
    [Guid("cc4f49a0-7812-4241-a85e-2cc5b8070690")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICAERemoteDisplacement {

        /// <summary>
        /// uint maps to an unsigned 32-bit native integer, so values above int.MaxValue pass
        /// through without sign change.
        /// </summary>
        [DispId(1)]
        uint RefCoordSysId {
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }

        [DispId(2)]
        string Behavior {
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// This pair of parameterized accessors follows the same set-then-get pattern as the beam
        /// section dimensions. Each call takes a units string alongside the double value.
        /// </summary>
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void set_Pinball(
            [In(), MarshalAs(UnmanagedType.BStr)] string bsUnits,
            [In()] double dPinball);

        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        double get_Pinball([In(), MarshalAs(UnmanagedType.BStr)] string bsUnits);

        /// <summary>
        /// Placed after the Pinball pair and before getConstraints, so its accessors take slots 7
        /// and 8 of this interface's own methods.
        /// </summary>
        [DispId(5)]
        string Scoping {
            [DispId(5)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(5)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Last slot of the interface; it returns the native constraints object wrapped as
        /// ICAEBCConstraints.
        /// </summary>
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICAEBCConstraints getConstraints();
    }

    /// <summary>
    /// Its first eight vtable slots have the same layout as ICAERemoteDisplacement, except that
    /// slot nine returns ICAEBCVector. Four more properties and one parameterized accessor pair
    /// follow, so anything added goes after get_RpmSelection to keep the existing slots fixed.
    /// </summary>
    [ComImport]
    [Guid("714360e1-f860-43cf-a0f7-cd90f2c945e2")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICAERemoteForce {

        [DispId(1)]
        uint RefCoordSysId {
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }

        [DispId(2)]
        string Behavior {
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// The value parameter name differs from get_Pinball's usage, but only the position and
        /// type of each parameter affect marshaling.
        /// </summary>
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void set_Pinball(
            [In(), MarshalAs(UnmanagedType.BStr)] string sUnits,
            [In()] double dPinbal);

        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        double get_Pinball([In(), MarshalAs(UnmanagedType.BStr)] string sUnits);

        [DispId(5)]
        string Scoping {
            [DispId(5)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(5)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICAEBCVector getVector();

        /// <summary>
        /// Marshaled as VARIANT_BOOL in both directions; the setter takes it as an in-only
        /// argument.
        /// </summary>
        [DispId(6)]
        bool FollowerLoad {
            [DispId(6)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(6)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }

        /// <summary>
        /// BSTR string property in the slots right after FollowerLoad's accessors.
        /// </summary>
        [DispId(7)]
        string LoadingApplicationType {
            [DispId(7)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(7)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(8)]
        bool RpmVarying {
            [DispId(8)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(8)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }

        /// <summary>
        /// Final accessor pair. Like set_Pinball, it pairs a units string with a double, and the
        /// getter must be called with a units string as well.
        /// </summary>
        [DispId(9)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void set_RpmSelection(
            [In(), MarshalAs(UnmanagedType.BStr)] string sUnits,
            [In()] double dRpmSelection);

        [DispId(9)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        double get_RpmSelection([In(), MarshalAs(UnmanagedType.BStr)] string sUnits);
    }
}
