/*
 * Two COM classes are made available to managed code. Creating either one with new asks COM to
 * activate the class registered under its Guid. Each member is an extern call that the runtime
 * forwards to the native object through the implemented interface. No managed logic runs here, and
 * the MarshalAs attributes alone decide how arguments are converted.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSCALCore
{
    /// <summary>
    /// ClassInterfaceType.None means no class interface is generated, so these members are reached
    /// only as implementations of IDSCALObject.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None), Guid("529A07B9-11C8-4A22-8800-7FDE993668E7")]
    public class _DSCALObjectClass : IDSCALObject
    {
        /// <summary>
        /// The created object arrives as a bare IUnknown wrapped in a runtime callable wrapper;
        /// casting it to an interface triggers a QueryInterface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void CreateCAL([MarshalAs(UnmanagedType.IUnknown)] out object iCalAccessor);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DestroyCAL();
        /// <summary>
        /// All four strings are copied into BSTRs and marked In, so nothing the native side writes
        /// to them flows back.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void StartDesignSpace([In, MarshalAs(UnmanagedType.BStr)] string bsRegPath, [In, MarshalAs(UnmanagedType.BStr)] string bsCfgName, [In, MarshalAs(UnmanagedType.BStr)] string bsStartFile, [In, MarshalAs(UnmanagedType.BStr)] string bsStartCmd);
    }

    [ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None), Guid("7AF27F3C-C69B-41DD-B9FA-6071100B08DE")]
    public class _SolversClass : ISolvers
    {
        /// <summary>
        /// A managed object that is not itself a COM object is handed over through a COM callable
        /// wrapper.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Register([In, MarshalAs(UnmanagedType.IUnknown)] object pIUnkSolverProxy);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Unregister([In, MarshalAs(UnmanagedType.IUnknown)] object pIUnkSolverProxy);

        public virtual extern idlDSLibrary.IDSListWrapper AllSolverNames {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object get_SolverByIdentifier([In, MarshalAs(UnmanagedType.BStr)] string bszIdentifier);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_SolverByIdentifier_ProgId([In, MarshalAs(UnmanagedType.BStr)] string bszIdentifier);
    }

}
