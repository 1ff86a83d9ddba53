/*
 * Wraps a COM coclass holding a collection of tables. The collection can be counted, read by
 * position or by id, added to, cleared and pruned by id, and it hands out new ids through
 * GenerateUniqueId. It also exposes an OnModified object and saves to or loads from a
 * multiplatform stream. All calls go to the COM collection, which keeps the items and maps ids and
 * positions to them.
 */
namespace Melmedex.Common.Interop.FEControllerObjects
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using Melmedex.Common.Interop.AnsCoreObjects;
    
    
    [TypeLibType(((short)(2)))]
    [Guid("fad60ede-0c01-4009-9b95-9def2c1413ee")]
    [ComImport()]
    [ClassInterface(((short)(0)))]
    public class _FETablesClass : IFETables, global::Melmedex.Common.Interop.MelvirenCoreObjects.IMelvirenMultiplatformPersistence
    {
        
        [DispId(1)]
        public virtual extern int Count
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
        }
        
        /// <summary>
        /// get_Item takes a position, whereas get_ItemById and GetTableObj take an id, so the two
        /// lookups use different keys.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IFETable get_Item([In()] int lIndex);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IFETable get_ItemById([In()] int lId);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        public virtual extern void Add([MarshalAs(UnmanagedType.Interface)] [In()] IFETable pIFETable);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        public virtual extern void Clear();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IFETable GetTableObj([In()] int lId);
        
        /// <summary>
        /// It takes no table, so getting an id, assigning it to a table and adding that table
        /// through Add are separate calls.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        public virtual extern int GenerateUniqueId();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        public virtual extern void RemoveById([In()] int lId);
        
        /// <summary>
        /// OnModified has only a getter and is marshalled as IDispatch, so callers receive a
        /// late-bound object whose members are resolved at run time.
        /// </summary>
        [DispId(9)]
        public virtual extern object OnModified
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(9)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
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
