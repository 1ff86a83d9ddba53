/*
 * Declares four COM interfaces through which managed code calls objects implemented outside the
 * runtime. Each is marked ComImport with a fixed GUID, so the runtime wraps the server object in a
 * runtime callable wrapper and sends every call to it, since no member has a managed body. All
 * four are dual: managed callers bind by vtable slot in declaration order, while late-bound
 * callers go through IDispatch by DispId. Strings cross as BSTR, and object-typed members cross as
 * IDispatch pointers that callers cast to a concrete interface. Enum, collection and progress
 * types come from sibling interop namespaces.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    // Interface: IDSExtraMeshAuto
    [System.Runtime.InteropServices.ComImport,
    System.Runtime.InteropServices.Guid("703188E7-15F7-4B4D-86D3-9379D5F3957D"),
    System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IDSExtraMeshAuto
    {
        /// <summary>
        /// Name is a read-write property with DispId 1, and the same id is repeated on each
        /// accessor so IDispatch maps both get and put to one member. The getter's BSTR is
        /// converted to a managed string by the marshaler. The setter sends the managed string as a
        /// new BSTR marked In, so nothing the server does to it is copied back.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        string Name
        {
            // InternalCall together with ComImport means this accessor has no IL body; the runtime
            // forwards the call to the matching slot on the COM object.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall),
            System.Runtime.InteropServices.DispId(1)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            // The setter comes after the getter in declaration order, and that order fixes their
            // vtable slots; swapping the two accessors would make managed calls land on the wrong
            // server entry.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall),
            System.Runtime.InteropServices.DispId(1)]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [param: System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// Read-only: with no setter, assigning ID from C# is a compile error. The value is
        /// whatever the server reports.
        /// </summary>
        [System.Runtime.InteropServices.DispId(2)]
        int ID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall),
            System.Runtime.InteropServices.DispId(2)]
            get;
        }

        /// <summary>
        /// Read-only int. Nothing in this declaration limits its range, so callers comparing it
        /// against known values take those values from elsewhere.
        /// </summary>
        [System.Runtime.InteropServices.DispId(3)]
        int Class
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall),
           System.Runtime.InteropServices.DispId(3)]
            get;
        }

        /// <summary>
        /// The getter hands back a bare IDispatch as object. Callers cast it to the interface they
        /// expect, which performs a QueryInterface and throws InvalidCastException if the server
        /// object does not support that interface.
        /// </summary>
        [System.Runtime.InteropServices.DispId(4)]
        object Parent
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall),
           System.Runtime.InteropServices.DispId(4)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// Children follows the same pattern as Parent: an IDispatch wrapper that is only useful
        /// after a cast to a concrete interface.
        /// </summary>
        [System.Runtime.InteropServices.DispId(5)]
        object Children
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall),
            System.Runtime.InteropServices.DispId(5)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// DispId 6 is not used in this interface, while IDSFatigueCombinationAuto uses 6 for
        /// Parameters. The enum crosses as its underlying integer, so its members have to match the
        /// server's numbering exactly.
        /// </summary>
        [System.Runtime.InteropServices.DispId(7)]
        Melmedex.Common.Interop.DSObjectTypes.eObjectState State
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall),
           System.Runtime.InteropServices.DispId(7)]
            get;
        }

        /// <summary>
        /// get_Tag and set_Tag share DispId 10006, forming one indexed property in the IDispatch
        /// view. C# cannot declare a named indexed property, so the pair appears as two methods,
        /// and keeping them in this order preserves their vtable slots. The index is uint, so a
        /// signed loop counter needs an explicit cast.
        /// </summary>
        [System.Runtime.InteropServices.DispId(10006), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string get_Tag([System.Runtime.InteropServices.In] uint index);

        /// <summary>
        /// The index comes first and the new value last, following the COM property-put convention
        /// in which the assigned value is always the final argument.
        /// </summary>
        [System.Runtime.InteropServices.DispId(10006), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void set_Tag([System.Runtime.InteropServices.In] uint index, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr), System.Runtime.InteropServices.In] string newVal);

        /// <summary>
        /// The tag members use DispIds 10002 to 10006, the same numbers and the same assignment as
        /// in IDSFatigueCombinationAuto. Late-bound code that invokes tag members by id therefore
        /// behaves the same on either interface.
        /// </summary>
        [System.Runtime.InteropServices.DispId(10003), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void AddTag([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr), System.Runtime.InteropServices.In] string newVal);

        /// <summary>
        /// The tag is identified by its text rather than by index, so removing one tag can shift
        /// the positions that get_Tag and set_Tag see for the others.
        /// </summary>
        [System.Runtime.InteropServices.DispId(10004), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RemoveTag([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr), System.Runtime.InteropServices.In] string tagToRemove);

        /// <summary>
        /// Declared as a get_ method rather than a property because it takes an argument. The bool
        /// return crosses as VARIANT_BOOL, the default for bool in COM interface signatures.
        /// </summary>
        [System.Runtime.InteropServices.DispId(10005), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool get_IsTagInUse([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr), System.Runtime.InteropServices.In] string tagToCheck);

        /// <summary>
        /// TagCount is unsigned, as is the Tag index. With a count of 0, an expression such as
        /// TagCount - 1 wraps to 4294967295 instead of going negative, so a loop written as i &lt;=
        /// TagCount - 1 would run far past the end.
        /// </summary>
        [System.Runtime.InteropServices.DispId(10002)]
        uint TagCount
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(10002)]
            get;
        }

        /// <summary>
        /// The getter returns an IDispatch wrapper that callers cast before use, like Parent and
        /// Children.
        /// </summary>
        [System.Runtime.InteropServices.DispId(11)]
        object Images
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall),
            System.Runtime.InteropServices.DispId(11)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// Takes no arguments and returns the result only as IDispatch, so the caller's sole handle
        /// on what it gets back is this cast-before-use object.
        /// </summary>
        [System.Runtime.InteropServices.DispId(12), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object AddImage();

        /// <summary>
        /// Comments and AddComment follow the same getter-plus-adder pattern as Images and
        /// AddImage, with DispIds 13 and 14.
        /// </summary>
        [System.Runtime.InteropServices.DispId(13)]
        object Comments
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall),
           System.Runtime.InteropServices.DispId(13)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// Any failure HRESULT from the server becomes a managed exception. No member here sets
        /// PreserveSig, so the runtime translates HRESULTs for every call on these interfaces.
        /// </summary>
        [System.Runtime.InteropServices.DispId(14), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object AddComment();

        /// <summary>
        /// Figures and AddFigure repeat the same getter-plus-adder pattern at DispIds 15 and 16.
        /// </summary>
        [System.Runtime.InteropServices.DispId(15)]
        object Figures
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall),
           System.Runtime.InteropServices.DispId(15)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

        [System.Runtime.InteropServices.DispId(16), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object AddFigure();

        /// <summary>
        /// Read-write bool. In both directions it crosses as VARIANT_BOOL, where true is -1 on the
        /// COM side and the marshaler maps it to and from the managed value.
        /// </summary>
        [System.Runtime.InteropServices.DispId(17)]
        bool Suppressed
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall),
            System.Runtime.InteropServices.DispId(17)]
            get;
            // The setter parameter is marked In only; a bool passed by value never comes back to
            // the caller.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall),
           System.Runtime.InteropServices.DispId(17)]
            [param: System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// Read-write BSTR property with the same marshaling as Name. The getter's string is a
        /// fresh managed copy, so later server-side changes are not reflected in a string already
        /// read.
        /// </summary>
        [System.Runtime.InteropServices.DispId(18)]
        string SourceFile
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall),
           System.Runtime.InteropServices.DispId(18)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall),
            System.Runtime.InteropServices.DispId(18)]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [param: System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// Read-only and unsigned. Values at or above 2147483648 do not fit in an int, so
        /// converting with an unchecked cast would produce a negative number.
        /// </summary>
        [System.Runtime.InteropServices.DispId(19)]
        uint ConfigurationId
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall),
           System.Runtime.InteropServices.DispId(19)]
            get;
        }

        /// <summary>
        /// Clean and Generate take no arguments and return nothing. The only signal of failure is
        /// the exception raised from a failing HRESULT.
        /// </summary>
        [System.Runtime.InteropServices.DispId(20), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Clean();

        /// <summary>
        /// GenerateWithProgress at DispId 33 is a separate entry point that takes a progress
        /// object; this overload-free form has no way to receive progress.
        /// </summary>
        [System.Runtime.InteropServices.DispId(21), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Generate();

        /// <summary>
        /// Read-write enum property. The setter sends the enum's integer value, so casting an
        /// arbitrary int to this enum type still compiles and reaches the server unchanged.
        /// </summary>
        [System.Runtime.InteropServices.DispId(22)]
        Melmedex.Common.Interop.DSObjectTypes.DSExtraMeshType ExtraMeshType
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall),
           System.Runtime.InteropServices.DispId(22)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall),
            System.Runtime.InteropServices.DispId(22)]
            [param: System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// Same enum pattern as ExtraMeshType: the value is marshaled as its underlying integer in
        /// both directions.
        /// </summary>
        [System.Runtime.InteropServices.DispId(23)]
        Melmedex.Common.Interop.DSObjectTypes.DSGeometryDefineByType GeometryDefineBy
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall),
           System.Runtime.InteropServices.DispId(23)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall),
            System.Runtime.InteropServices.DispId(23)]
            [param: System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// Write-only: C# code can assign GeometrySelection but cannot read it, so any code that
        /// needs the current selection has to keep its own reference. The argument is marshaled as
        /// an IDispatch pointer.
        /// </summary>
        [System.Runtime.InteropServices.DispId(24)]
        object GeometrySelection
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall),
            System.Runtime.InteropServices.DispId(24)]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [param: System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// Read-write int with no range stated in the declaration. The server decides what values
        /// it accepts and reports a rejection as a failing HRESULT, which surfaces as an exception.
        /// </summary>
        [System.Runtime.InteropServices.DispId(25)]
        int ComponentSelection
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall),
           System.Runtime.InteropServices.DispId(25)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall),
            System.Runtime.InteropServices.DispId(25)]
            [param: System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// CyclicNumSectors and CyclicStartingSector are independent read-write ints here. Nothing
        /// in the interface ties one to the other, so callers setting both do so as two separate
        /// calls.
        /// </summary>
        [System.Runtime.InteropServices.DispId(26)]
        int CyclicNumSectors
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall),
            System.Runtime.InteropServices.DispId(26)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall),
            System.Runtime.InteropServices.DispId(26)]
            [param: System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// Read-write int. Its declaration directly after CyclicNumSectors fixes the vtable slots
        /// of both getters and setters.
        /// </summary>
        [System.Runtime.InteropServices.DispId(27)]
        int CyclicStartingSector
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall),
            System.Runtime.InteropServices.DispId(27)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall),
            System.Runtime.InteropServices.DispId(27)]
            [param: System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// Nodes and Elements are read-only signed ints, unlike TagCount, which is unsigned.
        /// </summary>
        [System.Runtime.InteropServices.DispId(28)]
        int Nodes
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall),
            System.Runtime.InteropServices.DispId(28)]
            get;
        }

        /// <summary>
        /// Read-only; there is no setter to change this value from managed code.
        /// </summary>
        [System.Runtime.InteropServices.DispId(29)]
        int Elements
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall),
           System.Runtime.InteropServices.DispId(29)]
            get;
        }

        /// <summary>
        /// Takes an object marshaled as IDispatch and returns another IDispatch. A managed argument
        /// must be exposable to COM as IDispatch for the call to marshal.
        /// </summary>
        [System.Runtime.InteropServices.DispId(30)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object AddComponent([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch), System.Runtime.InteropServices.In] object piSelectMgr);

        /// <summary>
        /// Takes no arguments. Any failure raised by the server arrives as an exception through
        /// HRESULT translation.
        /// </summary>
        [System.Runtime.InteropServices.DispId(31), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ImportSolverComponentsFromResultFile();

        /// <summary>
        /// UnmanagedType.Interface passes the pointer for the parameter's own interface rather than
        /// IDispatch, so the argument must implement IAnsIntColl.
        /// </summary>
        [System.Runtime.InteropServices.DispId(32), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ImportSolverComponentsFromResultFileByIndices([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In] Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl piIndicesColl);

        /// <summary>
        /// The progress object is marshaled through its own interface, as the indices collection is
        /// in the method above, and the server calls back into it during the call.
        /// </summary>
        [System.Runtime.InteropServices.DispId(33), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GenerateWithProgress([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In] Melmedex.Common.Interop.AnsCoreObjects.IAnsProgress pProgress);

        /// <summary>
        /// Read-only bool, crossing as VARIANT_BOOL like Suppressed.
        /// </summary>
        [System.Runtime.InteropServices.DispId(34)]
        bool HasValidGeoSelection
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall),
           System.Runtime.InteropServices.DispId(34)]
            get;
        }

        /// <summary>
        /// Read-only and unsigned, like ConfigurationId. It is the last slot in this interface, so
        /// members added after it get new slots without shifting existing ones.
        /// </summary>
        [System.Runtime.InteropServices.DispId(35)]
        uint FEBodyGroupId
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall),
           System.Runtime.InteropServices.DispId(35)]
            get;
        }
    }

    // Interface: IDSFace
    [System.Runtime.InteropServices.ComImport,
    System.Runtime.InteropServices.Guid("d18a3a84-9058-4573-a621-1c8736e83282"),
    System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IDSFace
    {
        /// <summary>
        /// A method with an int index rather than a property, declared first, so it holds this
        /// interface's first slot. The index has no In attribute, but a by-value int only travels
        /// into the call anyway.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int get_Node(int index);

        /// <summary>
        /// Despite the name, FaceID is a BSTR string and read-only. It does not follow the int ID
        /// used by the other interfaces in this namespace.
        /// </summary>
        [System.Runtime.InteropServices.DispId(2)]
        string FaceID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(2)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Read-only int. get_Node takes a signed int index, so the two share a type without casts.
        /// </summary>
        [System.Runtime.InteropServices.DispId(3)]
        int NodeCount
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall),
           System.Runtime.InteropServices.DispId(3)]
            get;
        }
    }

    // Interface: IDSFarFieldTableData
    [System.Runtime.InteropServices.ComImport,
    System.Runtime.InteropServices.Guid("1008ba67-beba-4a09-a86e-a133eccd0d9e"),
    System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IDSFarFieldTableData
    {
        /// <summary>
        /// No member of this interface carries a DispId, so managed calls depend only on slot
        /// order. Late-bound callers rely on the ids the server's type information assigns.
        /// </summary>
        bool ResultFarFieldIsPhiFixed
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Read-only int. Paired with get_FarFieldFixedAngleVals below, which takes a single int
        /// index.
        /// </summary>
        int ResultFarFieldNumFixedAngles
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Takes one index and returns a double. Whether that index is zero- or one-based is not
        /// expressed in the declaration.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        double get_FarFieldFixedAngleVals([System.Runtime.InteropServices.In] int iVal);

        /// <summary>
        /// Read-only int, declared between the fixed-angle getter and the series getters, a
        /// position that is part of the vtable layout.
        /// </summary>
        int ResultFarFieldNumVals
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Takes a series index first and a value index second. Both are int, so swapping the
        /// arguments still compiles and fails only at run time.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        double get_ResultFarFieldXVals([System.Runtime.InteropServices.In] int iSeries, [System.Runtime.InteropServices.In] int iVal);

        /// <summary>
        /// Same two-index shape as get_ResultFarFieldXVals. Reading an X and a Y for the same point
        /// means passing the same pair to both.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        double get_ResultFarFieldYVals([System.Runtime.InteropServices.In] int iSeries, [System.Runtime.InteropServices.In] int iVal);
    }

    // Interface: IDSFatigueCombinationAuto
    [System.Runtime.InteropServices.ComImport,
    System.Runtime.InteropServices.Guid("eefc92e3-2df6-4890-9753-4e6bd11ce748"),
    System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IDSFatigueCombinationAuto
    {
        /// <summary>
        /// This interface repeats the Name, ID, Class, Parent, Children and State members of
        /// IDSExtraMeshAuto with the same DispIds 1 to 5 and 7. It is still a separate COM
        /// interface with its own GUID and vtable.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        string Name
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(1)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall),
                System.Runtime.InteropServices.DispId(1)]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [param: System.Runtime.InteropServices.In]
            set;
        }

        [System.Runtime.InteropServices.DispId(2)]
        int ID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall),
                System.Runtime.InteropServices.DispId(2)]
            get;
        }

        [System.Runtime.InteropServices.DispId(3)]
        int Class
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall),
                System.Runtime.InteropServices.DispId(3)]
            get;
        }

        [System.Runtime.InteropServices.DispId(4)]
        object Parent
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall),
                System.Runtime.InteropServices.DispId(4)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

        [System.Runtime.InteropServices.DispId(5)]
        object Children
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall),
                System.Runtime.InteropServices.DispId(5)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// Parameters takes DispId 6, the id left unused in IDSExtraMeshAuto, and returns an
        /// IDispatch wrapper to cast before use.
        /// </summary>
        [System.Runtime.InteropServices.DispId(6)]
        object Parameters
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall),
                System.Runtime.InteropServices.DispId(6)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

        [System.Runtime.InteropServices.DispId(7)]
        Melmedex.Common.Interop.DSObjectTypes.eObjectState State
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall),
                System.Runtime.InteropServices.DispId(7)]
            get;
        }

        /// <summary>
        /// Comments is DispId 10 here, whereas IDSExtraMeshAuto uses 13. Late-bound code written
        /// for one interface's ids does not carry over for these members.
        /// </summary>
        [System.Runtime.InteropServices.DispId(10)]
        object Comments
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall),
                System.Runtime.InteropServices.DispId(10)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// AddComment is DispId 20 here versus 14 in IDSExtraMeshAuto. It returns the result as
        /// IDispatch.
        /// </summary>
        [System.Runtime.InteropServices.DispId(20), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object AddComment();

        /// <summary>
        /// Images and AddImage use DispIds 24 and 25 and are declared after AddComment, so slot
        /// order and DispId order disagree in this interface.
        /// </summary>
        [System.Runtime.InteropServices.DispId(24)]
        object Images
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall),
                System.Runtime.InteropServices.DispId(24)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

        [System.Runtime.InteropServices.DispId(25), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object AddImage();

        /// <summary>
        /// DispIds drop from 25 back to 11 here. Vtable slots follow declaration order, not DispId
        /// order, so reordering members to sort by DispId would break managed binding.
        /// </summary>
        [System.Runtime.InteropServices.DispId(11)]
        int NumTools
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall),
                System.Runtime.InteropServices.DispId(11)]
            get;
        }

        /// <summary>
        /// get_ToolInUse and set_ToolInUse share DispId 12 and form one indexed bool property in
        /// the IDispatch view, split into two methods for C#. Here the index is a signed int, not
        /// uint as for tags.
        /// </summary>
        [System.Runtime.InteropServices.DispId(12)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool get_ToolInUse([System.Runtime.InteropServices.In] int index);

        [System.Runtime.InteropServices.DispId(12)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void set_ToolInUse([System.Runtime.InteropServices.In] int index, [System.Runtime.InteropServices.In] bool newVal);

        /// <summary>
        /// EnvironmentId is another indexed read-write int pair, at DispId 13, using the same int
        /// index convention as ToolInUse.
        /// </summary>
        [System.Runtime.InteropServices.DispId(13)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int get_EnvironmentId([System.Runtime.InteropServices.In] int index);

        [System.Runtime.InteropServices.DispId(13)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void set_EnvironmentId([System.Runtime.InteropServices.In] int index, [System.Runtime.InteropServices.In] int newVal);

        /// <summary>
        /// ScaleFactor, at DispId 15, is declared before ToolId, at DispId 14. This declaration
        /// order, not the ids, sets their slots.
        /// </summary>
        [System.Runtime.InteropServices.DispId(15)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        double get_ScaleFactor([System.Runtime.InteropServices.In] int index);

        [System.Runtime.InteropServices.DispId(15)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void set_ScaleFactor([System.Runtime.InteropServices.In] int index, [System.Runtime.InteropServices.In] double newVal);

        /// <summary>
        /// ToolId is an indexed read-write int pair at DispId 14. Its setter comes last among the
        /// indexed pairs.
        /// </summary>
        [System.Runtime.InteropServices.DispId(14)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int get_ToolId([System.Runtime.InteropServices.In] int index);

        [System.Runtime.InteropServices.DispId(14)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void set_ToolId([System.Runtime.InteropServices.In] int index, [System.Runtime.InteropServices.In] int newVal);

        /// <summary>
        /// Takes no arguments and returns nothing, so the caller learns the new position only by
        /// reading NumTools again.
        /// </summary>
        [System.Runtime.InteropServices.DispId(21)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void AddLoadCase();

        /// <summary>
        /// Takes an IDispatch-marshaled object and an unsigned result type code, and returns an
        /// IDispatch. Passing an int for resType needs an explicit cast.
        /// </summary>
        [System.Runtime.InteropServices.DispId(22)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object AddResult([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object piSelectMgr, [System.Runtime.InteropServices.In] uint resType);

        /// <summary>
        /// Takes a signed int index. Deleting an entry can shift the indices used by the indexed
        /// getters and setters above.
        /// </summary>
        [System.Runtime.InteropServices.DispId(23)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void DeleteLoadCase([System.Runtime.InteropServices.In] int index);

        /// <summary>
        /// The progress object is marshaled as its own interface. Any failure during the
        /// calculation comes back as an exception after the call returns.
        /// </summary>
        [System.Runtime.InteropServices.DispId(26)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void CalculateFatigueCombinationResults([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsProgress piProgress);

        /// <summary>
        /// From here on the tag members mirror those of IDSExtraMeshAuto, with identical DispIds
        /// and uint indices.
        /// </summary>
        [System.Runtime.InteropServices.DispId(10006)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string get_Tag([System.Runtime.InteropServices.In] uint index);

        [System.Runtime.InteropServices.DispId(10006)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void set_Tag([System.Runtime.InteropServices.In] uint index, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);

        [System.Runtime.InteropServices.DispId(10003)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void AddTag([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);

        [System.Runtime.InteropServices.DispId(10004)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RemoveTag([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string tagToRemove);

        [System.Runtime.InteropServices.DispId(10005)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool get_IsTagInUse([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string tagToCheck);

        /// <summary>
        /// Unsigned like the other TagCount, so the same wrap to 4294967295 applies when
        /// subtracting 1 from a count of 0.
        /// </summary>
        [System.Runtime.InteropServices.DispId(10002)]
        uint TagCount
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(10002)]
            get;
        }
    }
}
