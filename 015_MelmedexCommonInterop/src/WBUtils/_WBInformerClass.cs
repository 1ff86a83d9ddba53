/*
 * Declares a managed proxy for a COM coclass. The runtime creates the COM object from the class
 * GUID and forwards each extern member to the matching IWBInformer slot. The DispId values
 * identify the members for late-bound IDispatch calls.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.WBUtils
{
    [Guid("6a9d4660-59fd-4d64-b128-beca329f63c9")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComImport]
    public class _WBInformerClass : IWBInformer
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        public virtual extern void InformPacket([In][MarshalAs(UnmanagedType.Interface)] IWBInformerPacket packet);
        /// <summary>
        /// The optional message and hr default to an empty string and zero, and hr is marshalled as
        /// an HRESULT-style error code rather than as a plain integer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        public virtual extern void InformMessage([In][MarshalAs(UnmanagedType.BStr)] string fileName, [In] int lineNo, [In][MarshalAs(UnmanagedType.BStr)] string message = "", [In][MarshalAs(UnmanagedType.Error)] int hr = 0);
        [DispId(3)]
        public virtual extern IWBInformerPacket LastPacket
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        [DispId(4)]
        public virtual extern object OnErrorState
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
    }
}
