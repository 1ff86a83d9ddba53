/*
 * Declares a dual COM interface through which managed code drives a native material helper.
 * Write-only properties hand it context objects, a unit system name and a library pointer. The
 * other members read, write, compare and convert data on material objects passed in as IDispatch.
 * Members named get_ or set_ that take extra arguments are parameterized properties exposed as
 * plain methods. No member uses PreserveSig, so a failing HRESULT is thrown as an exception and
 * the native retval becomes the C# return value.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.FEControllerObjects;

/// <summary>
/// The Guid is the IID the runtime queries for when an object is cast to this interface. Vtable
/// calls follow declaration order, so members must not be reordered, inserted or removed unless the
/// native definition changes to match.
/// </summary>
[ComImport]
[Guid("857ec635-d184-4aaa-9508-592d1f5692b3")]
[InterfaceType(ComInterfaceType.InterfaceIsDual)]
public interface IEDMaterialHelper
{
    /// <summary>
    /// The object goes across as a raw IUnknown rather than IDispatch, so any COM object is
    /// accepted.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    int get_IdForObj([In][MarshalAs(UnmanagedType.IUnknown)] object pIUnknown);

    object MaterialObject
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [param: In]
        [param: MarshalAs(UnmanagedType.IDispatch)]
        set;
    }

    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string get_StringForObj([In][MarshalAs(UnmanagedType.IDispatch)] object pIDispatch, [In] _eStringType eStringType);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void set_StringForObj([In][MarshalAs(UnmanagedType.IDispatch)] object pIDispatch, [In] _eStringType eStringType, [In][MarshalAs(UnmanagedType.BStr)] string bsString);

    /// <summary>
    /// The value is marshaled as a VARIANT, so it can be any type that converts to one; null
    /// becomes an empty VARIANT.
    /// </summary>
    object UnitSystem
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [param: In]
        [param: MarshalAs(UnmanagedType.Struct)]
        set;
    }

    /// <summary>
    /// The three ints select property type, variable type and row, and pass through unchecked. Only
    /// the native side can reject a bad combination.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    void set_ValueForObj([In][MarshalAs(UnmanagedType.IDispatch)] object pIDispatch, [In] int lMatlPropType, [In] int lMatlVarType, [In] int lRow, [In] double dValue);

    [MethodImpl(MethodImplOptions.InternalCall)]
    double get_ValueForObj([In][MarshalAs(UnmanagedType.IDispatch)] object pIDispatch, [In] int lMatlPropType, [In] int lMatlVarType, [In] int lRow);

    object PreferenceMgr
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [param: In]
        [param: MarshalAs(UnmanagedType.IDispatch)]
        set;
    }

    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    object AddMaterial([In][MarshalAs(UnmanagedType.IDispatch)] object pIMaterialDispatch, [In] int lForce);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    object CreateMaterialObject();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetCommandsFor([In][MarshalAs(UnmanagedType.IDispatch)] object pIDispatch, [In] _eOutputType eOutputType, [In][MarshalAs(UnmanagedType.Struct)] object vData, [In][MarshalAs(UnmanagedType.Struct)] object VarSys);

    [MethodImpl(MethodImplOptions.InternalCall)]
    bool IsEqualTo([In][MarshalAs(UnmanagedType.IDispatch)] object pIDispatch1, [In][MarshalAs(UnmanagedType.IDispatch)] object pIDispatch2);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void SetUsedBy([In][MarshalAs(UnmanagedType.IDispatch)] object pIDispatch, [In] bool vbAdd, [In][MarshalAs(UnmanagedType.BStr)] string bsAppletName);

    /// <summary>
    /// values is an unmanaged pointer passed without conversion. The caller must keep the memory it
    /// points to allocated, and holding nEntries entries, until the call returns.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    void SetDataForObj([In][MarshalAs(UnmanagedType.IDispatch)] object pIDispatch, [In] int lMatlPropType, [In] int lMatlVarType, [In] int nEntries, [In] IntPtr values);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void RemoveAllDataSets([In][MarshalAs(UnmanagedType.IDispatch)] object pIDispatch, int lMatlPropType);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    object get_DataForMaterial([In][MarshalAs(UnmanagedType.IDispatch)] object pIMaterialDisp, [In] int eMatlPropType, [In] int eMatlVarType);

    /// <summary>
    /// This is the same lookup as get_DataForMaterial, except that the variable type is given as a
    /// BSTR name instead of a number.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    object get_DataForMaterial2([In][MarshalAs(UnmanagedType.IDispatch)] object pIMaterialDisp, [In] int eMatlPropType, [In][MarshalAs(UnmanagedType.BStr)] string strMatlVarType);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void ConvertTotalStraintoPlasticStrain([In][MarshalAs(UnmanagedType.IDispatch)] object pIDispatch, [In] int eMatlPropType);

    /// <summary>
    /// Declared as IntPtr and passed as a raw IDispatch pointer on set.
    /// </summary>
    IntPtr Library
    {
        // Because the value is an IntPtr, the marshaler adds no reference, so the caller manages
        // the pointer's lifetime.
        [MethodImpl(MethodImplOptions.InternalCall)]
        set;
    }

    [MethodImpl(MethodImplOptions.InternalCall)]
    void SaveResources([In][MarshalAs(UnmanagedType.BStr)] string bsFilePathName);

    string UnitSystemName
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [param: In]
        [param: MarshalAs(UnmanagedType.BStr)]
        set;
    }

    [MethodImpl(MethodImplOptions.InternalCall)]
    void AddUnsupportedModel([In][MarshalAs(UnmanagedType.IDispatch)] object pIDispatch, [In][MarshalAs(UnmanagedType.BStr)] string bsUnsupportedModel);
}
