#pragma warning disable 1591

namespace Melmedex.Common.Interop.WBPropertyBrowsing
{
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	
	/// <summary>
	/// The struct this collection returns, Melmedex.Interop.CAPROPDESC CAUUID_Melmedex.Interop
	/// </summary>
    [StructLayout(LayoutKind.Sequential)]
	public struct tagCADWORD 
	{
        /// <summary>
		/// Number of elements in array
		/// </summary>
		public UInt32 cElems;
        /// <summary>
		/// Pointer to an array
		/// </summary>
		public System.IntPtr pElems;
	}
	
	/// <summary>
	/// The struct this collection returns, Melmedex.Interop.CALPOLESTR CAUUID_Melmedex.Interop
	/// </summary>
    [StructLayout(LayoutKind.Sequential)]
	public struct tagCALPOLESTR 
	{
        /// <summary>
		/// Number of elements in array
		/// </summary>
		public UInt32 cElems;
        /// <summary>
		/// Pointer to an array
		/// </summary>
		public System.IntPtr pElems;
	}
	
	/// <summary>
	/// bounds of a property (Melmedex.Interop.WBRangeBounds)
	/// Generated from GUID: {6B801DE7-8C16-4FBC-89C0-DDCCDAECD8E4}
	/// </summary>
    [StructLayout(LayoutKind.Sequential)]
	public struct WBRangeBounds 
	{
        /// <summary>
		/// Lower bounds - An Empty variant indicates no lower bounds - Variant VARTYPE shapes what units are to be displayed if vUpper also an Empty
		/// </summary>
		[MarshalAs(UnmanagedType.Struct)]
        public object vLower;
		/// <summary>
		/// Upper bounds - An Empty variant indicates no upper bounds - Variant VARTYPE shapes what units are to be displayed if vLower also an Empty
		/// </summary>
		[MarshalAs(UnmanagedType.Struct)]
        public object vUpper;
	}

#region Melmedex.Interop.IAnsPerPropertyBrowsing

    /// <summary>
	/// Melmedex.Interop.IAnsPerPropertyBrowsing
	/// version 1.6
	/// Guid: {6a5e7d60-14a0-43ed-b94d-5bdb2c976447}
	/// </summary>
	[Guid("6a5e7d60-14a0-43ed-b94d-5bdb2c976447")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComImport]
    public interface IAnsPerPropertyBrowsing
    { 
        /// <summary>
        /// Returns String to display for Property.  Empty String if Property still valid - Melmedex.Interop.IAnsProperty
        /// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
        void GetDisplayString([In][MarshalAs(UnmanagedType.Interface)] IAnsProperty pProperty, [MarshalAs(UnmanagedType.BStr)] out string pBstr);

        /// <summary>
        /// Returns a collection of pre-defined stats - Melmedex.Interop.IAnsProperty
        /// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
        void GetPredefinedStrings([In][MarshalAs(UnmanagedType.Interface)] IAnsProperty pProperty, IntPtr pCaStringsOut, IntPtr pCaCookiesOut);
    }

    #endregion //Melmedex.Interop.IAnsPerPropertyBrowsing
    #region Melmedex.Interop.IAnsProperty
    /// <summary>
	/// IAnsProperty Interface Version 1.7
	/// Guid: {DE961BA6-EA56-4f44-9720-E3DEB6B08D0A}
	/// </summary>
	[Guid("de961ba6-ea56-4f44-9720-e3deb6b08d0a")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComImport]
    public interface IAnsProperty
    {
        /// <summary>
        /// Name of the current object.  Can be used outside UI for scripting
        /// </summary>
        string Name { [return: MarshalAs(UnmanagedType.BStr)] get;} 

        /// <summary>
        /// Display Name of the current object.  Has UI character ( _ becomes a space, and first letter after _ is capitalized )
        /// </summary>
		string DisplayName { [MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		get;
			// The setter keeps its own In and BStr marshaling because the attributes on the
			// getter's return value do not carry over to it. Because this is a ComImport
			// interface, its vtable slots follow declaration order, with the getter taking its
			// slot just before this setter. Moving, reordering or removing either accessor shifts
			// every later slot, so calls would land on the wrong native method. Per the getter's
			// comment, the value set here is the UI form of the name, not the scripting Name.
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In, MarshalAs(UnmanagedType.BStr)]
			set;
		}

        /// <summary>
        /// Group Name of the current object intended for display
        /// </summary>
		string GroupName { [MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		get;
			// Like DisplayName, the setter needs its own BStr marshaling, and it must stay
			// directly after its getter so the vtable slots keep their order. The marshaler
			// allocates the BSTR for the call and frees it afterwards, so the caller keeps
			// ownership of the managed string. A null string goes across as a null BSTR rather
			// than an empty one.
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In, MarshalAs(UnmanagedType.BStr)]
			set;
		}

        /// <summary>
        /// ID of the current object.  Mainly used to identify the property or the order it is to be displayed in
        /// </summary>
        int ID { get;}

        /// <summary>
        /// VARTYPE of the current object
        /// </summary>
        ushort Type { get;}

        /// <summary>
        /// Value - Only type VT_VARIANT supported - Variant with the value of this property.  This variant's VARTYPE determines the type of the property
        /// </summary>
		object Value { [MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Struct)]
		get;
			// The value is passed as a VARIANT, and its VARTYPE comes from the runtime type of the
			// boxed object. For example, a boxed int goes as VT_I4 and a double as VT_R8. Since
			// the property's comment says this VARTYPE sets the property's type, assigning 5
			// instead of 5.0 changes how the property is typed. A null reference goes as VT_EMPTY.
			// The setter must stay after its getter to keep the vtable order.
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In, MarshalAs(UnmanagedType.Struct)]
			set;
		}

        /// <summary>
        /// Access to the property - Melmedex.Interop.AnsPropertyAccess
        /// </summary>
		AnsPropertyAccess Access { get;}

        /// <summary>
        /// Tag containing addition information shaping this property
        /// </summary>
		object Tag { [MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Struct)]
		get;
			// The tag is also passed as a VARIANT, with its VARTYPE taken from the managed
			// object's runtime type, so the receiving side sees whatever type is boxed here. A
			// null reference goes as VT_EMPTY. As with the other accessors, keep this setter after
			// its getter so the slot order of the ComImport interface does not change.
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In, MarshalAs(UnmanagedType.Struct)]
			set;
		}

        /// <summary>
        /// The Owner of the property.  Typically the object implementing IAnsProvideProperties. May be NULL. NOTE does not need to maintain reference counting
        /// </summary>
        object Owner { [return: MarshalAs(UnmanagedType.IUnknown)] get;}
    };
    #endregion //Melmedex.Interop.IAnsProperty
    #region Melmedex.Interop.IAnsPropertyColl
    /// <summary>
    /// Melmedex.Interop.IAnsPropertyColl
    /// version 1.6
    /// Guid: {8dd699f1-5582-4706-9222-fa8b3e5f67ea}
    /// </summary>
    [Guid("8dd699f1-5582-4706-9222-fa8b3e5f67ea")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComImport]
    public interface IAnsPropertyColl
    {
        /// <summary>
        /// Count of the entries in the collection
        /// </summary>
        [DispId(1)]
        UInt32 Count { get;}

        /// <summary>
        /// Returns the IAnsProperty at the specified index location
        /// </summary>
        [DispId(0)]
        IAnsProperty this[[In]UInt32 lNum]
        { [return: MarshalAs(UnmanagedType.Interface)] get;}

        /// <summary>
        /// Returns the IAnsProperty by using the ID value
        /// </summary>
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsProperty get_ItemByID([In]int idVal); 

        /// <summary>
        /// Add a IAnsProperty
        /// </summary>
        [DispId(3)]
        void Add([In][MarshalAs(UnmanagedType.Interface)]IAnsProperty pdVal);  
    }
    #endregion //Melmedex.Interop.IAnsPropertyColl
    #region Melmedex.Interop.IAnsProvideAdditionProperties
    /// <summary>
    /// This interface allows the creation of RO properties. Provides its own Melmedex.Interop.IAnsPropertyColl - extension of Melmedex.Interop.IAnsProvideProperties,  Melmedex.Interop.AnsInterfaceInfo
    /// Version 1.2
    /// Guid: {EBF7DC44-1FE5-4d80-9177-63DFD9DDD2EF}
    /// </summary>
	[Guid("ebf7dc44-1fe5-4d80-9177-63dfd9ddd2ef")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComImport]
    public interface IAnsProvideAdditionProperties
    {
        /// <summary>
        /// Collection of objects to expose as additional properties (Ext control drawings for WB).  Returns Melmedex.Interop.IAnsVARIANTColl - these variants will be each be treated as if they were part of the primary Property Collection.  Care should be taken as the additional properties can have any special tags.
        /// </summary>
		[DispId(1)]
		[return: MarshalAs(UnmanagedType.Interface)]
		Melmedex.Common.Interop.AnsCoreObjects.IAnsVARIANTColl GetPropertyProviders();
    }
    #endregion //Melmedex.Interop.IAnsProvideAdditionProperties
#region Melmedex.Interop.IAnsProvideProperties
 /// <summary>
	/// This interface is designed to provide a collection of properties to the property browser. Version 1.3
	/// Guid: {22E73299-648E-4418-BDAD-2DAB81EDB781}
	/// </summary>
	[Guid("22e73299-648e-4418-bdad-2dab81edb781")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComImport]
    public interface IAnsProvideProperties
    {
        /// <summary>
        /// Get the name of this class.  Useful for properties without a specific owner.  set to "Simulation/Post-processing Data" in ACT
        /// </summary>
        [DispId(1)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetClassName();

        /// <summary>
        /// Collection of properties for the property browser- Melmedex.Interop.IAnsPropertyColl
        /// </summary>
		[DispId(2)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IAnsPropertyColl GetProperties();
    }
    #endregion //Melmedex.Interop.IAnsProvideProperties
#region Melmedex.Interop.IAnsProvideProperty
    /// <summary>
	/// This interface is designed to provide a single extra property to an existing collection of properties . Version 1.1
	/// Guid: {5EAEDDB0-4EFF-4c81-8DD8-34CBE0F96DFB}
	/// </summary>
	[Guid("5eaeddb0-4eff-4c81-8dd8-34cbe0f96dfb")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComImport]
    public interface IAnsProvideProperty
    {
        /// <summary>
        /// Return the property requested - Melmedex.Interop.IAnsProperty
        /// </summary>
        [DispId(1)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IAnsProperty GetProperty([In]int idVal);
    }
    #endregion //Melmedex.Interop.IAnsProvideProperty 
    #region Melmedex.Interop.IWBFileDialogUtil
    /// <summary>
	/// Utility passed to IWBPropertyBrowsing.  Workbench implements this interface.  Plugin need not
	/// Guid: {a122fba6-7b91-4ccf-9b74-ac5691b203c8}
	/// </summary>
	[Guid("a122fba6-7b91-4ccf-9b74-ac5691b203c8")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComImport]
    public interface IWBFileDialogUtil{
        /// <summary>
        /// Get the default working directory
        /// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void get_DefaultDirectory([In] System.Int32 dispid, [MarshalAs(UnmanagedType.BStr)] out System.String bsDir);

        /// <summary>
        /// Get the file filter to correctly shown import file dialogs
        /// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void get_FileFilter([In] System.Int32 dispid, [MarshalAs(UnmanagedType.BStr)] out System.String bsFilter);
    }
    #endregion //Melmedex.Interop.IWBFileDialogUtil
    #region Melmedex.Interop.IWBPropertyBrowsing
    /// <summary>
	/// VB Interface needed for PropertyBrowsing (Property sets of range)
	/// Guid: {6CB58B7E-3BB7-4cb3-861D-FA2621729360}
	/// </summary>
	[Guid("6cb58b7e-3bb7-4cb3-861d-fa2621729360")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComImport]
    public interface IWBPropertyBrowsing
    {        
        /// <summary>
        /// Get if property should be displayed - no IAnsProperty
        /// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void get_AllowDisplay([In] System.Int32 dispid, out System.Boolean pFlag);

        /// <summary>
        /// Get if property is editable  - no Melmedex.Interop.IAnsProperty
        /// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void get_AllowEdit([In] System.Int32 dispid, out System.Boolean pFlag);

        /// <summary>
        /// Pointer to a bounds struct - no Melmedex.Interop.IAnsProperty - Melmedex.Interop.WBRangeBounds
        /// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void get_Range([In] System.Int32 dispid, [In, Out] ref Melmedex.Common.Interop.WBPropertyBrowsing.WBRangeBounds pBounds);

        /// <summary>
        /// VARTYPE of the property - no Melmedex.Interop.IAnsProperty - enum tagVARENUM
        /// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void get_Type([In] System.Int32 dispid, out System.UInt32 pType);

        /// <summary>
        /// Get if we should allow editing. - no Melmedex.Interop.IAnsProperty
        /// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void get_IsValid([In] System.Int32 dispid, out System.Boolean pFlag);

        /// <summary>
        /// the increments in values - Typically a double/float, no Melmedex.Interop.IAnsProperty
        /// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void get_Increment([In] System.Int32 dispid, [In, Out, MarshalAs(UnmanagedType.Struct)] ref System.Object pFlag);
  
        /// <summary>
        /// Get if the Width/Height/... can be redefined by Parameters - no Melmedex.Interop.IAnsProperty
        /// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void get_CanParameterize([In] System.Int32 dispid, out System.Boolean pFlag);

        /// <summary>
        /// Returns if the property is editable only after a button is pressed - no Melmedex.Interop.IAnsProperty
        /// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void get_IsLazy([In] System.Int32 dispid, out System.Boolean pFlag);

        /// <summary>
        /// Does the property also validate itself - no Melmedex.Interop.IAnsProperty
        /// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void get_HasValidation([In] System.Int32 dispid, out System.Boolean pFlag);
    }
#endregion //Melmedex.Interop.IWBPropertyBrowsing
#region Melmedex.Interop.IWBPropertyBrowsing2
    /// <summary>
	/// VB Interface needed for PropertyBrowsing (Property sets of range)
	/// Guid: {972255D2-89E5-46DA-AB8B-007F9EC3C662}
	/// </summary>
	[Guid("972255d2-89e5-46da-ab8b-007f9ec3c662")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComImport]
    public interface IWBPropertyBrowsing2
    {        
        /// <summary>
        /// Get if property should be displayed
        /// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void get_AllowDisplay([In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.WBPropertyBrowsing.IAnsProperty pProperty, out System.Boolean pFlag);

        /// <summary>
        /// Get if property is editable
        /// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void get_AllowEdit([In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.WBPropertyBrowsing.IAnsProperty pProperty, out System.Boolean pFlag);

        /// <summary>
        /// Pointer to a bounds struct - Melmedex.Interop.WBRangeBounds
        /// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void get_Range([In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.WBPropertyBrowsing.IAnsProperty pProperty, [In, Out] ref Melmedex.Common.Interop.WBPropertyBrowsing.WBRangeBounds pBounds);

        /// <summary>
        /// VARTYPE of the property - enum tagVARENUM
        /// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void get_Type([In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.WBPropertyBrowsing.IAnsProperty pProperty, out System.UInt32 pType);

        /// <summary>
        /// Get if we should allow editing.
        /// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void get_IsValid([In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.WBPropertyBrowsing.IAnsProperty pProperty, out System.Boolean pFlag);

        /// <summary>
        /// the increments in values - Typically a double/float, no Melmedex.Interop.IAnsProperty
        /// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void get_Increment([In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.WBPropertyBrowsing.IAnsProperty pProperty, [In, Out, MarshalAs(UnmanagedType.Struct)] ref System.Object pFlag);
  
        /// <summary>
        /// Get if the Width/Height/... can be redefined by Parameters
        /// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void get_CanParameterize([In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.WBPropertyBrowsing.IAnsProperty pProperty, out System.Boolean pFlag);

        /// <summary>
        /// Returns if the property is editable only after a button is pressed
        /// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void get_IsLazy([In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.WBPropertyBrowsing.IAnsProperty pProperty, out System.Boolean pFlag);

        /// <summary>
        /// Does the property also validate itself
        /// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void get_HasValidation([In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.WBPropertyBrowsing.IAnsProperty pProperty, out System.Boolean pFlag);
    }
    #endregion //Melmedex.Interop.IWBPropertyBrowsing2
}

#pragma warning restore 1591
