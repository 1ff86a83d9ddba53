/*
 * Declares two COM interfaces through which managed code calls a native load object via
 * runtime-generated wrappers. IDSGeneralLoadEntry exposes a name, unit settings and a variant
 * value, each under a fixed dispatch ID. IDSGeneralLoadExtended adds worksheet, copy, property-UI,
 * import, validity and body-view operations. Each call crosses into the native object.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    /// <summary>
    /// The GUID must equal the native interface's IID, because the runtime uses it in
    /// QueryInterface; being dual, the interface can be called through its vtable or by DispId
    /// through IDispatch.
    /// </summary>
    [Guid("fb25de30-b414-47f0-bdec-a28669aede6b")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [ComImport]
    public interface IDSGeneralLoadEntry
    {
        /// <summary>
        /// The DispId is repeated on each accessor so that late-bound callers reach both get and
        /// set under ID 1; strings cross as BSTRs.
        /// </summary>
        [DispId(1)]
        string Name
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(2)]
        int UnitType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            [param: In]
            set;
        }

        /// <summary>
        /// UnmanagedType.Struct marshals the object as a VARIANT, so the value can be any
        /// variant-compatible type that the native side accepts or returns.
        /// </summary>
        [DispId(3)]
        object Value
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }

        [DispId(4)]
        int UnitSystem
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            [param: In]
            set;
        }
    }
} // namespace Melmedex.Common.Interop.DSObjectsAuto

namespace Melmedex.Common.Interop.DSObjectsAuto
{
    /// <summary>
    /// With no DispId attributes here, early-bound calls rely on the declaration order below
    /// matching the native vtable slot order, so reordering, inserting or removing members shifts
    /// every later slot.
    /// </summary>
    [Guid("b2606e0c-3553-42ac-89cf-8ca39b79f5f7")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [ComImport]
    public interface IDSGeneralLoadExtended
    {
        bool WithWorksheet { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        string WorksheetHTMLPage { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        /// <summary>
        /// The [In] on the setter passes the value only toward the native object.
        /// </summary>
        uint LoadCLSIDType { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)][param: In] set; }

        int AddinLoadType { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)][param: In] set; }

        int UnitType { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Both the argument and the result are IDispatch pointers, so any automation object can be
        /// passed in; the result comes back as a runtime wrapper.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object CopyExternalLoad([In] [MarshalAs(UnmanagedType.IDispatch)] object pGLDisp);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void NotifyCopy([In] uint idSourceGL);

        /// <summary>
        /// This is declared as a method that takes an argument, so it occupies a vtable slot of its
        /// own; as with the other members, a failing HRESULT surfaces as an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool get_canParent([In] [MarshalAs(UnmanagedType.IDispatch)] object pDispEnv);

        [MethodImpl(MethodImplOptions.InternalCall)]
        bool OnButtonClick([In] [MarshalAs(UnmanagedType.BStr)] string propName, [In] [MarshalAs(UnmanagedType.BStr)] string btnName);

        [MethodImpl(MethodImplOptions.InternalCall)]
        bool OnActivateProperty([In] [MarshalAs(UnmanagedType.BStr)] string propName, [In] bool activate);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void Import([In] [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsProgress piProgress);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void Clean();

        bool CanGenerateData { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        bool canDelete { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// [In] ref passes the address of the caller's value, so the native side can read the
        /// previous simulation type without the value being marshaled back.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void UpdateAfterSimulationTypeChange([In] ref Melmedex.Common.Interop.DSObjectTypes.DSSimulationType previousType);

        [MethodImpl(MethodImplOptions.InternalCall)]
        bool IsObjectValid();

        /// <summary>
        /// Fills twelve out values in one call: two view flags, then a name, a reference type and
        /// three ID collections for the reference side, and the same five for the mobile side.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetBodyViewData(out bool showBodyView, out bool bodyToBody, [MarshalAs(UnmanagedType.BStr)] out string referenceName, out Melmedex.Common.Interop.idlDSLibrary.DSRefType refTypesReference, [MarshalAs(UnmanagedType.Interface)] out Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl referenceIds, [MarshalAs(UnmanagedType.Interface)] out Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl referenceSecondaryIds, [MarshalAs(UnmanagedType.Interface)] out Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl referenceParts, [MarshalAs(UnmanagedType.BStr)] out string mobileName, out Melmedex.Common.Interop.idlDSLibrary.DSRefType refTypesMobile, [MarshalAs(UnmanagedType.Interface)] out Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl mobileIds, [MarshalAs(UnmanagedType.Interface)] out Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl mobileSecondaryIds, [MarshalAs(UnmanagedType.Interface)] out Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl mobileParts);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetWantsToShowBodyView(out bool wantsToShowBodyView);

        string AddinLoadName { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
    }
} // namespace Melmedex.Common.Interop.DSObjectsAuto
