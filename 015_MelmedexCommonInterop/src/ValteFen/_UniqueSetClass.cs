/*
 * Wraps a COM object that exposes IUniqueSet, holding two read-write int values, Begin and End,
 * which live in the native object and are read and written through extern stubs.
 */
namespace Melmedex.Common.Interop.ValteFen
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("93314260-05DE-48C5-82C0-0DDB55963F33"), ComImport, ClassInterface(ClassInterfaceType.None), TypeLibType((short) 2)]
    public class _UniqueSetClass : IUniqueSet
    {
        [DispId(1)]
        public virtual extern int Begin { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [param: In] set; }

        [DispId(2)]
        public virtual extern int End { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] [param: In] set; }
    }
}
