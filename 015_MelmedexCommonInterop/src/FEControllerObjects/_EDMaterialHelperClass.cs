/*
 * Declares a creatable COM class that implements IEDMaterialHelper, with every member an extern
 * virtual that the runtime forwards to the COM object. Most calls take a material object as an
 * IDispatch pointer together with int property and variable type codes. Constructing the class
 * with new creates the COM object from the class Guid. Write-only properties hand it a material
 * object, unit system, preference manager, library and unit system name, and other calls read and
 * write strings, values and data for a given object, add materials and return command strings.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.FEControllerObjects
{
    /// <summary>
    /// FCanCreate marks the class as creatable, and ClassInterface None stops the runtime from
    /// generating a class interface, so COM clients see the class only through the interface it
    /// implements.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("d357aa99-e1c6-4cef-aa40-e87f6c8ca931")]
    public class _EDMaterialHelperClass : IEDMaterialHelper
    {
        /// <summary>
        /// Unlike the other methods, this one takes the object as IUnknown, so it accepts any COM
        /// object rather than only one that exposes IDispatch.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int get_IdForObj([In][MarshalAs(UnmanagedType.IUnknown)] object pIUnknown);

        public virtual extern object MaterialObject { [MethodImpl(MethodImplOptions.InternalCall)] [param: In] [param: MarshalAs(UnmanagedType.IDispatch)] set; }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_StringForObj([In][MarshalAs(UnmanagedType.IDispatch)] object pIDispatch, [In] _eStringType eStringType);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_StringForObj([In][MarshalAs(UnmanagedType.IDispatch)] object pIDispatch, [In] _eStringType eStringType, [MarshalAs(UnmanagedType.BStr)][In] string bsString);

        /// <summary>
        /// UnmanagedType.Struct sends the object as a VARIANT, so the runtime converts the managed
        /// value to the matching VARIANT type.
        /// </summary>
        public virtual extern object UnitSystem { [MethodImpl(MethodImplOptions.InternalCall)] [param: In] [param: MarshalAs(UnmanagedType.Struct)] set; }

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_ValueForObj([In][MarshalAs(UnmanagedType.IDispatch)] object pIDispatch, [In] int lMatlPropType, [In] int lMatlVarType, [In] int lRow, [In] double dValue);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern double get_ValueForObj([In][MarshalAs(UnmanagedType.IDispatch)] object pIDispatch, [In] int lMatlPropType, [In] int lMatlVarType, [In] int lRow);

        public virtual extern object PreferenceMgr { [MethodImpl(MethodImplOptions.InternalCall)] [param: In] [param: MarshalAs(UnmanagedType.IDispatch)] set; }

        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object AddMaterial([In][MarshalAs(UnmanagedType.IDispatch)] object pIMaterialDispatch, [In] int lForce);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object CreateMaterialObject();

        /// <summary>
        /// The two trailing object arguments are also passed as VARIANTs, while the target object
        /// goes as IDispatch and the result comes back as a BSTR.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string GetCommandsFor([In][MarshalAs(UnmanagedType.IDispatch)] object pIDispatch, [In] _eOutputType eOutputType, [MarshalAs(UnmanagedType.Struct)][In] object vData, [In][MarshalAs(UnmanagedType.Struct)] object VarSys);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool IsEqualTo([In][MarshalAs(UnmanagedType.IDispatch)] object pIDispatch1, [In][MarshalAs(UnmanagedType.IDispatch)] object pIDispatch2);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetUsedBy([In][MarshalAs(UnmanagedType.IDispatch)] object pIDispatch, [In] bool vbAdd, [MarshalAs(UnmanagedType.BStr)][In] string bsAppletName);

        /// <summary>
        /// The values buffer crosses as a raw pointer with its length given separately by nEntries,
        /// so the runtime does no marshalling for it. The caller must supply memory that holds at
        /// least that many entries during the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetDataForObj([In][MarshalAs(UnmanagedType.IDispatch)] object pIDispatch, [In] int lMatlPropType, [In] int lMatlVarType, [In] int nEntries, [In] IntPtr values);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RemoveAllDataSets([In][MarshalAs(UnmanagedType.IDispatch)] object pIDispatch, int lMatlPropType);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object get_DataForMaterial([In][MarshalAs(UnmanagedType.IDispatch)] object pIMaterialDisp, [In] int eMatlPropType, [In] int eMatlVarType);

        /// <summary>
        /// Differs from get_DataForMaterial only in taking the variable type as a BSTR rather than
        /// an int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object get_DataForMaterial2([In][MarshalAs(UnmanagedType.IDispatch)] object pIMaterialDisp, [In] int eMatlPropType, [MarshalAs(UnmanagedType.BStr)][In] string strMatlVarType);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ConvertTotalStraintoPlasticStrain([In][MarshalAs(UnmanagedType.IDispatch)] object pIDispatch, [In] int eMatlPropType);

        /// <summary>
        /// An IntPtr property passed as a raw IDispatch pointer.
        /// </summary>
        public virtual extern IntPtr Library { [MethodImpl(MethodImplOptions.InternalCall)] set; }

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SaveResources([MarshalAs(UnmanagedType.BStr)][In] string bsFilePathName);

        public virtual extern string UnitSystemName { [MethodImpl(MethodImplOptions.InternalCall)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddUnsupportedModel([In][MarshalAs(UnmanagedType.IDispatch)] object pIDispatch, [MarshalAs(UnmanagedType.BStr)][In] string bsUnsupportedModel);
    }
}
