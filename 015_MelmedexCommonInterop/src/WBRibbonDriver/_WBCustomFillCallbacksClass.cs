/*
 * Wraps a creatable COM object with two extern methods forwarded to the native implementation.
 * AddCallback sends three BSTR strings and an IAnsVARIANTColl argument collection, which crosses
 * as an interface pointer. Clear takes no arguments, so its effect depends only on native state.
 */
namespace Melmedex.Common.Interop.WBRibbonDriver {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport()]
    [Guid("239c8a72-c2d0-42ff-a3a1-e4eab212dcd6")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class _WBCustomFillCallbacksClass : IWBCustomFillCallbacks {
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        public virtual extern void AddCallback([In()] [MarshalAs(UnmanagedType.BStr)] string bstrObjectId, [In()] [MarshalAs(UnmanagedType.BStr)] string methodName, [In()] [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsVARIANTColl pArgs, [In()] [MarshalAs(UnmanagedType.BStr)] string pyModue);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        public virtual extern void Clear();
    }
}
