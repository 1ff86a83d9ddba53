/*
 * Declares an IUnknown-based COM interface, tied by its GUID to a definition outside .NET, whose
 * members take numeric ids, BSTR property names, doubles and interface pointers and hand back
 * counts, raw pointers, flags and strings. Because it is not dual, every call goes through the
 * vtable in declaration order and the DispId values play no part in dispatch, so inserting or
 * moving a member shifts every later slot. Each native HRESULT is checked, and a failing one
 * throws COMException rather than reaching the caller as a value.
 */
using System;
using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.AGThirdParty;

[ComImport]
[Guid("156490a7-7ce6-42c2-81b5-17a02de1c7c3")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IDMThirdPartyFeature
{
    [DispId(1)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void Initialize([In] uint featureID);
    [DispId(2)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void Preview();
    /// <summary>
    /// material and n_bodies are copied in and read back after the call, while breps arrives as a
    /// bare IntPtr that the marshaler does not interpret, so reading it needs Marshal calls and a
    /// length known to the caller.
    /// </summary>
    [DispId(3)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void Execute([In][Out] ref int material, [In][Out] ref int n_bodies, out IntPtr breps);
    [DispId(4)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void PostExecute();
    [DispId(5)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void Shutdown();
    [DispId(6)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void GetPersistentID(out uint pid);
    [DispId(7)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void GetIcon([MarshalAs(UnmanagedType.BStr)] out string iconname);
    /// <summary>
    /// Follows the same pattern as Execute: n_features travels both ways and features comes back as
    /// an uninterpreted pointer rather than managed objects.
    /// </summary>
    [DispId(8)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void GetDependencies([In][Out] ref int n_features, out IntPtr features);
    /// <summary>
    /// These flag queries return a raw 32-bit int through an out parameter instead of bool, so the
    /// caller has to interpret the integer itself.
    /// </summary>
    [DispId(9)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void IsDeletable(out int isDeletable);
    [DispId(10)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void IsEditable(out int isEditable);
    [DispId(11)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void IsSuppressible(out int isSuppressible);
    /// <summary>
    /// With [In] on a ref string, the BSTR reaches the callee, but any change the callee makes is
    /// not copied back into propName.
    /// </summary>
    [DispId(12)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void IsApplyCancel(
        [In][MarshalAs(UnmanagedType.BStr)] ref string propName,
        out int isApplyCancel);
    [DispId(13)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void IsCheckable(
        [In][MarshalAs(UnmanagedType.BStr)] ref string propName,
        out int isCheckable);
    /// <summary>
    /// The result is a late-bound IDispatch object, so its members are reached by name through
    /// dynamic or reflection rather than through a typed interface.
    /// </summary>
    [DispId(14)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void GetIDispatchInterface([Out][MarshalAs(UnmanagedType.IDispatch)] out object piDisp);
    [DispId(15)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string LocalizePropertyName([In][MarshalAs(UnmanagedType.BStr)] string propName);
    [DispId(16)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void DrawListview([MarshalAs(UnmanagedType.IDispatch)] object piListview);
    /// <summary>
    /// A ref parameter with no direction attributes is marshaled both in and out, so the value the
    /// caller supplies is sent and then overwritten by the callee's value.
    /// </summary>
    [DispId(17)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void NumChildren(ref int nChildren);
    /// <summary>
    /// ppiChild is marshaled as IDispatch in both directions: the object passed in reaches the
    /// callee and whatever it stores comes back.
    /// </summary>
    [DispId(18)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void Child(
        int index,
        [MarshalAs(UnmanagedType.IDispatch)] ref object ppiChild);
    [DispId(19)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void GetPreviewFacets(
        [MarshalAs(UnmanagedType.Interface)] agmGeomObjects.IAGMGE_Facets pFacets);
    /// <summary>
    /// The int is the native [out, retval] value, while the hidden HRESULT is checked and a failure
    /// throws instead of returning a number.
    /// </summary>
    [DispId(20)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    int IsUnitChangeAllowed();
    [DispId(401)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetDimensionReference(
        [In][MarshalAs(UnmanagedType.BStr)] string propname);
    [DispId(402)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void GetParameter(
        [In][MarshalAs(UnmanagedType.BStr)] string propName,
        [In][MarshalAs(UnmanagedType.BStr)] string dimName,
        [In][MarshalAs(UnmanagedType.BStr)] string typeName,
        [In][MarshalAs(UnmanagedType.BStr)] string minDef,
        [In][MarshalAs(UnmanagedType.BStr)] string minVal,
        [In][MarshalAs(UnmanagedType.BStr)] string maxDef,
        [In][MarshalAs(UnmanagedType.BStr)] string maxVal,
        [In][MarshalAs(UnmanagedType.BStr)] string paramName,
        [In] bool _checked,
        [In][Out] ref double val);
    [DispId(403)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetDimensionReferenceType(
        [In][MarshalAs(UnmanagedType.BStr)] string propname);
    /// <summary>
    /// In COM interop, bool parameters default to VARIANT_BOOL, unlike the int flags above, so vRst
    /// and _checked cross as 2-byte true/false values on the native side.
    /// </summary>
    [DispId(404)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void GetDimension(
        [In][MarshalAs(UnmanagedType.BStr)] string propname,
        [In][Out] ref double _value,
        [In][Out] ref bool vRst);
    [DispId(405)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void GetDimensionWithType(
        [In][MarshalAs(UnmanagedType.BStr)] string label,
        [In][Out] ref double _value,
        [In][Out] ref bool vRst,
        [In][Out] ref agmTypes.ansParamUnitType unitType);
    [DispId(406)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void SetDimension(
        [In][MarshalAs(UnmanagedType.BStr)] string propname,
        [In] double _value);
    [DispId(407)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void IsDimensionInt(
        [In][MarshalAs(UnmanagedType.BStr)] string propname,
        [In][Out] ref bool vRst);
    /// <summary>
    /// Matches GetParameter with an extra readOnly flag before val, and it takes its own later
    /// vtable slot, so GetParameter keeps working unchanged.
    /// </summary>
    [DispId(408)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void GetParameter2(
        [In][MarshalAs(UnmanagedType.BStr)] string propName,
        [In][MarshalAs(UnmanagedType.BStr)] string dimName,
        [In][MarshalAs(UnmanagedType.BStr)] string typeName,
        [In][MarshalAs(UnmanagedType.BStr)] string minDef,
        [In][MarshalAs(UnmanagedType.BStr)] string minVal,
        [In][MarshalAs(UnmanagedType.BStr)] string maxDef,
        [In][MarshalAs(UnmanagedType.BStr)] string maxVal,
        [In][MarshalAs(UnmanagedType.BStr)] string paramName,
        [In] bool _checked,
        [In] bool readOnly,
        [In][Out] ref double val);
}
