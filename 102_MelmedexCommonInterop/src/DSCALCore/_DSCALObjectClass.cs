/*
 * A COM class wrapper: because of ComImport and the Guid, new _DSCALObjectClass() asks COM to
 * create that class. All three extern methods forward to the native object through IDSCALObject
 * rather than running managed code.
 */
namespace Melmedex.Common.Interop.DSCALCore
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("529A07B9-11C8-4a22-8800-7FDE993668E7"), ClassInterface(ClassInterfaceType.None), ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class _DSCALObjectClass : IDSCALObject
    {
        /// <summary>
        /// The created object comes back only through the out parameter, as an IUnknown object.
        /// Casting it to a specific interface makes the runtime QueryInterface for that interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void CreateCAL([MarshalAs(UnmanagedType.IUnknown)] out object iCalAccessor);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void DestroyCAL();
        /// <summary>
        /// All four arguments cross as BSTRs, so a null string arrives as a null BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void StartDesignSpace([In, MarshalAs(UnmanagedType.BStr)] string bsRegPath, [In, MarshalAs(UnmanagedType.BStr)] string bsCfgName, [In, MarshalAs(UnmanagedType.BStr)] string bsStartFile, [In, MarshalAs(UnmanagedType.BStr)] string bsStartCmd);
    }
}
