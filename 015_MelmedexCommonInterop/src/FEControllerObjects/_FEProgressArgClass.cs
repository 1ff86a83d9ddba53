/*
 * Wraps a native progress report carrying an overall progress value, a sub-progress value and a
 * text message, all readable and writable.
 */
namespace Melmedex.Common.Interop.FEControllerObjects
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("3b8858ef-2ab4-434d-9f47-c622e3e35a83"), TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None)]
    public class _FEProgressArgClass : IFEProgressArg
    {
        /// <summary>
        /// Progress and SubProgress are unsigned, so negative values cannot be stored. None of
        /// these members declares a DispId, unlike the sibling classes.
        /// </summary>
        public virtual extern uint Progress { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        public virtual extern uint SubProgress { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        public virtual extern string Message { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
    }
}
