/*
 * Wraps a creatable COM class whose single method, Show, takes no arguments and is forwarded by
 * the runtime through IWBAddinManagerDialog.
 */
namespace Melmedex.Common.Interop.WBControls
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None), Guid("8daee9a3-9098-4a67-92ef-a8143c5309b0")]
    public class _WBAddinManagerDialogClass : IWBAddinManagerDialog
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Show();
    }
}
