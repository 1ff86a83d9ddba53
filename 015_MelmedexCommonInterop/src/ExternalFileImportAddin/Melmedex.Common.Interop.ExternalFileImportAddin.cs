/*
 * Declares two COM interfaces for an import add-in. The dual interface receives a manager
 * reference on load and a call on unload. The IUnknown-only interface reports metadata: names,
 * identifiers, flags and counts returned through out-values. All calls are forwarded to native
 * code.
 */
#pragma warning disable CS1591

namespace Melmedex.Common.Interop.ExternalFileImportAddin
{
    /// <summary>
    /// Dual interface built on IWBAddin; the runtime builds its vtable from the members declared
    /// here, in declaration order after the IDispatch methods.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("655ac468-ed24-4085-83ff-ad4649c321e5")]
    [global::System.Runtime.InteropServices.InterfaceTypeAttribute(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IExternalFileImport : global::Melmedex.Common.Interop.MelmedexWB.IWBAddin
    {
        /// <summary>
        /// The manager is passed as a raw interface pointer; a null reference passes a null
        /// pointer. Any failure the add-in returns is thrown as an exception.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void OnLoad([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Melmedex.Common.Interop.MelmedexWB.IWBAddinManager pAddInManager);

        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void OnUnload();
    }

    /// <summary>
    /// Not dual: it derives from IUnknown only, so it has no DispIds and cannot be called
    /// late-bound. Its vtable slots follow the members declared here, in order.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("090bc899-b334-4843-87d7-009ffce084d7")]
    [global::System.Runtime.InteropServices.InterfaceTypeAttribute(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IExternalFileImportMetaData : global::Melmedex.Common.Interop.DSFieldInterpolation.IDSFieldInterpolationMetaData
    {
        /// <summary>
        /// The two uint out-values are written by the native object through pointers; the managed
        /// variables receive those values only when the call returns without throwing. vb3dModel, a
        /// bool in a COM call, is marshaled as VARIANT_BOOL, and piProxy goes in as an interface
        /// pointer.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void get_AllowedReferences([global::System.Runtime.InteropServices.InAttribute()] global::Melmedex.Common.Interop.DSObjectTypes.DSExternalLoadType eLoadType, [global::System.Runtime.InteropServices.InAttribute()] bool vb3dModel, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Melmedex.Common.Interop.DSFieldInterpolation.IDSFieldInterpolationProxy piProxy, out uint uiAllowedGeometryReferences, out uint uiAllowedMeshReferences);

        /// <summary>
        /// The VARIANT_BOOL result is converted to a managed true or false.
        /// </summary>
        bool CreateTransformation
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Name, ProgID and CLSID are each returned as BSTRs that are copied into new managed
        /// strings; a null result arrives as null.
        /// </summary>
        string Name
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

        string ProgID
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

        string CLSID
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Raw unsigned value from the native object, with no enum mapping applied.
        /// </summary>
        uint FERepresentationType
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    }
}
