/*
 * Exposes a COM class as a .NET type. Every member is extern and marked InternalCall with
 * MethodCodeType.Runtime, so the runtime forwards each call to the COM object instead of running
 * managed code, and creating an instance with new asks COM for the object registered under the
 * class Guid. The six IWBApplet members appear twice, once public and virtual and once as explicit
 * interface implementations, both with DispIds 1 to 6. The members after them carry no DispId.
 */
namespace Melmedex.Common.Interop.DSWBApplet
{
    using Melmedex.Common.Interop.MelmedexWB;
    using Melmedex.Common.Interop.SimulationFilters;
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ClassInterfaceType.None means no class interface is produced, so COM clients reach this
    /// object only through the four listed interfaces. TypeLibType(2) is the FCanCreate flag, which
    /// marks the class as creatable.
    /// </summary>
    [ComImport, TypeLibType(2), Guid("43B4848E-2E47-4586-ACEE-1F2A7F934CD2"), ClassInterface(ClassInterfaceType.None)]
    public class _DSAppServiceClass : IWBApplet, IWBApplet2, ISimulationFilterConsumer, IWBACLEProvider
    {
        /// <summary>
        /// pWB goes over as an IDispatch pointer, the two strings as BSTRs and pFrame as an
        /// interface pointer. bHideUI is an int rather than a bool, so it travels as a plain 32-bit
        /// integer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)]
        public virtual extern void OnInitialize([In, MarshalAs(UnmanagedType.IDispatch)] object pWB, [In, MarshalAs(UnmanagedType.BStr)] string bsRegPath, [In, MarshalAs(UnmanagedType.BStr)] string bsLoadFile, [In] int bHideUI, [In, MarshalAs(UnmanagedType.Interface)] IWBAppletFrame pFrame);
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void OnTerminate();
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void OnActivate();
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void OnDeactivate();
        [DispId(5)]
        public virtual extern object App { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        /// <summary>
        /// bCanShutdown is passed by reference with In and Out. The caller's value goes in, and
        /// whatever the COM object leaves there is copied back, so read it only after the call
        /// returns.
        /// </summary>
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void CanTerminate([Out, In] ref bool bCanShutdown);
        /// <summary>
        /// Calls made through an IWBApplet reference bind here rather than to the public members
        /// above. The two sets share DispIds, so a signature or DispId changed on one side only
        /// puts them out of step.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IWBApplet.OnInitialize([In, MarshalAs(UnmanagedType.IDispatch)] object pWB, [In, MarshalAs(UnmanagedType.BStr)] string bsRegPath, [In, MarshalAs(UnmanagedType.BStr)] string bsLoadFile, [In] int bHideUI, [MarshalAs(UnmanagedType.Interface), In] IWBAppletFrame pFrame);
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IWBApplet.OnTerminate();
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IWBApplet.OnActivate();
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IWBApplet.OnDeactivate();
        [DispId(5)]
        extern object IWBApplet.App { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IWBApplet.CanTerminate([Out, In] ref bool bCanShutdown);
        /// <summary>
        /// Read-only, since only a getter is declared; the result is marshalled as an interface
        /// pointer.
        /// </summary>
        public virtual extern IWBProjectSystemInterop WBProjectSystemInterop { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        public virtual extern string AppletRegistrationId { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        /// <summary>
        /// Takes the same pWB and bsRegPath arguments as OnInitialize, marshalled the same way, but
        /// not the load file, UI flag or frame.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void OnPreInitialize([In, MarshalAs(UnmanagedType.IDispatch)] object pWB, [In, MarshalAs(UnmanagedType.BStr)] string bsRegPath);
        /// <summary>
        /// The argument is typed as object and marshalled as IDispatch, so it must be a COM object
        /// that the marshaller can hand over as IDispatch.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ApplySimulationFilterCollection([In, MarshalAs(UnmanagedType.IDispatch)] object ppDisp);
        /// <summary>
        /// This method and the two below take no arguments and return nothing. A result can only
        /// show up as a change on the COM object, or as an exception when the call returns a failed
        /// HRESULT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ACLERequest();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void doInterfaceExists();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Fire_ReadModeLicenseTimeOut();
    }
}
