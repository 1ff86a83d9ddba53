#pragma warning disable CS1591

namespace Melmedex.Common.Interop.DSObjectsAuto
{
    /// <summary>
    /// The IID in the Guid attribute is what QueryInterface is asked for on a cast, so it must
    /// match the COM type exactly. The interface declares no base interface and is unrelated in
    /// .NET to IDSMeshRenumberingControlAuto, even where member names match. Several DispIds also
    /// differ, for example Suppressed is 12 here but 19 there, so late-bound code must use each
    /// interface's own numbers.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("77d35cae-42f0-4077-b8b8-4b3d6d787c0f")]
    [global::System.Runtime.InteropServices.InterfaceTypeAttribute(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IDSMeshRenumberingControlGroupAuto
    {
        
        /// <summary>
        /// The name crosses the boundary as a BSTR in both directions, with the get and put
        /// accessors sharing DispId 1 and occupying two consecutive vtable slots.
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
        
        [global::System.Runtime.InteropServices.DispIdAttribute(4)]
        object Parent
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(4)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        
        [global::System.Runtime.InteropServices.DispIdAttribute(5)]
        object Children
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(5)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// The enum is marshalled by its integer, so a value the enum does not name arrives without
        /// an exception.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(7)]
        Melmedex.Common.Interop.DSObjectTypes.eObjectState State
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(7)]
            get;
        }
        
        /// <summary>
        /// NodeOffset and ElementOffset are uint, so they cannot hold negative offsets, and casting
        /// a negative int wraps it, for example (uint)-5 becomes 4294967291. Nothing here checks
        /// their range against the numbering values on individual controls.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(10)]
        uint NodeOffset
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(10)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(10)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        [global::System.Runtime.InteropServices.DispIdAttribute(11)]
        uint ElementOffset
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(11)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(11)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// With no MarshalAs, this bool crosses as VARIANT_BOOL, where -1 means true and 0 means
        /// false.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(12)]
        bool Suppressed
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(12)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(12)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// The piSelectMgr argument is passed as an IDispatch pointer. An existing COM wrapper
        /// passes its underlying pointer, while a plain managed object gets a COM-callable wrapper
        /// and so must be COM-visible. The new object comes back as IDispatch, and callers cast it,
        /// for example to IDSMeshRenumberingControlAuto, if the COM object supports that interface.
        /// A failure HRESULT surfaces as an exception.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(13)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object AddMeshRenumberingControl([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object piSelectMgr);
        
        /// <summary>
        /// RenumberMesh takes no arguments and returns nothing, so everything it acts on must
        /// already be set on the group and its controls before the call. Any failure it reports
        /// comes back only as a thrown exception.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(14)]
        void RenumberMesh();
        
        /// <summary>
        /// AddComment, AddFigure and AddImage return IDispatch objects typed as object. Their
        /// DispIds 15, 16 and 21 differ from the single-control interface.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(15)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object AddComment();
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(16)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object AddFigure();
        
        /// <summary>
        /// The getters for Comments, Figures and Images return IDispatch wrappers whose element
        /// types this declaration does not fix.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(18)]
        object Comments
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(18)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        
        [global::System.Runtime.InteropServices.DispIdAttribute(19)]
        object Figures
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(19)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        
        [global::System.Runtime.InteropServices.DispIdAttribute(20)]
        object Images
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(20)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(21)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object AddImage();
        
        /// <summary>
        /// CondenseNodes uses DispId 22 yet is declared after AddImage, so its two vtable slots
        /// follow AddImage and come before the tag methods. Moving it would shift those slots.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(22)]
        bool CondenseNodes
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(22)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(22)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// These are the get and put halves of one indexed property under DispId 10006, split into
        /// two methods because C# cannot declare named indexed properties. Any index check is left
        /// to the COM object.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(10006)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string get_Tag([global::System.Runtime.InteropServices.InAttribute()] uint index);
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(10006)]
        void set_Tag([global::System.Runtime.InteropServices.InAttribute()] uint index, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(10003)]
        void AddTag([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(10004)]
        void RemoveTag([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string tagToRemove);
        
        /// <summary>
        /// This is a read of a parameterized property exposed as a method, taking a BSTR and
        /// returning a VARIANT_BOOL marshalled to bool.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(10005)]
        bool get_IsTagInUse([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string tagToCheck);
        
        /// <summary>
        /// TagCount is read-only and reports a uint count taken from the COM object each time it is
        /// read.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(10002)]
        uint TagCount
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(10002)]
            get;
        }
        
        /// <summary>
        /// UserAbort is read-only with DispId 23 and is declared after the tag members, so it takes
        /// the last vtable slot. Reading it only queries the COM object, and setting it from .NET
        /// is not possible through this interface.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(23)]
        bool UserAbort
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(23)]
            get;
        }
    }
}
#pragma warning restore CS1591
