/*
 * Declares the dual COM interface of a native material helper. Managed code sets it up through
 * write-only properties and passes the object to work on as an IDispatch argument to most calls.
 * Those calls read and write strings, values and data sets, create, add and compare materials,
 * build command text, and load or save data and unit systems. Because the interface is ComImport
 * and dual, early-bound calls go through vtable slots in declaration order, so members must keep
 * their order; the DispIds serve only late-bound callers. No member uses PreserveSig, so a failing
 * HRESULT surfaces as an exception rather than a return value.
 */
namespace Melmedex.Common.Interop.FEControllerObjects {
    /// <summary>
    /// DispatchInterface IEDMaterialHelper
    /// </summary>
    [System.Runtime.InteropServices.Guid("857ec635-d184-4aaa-9508-592d1f5692b3")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.ComImport()]
    public interface IEDMaterialHelper {
        /// <summary>
        /// pIUnknown is the only parameter in this interface marshalled as IUnknown, so any COM
        /// object can be passed here, not only one that supports IDispatch. Despite the get_ prefix
        /// there is no matching setter, so to C# this is an ordinary method returning an int.
        /// InternalCall, here and on every member, marks the body as supplied outside managed code
        /// through the COM vtable.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int get_IdForObj([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pIUnknown);

        /// <summary>
        /// There is no getter, so managed code cannot read back what it assigns. The value is
        /// marshalled as IDispatch, so it must be a COM object or a managed object exposed to COM.
        /// </summary>
        [System.Runtime.InteropServices.DispId(2)]
        object MaterialObject { [System.Runtime.InteropServices.DispId(2)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [param: System.Runtime.InteropServices.In]
        [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        set; }

        /// <summary>
        /// This is the read half of an argument-taking property. It shares DispId 3 with
        /// set_StringForObj, so a late-bound caller sees one property indexed by the object and the
        /// _eStringType value. The returned BSTR is turned into a managed string and freed by the
        /// marshaller.
        /// </summary>
        [System.Runtime.InteropServices.DispId(3)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string get_StringForObj([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pIDispatch, [System.Runtime.InteropServices.In] _eStringType eStringType);

        /// <summary>
        /// The write half takes the same two index arguments as the getter, with the new BSTR value
        /// last, as COM property puts require.
        /// </summary>
        [System.Runtime.InteropServices.DispId(3)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void set_StringForObj([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pIDispatch, [System.Runtime.InteropServices.In] _eStringType eStringType, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsString);

        /// <summary>
        /// The value is marshalled as Struct, that is as a VARIANT, so numbers, strings, COM
        /// objects or null, which becomes an empty VARIANT, can all be assigned.
        /// </summary>
        [System.Runtime.InteropServices.DispId(4)]
        object UnitSystem { [System.Runtime.InteropServices.DispId(4)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [param: System.Runtime.InteropServices.In]
        [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        set; }

        /// <summary>
        /// Here the setter is declared before the getter, the reverse of the StringForObj pair.
        /// Because declaration order fixes the vtable slots, this order must stay as it is. The
        /// double value follows the same three int arguments that get_ValueForObj takes.
        /// </summary>
        [System.Runtime.InteropServices.DispId(5)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void set_ValueForObj([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pIDispatch, [System.Runtime.InteropServices.In] int lMatlPropType, [System.Runtime.InteropServices.In] int lMatlVarType, [System.Runtime.InteropServices.In] int lRow, [System.Runtime.InteropServices.In] double dValue);

        /// <summary>
        /// The double comes back directly from the native return value. A failure raises an
        /// exception instead of returning a sentinel number.
        /// </summary>
        [System.Runtime.InteropServices.DispId(5)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        double get_ValueForObj([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pIDispatch, [System.Runtime.InteropServices.In] int lMatlPropType, [System.Runtime.InteropServices.In] int lMatlVarType, [System.Runtime.InteropServices.In] int lRow);

        /// <summary>
        /// This property is write-only and marshalled as IDispatch, just like MaterialObject.
        /// </summary>
        [System.Runtime.InteropServices.DispId(6)]
        object PreferenceMgr { [System.Runtime.InteropServices.DispId(6)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [param: System.Runtime.InteropServices.In]
        [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        set; }

        /// <summary>
        /// The result arrives as a runtime callable wrapper typed object, which callers cast to the
        /// interface they need. lForce is a plain int, not a bool, so any 32-bit value reaches the
        /// native side unchanged.
        /// </summary>
        [System.Runtime.InteropServices.DispId(7)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object AddMaterial([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pIMaterialDispatch, [System.Runtime.InteropServices.In] int lForce);

        /// <summary>
        /// The new object is returned as IDispatch, so it can be handed straight to the
        /// IDispatch-marshalled parameters of the other members.
        /// </summary>
        [System.Runtime.InteropServices.DispId(8)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object CreateMaterialObject();

        /// <summary>
        /// vData and VarSys are both marshalled as VARIANTs, so each accepts any VARIANT-compatible
        /// value. The _eOutputType enum travels as its underlying integer, and the command text
        /// comes back as a BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispId(9)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetCommandsFor([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pIDispatch, [System.Runtime.InteropServices.In] _eOutputType eOutputType, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object vData, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object VarSys);

        /// <summary>
        /// Both arguments are marshalled as IDispatch. The bool result, like vbAdd in SetUsedBy,
        /// uses the default COM marshalling for bool, VARIANT_BOOL.
        /// </summary>
        [System.Runtime.InteropServices.DispId(10)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool IsEqualTo([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pIDispatch1, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pIDispatch2);

        /// <summary>
        /// lVersion is a plain int passed by value. The result is returned as IDispatch, like
        /// AddMaterial's.
        /// </summary>
        [System.Runtime.InteropServices.DispId(11)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object LoadData([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pStrDispatch, [System.Runtime.InteropServices.In] int lVersion);

        /// <summary>
        /// This member takes two IDispatch objects and returns nothing. Its second argument is the
        /// same kind that LoadData takes as its first.
        /// </summary>
        [System.Runtime.InteropServices.DispId(12)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SaveDataFor([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pIDispatch, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pStr);

        /// <summary>
        /// vbAdd is marshalled as VARIANT_BOOL. bsAppletName goes in as a BSTR that the marshaller
        /// allocates for the call and frees afterwards.
        /// </summary>
        [System.Runtime.InteropServices.DispId(13)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetUsedBy([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pIDispatch, [System.Runtime.InteropServices.In] bool vbAdd, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsAppletName);

        /// <summary>
        /// values is a raw pointer, so the marshaller neither copies nor checks it. The caller must
        /// keep the memory alive and unmoved for the whole call, holding nEntries items of the
        /// element type the native side reads. Passing zero as the pointer hands a null address
        /// across unchanged.
        /// </summary>
        [System.Runtime.InteropServices.DispId(14)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetDataForObj([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pIDispatch, [System.Runtime.InteropServices.In] int lMatlPropType, [System.Runtime.InteropServices.In] int lMatlVarType, [System.Runtime.InteropServices.In] int nEntries, [System.Runtime.InteropServices.In] nint values);

        /// <summary>
        /// lMatlPropType has no In attribute, but that changes nothing, since a by-value int is
        /// marshalled in only.
        /// </summary>
        [System.Runtime.InteropServices.DispId(15)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RemoveAllDataSets([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pIDispatch, int lMatlPropType);

        /// <summary>
        /// Both arguments are input-only IDispatch objects. LoadUnitSystem takes the same first
        /// argument and writes the unit-system object back instead of receiving it.
        /// </summary>
        [System.Runtime.InteropServices.DispId(16)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SaveUnitSystem([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pIStrDispatch, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pIUnitSystemDataDispatch);

        /// <summary>
        /// This is the only member here that writes back through an argument. Because of the In and
        /// Out attributes on ref object, the caller's object is sent in, and after the call the
        /// variable holds whatever IDispatch the native side stored there, possibly a different
        /// object.
        /// </summary>
        [System.Runtime.InteropServices.DispId(17)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void LoadUnitSystem([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pIStrDispatch, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] ref object ppIUnitSystemDataDispatch);

        /// <summary>
        /// Like get_IdForObj, this has a get_ prefix but no setter, so it is an ordinary method. It
        /// takes the same two int type codes as the value and data members, with the result
        /// returned as IDispatch.
        /// </summary>
        [System.Runtime.InteropServices.DispId(18)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object get_DataForMaterial([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pIMaterialDisp, [System.Runtime.InteropServices.In] int eMatlPropType, [System.Runtime.InteropServices.In] int eMatlVarType);

        /// <summary>
        /// The object is marshalled as IDispatch and the int is passed by value. Nothing is
        /// returned, so the only way to see the effect is through later reads from the helper.
        /// </summary>
        [System.Runtime.InteropServices.DispId(19)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ConvertTotalStraintoPlasticStrain([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pIDispatch, [System.Runtime.InteropServices.In] int eMatlPropType);

        /// <summary>
        /// Typed as nint, so the value is handed to the helper as a raw IDispatch pointer;
        /// write-only.
        /// </summary>
        [System.Runtime.InteropServices.DispId(20)]
        nint Library { [System.Runtime.InteropServices.DispId(20)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        set; }

        /// <summary>
        /// bsFilePathName is sent as a BSTR. Any failure, such as a path the native side cannot
        /// write, arrives as an exception.
        /// </summary>
        [System.Runtime.InteropServices.DispId(21)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SaveResources([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsFilePathName);

        /// <summary>
        /// This property is write-only and marshalled as BSTR, so assigning null sends a null BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispId(22)]
        string UnitSystemName { [System.Runtime.InteropServices.DispId(22)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [param: System.Runtime.InteropServices.In]
        [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        set; }

    }
}
