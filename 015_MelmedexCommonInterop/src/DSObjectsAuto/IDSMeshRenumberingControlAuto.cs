#pragma warning disable CS1591

namespace Melmedex.Common.Interop.DSObjectsAuto
{
    /// <summary>
    /// ComImport with this GUID makes a cast of a COM object to this interface call QueryInterface
    /// for that IID, and the cast throws InvalidCastException if the object lacks it. Because the
    /// interface is dual, early-bound calls use vtable slots taken from the order in which members
    /// and their get/set accessors are declared here. Reordering, inserting or removing members
    /// therefore shifts every later slot and sends calls to the wrong native method, while renaming
    /// a member does not.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("c9179f96-d841-43ec-ac98-4e61a6a5eb5e")]
    [global::System.Runtime.InteropServices.InterfaceTypeAttribute(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IDSMeshRenumberingControlAuto
    {
        
        /// <summary>
        /// The getter returns a BSTR, which the runtime converts to a string and frees. The setter
        /// passes the string as a BSTR, and a null string goes across as a null BSTR. Both
        /// accessors share DispId 1, and late-bound callers tell them apart by the invoke kind, get
        /// or put.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        string Name
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// ID and Class are read-only ints with no setter slot, so assigning them does not compile.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        int ID
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(2)]
            get;
        }
        
        [global::System.Runtime.InteropServices.DispIdAttribute(3)]
        int Class
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(3)]
            get;
        }
        
        /// <summary>
        /// The getter hands back an IDispatch pointer wrapped as a plain object. Callers must cast
        /// it to a concrete interface or use late binding before they can use it, and the cast
        /// fails at run time if the object does not support that interface.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(4)]
        object Parent
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(4)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// Children arrives the same way as Parent, as an untyped IDispatch wrapper, so its
        /// collection shape is decided by the COM object and not by this declaration.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(5)]
        object Children
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(5)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// The enum is passed by its underlying integer. A number the enum does not name still
        /// arrives as a value of that enum type without an exception, so switch statements over
        /// State should keep a default branch.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(7)]
        Melmedex.Common.Interop.DSObjectTypes.eObjectState State
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(7)]
            get;
        }
        
        /// <summary>
        /// DispIds need not be contiguous or follow declaration order. This property uses 10 even
        /// though it sits right after DispId 7, and late-bound callers must use the number shown.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(10)]
        Melmedex.Common.Interop.DSObjectTypes.DSGeometryDefineByType GeometryDefineBy
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(10)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(10)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// The four begin/end numbers are uint, covering 0 to 4294967295. Negative ints need an
        /// explicit cast and wrap, so (uint)-1 becomes 4294967295. Nothing here checks that a begin
        /// value is at most its end value, so any such rule is enforced by the COM object, if at
        /// all.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(12)]
        uint BeginNodeNumber
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(12)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(12)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        [global::System.Runtime.InteropServices.DispIdAttribute(13)]
        uint EndNodeNumber
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(13)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(13)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        [global::System.Runtime.InteropServices.DispIdAttribute(14)]
        uint BeginElementNumber
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(14)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(14)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        [global::System.Runtime.InteropServices.DispIdAttribute(15)]
        uint EndElementNumber
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(15)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(15)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// NodeNumber is a single uint like the range bounds, with its own slot and DispId 16
        /// placed after the four range properties.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(16)]
        uint NodeNumber
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(16)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(16)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// GeometrySelection has only a setter, so it can be assigned but not read through this
        /// interface. Its DispId 11 is lower than those declared before it, yet its vtable slot
        /// still follows its position in the file. The assigned object is passed as IDispatch, so a
        /// managed object that is not already a COM wrapper gets a COM-callable wrapper, which
        /// requires a COM-visible class.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(11)]
        object GeometrySelection
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(11)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            set;
        }
        
        /// <summary>
        /// RemotePointSelection is declared as a uint number, not an object, even though
        /// GeometrySelection passes an IDispatch.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(18)]
        uint RemotePointSelection
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(18)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(18)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// A bool with no MarshalAs defaults to VARIANT_BOOL in COM interop, so true crosses as -1
        /// and false as 0.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(19)]
        bool Suppressed
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(19)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(19)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// AddComment, AddFigure and AddImage take no arguments and return an IDispatch as object.
        /// The result must be cast to a concrete interface, and a failure HRESULT surfaces as an
        /// exception rather than as a null return.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(22)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object AddComment();
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(23)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object AddFigure();
        
        /// <summary>
        /// Comments, Figures and Images are read-only and pair with AddComment, AddFigure and
        /// AddImage, returning IDispatch objects whose element types this declaration does not fix.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(24)]
        object Comments
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(24)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        
        [global::System.Runtime.InteropServices.DispIdAttribute(25)]
        object Figures
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(25)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        
        [global::System.Runtime.InteropServices.DispIdAttribute(26)]
        object Images
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(26)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(27)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object AddImage();
        
        /// <summary>
        /// get_Tag and set_Tag share DispId 10006 because they are the get and put halves of one
        /// indexed property, which C# cannot declare by name, so they appear as two ordinary
        /// methods. Any check on the index is left to the COM object, and a rejection reaches the
        /// caller as an exception.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(10006)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string get_Tag([global::System.Runtime.InteropServices.InAttribute()] uint index);
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(10006)]
        void set_Tag([global::System.Runtime.InteropServices.InAttribute()] uint index, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);
        
        /// <summary>
        /// AddTag and RemoveTag each pass one BSTR and return nothing. Their DispIds 10003 and
        /// 10004 sit in the same high range as the other tag members, apart from the ordinary
        /// properties.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(10003)]
        void AddTag([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(10004)]
        void RemoveTag([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string tagToRemove);
        
        /// <summary>
        /// This is a read of a parameterized property exposed as a method, with its BSTR argument
        /// and a VARIANT_BOOL result marshalled to bool.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(10005)]
        bool get_IsTagInUse([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string tagToCheck);
        
        /// <summary>
        /// TagCount is read-only and, being declared last, occupies the final vtable slot, so a new
        /// member added after it gets a new slot without disturbing the existing ones.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(10002)]
        uint TagCount
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(10002)]
            get;
        }
    }
}
#pragma warning restore CS1591
