/*
 * Wraps a COM coclass representing a table with an id, a name, a row count, a column count and
 * cell values addressed by row and column. Row and column counts have no setter here, so the
 * table's shape is set by the COM object and not through these members. The table can also be
 * saved to and loaded from a multiplatform stream, with each call forwarded to the COM object.
 */
namespace Melmedex.Common.Interop.FEControllerObjects
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using Melmedex.Common.Interop.AnsCoreObjects;
    
    
    [TypeLibType(((short)(2)))]
    [Guid("c60a7069-019a-41e2-a20e-1befe3e14a58")]
    [ComImport()]
    [ClassInterface(((short)(0)))]
    public class _FETableClass : IFETable, global::Melmedex.Common.Interop.MelvirenCoreObjects.IMelvirenMultiplatformPersistence
    {
        
        [DispId(1)]
        public virtual extern int Id
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [param: In()]
            set;
        }
        
        [DispId(2)]
        public virtual extern string Name
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            [param: MarshalAs(UnmanagedType.BStr)]
            [param: In()]
            set;
        }
        
        [DispId(3)]
        public virtual extern int NumRows
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            get;
        }
        
        [DispId(4)]
        public virtual extern int NumColumns
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            get;
        }
        
        /// <summary>
        /// Cells cross the boundary as VARIANTs, so a returned object may hold whatever type the
        /// COM side stores; get_Value and set_Value share DispId 5 and form one indexed COM
        /// property keyed by row and column.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object get_Value([In()] int lRow, [In()] int lColumn);
        
        /// <summary>
        /// pvValue is a ref VARIANT, so the caller must pass an assignable variable rather than a
        /// literal, even though the argument is marked In.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        public virtual extern void set_Value([In()] int lRow, [In()] int lColumn, [MarshalAs(UnmanagedType.Struct)] [In()] ref object pvValue);
        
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
