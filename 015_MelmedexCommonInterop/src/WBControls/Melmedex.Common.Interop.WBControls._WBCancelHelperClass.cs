/*
 * Wraps a creatable COM class that holds one read-write bool, Cancel, forwarded through
 * IWBCancelHelper; with no MarshalAs, COM's default VARIANT_BOOL sends true as -1.
 */
namespace Melmedex.Common.Interop.WBControls
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None), Guid("99a94907-140a-47f6-892b-7ad9c88efb13")]
    public class _WBCancelHelperClass : IWBCancelHelper
    {
        [DispId(1)]
        public virtual extern bool Cancel { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)] [param: In] set; }
    }
}
