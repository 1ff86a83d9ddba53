/*
 * Declares a managed wrapper class for a COM object that implements IDSRemotePointAuto. Every
 * member is extern with InternalCall, so no C# body runs: the runtime forwards each call to the
 * underlying COM object and converts arguments and results as the marshalling attributes direct.
 * All state, such as name, location, degree-of-freedom switches, beam settings, tags and
 * pilot-node scoping, lives in that COM object and not in this class. Nothing here imposes an
 * order of calls, and any such rule is enforced on the COM side.
 */
using Melmedex.Common.Interop.DSObjectTypes;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSObjectsAuto
{
    /// <summary>
    /// FCanCreate marks the coclass as creatable. Together with ComImport and the Guid, this makes
    /// new _DSRemotePointAutoClass() a COM activation of the class registered under that CLSID,
    /// which throws a COMException when no such class is registered. ClassInterfaceType.None stops
    /// the runtime from generating a class interface, so members are reached through the
    /// implemented interface or the declarations below. None of these members sets PreserveSig, so
    /// a failing HRESULT from the COM object surfaces as a managed exception rather than as a
    /// return value.
    /// </summary>
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [global::System.Runtime.InteropServices.GuidAttribute("06E5235A-5369-455A-9BDE-C7E93FC0D201")]
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class _DSRemotePointAutoClass : IDSRemotePointAuto
    {

        /// <summary>
        /// Read-write name held by the COM object. The property and both accessors carry the same
        /// DispId (1), and they must keep matching, because late-bound callers find a member by
        /// that number and not by its position in this file. Values cross as BSTRs, so a set copies
        /// the managed string into a COM string and a get builds a new managed string from the
        /// returned BSTR.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern string Name
        {
            // The return marshalling converts the BSTR from the COM object into a managed string,
            // and the marshaller then releases the COM copy.
            [global::System.Runtime.InteropServices.DispIdAttribute(1)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            // In() marks the value as input only, so nothing is copied back into managed memory
            // after the call returns.
            [global::System.Runtime.InteropServices.DispIdAttribute(1)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In()]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Read-only integer: only a getter is declared, so assigning to Class does not compile.
        /// What the number means is decided by the COM object.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(3)]
        public virtual extern int Class
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(3)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Read-only link to another COM object, returned through IDispatch. The caller receives a
        /// runtime callable wrapper typed as object, or null when the COM side hands back a null
        /// pointer. Callers cast it to the interface they expect or use late binding.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(4)]
        public virtual extern object Parent
        {
            // IDispatch return marshalling wraps the interface pointer and does not copy the
            // object behind it, so changes made through the wrapper act on the live COM object.
            [global::System.Runtime.InteropServices.DispIdAttribute(4)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// Read-only collection-like object, returned as IDispatch in the same way as Parent. Check
        /// for null and cast before use.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(5)]
        public virtual extern object Children
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(5)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// Read-only state enum. The value crosses as the enum's underlying integer, so numbers
        /// outside the declared eObjectState members can still arrive and pass through unchecked.
        /// Switch statements over it therefore need a default branch.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(7)]
        public virtual extern DSObjectTypes.eObjectState State
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(7)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Read-only object returned through IDispatch, following the same pattern as Parent and
        /// Children. AddComment, declared further down, is a separate member with its own DispId
        /// (61).
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(10)]
        public virtual extern object Comments
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(10)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// Read-write enum. Its type, DSGeometryDefineByType, is also the type of the defineBy
        /// argument of SetPropertiesForPromote.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(15)]
        public virtual extern DSObjectTypes.DSGeometryDefineByType GeometryDefineBy
        {
            // The getter returns the enum's underlying integer as sent by the COM object, with no
            // range check on the managed side.
            [global::System.Runtime.InteropServices.DispIdAttribute(15)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // The setter passes the enum value in as input only, and it has no managed validation
            // either.
            [global::System.Runtime.InteropServices.DispIdAttribute(15)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// Write-only: only a setter is declared, so reading GeometrySelection from C# does not
        /// compile. The assigned object is marshalled as IDispatch, so it must be something the
        /// interop layer can expose through IDispatch, such as a wrapper obtained from another COM
        /// call.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(16)]
        public virtual extern object GeometrySelection
        {
            // Marshalling as IDispatch hands the COM object an interface pointer to the passed
            // object, not a copy of it.
            [global::System.Runtime.InteropServices.DispIdAttribute(16)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In()]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            set;
        }

        /// <summary>
        /// Read-write integer whose meaning is decided by the COM object. It is set independently
        /// of GeometrySelection, since the two have different DispIds (17 and 16).
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(17)]
        public virtual extern int ComponentSelection
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(17)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(17)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// Read-only integer identifier. Its DispId is 2 even though it is declared after members
        /// with higher ids, which is harmless because dispatch matches by number and not by
        /// declaration order.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern int ID
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(2)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Read-write integer selection with DispId 14. It is not tied to any other member declared
        /// here.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(14)]
        public virtual extern int CoordinateSystemSelection
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(14)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(14)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// Read-write X coordinate as a double, with DispId 18. To ask for its unit, pass that id
        /// to get_UnitTypeByDispid or get_UnitStringByDispid: for example,
        /// get_UnitStringByDispid(18) queries the unit the COM object reports for LocationX.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(18)]
        public virtual extern double LocationX
        {
            // The getter returns the coordinate exactly as the COM object stores it, with no
            // managed-side conversion.
            [global::System.Runtime.InteropServices.DispIdAttribute(18)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // Any double, including NaN or infinity, is passed through unchanged. Whether it is
            // accepted is up to the COM object, and a refusal comes back as an exception.
            [global::System.Runtime.InteropServices.DispIdAttribute(18)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// Read-write Y coordinate with DispId 19, following the same rules as LocationX.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(19)]
        public virtual extern double LocationY
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(19)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(19)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// Read-write Z coordinate with DispId 20. The three coordinates are set through separate
        /// calls, so each assignment is its own round trip to the COM object.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(20)]
        public virtual extern double LocationZ
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(20)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(20)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// Write-only, like GeometrySelection: reading it does not compile, and the assigned object
        /// travels as IDispatch. It has its own DispId (21), separate from the three coordinate
        /// properties.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(21)]
        public virtual extern object LocationSelection
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(21)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In()]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            set;
        }
        /// <summary>
        /// Read-write flag with DispId 11. It uses the default COM marshalling for bool that the
        /// implemented interface declares.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(11)]
        public virtual extern bool Suppressed
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(11)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(11)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// Read-write enum of type DSLoadBehavior. As with State, the value crosses as an integer,
        /// so the COM object may return numbers outside the declared members.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(12)]
        public virtual extern DSObjectTypes.DSLoadBehavior Behavior
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(12)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(12)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// Read-write double with DispId 13. Any limit on its range is enforced only by the COM
        /// object, which reports a rejected value as an exception.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(13)]
        public virtual extern double PinballSize
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(13)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(13)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// Read-write enum of type DSRemotePointDOFSelectionType. It is independent of the six
        /// per-axis switches that follow, each of which has its own DispId.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(25)]
        public virtual extern DSObjectTypes.DSRemotePointDOFSelectionType DOFSelection
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(25)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(25)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// The first of six per-axis switches (DispIds 26 to 31), three for components and three
        /// for rotations, all typed DOFActiveOrInactive. Each one is read and written on its own,
        /// so changing X leaves Y and Z as they were.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(26)]
        public virtual extern DSObjectTypes.DOFActiveOrInactive ComponentXActiveOrInactive
        {
            // The getter returns the switch state for the X component as the COM object holds it.
            [global::System.Runtime.InteropServices.DispIdAttribute(26)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // Each assignment is a separate COM call, so setting all six switches takes six round
            // trips.
            [global::System.Runtime.InteropServices.DispIdAttribute(26)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }
        /// <summary>
        /// Y-component switch (DispId 27), following the same rules as ComponentXActiveOrInactive.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(27)]
        public virtual extern DSObjectTypes.DOFActiveOrInactive ComponentYActiveOrInactive
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(27)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(27)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// Z-component switch (DispId 28), following the same rules as ComponentXActiveOrInactive.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(28)]
        public virtual extern DSObjectTypes.DOFActiveOrInactive ComponentZActiveOrInactive
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(28)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(28)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }
        /// <summary>
        /// X-rotation switch (DispId 29), which starts the three rotation switches that mirror the
        /// component switches above.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(29)]
        public virtual extern DSObjectTypes.DOFActiveOrInactive RotationXActiveOrInactive
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(29)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(29)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// Y-rotation switch (DispId 30), of the same enum type.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(30)]
        public virtual extern DSObjectTypes.DOFActiveOrInactive RotationYActiveOrInactive
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(30)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(30)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// Z-rotation switch (DispId 31), of the same enum type.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(31)]
        public virtual extern DSObjectTypes.DOFActiveOrInactive RotationZActiveOrInactive
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(31)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(31)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }
        /// <summary>
        /// Read-write flag with DispId 32. It uses bool marshalling like Suppressed and
        /// RelaxationMethod.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(32)]
        public virtual extern bool GloballyAvailable
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(32)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(32)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// The get_ prefix and the argument show that this is a parameterized getter on the COM
        /// side. C# cannot declare named indexed properties, so it appears here as a plain method.
        /// The dispid argument is any int, for example 18, the id LocationX carries in this class.
        /// What comes back for an id the COM object does not recognise is decided on its side.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(22)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int get_UnitTypeByDispid([global::System.Runtime.InteropServices.InAttribute()] int dispid);

        /// <summary>
        /// Same lookup as get_UnitTypeByDispid, but returning text. The BSTR result becomes a new
        /// managed string.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(23)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string get_UnitStringByDispid([global::System.Runtime.InteropServices.InAttribute()] int dispid);

        /// <summary>
        /// Parameter-name lookup by dispatch id, returned as a BSTR string, like
        /// get_UnitStringByDispid.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(24)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string get_ParamNameByDispid([global::System.Runtime.InteropServices.InAttribute()] int dispid);

        /// <summary>
        /// Each call is forwarded to the COM object, and the result is returned through IDispatch
        /// as object. The caller casts it, or uses late binding, to configure it.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(61)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern object AddComment();

        /// <summary>
        /// Same pattern as AddComment, with DispId 62: it returns an IDispatch object typed as
        /// object.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(62)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern object AddFigure();

        /// <summary>
        /// Same pattern as AddComment, with DispId 63.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(63)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern object AddCommandEditor();

        /// <summary>
        /// get_Tag and set_Tag share DispId 10006. Together they form one indexed Tag property on
        /// the COM side, split into two methods because C# cannot declare it directly. The index is
        /// a uint, so negative values cannot be passed. Which indexes are valid is decided by the
        /// COM object, and TagCount reports how many tags there are.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(10006)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string get_Tag([global::System.Runtime.InteropServices.InAttribute()] uint index);

        /// <summary>
        /// Writes the tag at the given index. Both arguments are input only, and newVal is copied
        /// into a BSTR for the call.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(10006)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void set_Tag([global::System.Runtime.InteropServices.InAttribute()] uint index, [global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);

        /// <summary>
        /// Tag operations use DispIds in the 10002 to 10006 range, well apart from the remote-point
        /// members. What happens on a duplicate or empty string is decided by the COM object.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(10003)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void AddTag([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);

        /// <summary>
        /// The tag to remove is passed by value as a BSTR. The result of removing a tag that is not
        /// present is decided on the COM side, and a failure surfaces as an exception.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(10004)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void RemoveTag([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string tagToRemove);

        /// <summary>
        /// A parameterized getter exposed as a method, like get_UnitTypeByDispid. It takes the tag
        /// text and returns a bool from the COM object.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(10005)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool get_IsTagInUse([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string tagToCheck);

        /// <summary>
        /// Read-only unsigned count of tags. It uses the same uint type as the index of get_Tag and
        /// set_Tag, so comparing the two needs no cast.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(10002)]
        public virtual extern uint TagCount
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(10002)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Same pattern as AddComment, with DispId 65: it returns an IDispatch object typed as
        /// object.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(65)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern object AddImage();
        /// <summary>
        /// Read-write material name with DispId 67, marshalled as a BSTR in both directions like
        /// Name.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(67)]
        public virtual extern string BeamMaterialName
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(67)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(67)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In()]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Read-write double with DispId 68. Its range is enforced only by the COM object.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(68)]
        public virtual extern double BeamRadius
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(68)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(68)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// Write-only string with its own DispId (69), so it is a separate COM member from
        /// BeamMaterialName (67) even though both hold a material name. Only a setter is declared,
        /// so reading it does not compile.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(69)]
        public virtual extern string BeamMaterialNameWithoutNotify
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(69)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In()]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Write-only double with its own DispId (70), separate from BeamRadius (68). Only a setter
        /// is declared, so reading it does not compile.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(70)]
        public virtual extern double BeamRadiusWithoutNotify
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(70)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// Read-write string with DispId 71, marshalled as a BSTR in both directions.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(71)]
        public virtual extern string PilotNodeName
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(71)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(71)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In()]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Both arguments are input only: the enum crosses as its underlying integer and
        /// componentId as an unsigned int. The method returns nothing, so the only sign of failure
        /// is an exception.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(72)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetPropertiesForPromote([global::System.Runtime.InteropServices.InAttribute()] DSObjectTypes.DSGeometryDefineByType defineBy, [global::System.Runtime.InteropServices.InAttribute()] uint componentId);

        /// <summary>
        /// Read-write object passed through IDispatch both ways. The getter returns a wrapper
        /// around the COM object's value, and the setter hands over an interface pointer to the
        /// assigned object, not a copy.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(73)]
        public virtual extern object ScopedObjectIds
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(73)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(73)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In()]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            set;
        }

        /// <summary>
        /// A parameterized bool getter exposed as a method, taking a plain int id.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool get_CanAddId([global::System.Runtime.InteropServices.InAttribute()] int lDSId);

        /// <summary>
        /// Read-write enum of type DSRemotePointPilotNodeScopingType. Like the other enums here, it
        /// crosses as its underlying integer without managed validation.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(74)]
        public virtual extern DSObjectTypes.DSRemotePointPilotNodeScopingType PilotNodeScopingType
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(74)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(74)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// Read-write integer selection with DispId 75, independent of CoordinateSystemSelection
        /// and ComponentSelection.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(75)]
        public virtual extern int ConstructionPointSelection
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(75)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(75)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }
        /// <summary>
        /// Read-write flag with DispId 76, marshalled like the other bool properties in this class.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(76)]
        public virtual extern bool RelaxationMethod
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(76)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(76)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }
    }
}
