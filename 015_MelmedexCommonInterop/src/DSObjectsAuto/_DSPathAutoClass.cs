/*
 * Declares a managed wrapper for a COM class whose CLSID is the GUID below, so managed code can
 * create the object and call members that have no managed bodies. Each extern accessor and method
 * carries MethodImplOptions.InternalCall, so the CLR forwards the call to the activated COM object
 * instead of running IL, and each carries a DispId that identifies it to late-bound IDispatch
 * callers. Strings cross as BSTRs, and object-typed members cross as IDispatch pointers that come
 * back as runtime callable wrappers. Members that implement IDSPathAuto must keep that interface's
 * signatures. Tags are reached through a count, indexed get and set methods that share one
 * dispatch id, and add, remove and in-use calls keyed by the tag text.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// ClassInterfaceType.None stops the runtime from generating a class interface, so COM sees
    /// only the interfaces the type implements; without it the default AutoDispatch class interface
    /// would also be exposed.
    /// </summary>
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(2)))]
    [global::System.Runtime.InteropServices.GuidAttribute("D3E0BC19-AB41-4A48-B174-BF5F66953A2C")]
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    public class _DSPathAutoClass : IDSPathAuto
    {
        /// <summary>
        /// Get and set both use DispId 1 as the get and put halves of one dispatch member; a null
        /// string assigned here reaches COM as a null BSTR.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern string Name
        {
            // Each accessor repeats InternalCall and the DispId because attributes on a property
            // do not flow to its get and set methods, and those methods are what the runtime
            // binds.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.BStr)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1)]
            get;
            // In() declares the BSTR as flowing only into the COM call.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1)]
            [param: global::System.Runtime.InteropServices.In()]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// No put accessor exists, so assigning ID fails at compile time rather than as a dispatch
        /// error at run time.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern int ID
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(2)]
            get;
        }
        
        [global::System.Runtime.InteropServices.DispIdAttribute(3)]
        public virtual extern int Class
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(3)]
            get;
        }
        
        /// <summary>
        /// The result is an IDispatch pointer wrapped as a plain object, so callers must cast it or
        /// use dynamic to reach its members; a null interface pointer arrives as null.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(4)]
        public virtual extern object Parent
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.IDispatch)]
            [global::System.Runtime.InteropServices.DispIdAttribute(4)]
            get;
        }
        
        /// <summary>
        /// Uses the same IDispatch return pattern as Parent; the wrapper keeps the COM object alive
        /// until it is collected or released with Marshal.ReleaseComObject.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(5)]
        public virtual extern object Children
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.IDispatch)]
            [global::System.Runtime.InteropServices.DispIdAttribute(5)]
            get;
        }
        
        /// <summary>
        /// DispId 7 is declared before DispId 6 (Parameters) because dispatch binds by id, not by
        /// position in this class, so source order means nothing to late-bound callers; the enum
        /// crosses by value as its underlying integer.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(7)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.eObjectState State
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(7)]
            get;
        }
        
        /// <summary>
        /// Read-only, so the returned object cannot be replaced through this class, only worked
        /// with through its own members.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(6)]
        public virtual extern object Parameters
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.IDispatch)]
            [global::System.Runtime.InteropServices.DispIdAttribute(6)]
            get;
        }
        
        /// <summary>
        /// Dispatch ids here are unique per member, with 10006 shared only by the get_Tag and
        /// set_Tag pair; they must match the ids the COM server assigns, so they cannot be
        /// renumbered.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(8)]
        public virtual extern object ParameterSet
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.IDispatch)]
            [global::System.Runtime.InteropServices.DispIdAttribute(8)]
            get;
        }

        /// <summary>
        /// Get and put share DispId 27, and because C# lets any integer be cast to an enum, this
        /// class can pass along a value that is not a named member of DSPathScopingType.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(27)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSPathScopingType PathScopingType
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(27)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(27)]
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// A bool on a COM call marshals by default as a VARIANT_BOOL, where true is -1, so the COM
        /// side receives the automation form rather than a one-byte value.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(11)]
        public virtual extern bool Suppressed
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(11)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(11)]
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// This property has only a set accessor, so code that reads it does not compile; the
        /// assigned value is passed as an IDispatch pointer, and a managed object is exposed to COM
        /// through a COM callable wrapper.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(28)]
        public virtual extern object EdgeSelection
        {
            // The In and IDispatch marshaling sit on the set accessor's value parameter, the only
            // argument the put call has.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In()]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.IDispatch)]
            [global::System.Runtime.InteropServices.DispIdAttribute(28)]
            set;
        }

        /// <summary>
        /// Follows the same set-only IDispatch pattern as EdgeSelection, so nothing assigned here
        /// can be read back through this class.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(12)]
        public virtual extern object StartLocationSelection
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In()]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.IDispatch)]
            [global::System.Runtime.InteropServices.DispIdAttribute(12)]
            set;
        }

        /// <summary>
        /// Unlike the set-only StartLocationSelection just above, this int can be both read and
        /// written through DispId 13.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(13)]
        public virtual extern int StartCoordinateSystemSelection
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(13)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(13)]
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// StartLocationX, Y and Z use consecutive ids 14 to 16 and each crosses as an 8-byte
        /// double; each is a separate put call, so setting all three takes three calls into COM.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(14)]
        public virtual extern double StartLocationX
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(14)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(14)]
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }

        [global::System.Runtime.InteropServices.DispIdAttribute(15)]
        public virtual extern double StartLocationY
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(15)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(15)]
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }

        [global::System.Runtime.InteropServices.DispIdAttribute(16)]
        public virtual extern double StartLocationZ
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(16)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(16)]
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// This set-only IDispatch member begins the end-side ids 17 to 21, which follow the same
        /// pattern as the start-side ids 12 to 16 for the selection, the coordinate system and the
        /// X, Y and Z doubles.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(17)]
        public virtual extern object EndLocationSelection
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In()]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.IDispatch)]
            [global::System.Runtime.InteropServices.DispIdAttribute(17)]
            set;
        }

        [global::System.Runtime.InteropServices.DispIdAttribute(18)]
        public virtual extern int EndCoordinateSystemSelection
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(18)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(18)]
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// As with the start components, each of the X, Y and Z doubles at ids 19 to 21 is read and
        /// written by its own call.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(19)]
        public virtual extern double EndLocationX
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(19)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(19)]
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }

        [global::System.Runtime.InteropServices.DispIdAttribute(20)]
        public virtual extern double EndLocationY
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(20)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(20)]
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }

        [global::System.Runtime.InteropServices.DispIdAttribute(21)]
        public virtual extern double EndLocationZ
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(21)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(21)]
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// The type is a signed int, so zero and negative values are allowed; this class passes any
        /// int through to COM unchecked.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(25)]
        public virtual extern int NumberOfSamplingPoints
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(25)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(25)]
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// This read-write int at DispId 26 is a separate member from
        /// StartCoordinateSystemSelection at 13 and EndCoordinateSystemSelection at 18.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(26)]
        public virtual extern int CoordinateSystemSelection
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(26)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(26)]
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// Comments, Figures and Images at ids 22 to 24 are read-only and each returns an IDispatch
        /// wrapper typed as object.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(22)]
        public virtual extern object Comments
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.IDispatch)]
            [global::System.Runtime.InteropServices.DispIdAttribute(22)]
            get;
        }
        
        [global::System.Runtime.InteropServices.DispIdAttribute(23)]
        public virtual extern object Figures
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.IDispatch)]
            [global::System.Runtime.InteropServices.DispIdAttribute(23)]
            get;
        }
        
        [global::System.Runtime.InteropServices.DispIdAttribute(24)]
        public virtual extern object Images
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.IDispatch)]
            [global::System.Runtime.InteropServices.DispIdAttribute(24)]
            get;
        }

        /// <summary>
        /// This method takes no arguments and returns an IDispatch wrapper; a failing HRESULT
        /// surfaces as an exception rather than a null return, because the managed signature has no
        /// HRESULT slot.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(60)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.IDispatch)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern object AddComment();
        
        /// <summary>
        /// Has the same parameterless IDispatch-returning shape as AddComment, at DispId 61.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(61)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.IDispatch)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern object AddFigure();
        
        /// <summary>
        /// Has the same parameterless IDispatch-returning shape, at DispId 62.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(62)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.IDispatch)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern object AddImage();
        
        /// <summary>
        /// Both the path and the result cross as BSTRs, and this class forwards filePath unchanged
        /// without validating it.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(63)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.BStr)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern string CreateTabbedFile([global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.BStr)] string filePath);
        
        /// <summary>
        /// The return type is void, so the only failure signal the caller gets is an exception
        /// raised from a failing HRESULT.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(64)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void UpdateEndPointsComputation();
        
        /// <summary>
        /// This bool flag is readable and writable under DispId 65 and is marshaled as a
        /// VARIANT_BOOL like Suppressed.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(65)]
        public virtual extern bool PathRayNeedUpdate
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(65)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(65)]
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// Properties and methods draw on one dispatch id space, which is why this property at 66
        /// sits between the method ids 64 and 67 and no member can reuse another's id.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(66)]
        public virtual extern bool PathRayHitUseMesh
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(66)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(66)]
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// The SnapToMesh property at DispId 29 is a separate dispatch member from DoSnapToMesh and
        /// CanSnapToMesh at 67 and 68, so setting it is one put call and does not invoke either
        /// method through this class.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(29)]
        public virtual extern bool SnapToMesh
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(29)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(29)]
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// The bool returned is the COM method's own result and is distinct from an HRESULT
        /// failure, which throws instead of returning false.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(67)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool DoSnapToMesh();
        
        /// <summary>
        /// Calling this query does not run DoSnapToMesh, so a caller that wants both must make two
        /// calls in the order it needs.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(68)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool CanSnapToMesh();
        
        [global::System.Runtime.InteropServices.DispIdAttribute(30)]
        public virtual extern bool ShowMesh
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(30)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(30)]
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// Has the same parameterless bool-returning shape as DoSnapToMesh, at DispId 69.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(69)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool DoFlipPath();
        
        /// <summary>
        /// Has no setter, so this value cannot be assigned through this class.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(70)]
        public virtual extern bool HasValidGeoSelection
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(70)]
            get;
        }
        
        /// <summary>
        /// C# cannot declare a named indexed property, so Tag appears as get_Tag and set_Tag, which
        /// share DispId 10006 as the get and put of one dispatch member; the index is a uint, so
        /// negative indices cannot be passed.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(10006)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.BStr)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern string get_Tag([global::System.Runtime.InteropServices.In()] uint index);
        
        /// <summary>
        /// The put half takes the same uint index as get_Tag plus the new BSTR value, both declared
        /// as input only.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(10006)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void set_Tag([global::System.Runtime.InteropServices.In()] uint index, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.BStr)] string newVal);
        
        /// <summary>
        /// AddTag, RemoveTag and get_IsTagInUse identify a tag by its text, while get_Tag and
        /// set_Tag use a uint position; the tag members together take ids 10002 to 10006.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(10003)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void AddTag([global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.BStr)] string newVal);
        
        /// <summary>
        /// This class only forwards the BSTR, so the result for a tag that is missing or appears
        /// more than once is decided by the COM object.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(10004)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void RemoveTag([global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.BStr)] string tagToRemove);
        
        /// <summary>
        /// Takes a tag string and returns the bool result of DispId 10005.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(10005)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool get_IsTagInUse([global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.BStr)] string tagToCheck);
        
        /// <summary>
        /// Because the count is unsigned it cannot be negative, and since the get_Tag index is also
        /// a uint, a loop can compare the two without any signed and unsigned conversion.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(10002)]
        public virtual extern uint TagCount
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(10002)]
            get;
        }
        
        /// <summary>
        /// EdgeGeometryDefineBy at 71 and OffsetShortEdgeGeometryDefineBy at 74 share the
        /// DSGeometryDefineByType enum but are independent read-write members.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(71)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSGeometryDefineByType EdgeGeometryDefineBy
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(71)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(71)]
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// Being a uint, this value is never negative, and it is a separate member from the
        /// set-only EdgeSelection at DispId 28.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(72)]
        public virtual extern uint EdgeComponentSelection
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(72)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(72)]
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// The count is unsigned, so casting a negative int variable to it in an unchecked context
        /// wraps before the value reaches COM; for example, -1 becomes 4294967295.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(73)]
        public virtual extern uint NumberOfOffsetSubPaths
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(73)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(73)]
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }
        
        [global::System.Runtime.InteropServices.DispIdAttribute(74)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSGeometryDefineByType OffsetShortEdgeGeometryDefineBy
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(74)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(74)]
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// Follows the same set-only IDispatch pattern as EdgeSelection; here the In and MarshalAs
        /// attributes come before MethodImpl and DispId, and attribute order has no effect.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(75)]
        public virtual extern object OffsetShortEdgeSelection
        {
            [param: global::System.Runtime.InteropServices.In()]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.IDispatch)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(75)]
            set;
        }
        
        /// <summary>
        /// This is unsigned like EdgeComponentSelection, at DispId 76.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(76)]
        public virtual extern uint OffsetShortEdgeComponentSelection
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(76)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(76)]
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// Unlike the object-typed getters, this read-only member returns the specific
        /// OffsetPathGeoInfo type and has no MarshalAs, so default marshaling for that type
        /// applies.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(77)]
        public virtual extern Melmedex.Common.Interop.OffsetPathGeoInfo.OffsetPathGeoInfo GeoOffsetPathInfo
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(77)]
            get;
        }
        
        /// <summary>
        /// Inside this type or one derived from it, the simple name Environment refers to this uint
        /// property, so code there that means System.Environment must qualify it.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(78)]
        public virtual extern uint Environment
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(78)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(78)]
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }
    }
}
