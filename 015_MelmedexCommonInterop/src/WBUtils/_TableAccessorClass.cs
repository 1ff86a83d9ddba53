/*
 * Wraps a COM class that offers indexed reading, writing, appending and deleting of values carried
 * as VARIANTs, together with stream persistence through the IAnsPersistStream and IAnsPersist
 * interfaces. GetData, PutData and Delete address entries by an int index. Add takes a value and
 * returns an int, Length reports an int, and Open takes an access mode and a timeout and returns a
 * boolean. The persistence members have no dispatch ids and are bound through the interfaces they
 * come from.
 */
namespace Melmedex.Common.Interop.WBUtils
{
    
    /// <summary>
    /// No class interface is generated, so callers reach the members through whichever of the three
    /// listed interfaces they cast to.
    /// </summary>
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(2)))]
    [global::System.Runtime.InteropServices.GuidAttribute("1be73520-f35b-4fc4-a867-b9f34d28d9ed")]
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    public class _TableAccessorClass : global::Melmedex.Common.Interop.WBUtils.ITableAccessor, global::Melmedex.Common.Interop.ComDefinedInterfacesLib.IAnsPersistStream, global::Melmedex.Common.Interop.ComDefinedInterfacesLib.IAnsPersist
    {
        
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern string Path
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(1)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // On set, the string is copied into a new BSTR for the duration of the call and freed
            // afterwards, so the component must copy it if it keeps the path.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern int Length
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(2)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// The VARIANT result is converted by its VARIANT type: VT_I4 arrives as an int, VT_BSTR as
        /// a string and VT_EMPTY as null, so check the type before casting.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(3)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
        public virtual extern object GetData([global::System.Runtime.InteropServices.InAttribute()] int index);
        
        /// <summary>
        /// The VARIANT sent is built from newVal's runtime type, so an int goes as VT_I4 and a
        /// string as VT_BSTR, while null goes as VT_EMPTY.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(4)]
        public virtual extern void PutData([global::System.Runtime.InteropServices.InAttribute()] int index, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object newVal);
        
        /// <summary>
        /// Open reports trouble in two ways: false is an ordinary return value, while a failing
        /// HRESULT is raised as an exception, so callers need to handle both.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(5)]
        public virtual extern bool Open([global::System.Runtime.InteropServices.InAttribute()] int accessMode, [global::System.Runtime.InteropServices.InAttribute()] int timeout);
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(6)]
        public virtual extern void Close();
        
        /// <summary>
        /// Add builds its VARIANT by the same rules as PutData and returns whatever int the
        /// component gives back.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(7)]
        public virtual extern int Add([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object data);
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(8)]
        public virtual extern void Delete([global::System.Runtime.InteropServices.InAttribute()] int index);
        
        /// <summary>
        /// From here on the members carry no dispatch ids; they are bound through the vtable slots
        /// of the persistence interfaces rather than by id.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetClassID(out System.Guid pClassID);
        
        /// <summary>
        /// IsDirty returns nothing, so only a failing HRESULT is visible, as an exception; every
        /// success code ends the call the same way.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void IsDirty();
        
        /// <summary>
        /// The stream is passed as a COM interface pointer, and Save takes the same IAnsStream
        /// type.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Load([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Melmedex.Common.Interop.ComDefinedInterfacesLib.IAnsStream pStm);
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Save([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Melmedex.Common.Interop.ComDefinedInterfacesLib.IAnsStream fClearDirty);
        
        /// <summary>
        /// GetSizeMax delivers its figure through the out int rather than a return value.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetSizeMax(out int pcbSize);
        
        /// <summary>
        /// A second GetClassID under a distinct name, so each of the two persistence interfaces has
        /// its own member to map to; both deliver the class id through an out Guid.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void IPersist_GetClassID(out System.Guid pClassID);
    }
}
