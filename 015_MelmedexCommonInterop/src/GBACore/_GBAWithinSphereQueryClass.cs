/*
 * Wraps a native COM class as a query object. Every member is an extern stub with no managed body,
 * so the runtime forwards each call to the native object created from the class GUID. Callers
 * assign the sphere through Sphere and pass a visitor to Accept. They persist or restore the
 * object through a multiplatform stream with SaveTo and ResumeFrom.
 */
namespace   Melmedex.Common.Interop.GBACore
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Melmedex.Common.Interop;
    using Melmedex.Common.Interop.AnsCoreObjects;
    
    
    /// <summary>
    /// Flag value 2 is TypeLibTypeFlags.FCanCreate, so managed code may create the class with new,
    /// and ClassInterfaceType.None exposes only the listed interfaces.
    /// </summary>
    [TypeLibType(((short)(2)))]
    [Guid("025100ea-ad89-46e3-b123-bb699259472c")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport()]
    public class _GBAWithinSphereQueryClass : IGBAQuery, IGBAWithinSphereQuery, IGBAObject
    {
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Accept([In, MarshalAs(UnmanagedType.Interface)] IGBAQueryVisitor pQueryVisitor);
        
        /// <summary>
        /// This explicit implementation gives the IGBAQuery.Accept slot its own stub beside the
        /// public Accept, and both forward to the same native object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IGBAQuery.Accept([In, MarshalAs(UnmanagedType.Interface)] IGBAQueryVisitor pQueryVisitor);
        
        public virtual extern IGBASphere Sphere
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }

        public virtual extern System.Guid Clsid
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SaveTo([In, MarshalAs(UnmanagedType.Interface)] IAnsMultiplatformStream pStream);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ResumeFrom([In, MarshalAs(UnmanagedType.Interface)] IAnsMultiplatformStream pStream);
    }
}
