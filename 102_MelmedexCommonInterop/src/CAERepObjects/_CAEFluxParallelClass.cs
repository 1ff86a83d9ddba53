/*
 * Binds a creatable COM class to ICAEFluxParallel. Its Scoping string is read and written through
 * the COM object, marshaled as a BSTR each way.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Melmedex.Common.Interop.CAERepObjects
{
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport]
    [Guid("1c6efd89-cdd1-40f2-94d5-cd2984b76463")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class _CAEFluxParallelClass : ICAEFluxParallel
    {
        public extern virtual string Scoping { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
    }
}
