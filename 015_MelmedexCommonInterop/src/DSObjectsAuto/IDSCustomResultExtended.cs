/*
 * Declares a managed view of a COM dual interface so .NET code can call an existing COM object;
 * the runtime forwards each member call through the object's vtable, so member order here must
 * match the COM interface.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Casting a COM object to this type queries it for this IID.
    /// </summary>
    [Guid("820F4E8A-AE81-41E8-A115-933342B99AE5")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [ComImport]
    public interface IDSCustomResultExtended
    {
        string ResultFileName { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [MethodImpl(MethodImplOptions.InternalCall)]
        void NotifyCopy([In] uint idSourceCR);

        bool HasImaginary { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [MethodImpl(MethodImplOptions.InternalCall)]
        void UpdateAfterSimulationTypeChange([In] ref Melmedex.Common.Interop.DSObjectTypes.DSSimulationType previousType);

        /// <summary>
        /// The argument is marshaled as an IDispatch pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool get_canParent([In, MarshalAs(UnmanagedType.IDispatch)] object pDispEnv);

        [MethodImpl(MethodImplOptions.InternalCall)]
        bool IsObjectValid();

        string AddinResultName { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
    }
}
