/*
 * Declares the managed view of a COM body-group object, through which callers read its name,
 * hierarchy links, mass and bounding-box values, mesh statistics and tags, and ask it to create
 * attached comment, figure, image and virtual-body objects. There is no managed implementation:
 * the runtime wraps the COM object and routes each call either through the vtable, in member
 * declaration order, or through IDispatch by the DispId on each member. Members typed as object
 * hand back further COM wrappers, which the caller casts or binds late. No member carries
 * PreserveSig, so every failing HRESULT surfaces as a managed exception rather than a return code.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    /// <summary>
    /// With ComImport and this Guid, casting a COM wrapper to this type performs QueryInterface for
    /// that IID, and the cast throws InvalidCastException if the object does not expose it. Because
    /// the interface is dual, the vtable slots after the seven inherited from IUnknown and
    /// IDispatch follow the order in which members are declared here. Inserting, removing or
    /// reordering members therefore shifts every later slot, and early-bound calls would reach the
    /// wrong native method.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("91d440f8-de65-4fc0-861b-04902555ff3b")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IDSBodyGroupAuto
    {
        /// <summary>
        /// The property and both of its accessors carry DispId 1, and each accessor takes its own
        /// vtable slot, getter first. IDispatch tells the read from the write by invoke kind, not
        /// by the id.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        string Name
        {
            // The native side allocates the returned BSTR; the marshaler copies it into a managed
            // string and frees it, so the caller is left holding no native memory.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            // On assignment the managed string is copied into a BSTR that lives only for the call.
            // The In marker means data flows only to the callee, so nothing is copied back.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1)]
            [param: System.Runtime.InteropServices.In] [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]            set;
        }

        /// <summary>
        /// Only a getter is declared, so there is no vtable slot for writing ID, and assigning it
        /// in C# does not compile.
        /// </summary>
        [System.Runtime.InteropServices.DispId(2)]
        int ID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(2)]
            get;
        }

        [System.Runtime.InteropServices.DispId(3)]
        int Class
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(3)]
            get;
        }

        /// <summary>
        /// Parent and the other object-typed members are marshaled as IDispatch pointers, so the
        /// caller receives a runtime callable wrapper to cast or use late-bound. Each wrapper holds
        /// a COM reference until it is collected or released with Marshal.ReleaseComObject.
        /// </summary>
        [System.Runtime.InteropServices.DispId(4)]
        object Parent
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(4)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

        [System.Runtime.InteropServices.DispId(5)]
        object Children
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(5)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

        [System.Runtime.InteropServices.DispId(6)]
        object Parameters
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(6)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// The value crosses the boundary in the layout of the DSObjectTypes type named here, so
        /// that type's size must match what the native getter writes.
        /// </summary>
        [System.Runtime.InteropServices.DispId(7)]
        Melmedex.Common.Interop.DSObjectTypes.eObjectState State
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(7)]
            get;
        }

        /// <summary>
        /// Prototypes (DispId 10), Hidden (12) and Suppressed (11) are declared out of DispId
        /// order. Declaration order fixes their vtable slots, while the DispIds fix late-bound
        /// lookup, so each must be kept as it stands independently of the other.
        /// </summary>
        [System.Runtime.InteropServices.DispId(10)]
        object Prototypes
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(10)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// By default, bool on a COM interface member marshals as VARIANT_BOOL, a 16-bit value
        /// where 0 is false and -1 is true. On the way back, any nonzero native value reads as
        /// true.
        /// </summary>
        [System.Runtime.InteropServices.DispId(12)]
        bool Hidden
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(12)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(12)]
            [param: System.Runtime.InteropServices.In]            set;
        }

        [System.Runtime.InteropServices.DispId(11)]
        bool Suppressed
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(11)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(11)]
            [param: System.Runtime.InteropServices.In]            set;
        }

        /// <summary>
        /// MaterialName is read and written as a BSTR, like Name. It is a separate member from the
        /// set-only MaterialFromEDA, which takes an object instead of a string.
        /// </summary>
        [System.Runtime.InteropServices.DispId(14)]
        string MaterialName
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(14)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(14)]
            [param: System.Runtime.InteropServices.In] [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]            set;
        }

        /// <summary>
        /// This is a plain int in both directions, and the declaration sets no range on it. Any
        /// values the object rejects show up only as an exception from a failing HRESULT.
        /// </summary>
        [System.Runtime.InteropServices.DispId(27)]
        int CoordinateSystemSelection
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(27)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(27)]
            [param: System.Runtime.InteropServices.In]            set;
        }

        /// <summary>
        /// The X, Y and Z lengths (DispIds 16 to 18) are three separate read-only calls. A caller
        /// reading all three gets values from three moments, not one combined snapshot.
        /// </summary>
        [System.Runtime.InteropServices.DispId(16)]
        double BoundingBoxLengthX
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(16)]
            get;
        }

        [System.Runtime.InteropServices.DispId(17)]
        double BoundingBoxLengthY
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(17)]
            get;
        }

        [System.Runtime.InteropServices.DispId(18)]
        double BoundingBoxLengthZ
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(18)]
            get;
        }

        /// <summary>
        /// Volume and Mass come back as bare doubles; no unit information travels with them through
        /// this declaration.
        /// </summary>
        [System.Runtime.InteropServices.DispId(19)]
        double Volume
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(19)]
            get;
        }

        [System.Runtime.InteropServices.DispId(20)]
        double Mass
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(20)]
            get;
        }

        /// <summary>
        /// The centroid members (DispIds 29 to 31) and the moment-of-inertia members (32 to 34) are
        /// read-only doubles. Their slot positions come from where they sit in this declaration,
        /// not from their ids.
        /// </summary>
        [System.Runtime.InteropServices.DispId(29)]
        double MassCentroidX
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(29)]
            get;
        }

        [System.Runtime.InteropServices.DispId(30)]
        double MassCentroidY
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(30)]
            get;
        }

        [System.Runtime.InteropServices.DispId(31)]
        double MassCentroidZ
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(31)]
            get;
        }

        [System.Runtime.InteropServices.DispId(32)]
        double MassMomentOfInertiaP1
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(32)]
            get;
        }

        [System.Runtime.InteropServices.DispId(33)]
        double MassMomentOfInertiaP2
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(33)]
            get;
        }

        [System.Runtime.InteropServices.DispId(34)]
        double MassMomentOfInertiaP3
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(34)]
            get;
        }

        /// <summary>
        /// Like State, this value crosses in the layout of the DSObjectTypes type named here.
        /// </summary>
        [System.Runtime.InteropServices.DispId(35)]
        Melmedex.Common.Interop.DSObjectTypes.DSGeometryType GeometryType
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(35)]
            get;
        }

        /// <summary>
        /// Comments, Figures and Images are read-only. The interface of the objects they return is
        /// not named here, so callers cast the wrappers or bind late.
        /// </summary>
        [System.Runtime.InteropServices.DispId(21)]
        object Comments
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(21)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

        [System.Runtime.InteropServices.DispId(22)]
        object Figures
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(22)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

        [System.Runtime.InteropServices.DispId(23)]
        double SheetSurfaceArea
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(23)]
            get;
        }

        /// <summary>
        /// Takes no arguments and returns the created object marshaled as IDispatch; that result is
        /// the caller's only handle to it. A failing HRESULT throws instead of yielding a result.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(60)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object AddComment();

        /// <summary>
        /// Same shape as AddComment: no arguments, and an IDispatch result wrapped for the caller.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(61)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object AddFigure();

        /// <summary>
        /// Nodes and Elements are signed 32-bit values, unlike TagCount and the ExtraMesh ids,
        /// which are unsigned. The declared type decides how the 32 native bits are read: a native
        /// value of 3000000000 would read as -1294967296 through an int member.
        /// </summary>
        [System.Runtime.InteropServices.DispId(24)]
        int Nodes
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(24)]
            get;
        }

        [System.Runtime.InteropServices.DispId(25)]
        int Elements
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(25)]
            get;
        }

        [System.Runtime.InteropServices.DispId(26)]
        object Part
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(26)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// Read-only and marshaled as VARIANT_BOOL, like Hidden and Suppressed.
        /// </summary>
        [System.Runtime.InteropServices.DispId(62)]
        bool EverHadGenBodies
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(62)]
            get;
        }

        /// <summary>
        /// Only a setter exists, so C# code can assign this member but can never read it back
        /// through this interface. The assigned object is passed as an IDispatch pointer; a managed
        /// object gets a COM-callable wrapper for the call.
        /// </summary>
        [System.Runtime.InteropServices.DispId(63)]
        object MaterialFromEDA
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(63)]
            [param: System.Runtime.InteropServices.In] [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]            set;
        }

        /// <summary>
        /// ParameterSet (DispId 8) is a separate member from Parameters (DispId 6), though both
        /// return IDispatch objects.
        /// </summary>
        [System.Runtime.InteropServices.DispId(8)]
        object ParameterSet
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(8)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

        [System.Runtime.InteropServices.DispId(28)]
        object Images
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(28)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// Like AddComment and AddFigure, this takes no arguments and returns the new object as an
        /// IDispatch wrapper.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(65)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object AddImage();

        /// <summary>
        /// MeshMetric is an int, while its Min, Max, Average and STDV companions (DispIds 67 to 70)
        /// are read-only doubles. Each is a separate call.
        /// </summary>
        [System.Runtime.InteropServices.DispId(66)]
        int MeshMetric
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(66)]
            get;
        }

        [System.Runtime.InteropServices.DispId(67)]
        double MeshMetricMin
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(67)]
            get;
        }

        [System.Runtime.InteropServices.DispId(68)]
        double MeshMetricMax
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(68)]
            get;
        }

        [System.Runtime.InteropServices.DispId(69)]
        double MeshMetricAverage
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(69)]
            get;
        }

        [System.Runtime.InteropServices.DispId(70)]
        double MeshMetricSTDV
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(70)]
            get;
        }

        /// <summary>
        /// Returns the created object as IDispatch; a failing HRESULT throws.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(71)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object AddVirtualBody();

        /// <summary>
        /// Typed as int rather than bool, so it arrives as the raw 32-bit value with no
        /// VARIANT_BOOL conversion. Nothing here restricts it to 0 and 1.
        /// </summary>
        [System.Runtime.InteropServices.DispId(72)]
        int IsVirtualBodyGroup
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(72)]
            get;
        }

        /// <summary>
        /// get_Tag and set_Tag share DispId 10006 and form the get and put halves of a named
        /// indexed property, which C# cannot declare, so they appear as ordinary methods.
        /// Late-bound callers reach both through one DispId told apart by invoke kind; early-bound
        /// callers use two consecutive slots in this order. The index is unsigned, so an int of -1
        /// cast unchecked to uint becomes 4294967295.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(10006)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string get_Tag([System.Runtime.InteropServices.In] uint index);

        /// <summary>
        /// The index and the new string are both inputs only. newVal is copied into a BSTR for the
        /// call, and nothing is written back.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(10006)]
        void set_Tag([System.Runtime.InteropServices.In] uint index, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);

        /// <summary>
        /// AddTag and RemoveTag address tags by string value, while get_Tag and set_Tag address
        /// them by uint index, so both ways of reaching a tag exist side by side.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(10003)]
        void AddTag([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);

        /// <summary>
        /// The tag string is passed in as a BSTR. Whatever the object does with a string it does
        /// not hold is decided natively and surfaces only through the HRESULT.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(10004)]
        void RemoveTag([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string tagToRemove);

        /// <summary>
        /// This is the getter of a property indexed by a tag string. The answer arrives as
        /// VARIANT_BOOL, and any nonzero value reads as true.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(10005)]
        bool get_IsTagInUse([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string tagToCheck);

        /// <summary>
        /// TagCount is unsigned, so code counting down from TagCount - 1 in uint arithmetic wraps
        /// when there are no tags: unchecked, 0 - 1 becomes 4294967295 rather than -1.
        /// </summary>
        [System.Runtime.InteropServices.DispId(10002)]
        uint TagCount
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(10002)]
            get;
        }

        /// <summary>
        /// A read-write bool marshaled as VARIANT_BOOL, with getter and setter in consecutive
        /// slots.
        /// </summary>
        [System.Runtime.InteropServices.DispId(73)]
        bool MeshReadOnly
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(73)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(73)]
            [param: System.Runtime.InteropServices.In]            set;
        }

        /// <summary>
        /// get_UnitTypeByDispid, get_UnitStringByDispid, get_ParamNameByDispid and
        /// get_CanParameterize (DispIds 74 to 77) are each the getter of a property indexed by an
        /// int argument named dispid. That int travels unchanged, and nothing in the managed
        /// declaration checks it against the DispIds declared on this interface.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(74)]
        int get_UnitTypeByDispid([System.Runtime.InteropServices.In] int dispid);

        /// <summary>
        /// The BSTR result is copied into a managed string and freed by the marshaler.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(75)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string get_UnitStringByDispid([System.Runtime.InteropServices.In] int dispid);

        /// <summary>
        /// As with get_UnitStringByDispid, the returned BSTR is copied and freed; only the int
        /// argument goes to the callee.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(76)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string get_ParamNameByDispid([System.Runtime.InteropServices.In] int dispid);

        /// <summary>
        /// The bool result is marshaled as VARIANT_BOOL, so any nonzero native value reads as true.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(77)]
        bool get_CanParameterize([System.Runtime.InteropServices.In] int dispid);

        /// <summary>
        /// This id is unsigned 32-bit, so values above int.MaxValue are valid here: 3000000000 is
        /// representable, but converting it unchecked to int gives -1294967296.
        /// </summary>
        [System.Runtime.InteropServices.DispId(78)]
        uint ExtraMeshConfigId
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(78)]
            get;
        }

        /// <summary>
        /// Like ExtraMeshConfigId, this is a read-only uint, so it needs the same care when
        /// converted to a signed type.
        /// </summary>
        [System.Runtime.InteropServices.DispId(79)]
        uint ExtraMeshId
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(79)]
            get;
        }
    }
}
