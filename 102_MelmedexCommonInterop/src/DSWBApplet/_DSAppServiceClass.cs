/*
 * Wraps a creatable COM coclass as a runtime callable wrapper: creating it with new asks COM for
 * the object registered under the class's Guid, and each extern member forwards its call to that
 * native object instead of running managed code. The class implements four interop interfaces, so
 * callers can reach the same native object as IWBApplet2, IWBApplet, ISimulationFilterConsumer or
 * IWBACLEProvider. It declares no fields, so any state lives in the native object.
 */
namespace Melmedex.Common.Interop.DSWBApplet {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ClassInterfaceType.None means no class interface is generated, so late-bound callers see
    /// only the listed interfaces, and FCanCreate marks the coclass as one COM may create.
    /// </summary>
    [ComImport()]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("43b4848e-2e47-4586-acee-1f2a7f934cd2")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class _DSAppServiceClass : Melmedex.Common.Interop.MelmedexWB.IWBApplet2, Melmedex.Common.Interop.MelmedexWB.IWBApplet, Melmedex.Common.Interop.SimulationFilters.ISimulationFilterConsumer, Melmedex.Common.Interop.MelmedexWB.IWBACLEProvider {
        
        /// <summary>
        /// The DispId values 1 to 6 on these public members must keep matching the native type
        /// library, because IDispatch callers invoke members by number; bHideUI crosses as a plain
        /// int rather than a bool.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OnInitialize([In()] [MarshalAs(UnmanagedType.IDispatch)] object pWB, [In()] [MarshalAs(UnmanagedType.BStr)] string bsRegPath, [In()] [MarshalAs(UnmanagedType.BStr)] string bsLoadFile, [In()] int bHideUI, [In()] [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.MelmedexWB.IWBAppletFrame pFrame);
        
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OnTerminate();
        
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OnActivate();
        
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OnDeactivate();
        
        [DispId(5)]
        public virtual extern object App {
            [DispId(5)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// bCanShutdown is passed by reference in both directions, so the native side sees the
        /// caller's value and may overwrite it, and the caller reads the answer from its own
        /// variable after the call; as a COM bool it is marshaled as a VARIANT_BOOL.
        /// </summary>
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void CanTerminate([In()] [Out()] ref bool bCanShutdown);
        
        /// <summary>
        /// These explicit IWBApplet implementations repeat the public members under the same
        /// DispIds, so a call made through an IWBApplet reference lands here and still reaches the
        /// same native method.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void Melmedex.Common.Interop.MelmedexWB.IWBApplet.OnInitialize([In()] [MarshalAs(UnmanagedType.IDispatch)] object pWB, [In()] [MarshalAs(UnmanagedType.BStr)] string bsRegPath, [In()] [MarshalAs(UnmanagedType.BStr)] string bsLoadFile, [In()] int bHideUI, [In()] [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.MelmedexWB.IWBAppletFrame pFrame);
        
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void Melmedex.Common.Interop.MelmedexWB.IWBApplet.OnTerminate();
        
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void Melmedex.Common.Interop.MelmedexWB.IWBApplet.OnActivate();
        
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void Melmedex.Common.Interop.MelmedexWB.IWBApplet.OnDeactivate();
        
        [DispId(5)]
        extern object Melmedex.Common.Interop.MelmedexWB.IWBApplet.App {
            [DispId(5)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void Melmedex.Common.Interop.MelmedexWB.IWBApplet.CanTerminate([In()] [Out()] ref bool bCanShutdown);
        
        /// <summary>
        /// From here on the members carry no DispId attribute, so this class declares no dispatch
        /// numbers for them; WBProjectSystemInterop comes back marshaled as an interface pointer
        /// and AppletRegistrationId as a BSTR.
        /// </summary>
        public virtual extern Melmedex.Common.Interop.MelmedexWB.IWBProjectSystemInterop WBProjectSystemInterop {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        public virtual extern string AppletRegistrationId {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OnPreInitialize([In()] [MarshalAs(UnmanagedType.IDispatch)] object pWB, [In()] [MarshalAs(UnmanagedType.BStr)] string bsRegPath);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ApplySimulationFilterCollection([In()] [MarshalAs(UnmanagedType.IDispatch)] object ppDisp);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ACLERequest();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void doInterfaceExists();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Fire_ReadModeLicenseTimeOut();
    }
}
