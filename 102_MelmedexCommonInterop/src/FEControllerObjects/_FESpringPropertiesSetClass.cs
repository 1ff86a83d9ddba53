/*
 * Binds a COM coclass, named by the GUID below, to managed code as a set of spring-property
 * objects. The set can be counted, looked up by position or by id, searched for equal entries,
 * grouped, filled, cleared and copied from another set, and it can be written to or read from a
 * multiplatform stream. No member has a managed body: each extern InternalCall member is routed by
 * the runtime to the COM object behind the instance, so results and range checks come from that
 * object. Creating the class with new creates that COM object through its CLSID.
 */
namespace Melmedex.Common.Interop.FEControllerObjects
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using Melmedex.Common.Interop.AnsCoreObjects;
    
    
    /// <summary>
    /// TypeLibType 2 is TypeLibTypeFlags.FCanCreate and ClassInterface 0 is
    /// ClassInterfaceType.None, so the type can be created but gets no generated class interface,
    /// and callers reach its members through the interfaces it lists.
    /// </summary>
    [TypeLibType(((short)(2)))]
    [Guid("3575c2d5-dfb3-4a58-afee-7d5c6d9ef60b")]
    [ComImport()]
    [ClassInterface(((short)(0)))]
    public class _FESpringPropertiesSetClass : IFESpringPropertiesSet, global::Melmedex.Common.Interop.MelvirenCoreObjects.IMelvirenMultiplatformPersistence
    {
        
        [DispId(1)]
        public virtual extern int Count
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
        }
        
        /// <summary>
        /// get_Item takes a position, while get_ItemById and GetSpringPropertiesObj take an id, so
        /// the two kinds of key are different arguments and are not interchangeable.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IFESpringProperties get_Item([In()] int lIndex);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IFESpringProperties get_ItemById([In()] int lId);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        public virtual extern int get_IndexOf([MarshalAs(UnmanagedType.Interface)] [In()] IFESpringProperties pIFESpringProperties);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        public virtual extern void Add([MarshalAs(UnmanagedType.Interface)] [In()] IFESpringProperties pIFESpringProperties);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        public virtual extern void Clear();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IFESpringProperties GetSpringPropertiesObj([In()] int lId);
        
        [DispId(8)]
        public virtual extern IFESpringPropertiesSet Grouped
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(8)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(9)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IFESpringPropertiesSet get_AllEqualTo([MarshalAs(UnmanagedType.Interface)] [In()] IFESpringProperties pIFESpringProperties);
        
        /// <summary>
        /// springIn is passed by reference and springOut is filled by the call, so the caller
        /// supplies an initialised int for the first and receives the second back; both unit-system
        /// arguments are plain ints.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10)]
        public virtual extern void CopyContentsFrom([MarshalAs(UnmanagedType.Interface)] [In()] IFESpringPropertiesSet pIFESpringPropertiesSet, [In()] int lMasterUnitSystem, [In()] int lUnitSystem, [In()] ref int springIn, out int springOut);
        
        /// <summary>
        /// SaveData writes to the given stream and LoadData reads from one together with an
        /// explicit version number; these and the three uint properties below carry no DispId,
        /// unlike the collection members.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SaveData([MarshalAs(UnmanagedType.Interface)] [In()] IAnsMultiplatformStream pStream);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void LoadData([MarshalAs(UnmanagedType.Interface)] [In()] IAnsMultiplatformStream pStream, [In()] uint version);
        
        public virtual extern uint PID
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        public virtual extern uint Class
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        public virtual extern uint Version
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
    }
}
