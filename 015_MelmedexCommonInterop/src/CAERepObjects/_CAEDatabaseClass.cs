/*
 * Wraps a COM database object that is created from the Guid below and reached only through extern
 * members of ICAEDatabase. It saves to a named file and resumes from one, resumes a single object
 * by ICAEIdentity, and hands out objects, a factory and a directory string. The identity counters
 * are split, so NextId can only be read and LastId can only be written.
 */
namespace Melmedex.Common.Interop.CAERepObjects {
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using System;


    /// <summary>
    ///     The coclass _CAEDatabaseClass represents COM component CAEDatabase.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("81fcb1cf-e3fa-400f-bd3a-4d405ecd0685")]
    [ComImport()]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class _CAEDatabaseClass : ICAEDatabase {
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void save([In, MarshalAs(UnmanagedType.BStr)] string fileName);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void resume([In, MarshalAs(UnmanagedType.BStr)] string fileName);
        
        /// <summary>
        /// resumeObject takes both a file name and an identity pointer, and both are marshalled as
        /// input only.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void resumeObject([In, MarshalAs(UnmanagedType.BStr)] string fileName, [In, MarshalAs(UnmanagedType.Interface)] ICAEIdentity pId);

        public virtual extern uint NextId {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// LastId has no getter, so managed code cannot read back a value it has set; NextId is the
        /// counter that can be read.
        /// </summary>
        public virtual extern uint LastId {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICAEObject getCAERep();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICAEObject getObject([In, MarshalAs(UnmanagedType.Interface)] ICAEIdentity pId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICAEFactory getFactory();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string getDirectory();
    }
}
