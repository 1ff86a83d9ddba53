/*
 * Declares a dual COM interface for a custom load. It exchanges related load objects as IDispatch
 * pointers, returns command text for the pre, solve and post stages with an ordering value for
 * each, and reacts to showing, hiding, selection and property changes.
 */
namespace Melmedex.Common.Interop.AAPWBAddin
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// As a dual interface its members follow the IDispatch methods in the vtable, so member order
    /// still fixes the slot of each call.
    /// </summary>
    [ComImport, Guid("829a1ed1-f87b-479c-9014-7bbe22a6299d"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAAPCustomLoad
    {
        /// <summary>
        /// Set-only: native code can hand over the add-in object but the interface offers no way to
        /// read it back.
        /// </summary>
        object Addin { [param: In, MarshalAs(UnmanagedType.IDispatch)] set; }
        object AAPLoad { [return: MarshalAs(UnmanagedType.IDispatch)] get; [param: In, MarshalAs(UnmanagedType.IDispatch)] set; }
        object GeneralLoad { [return: MarshalAs(UnmanagedType.IDispatch)] get; [param: In, MarshalAs(UnmanagedType.IDispatch)] set; }
        object ApplicationLoad { [return: MarshalAs(UnmanagedType.IDispatch)] get; [param: In, MarshalAs(UnmanagedType.IDispatch)] set; }
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetPreCommands();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetSolveCommands([In] int step);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetPostCommands();
        int OrderPre { get; }
        int OrderSolve { get; }
        int OrderPost { get; }
        void OnShow();
        void OnHide();
        /// <summary>
        /// LPArray passes each array as a pointer to its first element with no length, so num is
        /// the only count the native side receives.
        /// </summary>
        void SetDefaultGeometryBySelection([In] int num, [In, MarshalAs(UnmanagedType.LPArray)] int[] refIds, [In, MarshalAs(UnmanagedType.LPArray)] int[] partIds);
        void SetDefaultMeshByNodeSelection([In] int num, [In, MarshalAs(UnmanagedType.LPArray)] int[] nodeIds, [In, MarshalAs(UnmanagedType.LPArray)] int[] partIds);
        bool OnActivateProperty([In, MarshalAs(UnmanagedType.BStr)] string propName, [In] bool activate);
        /// <summary>
        /// Declared as ordinary methods despite the get_ prefix, so each takes its own vtable slot
        /// rather than forming a property.
        /// </summary>
        int get_UnitTypeByDispid([In, MarshalAs(UnmanagedType.I4)] int dispid);
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_UnitStringByDispid([In, MarshalAs(UnmanagedType.I4)] int dispid);
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_ParamNameByDispid([In, MarshalAs(UnmanagedType.I4)] int dispid);
        /// <summary>
        /// UnmanagedType.Struct marshals the object argument as a VARIANT.
        /// </summary>
        void SetPropertyValueByPropId([In, MarshalAs(UnmanagedType.I4)] int iPropId, [In, MarshalAs(UnmanagedType.Struct)] object vtVal);
        object AAPLoadVariationProvider { [param: In, MarshalAs(UnmanagedType.IDispatch)] set; }
    }
}
