/*
 * Declares a managed wrapper over a native COM object created from the class GUID, implementing
 * the single interface IDSImportedLoadCollectionGroupAuto. Its members cover naming, parent and
 * child access, state, tags, attached images, comments and figures, plus AddLoadCollection. Each
 * member is an extern call passed to the object with no managed state, failed HRESULTs become
 * exceptions, and object results arrive as IDispatch pointers typed as object. AddLoadCollection
 * takes the same enum type that _DSImportedLoadCollectionAutoClass reports through LoadType.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    /// <summary>
    /// ComImport and the Guid make `new` create the object through CoCreateInstance with that
    /// CLSID. Because ClassInterfaceType.None generates no class interface, the members are reached
    /// only through IDSImportedLoadCollectionGroupAuto.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.Guid("a1aea58c-5a8e-4b48-8878-987df463ce37")]
    public class _DSImportedLoadCollectionGroupAutoClass : Melmedex.Common.Interop.DSObjectsAuto.IDSImportedLoadCollectionGroupAuto
    {
        /// <summary>
        /// Name, ID, Class, Parent, Children, State and the tag members reuse dispatch IDs 1 to 7
        /// and 10002 to 10006, exactly as on the collection class. A dispatch ID cached for one of
        /// these names therefore fits both classes.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        public virtual extern System.String Name { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set; }
        [System.Runtime.InteropServices.DispId(2)]
        public virtual extern System.Int32 ID { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(2)] get; }
        [System.Runtime.InteropServices.DispId(3)]
        public virtual extern System.Int32 Class { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(3)] get; }
        /// <summary>
        /// Parent and Children arrive as IDispatch typed as object. A cast to a concrete interface
        /// performs QueryInterface and throws InvalidCastException when that interface is
        /// unsupported.
        /// </summary>
        [System.Runtime.InteropServices.DispId(4)]
        public virtual extern System.Object Parent { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(4)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get; }
        [System.Runtime.InteropServices.DispId(5)]
        public virtual extern System.Object Children { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(5)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get; }
        /// <summary>
        /// State crosses as its underlying integer, so an unlisted native value still arrives as a
        /// numeric eObjectState.
        /// </summary>
        [System.Runtime.InteropServices.DispId(7)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.eObjectState State { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(7)] get; }
        /// <summary>
        /// The Tag accessor pair shares DispId 10006 and takes a UInt32 index, the same type as
        /// TagCount. Loops over tags therefore work most simply with uint counters, counting up
        /// from 0.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(10006)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern System.String get_Tag([System.Runtime.InteropServices.In] System.UInt32 index);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(10006)]
        public virtual extern void set_Tag([System.Runtime.InteropServices.In] System.UInt32 index, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] System.String newVal);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(10003)]
        public virtual extern void AddTag([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] System.String newVal);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(10004)]
        public virtual extern void RemoveTag([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] System.String tagToRemove);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(10005)]
        public virtual extern System.Boolean get_IsTagInUse([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] System.String tagToCheck);
        [System.Runtime.InteropServices.DispId(10002)]
        public virtual extern System.UInt32 TagCount { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(10002)] get; }
        /// <summary>
        /// Images, AddImage, AddComment, AddFigure, Comments and Figures use dispatch IDs 9 to 14
        /// here, not the 30001 to 30006 used for the same names on the collection class. An ID
        /// looked up on one object must not be reused on the other.
        /// </summary>
        [System.Runtime.InteropServices.DispId(13)]
        public virtual extern System.Object Images { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(13)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(14)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern System.Object AddImage();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(9)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern System.Object AddComment();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(10)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern System.Object AddFigure();
        [System.Runtime.InteropServices.DispId(12)]
        public virtual extern System.Object Comments { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(12)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get; }
        [System.Runtime.InteropServices.DispId(11)]
        public virtual extern System.Object Figures { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(11)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get; }
        /// <summary>
        /// loadType is passed as its underlying integer. The IDispatch result comes back as object
        /// with its own wrapper and COM reference, so cast it to the interface you need and release
        /// it separately if deterministic release matters.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(15)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern System.Object AddLoadCollection([System.Runtime.InteropServices.In] Melmedex.Common.Interop.DSObjectTypes.DSImportedLoadCollectionType loadType);
    }
}
