/*
 * Gives .NET code a typed view of a native COM dual interface, so managed callers can read and set
 * the native object's properties and call its operations. Every member is an InternalCall stub
 * with no managed body. The runtime's COM interop layer forwards each call through the native
 * vtable slot that matches the member's position, converting arguments and results as each
 * MarshalAs attribute directs. Many members return further native objects as IDispatch wrappers,
 * and several take a selection-manager object that the caller must already hold. The interface
 * keeps no managed state of its own; all state lives in the native object behind the wrapper.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    /// <summary>
    /// ComImport means the interface is defined natively and is never implemented in managed code;
    /// callers obtain it by casting a runtime callable wrapper. The Guid is the interface IID and
    /// must match the native definition exactly, or the QueryInterface behind the cast fails and
    /// the cast throws InvalidCastException. InterfaceIsDual makes managed calls go through the
    /// vtable rather than IDispatch. The declaration order of the members below must therefore
    /// match the native slot order: moving, inserting or deleting a member shifts every later slot,
    /// and calls would reach the wrong native method.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport]
    [global::System.Runtime.InteropServices.Guid("0a22ff4d-bd0e-422e-8889-947a2b3e4fc2")]
    [global::System.Runtime.InteropServices.InterfaceType(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IDSPrototypeGroupAuto
    {
        /// <summary>
        /// DispId values are the IDispatch member numbers that late-bound callers use; they play no
        /// part in vtable position, which is why they can appear out of numeric order below. The
        /// getter turns the returned BSTR into a managed string, and a null BSTR arrives as null.
        /// The setter's value has no MarshalAs of its own, but strings in COM interface methods
        /// marshal as BSTR by default, so both directions use the same representation.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1)]
        string Name
        {
            // InternalCall tells the runtime to supply the stub that marshals and dispatches to
            // the native object. No member sets PreserveSig, so a failure HRESULT from the native
            // side is raised as an exception (a COMException or a mapped exception type) rather
            // than returned.
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// Only a getter is declared, so managed code cannot change this value through this
        /// interface. The result crosses as a signed 32-bit I4.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(2)]
        int ID
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I4)]
            get;
        }

        /// <summary>
        /// Returned as a plain 32-bit integer rather than one of the enum types this interface uses
        /// elsewhere, so callers get the raw number with no named values attached.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(3)]
        int Class
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I4)]
            get;
        }

        /// <summary>
        /// An IDispatch result becomes a runtime callable wrapper typed as object. If the native
        /// side returns a null pointer, the caller receives null, so check before use.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(4)]
        object Parent
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// The declaration does not fix the concrete native type of the returned object. Callers
        /// reach its members by late binding (for example through dynamic) or by casting to another
        /// ComImport interface, and a cast whose IID the object does not support throws
        /// InvalidCastException.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(5)]
        object Children
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// Read-write string; both accessors use BSTR, so an empty managed string and a null one
        /// cross as different values.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(10)]
        string CADFile
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// Read-only BSTR; no setter is declared alongside CADFile's.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(11)]
        string CADType
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Enum-typed members have no MarshalAs and so cross as the enum's underlying integer in
        /// both directions. C# does not range-check enums, so a native value with no named member
        /// still arrives unchanged, and casting any integer to the enum sends it as is.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(12)]
        global::Melmedex.Common.Interop.WBUnitTypes.WBUnitSystemType CADUnits
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// Read-write enum; it marshals the same way as CADUnits above.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(13)]
        global::Melmedex.Common.Interop.DSObjectTypes.DSElementControl ElementControl
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// Returns an IDispatch wrapper. RefreshAssembly, TransformAssembly and
        /// RefreshAssemblyFromParam each take their own IDispatch argument rather than reading this
        /// property.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(14)]
        object Assembly
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// Read-only enum, passed back as its underlying integer.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(15)]
        global::Melmedex.Common.Interop.DSObjectTypes.DSGeometryType GeometryType
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Read-only double marshalled as R8. Passing this member's DispId, 16, to
        /// get_UnitTypeByDispid or get_UnitStringByDispid asks the native side about that number;
        /// the same applies to the other measured values below.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(16)]
        double BoundingBoxLengthX
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.R8)]
            get;
        }

        /// <summary>
        /// Same shape as BoundingBoxLengthX, under DispId 17.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(17)]
        double BoundingBoxLengthY
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.R8)]
            get;
        }

        /// <summary>
        /// Same shape as BoundingBoxLengthX, under DispId 18.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(18)]
        double BoundingBoxLengthZ
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.R8)]
            get;
        }

        /// <summary>
        /// Read-only R8 under DispId 19. It is a separate member from MeshVolume (DispId 52), and
        /// nothing here links the two values.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(19)]
        double Volume
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.R8)]
            get;
        }

        /// <summary>
        /// Read-only R8 under DispId 20.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(20)]
        double Mass
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.R8)]
            get;
        }

        /// <summary>
        /// Read-only R8 under DispId 21. It is distinct from SurfaceArea (DispId 51).
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(21)]
        double SheetSurfaceArea
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.R8)]
            get;
        }

        /// <summary>
        /// Takes no arguments and returns an IDispatch wrapper. A native failure throws rather than
        /// producing null, although a success that returns a null pointer still yields null.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(40)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object AddComment();

        /// <summary>
        /// [In] limits copying to the call direction only. Because the argument is an interface
        /// pointer, though, the native side works on the caller's own object, and any changes it
        /// makes to that object are visible afterwards. Passing null sends a null IDispatch
        /// pointer.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(48)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object AddPointMass([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object piSelectMgr);

        /// <summary>
        /// DispId 91 sits between 48 and 49 here. This is the clearest sign that declaration order,
        /// not DispId order, sets vtable order, so this member must stay exactly where it is.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(91)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object AddThermalPointMass([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object piSelectMgr);

        /// <summary>
        /// The uint has no MarshalAs and crosses as an unsigned 4-byte integer. The method returns
        /// nothing, and errors come back only as exceptions.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(49)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void genAutomaticConductors(uint idEnv);

        /// <summary>
        /// Returns an IDispatch wrapper. AddComment is a separate member at DispId 40, and this
        /// interface does not show how the two relate.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(22)]
        object Comments
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// Read-only IDispatch wrapper under DispId 23; AddFigure is declared separately at DispId
        /// 41.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(23)]
        object Figures
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// One of three separate IDispatch getters with related names: Parameters (6), ParameterSet
        /// (8) and CADParameters (100). Each returns its own wrapper.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(6)]
        object Parameters
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// Read-only IDispatch wrapper under DispId 24.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(24)]
        object Prototypes
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// DispId 101 falls inside the import-settings block (100–156), although the member is
        /// declared among the collection getters; its slot follows this position.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(101)]
        object BodyGroups
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// Read-only enum, passed back as its underlying integer.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(7)]
        global::Melmedex.Common.Interop.DSObjectTypes.eObjectState State
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Takes no arguments and returns an IDispatch wrapper; the error behaviour is the same as
        /// AddComment's.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(41)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object AddFigure();

        /// <summary>
        /// The result is a VARIANT_BOOL: 0 becomes false and any non-zero value becomes true. pDisp
        /// crosses as IDispatch. pOptions is marshalled as Interface, so the runtime queries the
        /// passed object for the IRefreshAssemblyOptions IID and sends that specific pointer; an
        /// object that does not support it fails the call, and null sends a null pointer.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(42)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.VariantBool)]
        bool RefreshAssembly([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pDisp, [global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Melmedex.Common.Interop.DSObjectsAuto.IRefreshAssemblyOptions pOptions);

        /// <summary>
        /// The selection-manager argument is passed in as IDispatch, and the result comes back as
        /// another IDispatch wrapper.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(43)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object GetSelectedPrototypes([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pSelMgr);

        /// <summary>
        /// Struct marshals the object argument as a VARIANT built from its runtime type: a boxed
        /// double becomes VT_R8, an int becomes VT_I4, a string becomes VT_BSTR and null becomes
        /// VT_EMPTY. For example, UpdateParameter(2, 1.5) sends index 2 with a VT_R8 of 1.5.
        /// Passing 1.5f instead would send VT_R4, so the numeric type the caller boxes matters.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(44)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void UpdateParameter([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I4)] int index, [global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object dValue);

        /// <summary>
        /// The returned VARIANT is turned back into a managed object: VT_R8 arrives as a boxed
        /// double and VT_EMPTY as null. Callers must test the type before unboxing, because casting
        /// a boxed int to double throws InvalidCastException.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(45)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
        object GetDefaultParameterValue([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I4)] int index);

        /// <summary>
        /// Read-only signed 32-bit value under DispId 46.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(46)]
        int NumParts
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I4)]
            get;
        }

        /// <summary>
        /// Read-only I4 under DispId 47. The interface itself imposes no relation to NumParts.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(47)]
        int NumActiveParts
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I4)]
            get;
        }

        /// <summary>
        /// Read-only I4 under DispId 25.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(25)]
        int Nodes
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I4)]
            get;
        }

        /// <summary>
        /// Read-only I4 under DispId 26.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(26)]
        int Elements
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I4)]
            get;
        }

        /// <summary>
        /// Read-only IDispatch wrapper under DispId 100, distinct from Parameters and ParameterSet.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(100)]
        object CADParameters
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// Read-only R8 under DispId 51.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(51)]
        double SurfaceArea
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.R8)]
            get;
        }

        /// <summary>
        /// Read-only R8 under DispId 52.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(52)]
        double MeshVolume
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.R8)]
            get;
        }

        /// <summary>
        /// Read-only I4 under DispId 54.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(54)]
        int NumSurfaces
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I4)]
            get;
        }

        /// <summary>
        /// Read-only R8 under DispId 60; the Y and Z counterparts follow at 61 and 62.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(60)]
        double XCentroid
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.R8)]
            get;
        }

        /// <summary>
        /// Read-only R8 under DispId 61.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(61)]
        double YCentroid
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.R8)]
            get;
        }

        /// <summary>
        /// Read-only R8 under DispId 62.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(62)]
        double ZCentroid
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.R8)]
            get;
        }

        /// <summary>
        /// The getter returns a VARIANT_BOOL, where 0 means false and any other value means true.
        /// The setter's bool has no MarshalAs, but bool in COM interface methods defaults to
        /// VARIANT_BOOL, so true is sent as -1 and false as 0.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(102)]
        bool ImportSolids
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.VariantBool)]
            get;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// Read-write VARIANT_BOOL under DispId 103; it marshals like ImportSolids.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(103)]
        bool ImportSheets
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.VariantBool)]
            get;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// Read-write VARIANT_BOOL under DispId 104.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(104)]
        bool ImportWires
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.VariantBool)]
            get;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// The getter declares I4 on a uint, so the same 32 bits are read back unsigned: a native
        /// value of -1 appears here as 4294967295. The setter uses the default 4-byte unsigned
        /// marshalling, so the bits sent and received agree.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(106)]
        uint UseParamProcessing
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I4)]
            get;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// Read-write BSTR under DispId 107. This interface does not define what format the string
        /// takes.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(107)]
        string ParameterKey
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// Read-write VARIANT_BOOL, paired by name with CADAttribPrefixes below.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(108)]
        bool UseCADAttribTrans
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.VariantBool)]
            get;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// Read-write BSTR under DispId 109. The interface does not define how several prefixes are
        /// separated within the one string.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(109)]
        string CADAttribPrefixes
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// Read-write VARIANT_BOOL under DispId 115, paired by name with CADNamedSelPrefixes.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(115)]
        bool UseCADNamedSelTrans
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.VariantBool)]
            get;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// Read-write BSTR under DispId 116.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(116)]
        string CADNamedSelPrefixes
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// Read-write VARIANT_BOOL under DispId 110.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(110)]
        bool MaterialPropTrans
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.VariantBool)]
            get;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// Read-write VARIANT_BOOL under DispId 105.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(105)]
        bool UseCADAssociativity
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.VariantBool)]
            get;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// Read-write VARIANT_BOOL under DispId 123, paired by name with CoordinateSystemKey.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(123)]
        bool ImportCoordinateSystems
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.VariantBool)]
            get;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// Read-write BSTR under DispId 150.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(150)]
        string CoordinateSystemKey
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// Read-write VARIANT_BOOL under DispId 112.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(112)]
        bool ReaderSaveFile
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.VariantBool)]
            get;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// Read-write VARIANT_BOOL under DispId 128.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(128)]
        bool UseInstances
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.VariantBool)]
            get;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// Read-write VARIANT_BOOL under DispId 117.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(117)]
        bool DoSmartUpdate
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.VariantBool)]
            get;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// Read-write VARIANT_BOOL under DispId 151.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(151)]
        bool CleanBodiesOnImport
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.VariantBool)]
            get;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// Typed as a uint rather than a bool even though its neighbours are flags. The getter
        /// reinterprets an I4 in the same way as UseParamProcessing, so callers see the raw
        /// unsigned number.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(152)]
        uint StitchSurfacesOnImport
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I4)]
            get;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// Read-write R8 under DispId 153.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(153)]
        double StitchTolerance
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.R8)]
            get;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// Read-write uint whose getter reinterprets an I4, under DispId 133.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(133)]
        uint ComparePartsOnUpdate
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I4)]
            get;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// Held as a uint rather than a double, unlike StitchTolerance and Tolerance2D, so only
        /// whole numbers can be set.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(134)]
        uint ComparePartsTolerance
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I4)]
            get;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// Read-write VARIANT_BOOL under DispId 118.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(118)]
        bool ProcessFlatAssembly
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.VariantBool)]
            get;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// Read-write BSTR under DispId 113. The string is passed through as given, with no path
        /// checks on the managed side.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(113)]
        string AttachTempDirectory
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// Read-write uint whose getter reinterprets an I4, under DispId 120. No enum is attached,
        /// so callers deal in raw numbers.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(120)]
        uint AnalysisType
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I4)]
            get;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// Read-write uint whose getter reinterprets an I4, under DispId 121.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(121)]
        uint SecondaryImportPref
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I4)]
            get;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// Read-write VARIANT_BOOL under DispId 130.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(130)]
        bool ImportEnclosureAndSymmetry
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.VariantBool)]
            get;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// Read-write uint whose getter reinterprets an I4, under DispId 156.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(156)]
        uint ImportFacetQuality
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I4)]
            get;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// Read-only VARIANT_BOOL under DispId 114. The CADUnits setter does not consult it on the
        /// managed side; any check happens natively.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(114)]
        bool CanChangeCADUnits
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.VariantBool)]
            get;
        }

        /// <summary>
        /// Read-only IDispatch wrapper under DispId 70.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(70)]
        object MeshCollection
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// Read-only IDispatch wrapper under DispId 119.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(119)]
        object PointMasses
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// Returned as an I4 rather than a VARIANT_BOOL, so callers get the raw integer and must
        /// not assume only 0 or 1.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(122)]
        int HasEnclosure
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I4)]
            get;
        }

        /// <summary>
        /// Read-write enum marshalled as its underlying integer, under DispId 27.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(27)]
        global::Melmedex.Common.Interop.DSObjectTypes.DS2DModelBehavior Model2DBehavior
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// Read-write R8 under DispId 28.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(28)]
        double FiberLength
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.R8)]
            get;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// Read-write R8 under DispId 29.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(29)]
        double RotationOfEndPlaneAboutX
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.R8)]
            get;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// Read-write R8 under DispId 30.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(30)]
        double RotationOfEndPlaneAboutY
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.R8)]
            get;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// Read-only IDispatch wrapper under DispId 8.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(8)]
        object ParameterSet
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// Unlike RefreshAssembly, this returns nothing and takes no options object. Success is
        /// known only by the absence of an exception.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(50)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RefreshAssemblyFromParam([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pDisp);

        /// <summary>
        /// Read-only IDispatch wrapper under DispId 124; AddImage follows at 125.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(124)]
        object Images
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// Takes no arguments and returns an IDispatch wrapper.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(125)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object AddImage();

        /// <summary>
        /// The get_ prefix follows the COM convention for a property getter that takes a parameter,
        /// which C# can only express as a method. The argument is a DispId from this interface; for
        /// example, 19 refers to Volume. The result is a plain I4.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(126)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I4)]
        int get_UnitTypeByDispid([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I4)] int dispid);

        /// <summary>
        /// Same argument as get_UnitTypeByDispid; the result comes back as a BSTR, which may be
        /// null.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(127)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string get_UnitStringByDispid([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I4)] int dispid);

        /// <summary>
        /// Read-write enum marshalled as its underlying integer, under DispId 80.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(80)]
        global::Melmedex.Common.Interop.DSObjectTypes.DSPrototypeDisplayStyle DisplayStyle
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// Takes no arguments and returns nothing; errors come back only as exceptions.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(90)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ConfigurationSet();

        /// <summary>
        /// Takes a DispId and returns a BSTR, following the same get_ convention as
        /// get_UnitTypeByDispid.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(129)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string get_ParamNameByDispid([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I4)] int dispid);

        /// <summary>
        /// Read-write R8 under DispId 131.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(131)]
        double ScaleFactor
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.R8)]
            get;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// Read-only I4 that opens the DispId block 135–139 shared with the four doubles below.
        /// Nothing in this declaration ties their values to this one.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(135)]
        int MeshMetric
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I4)]
            get;
        }

        /// <summary>
        /// Read-only R8 under DispId 136.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(136)]
        double MeshMetricMin
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.R8)]
            get;
        }

        /// <summary>
        /// Read-only R8 under DispId 137.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(137)]
        double MeshMetricMax
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.R8)]
            get;
        }

        /// <summary>
        /// Read-only R8 under DispId 138.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(138)]
        double MeshMetricAverage
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.R8)]
            get;
        }

        /// <summary>
        /// Read-only R8 under DispId 139.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(139)]
        double MeshMetricSTDV
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.R8)]
            get;
        }

        /// <summary>
        /// Declares no DispId, so late-bound callers get its number from the native side. Managed
        /// calls still use its vtable slot, which this position fixes.
        /// </summary>
        bool GeometryPreferencesReadOnly
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.VariantBool)]
            get;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// Declares no DispId, and its slot comes from this position. It is separate from the
        /// AssignDefaultMaterialOnUpdate flag.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void AssignDefaultMaterials();

        /// <summary>
        /// Takes no arguments and returns an IDispatch wrapper under DispId 92.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(92)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object AddVirtualBodyGroup();

        /// <summary>
        /// The enum argument is passed by value as its underlying integer, so an unnamed value cast
        /// to DSThicknessType still reaches the native side.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(93)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object AddThickness([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object piSelectMgr, [global::System.Runtime.InteropServices.In] global::Melmedex.Common.Interop.DSObjectTypes.DSThicknessType eThicknessType);

        /// <summary>
        /// Takes the selection manager as IDispatch and returns nothing; errors come back only as
        /// exceptions.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(94)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SelectFacesWithMultipleThicknesses([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object piSelectMgr);

        /// <summary>
        /// Takes no arguments and returns an IDispatch wrapper; the collection getter follows at
        /// DispId 96.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(95)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object AddExternalThicknessGroup();

        /// <summary>
        /// Read-only IDispatch wrapper under DispId 96.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(96)]
        object ExternalThicknessGroups
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// get_Tag and set_Tag share DispId 10006 because they are the getter and setter of one
        /// indexed COM property, which C# cannot declare except as two methods. Keep them in this
        /// order. The uint index crosses as an I4, so values of 2^31 or more arrive natively as
        /// negative numbers.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(10006)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string get_Tag([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I4)] uint index);

        /// <summary>
        /// Setter half of the indexed Tag property. It takes the same index encoding as get_Tag
        /// plus the new BSTR value.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(10006)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void set_Tag([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I4)] uint index, [global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);

        /// <summary>
        /// One of the tag members in the DispId block 10002–10006. The value is passed as a BSTR.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(10003)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void AddTag([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);

        /// <summary>
        /// Takes the tag text as a BSTR. How the native side treats a tag that does not exist is
        /// not shown here.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(10004)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RemoveTag([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string tagToRemove);

        /// <summary>
        /// The get_ convention again, applied to a property that takes a parameter; it returns a
        /// VARIANT_BOOL.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(10005)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.VariantBool)]
        bool get_IsTagInUse([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string tagToCheck);

        /// <summary>
        /// Read-only uint whose getter reinterprets an I4, under DispId 10002.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(10002)]
        uint TagCount
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I4)]
            get;
        }

        /// <summary>
        /// Takes a selection manager as IDispatch and returns an IDispatch wrapper under DispId 77.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(77)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object AddElementOrientation([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object piSelectMgr);

        /// <summary>
        /// Declares no DispId, so its vtable slot comes only from this position. It takes no
        /// arguments and returns an IDispatch wrapper.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object GetElementOrientationObjects();

        /// <summary>
        /// The uint asmId crosses as an I4 with the same 32 bits, and the result comes back as a
        /// VARIANT_BOOL.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(97)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.VariantBool)]
        bool get_GeometryFromModelAssembly([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I4)] uint asmId);

        /// <summary>
        /// Takes a selection manager as IDispatch and returns an IDispatch wrapper under DispId 78.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(78)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object AddDistributedMass([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object piSelectMgr);

        /// <summary>
        /// Read-only I4 under DispId 81.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(81)]
        int NumActiveBodyGroups
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I4)]
            get;
        }

        /// <summary>
        /// Read-only uint whose getter reinterprets an I4, under DispId 82.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(82)]
        uint NumGeometryUpdatesInSession
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I4)]
            get;
        }

        /// <summary>
        /// Takes a selection manager as IDispatch and returns an IDispatch wrapper under DispId 98.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(98)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object AddSurfaceCoating([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object piSelectMgr);

        /// <summary>
        /// Takes no arguments and returns an IDispatch wrapper, which may be null.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(85)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object FindPartsWithoutContact();

        /// <summary>
        /// Same shape as FindPartsWithoutContact, under DispId 86.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(86)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object FindBodiesWithoutContact();

        /// <summary>
        /// Read-only VARIANT_BOOL under DispId 99. IsAnyGeometryWithoutExterior is a separate
        /// member at DispId 155, and nothing here makes one the negation of the other.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(99)]
        bool IsGeometryWithExterior
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.VariantBool)]
            get;
        }

        /// <summary>
        /// Read-write VARIANT_BOOL under DispId 88, separate from the AssignDefaultMaterials
        /// method.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(88)]
        bool AssignDefaultMaterialOnUpdate
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.VariantBool)]
            get;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// Read-only IDispatch wrapper under DispId 89.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(89)]
        object GeometryAssocWorksheetData
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// The out bool is a VARIANT_BOOL that the native side writes and the runtime converts
        /// after the call returns. C# makes the caller supply a variable, and if the call throws,
        /// control never reaches code that would read it. vbAllowEmptyGeometry is sent as -1 or 0.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(154)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void TransformAssembly([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pDisp, [global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.VariantBool)] bool vbAllowEmptyGeometry, [global::System.Runtime.InteropServices.Out][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.VariantBool)] out bool pvbAttachmentsRemoved);

        /// <summary>
        /// Takes no arguments and returns nothing; it is the first member of the DispId block
        /// 200–207.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(200)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GatherReferencesBeforeCADUpdate();

        /// <summary>
        /// Takes no arguments and returns nothing, under DispId 201.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(201)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RefreshInvalidReferenceData();

        /// <summary>
        /// The bool argument is sent as a VARIANT_BOOL, -1 for true and 0 for false.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(202)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RelinkFromGeomAssocData([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.VariantBool)] bool vbRemoveRelinkedItems);

        [global::System.Runtime.InteropServices.DispId(155)]
        bool IsAnyGeometryWithoutExterior
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.VariantBool)]
            get;
        }

        /// <summary>
        /// The collection is marshalled as Interface, so the runtime queries the passed object for
        /// IAnsUINTColl and sends that pointer. An object that does not implement it makes the call
        /// fail.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(203)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RelinkGivenObjects([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl psDsIds);

        /// <summary>
        /// Read-only VARIANT_BOOL under DispId 204.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(204)]
        bool FoundObjectsWithInvalidRefs
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.VariantBool)]
            get;
        }

        /// <summary>
        /// Read-only enum from a different namespace, passed back as its underlying integer.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(205)]
        global::Melmedex.Common.Interop.ModelAssembly.ModelAssemblyInputSourceType ModelAssemblySourceType
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Takes no arguments and returns nothing, under DispId 206.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(206)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RunGeometryAssociativityQueries();

        /// <summary>
        /// Takes no arguments and returns nothing, under DispId 207.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(207)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ImportCrossSectionsFromGeometry();

        /// <summary>
        /// Read-write R8 under DispId 208.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(208)]
        double Tolerance2D
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.R8)]
            get;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// Takes no arguments and returns an IDispatch wrapper under DispId 209.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(209)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object AddExternalElementOrientationGroup();

        /// <summary>
        /// Declares no DispId and uses a lower-case name as it stands. Its vtable slot comes only
        /// from this position, between DispIds 209 and 210.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void addPMAssemblyForEmptyAttach();

        /// <summary>
        /// Read-write R8 under DispId 210.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(210)]
        double GeometryAssociativityTolerance
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.R8)]
            get;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// Read-only VARIANT_BOOL under DispId 211.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(211)]
        bool IsGeometryFromModelConversion
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.VariantBool)]
            get;
        }

        /// <summary>
        /// This is the last vtable slot. A member added after it is usable only if the native
        /// interface has a matching slot at that position; otherwise the call would land beyond the
        /// native vtable.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(212)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void HandleAnyGeometryLengthUnitChange();
    }
}
