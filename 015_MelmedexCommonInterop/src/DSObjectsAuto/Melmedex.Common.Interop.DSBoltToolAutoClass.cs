/*
 * Declares a COM-imported class so .NET code can create one COM object and call it through the
 * IDSBoltToolAuto interface it implements. Every member is an extern with no body, so the runtime
 * supplies each call, marshals the arguments in and the results out, and all state lives in the
 * COM object. Most collection-like members return raw IDispatch references typed as object, which
 * callers must cast or bind late. Pairs of get_ and set_ methods that share one DispId are the
 * halves of indexed COM properties, which C# cannot declare by name.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    /// <summary>
    /// ComImport is what allows extern members without bodies. It also makes new
    /// _DSBoltToolAutoClass() ask COM to create an instance from the CLSID in the Guid attribute
    /// below, so that value must match the registered server or creation throws a COMException.
    /// FCanCreate marks the coclass as creatable in the type library. ClassInterfaceType.None stops
    /// the runtime from generating a class interface for COM clients.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.Guid("3bfa9610-da37-4522-b1c3-c6f58aa028c6")]
    public class _DSBoltToolAutoClass : IDSBoltToolAuto
    {
        /// <summary>
        /// DispId 1 is the number late-bound callers use to reach this property, and both accessors
        /// repeat it because they are the get and put of one property. BStr marshaling converts
        /// between a .NET string and a COM BSTR in each direction.
        /// </summary>
        [System.Runtime.InteropServices.DispId((int)(1))]
        public virtual extern string Name
        {
            // InternalCall tells the runtime to provide the body, which forwards to the COM
            // object. No PreserveSig is set, so a failing HRESULT is thrown as an exception
            // instead of being returned.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.InteropServices.DispId((int)(1))]
            get;
            // In() marks the new name as passed to the server only; nothing is copied back into
            // the caller's string.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId((int)(1))]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// ID has only a getter, so assigning it is a compile error rather than a COM failure at
        /// run time.
        /// </summary>
        [System.Runtime.InteropServices.DispId((int)(2))]
        public virtual extern int ID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId((int)(2))]
            get;
        }

        [System.Runtime.InteropServices.DispId((int)(3))]
        public virtual extern int Class
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId((int)(3))]
            get;
        }

        /// <summary>
        /// The IDispatch pointer comes back wrapped as object. Cast it to the expected interface or
        /// use dynamic, and check for null in case the server returns a null pointer.
        /// </summary>
        [System.Runtime.InteropServices.DispId((int)(4))]
        public virtual extern object Parent
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.InteropServices.DispId((int)(4))]
            get;
        }

        [System.Runtime.InteropServices.DispId((int)(5))]
        public virtual extern object Children
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.InteropServices.DispId((int)(5))]
            get;
        }

        /// <summary>
        /// DispIds do not follow declaration order (10, 11 and 17 here, then 6 below). Late binding
        /// resolves a member by this number, not by its position, so moving a member up or down
        /// does not change it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [System.Runtime.InteropServices.DispId((int)(10))]
        public virtual extern object AddComment();

        /// <summary>
        /// resType is an unsigned 32-bit value. A negative int must be cast explicitly, and an
        /// unchecked cast wraps it, so -1 arrives as 4294967295.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [System.Runtime.InteropServices.DispId((int)(11))]
        public virtual extern object AddResult([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object piSelectMgr, [System.Runtime.InteropServices.In()] uint resType);

        /// <summary>
        /// This takes the same two arguments as AddResult plus a signed responseType, under its own
        /// DispId 17.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [System.Runtime.InteropServices.DispId((int)(17))]
        public virtual extern object AddResultChart([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object piSelectMgr, [System.Runtime.InteropServices.In()] uint resType, [System.Runtime.InteropServices.In()] int responseType);

        [System.Runtime.InteropServices.DispId((int)(6))]
        public virtual extern object Parameters
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.InteropServices.DispId((int)(6))]
            get;
        }

        /// <summary>
        /// State is typed as the eObjectState enum. A C# enum variable can hold any value of its
        /// underlying type, so a value the enum does not name still arrives unchanged, and a switch
        /// on State needs a default branch.
        /// </summary>
        [System.Runtime.InteropServices.DispId((int)(7))]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.eObjectState State
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId((int)(7))]
            get;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [System.Runtime.InteropServices.DispId((int)(12))]
        public virtual extern object AddFigure();

        /// <summary>
        /// Comments, Figures, Results and ResultCharts below are each get-only IDispatch
        /// properties. Every read is a fresh call into the COM object, so cache the reference if it
        /// is used in a loop.
        /// </summary>
        [System.Runtime.InteropServices.DispId((int)(13))]
        public virtual extern object Comments
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.InteropServices.DispId((int)(13))]
            get;
        }

        [System.Runtime.InteropServices.DispId((int)(14))]
        public virtual extern object Figures
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.InteropServices.DispId((int)(14))]
            get;
        }

        [System.Runtime.InteropServices.DispId((int)(15))]
        public virtual extern object Results
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.InteropServices.DispId((int)(15))]
            get;
        }

        [System.Runtime.InteropServices.DispId((int)(16))]
        public virtual extern object ResultCharts
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.InteropServices.DispId((int)(16))]
            get;
        }

        /// <summary>
        /// ScopingMethod is one of only two read-write properties here, along with Name. Both
        /// accessors carry DispId 20, and the enum value is passed in without being copied back.
        /// </summary>
        [System.Runtime.InteropServices.DispId((int)(20))]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSGeometryDefineByType ScopingMethod
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId((int)(20))]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId((int)(20))]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// GeometrySelection has a setter but no getter, so C# code can assign a selection object
        /// but can never read it back through this class.
        /// </summary>
        [System.Runtime.InteropServices.DispId((int)(30))]
        public virtual extern object GeometrySelection
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId((int)(30))]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            set;
        }

        /// <summary>
        /// DispId 18 sits between AddResultChart (17) and AddResultTable (19), even though
        /// ResultTables is declared after ScopingMethod and GeometrySelection.
        /// </summary>
        [System.Runtime.InteropServices.DispId((int)(18))]
        public virtual extern object ResultTables
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.InteropServices.DispId((int)(18))]
            get;
        }

        /// <summary>
        /// resTableType is a uint, like resType in AddResult, so the same explicit-cast rule
        /// applies to negative ints.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [System.Runtime.InteropServices.DispId((int)(19))]
        public virtual extern object AddResultTable([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object piSelectMgr, [System.Runtime.InteropServices.In()] uint resTableType);

        /// <summary>
        /// NumScopingBolts returns a signed int, matching the int Index parameter of GetScopingBolt
        /// below.
        /// </summary>
        [System.Runtime.InteropServices.DispId((int)(240))]
        public virtual extern int NumScopingBolts
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId((int)(240))]
            get;
        }

        /// <summary>
        /// GetScopingBolt returns a uint, the same type the BoltId parameters below take. A value
        /// read here can be passed to ScopedBoltActive, AddScopedBolt or RemoveScopedBolt without
        /// conversion. If the server rejects an index, the failing HRESULT is thrown.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId((int)(245))]
        public virtual extern uint GetScopingBolt([System.Runtime.InteropServices.In()] int Index);

        /// <summary>
        /// get_ScopedBoltActive and set_ScopedBoltActive share DispId 250 because they are the get
        /// and put of one indexed COM property keyed by BoltId. In COM interop a bool is marshaled
        /// by default as a VARIANT_BOOL.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId((int)(250))]
        public virtual extern bool get_ScopedBoltActive([System.Runtime.InteropServices.In()] uint BoltId);

        /// <summary>
        /// The key comes first and the new value last, matching the argument order of a COM indexed
        /// property put.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId((int)(250))]
        public virtual extern void set_ScopedBoltActive([System.Runtime.InteropServices.In()] uint BoltId, [System.Runtime.InteropServices.In()] bool newVal);

        /// <summary>
        /// AddScopedBolt and RemoveScopedBolt return void, so a successful call is signalled only
        /// by the absence of an exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId((int)(255))]
        public virtual extern void AddScopedBolt([System.Runtime.InteropServices.In()] uint BoltId);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId((int)(256))]
        public virtual extern void RemoveScopedBolt([System.Runtime.InteropServices.In()] uint BoltId);

        /// <summary>
        /// The selection is passed as an IDispatch reference, and Operation is a
        /// DSToolScopingOperation enum value passed in only.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId((int)(302))]
        public virtual extern void OperateOnSelection([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pSelection, [System.Runtime.InteropServices.In()] Melmedex.Common.Interop.DSObjectTypes.DSToolScopingOperation Operation);

        /// <summary>
        /// ApplyDefaultScoping and VerifyToolScoping take no arguments and return nothing. Their
        /// effect shows only through later reads of this object, or through an exception on
        /// failure.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId((int)(303))]
        public virtual extern void ApplyDefaultScoping();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId((int)(304))]
        public virtual extern void VerifyToolScoping();

        /// <summary>
        /// OperateOnBoltList takes the same Operation enum as OperateOnSelection, but its target is
        /// a single BSTR string rather than an IDispatch selection object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId((int)(305))]
        public virtual extern void OperateOnBoltList([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string BoltList, [System.Runtime.InteropServices.In()] Melmedex.Common.Interop.DSObjectTypes.DSToolScopingOperation Operation);

        [System.Runtime.InteropServices.DispId((int)(8))]
        public virtual extern object ParameterSet
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.InteropServices.DispId((int)(8))]
            get;
        }

        /// <summary>
        /// Images (306) and AddImage (307) use DispIds just past the 302–305 scoping operations.
        /// </summary>
        [System.Runtime.InteropServices.DispId((int)(306))]
        public virtual extern object Images
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.InteropServices.DispId((int)(306))]
            get;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [System.Runtime.InteropServices.DispId((int)(307))]
        public virtual extern object AddImage();

        /// <summary>
        /// get_Tag and set_Tag share DispId 10006, so together they form one indexed COM property
        /// keyed by an unsigned index.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.InteropServices.DispId((int)(10006))]
        public virtual extern string get_Tag([System.Runtime.InteropServices.In()] uint index);

        /// <summary>
        /// The index comes before the new tag text, as in set_ScopedBoltActive.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId((int)(10006))]
        public virtual extern void set_Tag([System.Runtime.InteropServices.In()] uint index, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);

        /// <summary>
        /// AddTag and RemoveTag (10003 and 10004) identify a tag by its text, not by the uint index
        /// that get_Tag and set_Tag use.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId((int)(10003))]
        public virtual extern void AddTag([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId((int)(10004))]
        public virtual extern void RemoveTag([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string tagToRemove);

        /// <summary>
        /// get_IsTagInUse has no matching set_ method, so it is a read-only indexed property keyed
        /// by a tag string rather than by a number.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId((int)(10005))]
        public virtual extern bool get_IsTagInUse([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string tagToCheck);

        /// <summary>
        /// TagCount is a uint, the same type as the index of get_Tag and set_Tag, so the two
        /// compare without a cast. DispIds 10002 to 10006 form one block: TagCount, AddTag,
        /// RemoveTag, IsTagInUse and Tag.
        /// </summary>
        [System.Runtime.InteropServices.DispId((int)(10002))]
        public virtual extern uint TagCount
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId((int)(10002))]
            get;
        }
    }
}
