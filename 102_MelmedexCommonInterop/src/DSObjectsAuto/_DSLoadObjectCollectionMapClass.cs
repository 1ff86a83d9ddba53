/*
 * Wraps a COM map keyed by a uint environment id. createLoadObjectCollection and
 * getLoadObjectCollection take that id, and clear takes none. The collection comes back as a bare
 * IUnknown object, which callers must cast to a usable interface before calling it.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Melmedex.Common.Interop.DSObjectsAuto
{
    [ComImport]
    [Guid("a0005a9c-a9c6-4619-a069-98d88dd31188")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class _DSLoadObjectCollectionMapClass : IDSLoadObjectCollectionMap
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object getLoadObjectCollection(uint idEnvironment);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void createLoadObjectCollection(uint idEnvironment);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void clear();
    }
}
