/*
 * Declares a managed wrapper for a COM class identified by the GUID below. Constructing it with
 * new makes the runtime create the COM object by that class id. Every member is extern and has no
 * managed body, so each property access or method call is forwarded by the runtime to the COM
 * object through the IDSCondensedPartAuto interface it implements. Strings cross as BSTRs, and
 * object values cross as IDispatch or as specific COM interface pointers, so callers get
 * runtime-callable wrappers that they cast or late-bind. The class holds no managed state, and any
 * rule on call order or valid index lives in the COM object; a failing HRESULT surfaces as a
 * managed exception because no member preserves its signature.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// ComImport tells the runtime that the class is implemented in COM, and the Guid is the class
    /// id used when new creates an instance, so changing it would point every new instance at a
    /// different COM class. FCanCreate marks the type as creatable, and ClassInterfaceType.None
    /// means no extra class interface is produced, so the members are reached through
    /// IDSCondensedPartAuto. The instance keeps its COM object alive until the wrapper is collected
    /// or released with Marshal.ReleaseComObject.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("1ce893aa-ac63-461e-bca0-b996ca9a0b8a")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class _DSCondensedPartAutoClass : IDSCondensedPartAuto
    {
        
        /// <summary>
        /// Read-write string. The getter returns a BSTR that the marshaller turns into a managed
        /// string and then frees, and the setter sends the value in as a BSTR. Both accessors carry
        /// dispatch id 1, because COM tells a property get from a put by the kind of invoke, not by
        /// a different id; the same pairing holds for every read-write property below.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern string Name
        {
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            // A null C# string is passed as a null BSTR; whether the COM object accepts it, or
            // returns a failing HRESULT that arrives as an exception, is decided on its side.
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Read-only integer with no setter, so assigning it fails to compile. How the value is
        /// assigned, and whether it is unique, is decided by the COM object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern int ID
        {
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Read-only integer; Class is a legal identifier here because only the lowercase class is
        /// a keyword. This declaration defines no meaning or range for its values.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        public virtual extern int Class
        {
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Returns an IDispatch pointer wrapped in a managed object, so callers must cast it to a
        /// known COM interface, or call it late-bound, before using it. A null pointer from COM
        /// arrives as null, so callers check for it before casting.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        public virtual extern object Parent
        {
            [System.Runtime.InteropServices.DispIdAttribute(4)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// Marshalled the same way as Parent: the concrete interface of the returned object is not
        /// stated here, so callers cast it or late-bind it before walking it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        public virtual extern object Children
        {
            [System.Runtime.InteropServices.DispIdAttribute(5)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// Read-only enum. The value crosses COM as its underlying integer, so a number that
        /// eObjectState does not name can still arrive, and code that switches on it needs a
        /// default branch.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.eObjectState State
        {
            [System.Runtime.InteropServices.DispIdAttribute(7)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// A parameterized COM property appears as a get_ method because C# can only declare
        /// parameterized properties as indexers; set_Tag is its put half and shares dispatch id
        /// 10006. The index is unsigned, so a negative index cannot be passed without a cast, and
        /// the COM object decides which indices are valid.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10006)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string get_Tag([System.Runtime.InteropServices.InAttribute()] uint index);
        
        /// <summary>
        /// The put half of Tag. The new value comes after the index, following the COM rule that
        /// the assigned value is the last argument of a property put, and it is sent as a BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10006)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void set_Tag([System.Runtime.InteropServices.InAttribute()] uint index, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);
        
        /// <summary>
        /// Takes the new tag as a BSTR and returns nothing. The managed side checks nothing for
        /// duplicates, so callers that need unique tags can test get_IsTagInUse first.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10003)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void AddTag([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);
        
        /// <summary>
        /// Addresses the tag by its text rather than by index, the same kind of argument that
        /// get_IsTagInUse takes. Any failing HRESULT from the COM object comes back as an
        /// exception, not as a return value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10004)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void RemoveTag([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string tagToRemove);
        
        /// <summary>
        /// A read-only parameterized property surfaced as a method. There is no set_IsTagInUse, so
        /// it is only a query that returns a bool for the given string.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10005)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool get_IsTagInUse([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string tagToCheck);
        
        /// <summary>
        /// Read-only and unsigned, the same type as the index of get_Tag and set_Tag, so a loop
        /// counter compared against it needs no cast. Whether the indices start at zero is set by
        /// the COM object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10002)]
        public virtual extern uint TagCount
        {
            [System.Runtime.InteropServices.DispIdAttribute(10002)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Read-write enum. Enums are marshalled as their underlying integer, so the setter passes
        /// any integer cast to the enum type unchecked, and only the COM object can reject a value
        /// the enum does not name.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSGeometryDefineByType GeometryDefineBy
        {
            [System.Runtime.InteropServices.DispIdAttribute(10)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(10)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Write-only: the property has a setter and no getter, so reading it fails to compile and
        /// the selection cannot be read back here. The value is marshalled as IDispatch, so the
        /// object assigned must expose IDispatch to COM.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        public virtual extern object GeometrySelection
        {
            [System.Runtime.InteropServices.DispIdAttribute(11)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            set;
        }
        
        /// <summary>
        /// Read-write bool. The interop marshaller converts between the managed bool and the COM
        /// boolean form in both directions, so callers use it as an ordinary C# bool.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        public virtual extern bool Suppressed
        {
            [System.Runtime.InteropServices.DispIdAttribute(12)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(12)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Takes no arguments and returns the new object as IDispatch. The caller gets a wrapper
        /// that it must cast or late-bind, and that wrapper holds a COM reference until it is
        /// released or collected.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern object AddCommandEditor();
        
        /// <summary>
        /// Returns nothing, so callers that need the new entry must reach it afterwards by int
        /// index through the get_Interface and set_Interface accessors below.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void AddInterfaceData();
        
        /// <summary>
        /// Takes the index by value without InAttribute, unlike its neighbours, but a by-value int
        /// is marshalled inward either way, so the call behaves the same. Any range check on the
        /// index happens in the COM object, and a rejection surfaces as an exception.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void DeleteInterfaceData(int index);
        
        /// <summary>
        /// The first of five parameterized properties keyed by the same int index: Source, Type,
        /// Condition, Side and Selection. Each has a get_ and a set_ method sharing one dispatch
        /// id, from 16 to 20. The enum result arrives as its underlying integer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DS_CP_InterfaceSource get_InterfaceSource([System.Runtime.InteropServices.InAttribute()] int index);
        
        /// <summary>
        /// The put half of InterfaceSource. The index comes first and the new enum value last, as
        /// the COM property-put convention requires.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void set_InterfaceSource([System.Runtime.InteropServices.InAttribute()] int index, [System.Runtime.InteropServices.InAttribute()] Melmedex.Common.Interop.DSObjectTypes.DS_CP_InterfaceSource newVal);
        
        /// <summary>
        /// Reads the type of the entry at index under dispatch id 17. Like the other per-entry
        /// getters, it takes an int index, unlike the uint index used for tags.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(17)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DS_CP_InterfaceType get_InterfaceType([System.Runtime.InteropServices.InAttribute()] int index);
        
        /// <summary>
        /// Writes the type of the entry at index. The enum is sent unchecked as its integer value,
        /// so an unnamed value reaches the COM object as it stands.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(17)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void set_InterfaceType([System.Runtime.InteropServices.InAttribute()] int index, [System.Runtime.InteropServices.InAttribute()] Melmedex.Common.Interop.DSObjectTypes.DS_CP_InterfaceType newVal);
        
        /// <summary>
        /// Reads the condition of the entry at index under dispatch id 18, which it shares with
        /// set_InterfaceCondition.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(18)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DS_CP_InterfaceCondition get_InterfaceCondition([System.Runtime.InteropServices.InAttribute()] int index);
        
        /// <summary>
        /// Writes the condition of the entry at index. The value comes last, after the index, as in
        /// the other per-entry setters.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(18)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void set_InterfaceCondition([System.Runtime.InteropServices.InAttribute()] int index, [System.Runtime.InteropServices.InAttribute()] Melmedex.Common.Interop.DSObjectTypes.DS_CP_InterfaceCondition newVal);
        
        /// <summary>
        /// Reads the side of the entry at index under dispatch id 19, which it shares with
        /// set_InterfaceSide.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(19)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DS_CP_InterfaceSide get_InterfaceSide([System.Runtime.InteropServices.InAttribute()] int index);
        
        /// <summary>
        /// Writes the side of the entry at index. A failing HRESULT, for whatever index or value
        /// the COM object refuses, is raised as an exception.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(19)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void set_InterfaceSide([System.Runtime.InteropServices.InAttribute()] int index, [System.Runtime.InteropServices.InAttribute()] Melmedex.Common.Interop.DSObjectTypes.DS_CP_InterfaceSide newVal);
        
        /// <summary>
        /// Unlike the other per-entry getters, it returns a plain unsigned integer rather than an
        /// enum or an object. get_InterfaceSelectionValid, with dispatch id 30, takes the same int
        /// index and returns a bool for it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(20)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern uint get_InterfaceSelection([System.Runtime.InteropServices.InAttribute()] int index);
        
        /// <summary>
        /// Writes the unsigned selection value of the entry at index. Nothing on the managed side
        /// checks that value against get_InterfaceSelectionValid.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(20)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void set_InterfaceSelection([System.Runtime.InteropServices.InAttribute()] int index, [System.Runtime.InteropServices.InAttribute()] uint newVal);
        
        /// <summary>
        /// Read-write int whose type matches the per-entry index. It can be written directly as
        /// well as changed through the Add and Delete methods, and the COM object decides how a
        /// written value affects existing entries.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(21)]
        public virtual extern int NumInterfaceEntries
        {
            [System.Runtime.InteropServices.DispIdAttribute(21)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(21)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Read-write enum exchanged as its underlying integer in both directions, with no
        /// validation on the managed side.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(22)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSCondensedPartPhysics Physics
        {
            [System.Runtime.InteropServices.DispIdAttribute(22)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(22)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Read-write enum, marshalled the same way as Physics. Any rule linking it to the other
        /// solver settings lives in the COM object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(23)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSCondensedPartReductionMethod ReductionMethod
        {
            [System.Runtime.InteropServices.DispIdAttribute(23)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(23)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Read-write double with no range check here. TemperatureUnits, a separate read-only
        /// string on the same object, is exposed next to it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(24)]
        public virtual extern double ReferenceTemperature
        {
            [System.Runtime.InteropServices.DispIdAttribute(24)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(24)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Read-write int. Zero or negative values pass unchanged to the COM object, which alone
        /// decides whether to reject them.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(25)]
        public virtual extern int NumberOfModes
        {
            [System.Runtime.InteropServices.DispIdAttribute(25)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(25)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Read-write enum under dispatch id 26, exchanged as its integer value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(26)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSCondensedPartInterfaceMethod InterfaceMethod
        {
            [System.Runtime.InteropServices.DispIdAttribute(26)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(26)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// MinFrequency and MaxFrequency have separate setters, so nothing here keeps the minimum
        /// below the maximum. Setting them in either order passes each value straight through, and
        /// any consistency check belongs to the COM object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(27)]
        public virtual extern double MinFrequency
        {
            [System.Runtime.InteropServices.DispIdAttribute(27)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(27)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// The upper frequency under dispatch id 28. A value below MinFrequency is not refused on
        /// the managed side.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(28)]
        public virtual extern double MaxFrequency
        {
            [System.Runtime.InteropServices.DispIdAttribute(28)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(28)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Declared with dispatch id 35, out of numeric order. Late-bound callers find members by
        /// id, not by where they are declared, so the placement has no effect, but changing the id
        /// would send calls to a different COM member.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(35)]
        public virtual extern bool RangeSearch
        {
            [System.Runtime.InteropServices.DispIdAttribute(35)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(35)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Read-only string returned as a BSTR and freed by the marshaller after conversion. It has
        /// no setter.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(29)]
        public virtual extern string TemperatureUnits
        {
            [System.Runtime.InteropServices.DispIdAttribute(29)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// A get-only parameterized property surfaced as a method, with no set_ counterpart. It
        /// takes the same int index as the per-entry accessors above.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(30)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool get_InterfaceSelectionValid([System.Runtime.InteropServices.InAttribute()] int index);
        
        /// <summary>
        /// Read-write int under dispatch id 31. NumMasterNodesGenPass, with id 57, is a separate
        /// read-only int and is not updated by this setter on the managed side.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(31)]
        public virtual extern int NumMasterNodes
        {
            [System.Runtime.InteropServices.DispIdAttribute(31)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(31)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Read-write BSTR string. SolutionNameMode next to it uses the DSAutoOrMan enum, the same
        /// type as Mode.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(32)]
        public virtual extern string SolutionName
        {
            [System.Runtime.InteropServices.DispIdAttribute(32)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(32)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Read-write DSAutoOrMan value, exchanged as its integer. Any effect it has on whether
        /// SolutionName can be written is decided by the COM object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(33)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSAutoOrMan SolutionNameMode
        {
            [System.Runtime.InteropServices.DispIdAttribute(33)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(33)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Read-write string passed as a BSTR. The managed side does not check whether the path
        /// exists or is well formed.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(34)]
        public virtual extern string SolverFilesDirectory
        {
            [System.Runtime.InteropServices.DispIdAttribute(34)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(34)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Read-write enum under dispatch id 36, with no managed-side validation.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(36)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSFutureIntentType FutureIntent
        {
            [System.Runtime.InteropServices.DispIdAttribute(36)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(36)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Both arguments are marshalled as IDispatch, so any object that exposes IDispatch can be
        /// passed. Unlike ImportFECondensedPart, the progress argument is not typed to
        /// IAnsProgress, so the compiler cannot catch an unsuitable object, and only the COM object
        /// can reject it at run time.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(37)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void AutoDetectCondensedPartInterface([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pProgress, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object piSelManagerDisp);
        
        /// <summary>
        /// Read-write enum. SelectedSolverUnitSystem beside it is a plain int, not an enum.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(38)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSAnalysisSettingsSolverUnitsControlType SolverUnitsControl
        {
            [System.Runtime.InteropServices.DispIdAttribute(38)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(38)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Read-write int with no managed-side range check; the integer goes through as it stands.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(39)]
        public virtual extern int SelectedSolverUnitSystem
        {
            [System.Runtime.InteropServices.DispIdAttribute(39)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(39)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Read-write BSTR path, separate from SolverFilesDirectory under its own dispatch id 40.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(40)]
        public virtual extern string ScratchSolverFilesDirectory
        {
            [System.Runtime.InteropServices.DispIdAttribute(40)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(40)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Takes no index, unlike DeleteInterfaceData. The COM object decides its effect on
        /// NumInterfaceEntries and on the per-index accessors.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(41)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void DeleteAllInterfaceData();
        
        /// <summary>
        /// Read-write enum under dispatch id 42, exchanged as its underlying integer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(42)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSCondensedPartPointMassTreatment PointMassTreatment
        {
            [System.Runtime.InteropServices.DispIdAttribute(42)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(42)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Read-write int. It is a number, not an object, unlike the IDispatch value that
        /// GeometrySelection takes.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(43)]
        public virtual extern int ComponentSelection
        {
            [System.Runtime.InteropServices.DispIdAttribute(43)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(43)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Read-write DSAutoOrMan, the same enum type as SolutionNameMode but under its own
        /// dispatch id 44.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(44)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSAutoOrMan Mode
        {
            [System.Runtime.InteropServices.DispIdAttribute(44)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(44)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// AddComment, AddImage and AddFigure each return the new item as IDispatch. The matching
        /// Comments, Images and Figures properties are read-only IDispatch objects that callers
        /// cast before use.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(45)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern object AddComment();
        
        /// <summary>
        /// Read-only. It returns an IDispatch-wrapped object with no declared interface, so callers
        /// must cast it or late-bind it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(46)]
        public virtual extern object Comments
        {
            [System.Runtime.InteropServices.DispIdAttribute(46)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// Read-only IDispatch object, paired with AddImage in the same way that Comments is paired
        /// with AddComment.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(47)]
        public virtual extern object Images
        {
            [System.Runtime.InteropServices.DispIdAttribute(47)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// Returns the newly added item as IDispatch. The caller's wrapper keeps a COM reference
        /// until it is released.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(48)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern object AddImage();
        
        /// <summary>
        /// Read-only IDispatch object, paired with AddFigure.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(49)]
        public virtual extern object Figures
        {
            [System.Runtime.InteropServices.DispIdAttribute(49)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// Same shape as AddComment and AddImage: no arguments, and the result comes back as an
        /// IDispatch wrapper.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(50)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern object AddFigure();
        
        /// <summary>
        /// Takes no arguments and returns nothing. A failure inside the COM object can only reach
        /// the caller as an exception.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(51)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void FireMaterialUpdateEvent();
        
        /// <summary>
        /// FutureExpansion, StoreBasisResults and GenerateDampingMatrix share the
        /// DSYesNoPControlled enum type, each under its own dispatch id from 52 to 54.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(52)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSYesNoPControlled FutureExpansion
        {
            [System.Runtime.InteropServices.DispIdAttribute(52)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(52)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Read-write DSYesNoPControlled under dispatch id 53, exchanged as its integer value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(53)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSYesNoPControlled StoreBasisResults
        {
            [System.Runtime.InteropServices.DispIdAttribute(53)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(53)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Read-write DSYesNoPControlled under dispatch id 54. Setting it does not change the other
        /// two properties of this type on the managed side.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(54)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSYesNoPControlled GenerateDampingMatrix
        {
            [System.Runtime.InteropServices.DispIdAttribute(54)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(54)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Dispatch id 58 comes before ids 55 to 57 in the declarations. Ids are matched by number,
        /// so the order is harmless, but the number must stay as declared.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(58)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSCondensedPartCMSAttachementMethod CMSAttachementMethod
        {
            [System.Runtime.InteropServices.DispIdAttribute(58)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(58)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Read-write enum under dispatch id 55, with no managed validation of the value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(55)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSLumpedMassFormulation LumpedMassFormulation
        {
            [System.Runtime.InteropServices.DispIdAttribute(55)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(55)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Read-write enum under dispatch id 56, exchanged as its underlying integer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(56)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSSolverType SolverType
        {
            [System.Runtime.InteropServices.DispIdAttribute(56)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(56)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Read-only int under its own id 57, distinct from the read-write NumMasterNodes.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(57)]
        public virtual extern int NumMasterNodesGenPass
        {
            [System.Runtime.InteropServices.DispIdAttribute(57)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Declared as a method rather than a property, so each call goes to the COM object and
        /// returns a fresh bool; nothing is cached here.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(59)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool IsRemoteFileRefActive();
        
        /// <summary>
        /// Read-write file name passed as a BSTR. The managed side does not check whether the file
        /// exists.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(60)]
        public virtual extern string CondensedPartFileName
        {
            [System.Runtime.InteropServices.DispIdAttribute(60)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(60)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Read-write int under dispatch id 61, passed through unchanged.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(61)]
        public virtual extern int LocatingSystem
        {
            [System.Runtime.InteropServices.DispIdAttribute(61)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(61)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Unsigned, so a negative number cannot be assigned without an explicit cast; in an
        /// unchecked context, for example, (uint)-1 becomes 4294967295 and is sent as that value.
        /// ElementOffset and the two Actual offsets below use the same unsigned type.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(62)]
        public virtual extern uint NodeOffset
        {
            [System.Runtime.InteropServices.DispIdAttribute(62)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(62)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Unsigned element offset under dispatch id 63. Assigning it does not touch
        /// ActualElementOffset on the managed side.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(63)]
        public virtual extern uint ElementOffset
        {
            [System.Runtime.InteropServices.DispIdAttribute(63)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(63)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Read-write and separate from NodeOffset, under dispatch id 69. Both values are stored by
        /// the COM object and not linked here.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(69)]
        public virtual extern uint ActualNodeOffset
        {
            [System.Runtime.InteropServices.DispIdAttribute(69)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(69)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Read-write unsigned value under dispatch id 70, the counterpart to ActualNodeOffset.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(70)]
        public virtual extern uint ActualElementOffset
        {
            [System.Runtime.InteropServices.DispIdAttribute(70)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(70)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Read-write enum under dispatch id 64. updateImportStatus below takes the same enum type
        /// together with a sub-status.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(64)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSImportedCondensedPartStatus ImportStatus
        {
            [System.Runtime.InteropServices.DispIdAttribute(64)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(64)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// The progress argument is marshalled as the IAnsProgress interface pointer, so the object
        /// must implement that COM interface; an object that does not fails when the argument is
        /// converted, before the COM object runs.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(71)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ImportFECondensedPart([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsProgress pProgress);
        
        /// <summary>
        /// Read-write BSTR under dispatch id 72. A null string goes through as a null BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(72)]
        public virtual extern string SourceCPSolutionName
        {
            [System.Runtime.InteropServices.DispIdAttribute(72)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(72)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Read-write enum under dispatch id 73, exchanged as its integer value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(73)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSImportedCondensedPartDisplayOption SourceCPDisplayOption
        {
            [System.Runtime.InteropServices.DispIdAttribute(73)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(73)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Declared after ids 72 and 73 but carrying id 67. The file name is sent as a BSTR and is
        /// not checked on the managed side.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(67)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void LoadRemoteResults([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsFilename);
        
        /// <summary>
        /// Read-write string under dispatch id 68, returned and set as a BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(68)]
        public virtual extern string RemoteJobDescriptor
        {
            [System.Runtime.InteropServices.DispIdAttribute(68)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(68)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Carries no DispId, so no dispatch id is declared for it here, and calls go through the
        /// COM interface. It returns an IAnsBSTRColl interface pointer keyed by interfaceID, and
        /// this declaration does not tie that id to the positional index used by the per-entry
        /// accessors.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl get_ImportedInterfaceDataset([System.Runtime.InteropServices.InAttribute()] int interfaceID);
        
        /// <summary>
        /// Same shape as get_ImportedInterfaceDataset, with no DispId and an IAnsBSTRColl result
        /// for the given interfaceID.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl get_SourceInterfaceDataset([System.Runtime.InteropServices.InAttribute()] int interfaceID);
        
        /// <summary>
        /// Takes no arguments and returns nothing. Whatever source file it reads is chosen by the
        /// COM object's own state, not by a parameter.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ReadInterfaceDataFromSourceFile();
        
        /// <summary>
        /// The location data is passed as an IAnsDoubleColl interface pointer, so callers build
        /// that collection before calling; the node id is a plain int.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void UpdateSourceNodeLocation([System.Runtime.InteropServices.InAttribute()] int iNodeID, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsDoubleColl pLocInfo);
        
        /// <summary>
        /// The rows go in as an IAnsIntColl, and the result comes back as an IAnsUINTColl. The flag
        /// is typed sbyte rather than bool, so a C# bool cannot be passed directly, and callers
        /// pass a numeric value whose meaning the COM object defines.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(74)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl CreateImportedInterfaceNamedSelection([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl pRows, [System.Runtime.InteropServices.InAttribute()] sbyte bIsNodeIdSelection);
        
        /// <summary>
        /// The job id is unsigned, and both flags are sbyte rather than bool, so callers must pass
        /// numeric values. The descriptor string is sent as a BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(65)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void AddSolveJob([System.Runtime.InteropServices.InAttribute()] uint cpId, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsDescriptor, [System.Runtime.InteropServices.InAttribute()] sbyte bReturnImmediately, [System.Runtime.InteropServices.InAttribute()] sbyte bRunAyncInSychronousMode);
        
        /// <summary>
        /// Identifies the job by its descriptor string; the second argument is an sbyte flag, not a
        /// bool.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(66)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void RemoveJob([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsDescriptor, [System.Runtime.InteropServices.InAttribute()] sbyte bTerminateExternalConnections);
        
        /// <summary>
        /// Read-write enum under dispatch id 75, exchanged as its underlying integer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(75)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSCondensedPartFileFormat ImportFileFormat
        {
            [System.Runtime.InteropServices.DispIdAttribute(75)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(75)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Read-write int, like SelectedSolverUnitSystem, under dispatch id 76.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(76)]
        public virtual extern int ImportUnitSystem
        {
            [System.Runtime.InteropServices.DispIdAttribute(76)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(76)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// pdEdgeLocs is a ref to a single double. Because double is blittable, the runtime pins it
        /// and passes its address, so a caller supplying many values passes ref to the first
        /// element of a double array, such as ref locs[0]. The count travels separately and nothing
        /// here checks it against the array length, so the array must hold every value the COM
        /// object reads for that count.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void updateEdgeOutlineInfo([System.Runtime.InteropServices.InAttribute()] int iNumOfEdges, [System.Runtime.InteropServices.InAttribute()] ref double pdEdgeLocs);
        
        /// <summary>
        /// Uses the same pointer pattern as updateEdgeOutlineInfo: piNodeIds, pdNodeLocs and
        /// pdEdgeLocs are each passed as ref to their first element, with iNumOfNodes and
        /// iNumOfEdges sent as separate counts. The stored flags and the load-vector count are
        /// plain ints passed by value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void updateSubFileSourceData([System.Runtime.InteropServices.InAttribute()] int iSolutionUnits, [System.Runtime.InteropServices.InAttribute()] int iStiffnessStored, [System.Runtime.InteropServices.InAttribute()] int iMassStored, [System.Runtime.InteropServices.InAttribute()] int iDampingStored, [System.Runtime.InteropServices.InAttribute()] int iNumOfLoadVectors, [System.Runtime.InteropServices.InAttribute()] int iNumOfNodes, [System.Runtime.InteropServices.InAttribute()] ref int piNodeIds, [System.Runtime.InteropServices.InAttribute()] ref double pdNodeLocs, [System.Runtime.InteropServices.InAttribute()] int iNumOfEdges, [System.Runtime.InteropServices.InAttribute()] ref double pdEdgeLocs);
        
        /// <summary>
        /// The matrix names go in as an IAnsBSTRColl, and five ref int arrays carry per-matrix
        /// values, each passed as ref to its first element, with iNumOfMatrices as the count. Real
        /// and virtual nodes each get their own count, id array and location array, and nothing
        /// here checks any array length against its count.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void updateDMIGFileSourceData([System.Runtime.InteropServices.InAttribute()] int iDMIGFileFormat, [System.Runtime.InteropServices.InAttribute()] int iNumOfMatrices, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl pMatricesNamesColl, [System.Runtime.InteropServices.InAttribute()] ref int piMatrixTypes, [System.Runtime.InteropServices.InAttribute()] ref int piInputPrecisions, [System.Runtime.InteropServices.InAttribute()] ref int piOutputPrecisions, [System.Runtime.InteropServices.InAttribute()] ref int piPolarFlags, [System.Runtime.InteropServices.InAttribute()] ref int piNumOfCols, [System.Runtime.InteropServices.InAttribute()] int iNumOfNodes, [System.Runtime.InteropServices.InAttribute()] ref int piNodeIds, [System.Runtime.InteropServices.InAttribute()] ref double pdNodeLocs, [System.Runtime.InteropServices.InAttribute()] int iNumOfVirtualNodes, [System.Runtime.InteropServices.InAttribute()] ref int piVirtualNodeIds, [System.Runtime.InteropServices.InAttribute()] ref double pdVirtualNodeLocs);
        
        /// <summary>
        /// Both arguments are enums sent as their underlying integers. It takes a sub-status in
        /// addition to the DSImportedCondensedPartStatus that the ImportStatus setter accepts.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void updateImportStatus([System.Runtime.InteropServices.InAttribute()] Melmedex.Common.Interop.DSObjectTypes.DSImportedCondensedPartStatus eImportStatus, [System.Runtime.InteropServices.InAttribute()] Melmedex.Common.Interop.DSObjectTypes.DSImportedCondensedPartSubStatus eImportSubStatus);
        
        /// <summary>
        /// Takes no arguments and returns nothing, with no DispId. Any effect on NumLoadVectors or
        /// on the imported datasets is decided by the COM object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void CleanImportedCondensedPartData();

        /// <summary>
        /// Read-only int with no DispId. It is exposed next to get_ImportedLoadVectorDataset, which
        /// takes an int load-vector id.
        /// </summary>
        public virtual extern int NumLoadVectors
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Same attributes as above in short form: returns an IAnsBSTRColl for the given
        /// load-vector id, and any id the COM object refuses surfaces as an exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl get_ImportedLoadVectorDataset([System.Runtime.InteropServices.In()] int iLVID);

        /// <summary>
        /// Both ids are plain ints passed by value, and there is no return value to confirm that
        /// the attachment took place.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void AttachInterfaceIdOnObject([System.Runtime.InteropServices.In()] int interfaceID, [System.Runtime.InteropServices.In()] int objectID);

        /// <summary>
        /// The node ids travel as an IAnsIntColl interface pointer, so callers fill that collection
        /// first; the object id is a plain int.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void AttachInterfaceNodeIdsOnObject(
            [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl pNodeIDs, 
            [System.Runtime.InteropServices.In()] int objectID);

        /// <summary>
        /// Read-only bool with no DispId, evaluated by the COM object on each read.
        /// </summary>
        public virtual extern bool IsThereAnyBodyForceLoadVector
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Read-only bool with no DispId and no setter, so it can only be queried.
        /// </summary>
        public virtual extern bool MDOFReducedBySolver
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    }
}
