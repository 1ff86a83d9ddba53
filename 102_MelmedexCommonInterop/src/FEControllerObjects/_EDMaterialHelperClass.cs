/*
 * Declares a coclass so managed code can create the unmanaged object with new, which makes the
 * runtime create the COM object for this class's CLSID and route every member call to it. Each
 * member is extern with InternalCall, so none has a managed body and all state stays in the
 * unmanaged object. Several members are setter-only properties, so values handed in cannot be read
 * back through this class. A get_ and set_ method that share one DispId form a single
 * parameterized property split into two calls. Because no member uses PreserveSig, a failing
 * HRESULT from any call is thrown as an exception.
 */
namespace Melmedex.Common.Interop.FEControllerObjects {
    /// <summary>
    /// ClassInterfaceType.None means no class interface is generated, so the object is reached only
    /// through the interfaces it implements. ComImport with the Guid makes that Guid the CLSID used
    /// when the class is instantiated.
    /// </summary>
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("d357aa99-e1c6-4cef-aa40-e87f6c8ca931")]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(2)))]
    public class _EDMaterialHelperClass : global::Melmedex.Common.Interop.FEControllerObjects.IEDMaterialHelper {
        
        /// <summary>
        /// The argument is marshaled as IUnknown rather than IDispatch, so the object passed in
        /// need not support IDispatch.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern int get_IdForObj([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pIUnknown);

        /// <summary>
        /// Setter-only: the assigned object crosses as IDispatch and cannot be read back through
        /// this class.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern object MaterialObject { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [param: System.Runtime.InteropServices.InAttribute()]
        [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        set; }

        /// <summary>
        /// Shares DispId 3 with set_StringForObj, so the two form one parameterized property keyed
        /// by the object and the _eStringType value. The getter's BSTR result is converted to a
        /// managed string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string get_StringForObj([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pIDispatch, [System.Runtime.InteropServices.InAttribute()] Melmedex.Common.Interop.FEControllerObjects._eStringType eStringType);

        /// <summary>
        /// Setter half of DispId 3. It takes the same object and _eStringType key as
        /// get_StringForObj, plus the new string as a BSTR.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        public virtual extern void set_StringForObj([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pIDispatch, [System.Runtime.InteropServices.InAttribute()] Melmedex.Common.Interop.FEControllerObjects._eStringType eStringType, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsString);

        /// <summary>
        /// UnmanagedType.Struct on an object parameter marshals it as a VARIANT. The assigned value
        /// can therefore be any type that converts to a VARIANT, unlike the IDispatch-only setters
        /// around it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        public virtual extern object UnitSystem { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [param: System.Runtime.InteropServices.InAttribute()]
        [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        set; }

        /// <summary>
        /// Setter half of the DispId 5 property. get_ValueForObj takes the identical four leading
        /// arguments, an IDispatch followed by three ints, in the same order, and this call adds
        /// the double being written.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        public virtual extern void set_ValueForObj([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pIDispatch, [System.Runtime.InteropServices.InAttribute()] int lMatlPropType, [System.Runtime.InteropServices.InAttribute()] int lMatlVarType, [System.Runtime.InteropServices.InAttribute()] int lRow, [System.Runtime.InteropServices.InAttribute()] double dValue);

        /// <summary>
        /// Getter half of DispId 5. The double comes back as the return value, and the four
        /// arguments match set_ValueForObj in type and order.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        public virtual extern double get_ValueForObj([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pIDispatch, [System.Runtime.InteropServices.InAttribute()] int lMatlPropType, [System.Runtime.InteropServices.InAttribute()] int lMatlVarType, [System.Runtime.InteropServices.InAttribute()] int lRow);

        /// <summary>
        /// Setter-only: the object crosses as IDispatch and cannot be read back through this class.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        public virtual extern object PreferenceMgr { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        [param: System.Runtime.InteropServices.InAttribute()]
        [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        set; }

        /// <summary>
        /// Both the argument and the result cross as IDispatch, so the returned object reaches
        /// managed code as a runtime callable wrapper. lForce is passed by value as a plain int.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern object AddMaterial([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pIMaterialDispatch, [System.Runtime.InteropServices.InAttribute()] int lForce);

        /// <summary>
        /// Takes no arguments and returns an IDispatch. This class keeps no managed reference to
        /// the result.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern object CreateMaterialObject();

        /// <summary>
        /// vData and VarSys are marshaled as VARIANTs, so each can carry any VARIANT-compatible
        /// value. The output comes back as one BSTR converted to a managed string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetCommandsFor([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pIDispatch, [System.Runtime.InteropServices.InAttribute()] Melmedex.Common.Interop.FEControllerObjects._eOutputType eOutputType, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object vData, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object VarSys);

        /// <summary>
        /// Both objects cross as IDispatch, and the bool result comes back from a VARIANT_BOOL. The
        /// comparison is made in the unmanaged call, not by comparing managed references to the
        /// wrappers.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        public virtual extern bool IsEqualTo([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pIDispatch1, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pIDispatch2);

        /// <summary>
        /// Returns an IDispatch produced by the unmanaged call from the IDispatch and the int
        /// version it receives.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern object LoadData([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pStrDispatch, [System.Runtime.InteropServices.InAttribute()] int lVersion);

        /// <summary>
        /// There is no return value, so a failure shows up only as an exception raised from the
        /// HRESULT.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        public virtual extern void SaveDataFor([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pIDispatch, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pStr);

        /// <summary>
        /// vbAdd crosses as a VARIANT_BOOL and the name as a BSTR.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        public virtual extern void SetUsedBy([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pIDispatch, [System.Runtime.InteropServices.InAttribute()] bool vbAdd, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsAppletName);

        /// <summary>
        /// values is a raw IntPtr passed without marshaling, and nEntries is the only count sent
        /// with it. The caller owns that memory and must keep it valid for the duration of the
        /// call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        public virtual extern void SetDataForObj([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pIDispatch, [System.Runtime.InteropServices.InAttribute()] int lMatlPropType, [System.Runtime.InteropServices.InAttribute()] int lMatlVarType, [System.Runtime.InteropServices.InAttribute()] int nEntries, [System.Runtime.InteropServices.InAttribute()] System.IntPtr values);

        /// <summary>
        /// lMatlPropType has no In attribute, but an int passed by value is marshaled in only
        /// anyway.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        public virtual extern void RemoveAllDataSets([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pIDispatch, int lMatlPropType);

        /// <summary>
        /// Takes two IDispatch arguments in the same order as LoadUnitSystem, which writes its
        /// second one back.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(16)]
        public virtual extern void SaveUnitSystem([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pIStrDispatch, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pIUnitSystemDataDispatch);

        /// <summary>
        /// The second parameter is a ref marked In and Out and marshaled as IDispatch. Whatever
        /// interface the unmanaged side writes back replaces the caller's variable after the call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(17)]
        public virtual extern void LoadUnitSystem([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pIStrDispatch, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] ref object ppIUnitSystemDataDispatch);

        /// <summary>
        /// A parameterized getter with no matching setter in this class. It returns an IDispatch
        /// keyed by the material object and two plain ints.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(18)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern object get_DataForMaterial([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pIMaterialDisp, [System.Runtime.InteropServices.InAttribute()] int eMatlPropType, [System.Runtime.InteropServices.InAttribute()] int eMatlVarType);

        /// <summary>
        /// Takes an IDispatch and an int and returns nothing, so the call's outcome is observable
        /// here only through an exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(19)]
        public virtual extern void ConvertTotalStraintoPlasticStrain([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pIDispatch, [System.Runtime.InteropServices.InAttribute()] int eMatlPropType);

        /// <summary>
        /// Setter-only IntPtr: the pointer value passes through unchanged, and the runtime neither
        /// marshals nor tracks the memory it refers to.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(20)]
        public virtual extern System.IntPtr Library { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(20)]
        set; }

        /// <summary>
        /// The path crosses as a BSTR, and the call returns nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21)]
        public virtual extern void SaveResources([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsFilePathName);

        /// <summary>
        /// Setter-only string property marshaled as a BSTR, so the name cannot be read back through
        /// this class.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(22)]
        public virtual extern string UnitSystemName { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(22)]
        [param: System.Runtime.InteropServices.InAttribute()]
        [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        set; }
    }
}
