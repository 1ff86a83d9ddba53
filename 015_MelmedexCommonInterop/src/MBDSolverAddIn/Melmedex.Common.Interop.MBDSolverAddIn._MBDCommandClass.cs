/*
 * Declares the COM wrapper for a solver command forwarded through IMBDCommand. Text, the entity
 * type it applies to, an owner id and a parameter count are properties. Parameter values move
 * through raw unmanaged pointers rather than managed arrays: GetParameters hands a pointer back
 * through its out argument, and SetParameters takes one from the caller.
 */
namespace Melmedex.Common.Interop.MBDSolverAddIn
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [ComImport()]
    [Guid("1093f06e-02e4-4edd-9c24-6ad69629da96")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class _MBDCommandClass : object, IMBDCommand
    {
        
        // Methods
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetParameters([In()] int nParams, [Out()] out System.IntPtr dArray);

        /// <summary>
        /// dArray is a raw pointer, so the caller allocates and fills unmanaged memory for nParams
        /// values and keeps it valid until the call returns. The marshaler copies nothing.
        /// </summary>
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetParameters([In()] int nParams, [In()] System.IntPtr dArray);
        
        // Properties
        [DispId(1)]
        public virtual extern string Text { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] [param: In()] [param: MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(2)]
        public virtual extern MBDEntityType Context { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] [param: In()] set; }

        [DispId(3)]
        public virtual extern uint OwnerId { [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] [param: In()] set; }

        /// <summary>
        /// NoParameters is a separate property, and nothing here ties it to the nParams passed to
        /// the two parameter methods.
        /// </summary>
        [DispId(4)]
        public virtual extern int NoParameters { [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] [param: In()] set; }
    }
}
