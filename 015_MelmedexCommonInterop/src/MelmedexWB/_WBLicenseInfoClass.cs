namespace Melmedex.Common.Interop.MelmedexWB {
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using System;
    
    
    /// <summary>
    /// The class _WBLicenseInfoClass.
    /// </summary>
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FCanCreate)]
    [GuidAttribute("590f48d7-8cf5-4555-bc76-97f18303a6b5")]
    [ComImportAttribute()]
    public class _WBLicenseInfoClass : IWBLicenseInfo {
        
        /// <summary>
        /// Provides direct access to member FlexLMVersion
        /// </summary>
        [DispIdAttribute(1)]
        public virtual extern string FlexLMVersion {
            // The getter returns a BSTR that the marshaller turns into a managed string and frees,
            // so callers get a copy and never release native memory themselves.
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispIdAttribute(1)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Provides direct access to member CustomerNumber
        /// </summary>
        [DispIdAttribute(2)]
        public virtual extern int CustomerNumber {
            // Plain int return, so no marshalling attribute is needed; the value comes straight
            // from the COM call.
            [DispIdAttribute(2)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Provides direct access to member AvailableProducts
        /// </summary>
        [DispIdAttribute(3)]
        public virtual extern string AvailableProducts {
            // AvailableProducts comes back as one BSTR, so any list it holds arrives as a single
            // string that callers must split themselves.
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispIdAttribute(3)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Provides direct access to member DefaultLicense
        /// </summary>
        [DispIdAttribute(4)]
        public virtual extern string DefaultLicense {
            // Getter and setter share DispId 4, as COM does for a property with both accessors;
            // changing one id without the other would split them into two members.
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispIdAttribute(4)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            
            // [In] marks the string as passed to native code only, so the marshaller copies it in
            // and does not copy any change back.
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispIdAttribute(4)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Provides direct access to member ProductName
        /// </summary>
        [DispIdAttribute(5)]
        public virtual extern string ProductName {
            // ProductName is read-only here, and writing it goes through Put_ProductName, which
            // carries no DispId, so it is bound by vtable slot only and must stay where it sits in
            // the member order.
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispIdAttribute(5)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Provides direct access to member ProfileFilePath
        /// </summary>
        [DispIdAttribute(6)]
        public virtual extern string ProfileFilePath {
            // ProfileFilePath is write-only, so code cannot read back the path it set and must
            // keep its own copy if it needs it.
            [DispIdAttribute(6)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Provides access to the member Put_ProductName
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void Put_ProductName([MarshalAs(UnmanagedType.BStr)] [In()] string bsAvail) ;
        
        /// <summary>
        /// Provides direct access to member CommandLine
        /// </summary>
        [DispIdAttribute(7)]
        public virtual extern IWBCommandLine CommandLine {
            // The command line object is passed as a COM interface pointer;
            // UnmanagedType.Interface hands over the IWBCommandLine interface rather than
            // IDispatch.
            [DispIdAttribute(7)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }
        
        /// <summary>
        /// Provides direct access to member DefaultProductNumber
        /// </summary>
        [DispIdAttribute(8)]
        public virtual extern uint DefaultProductNumber {
            // The number getters return uint, so a native value above int.MaxValue arrives intact,
            // but casting it to int would wrap negative.
            [DispIdAttribute(8)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Provides direct access to member LicenseOverrideNumber
        /// </summary>
        [DispIdAttribute(9)]
        public virtual extern uint LicenseOverrideNumber {
            // LicenseOverrideNumber is read-only while LicenseOverride is write-only, so an
            // override is set by name and read back as a number.
            [DispIdAttribute(9)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Provides direct access to member LicenseOverride
        /// </summary>
        [DispIdAttribute(10)]
        public virtual extern string LicenseOverride {
            // The override is set as a string under its own DispId 10; it shares no accessor with
            // LicenseOverrideNumber.
            [DispIdAttribute(10)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Provides direct access to member ProfileLicenseNumber
        /// </summary>
        [DispIdAttribute(11)]
        public virtual extern uint ProfileLicenseNumber {
            // Like the override pair, the profile license is read back as a number and written as
            // a name.
            [DispIdAttribute(11)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Provides direct access to member ProfileLicense
        /// </summary>
        [DispIdAttribute(12)]
        public virtual extern string ProfileLicense {
            // ProfileLicense is write-only; to see what was stored, read ProfileLicenseNumber.
            [DispIdAttribute(12)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Provides direct access to member AvailableProductCodes
        /// </summary>
        [DispIdAttribute(13)]
        public virtual extern string AvailableProductCodes {
            // AvailableProductCodes, like AvailableProducts, comes back as one BSTR that callers
            // must parse.
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispIdAttribute(13)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Provides access to the member ProductNameFromProductCode
        /// </summary>
        [DispIdAttribute(14)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void ProductNameFromProductCode([MarshalAs(UnmanagedType.BStr)] [In()] string bsCode, [MarshalAs(UnmanagedType.BStr)] out string pbsName) ;
        
        /// <summary>
        /// Provides access to the member ProductCodeFromProductName
        /// </summary>
        [DispIdAttribute(15)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void ProductCodeFromProductName([MarshalAs(UnmanagedType.BStr)] [In()] string bsName, [MarshalAs(UnmanagedType.BStr)] out string pbsCode) ;
        
        /// <summary>
        /// Provides access to the member ProductCodeFromProductNumber
        /// </summary>
        [DispIdAttribute(16)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void ProductCodeFromProductNumber([In()] uint ulNumber, [MarshalAs(UnmanagedType.BStr)] out string pbsCode) ;
        
        /// <summary>
        /// Provides access to the member ProductNameFromProductNumber
        /// </summary>
        [DispIdAttribute(17)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void ProductNameFromProductNumber([In()] uint ulNumber, [MarshalAs(UnmanagedType.BStr)] out string pbsName) ;
        
        /// <summary>
        /// Provides access to the member AddLicenseRef
        /// </summary>
        [DispIdAttribute(18)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void AddLicenseRef([MarshalAs(UnmanagedType.BStr)] [In()] string bsApplet, [In()] uint ulLicNum) ;
        
        /// <summary>
        /// Provides access to the member ReleaseLicenseRef
        /// </summary>
        [DispIdAttribute(19)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void ReleaseLicenseRef([MarshalAs(UnmanagedType.BStr)] [In()] string bsApplet, out int plCount) ;
        
        /// <summary>
        /// Provides access to the member get_AvailableCategoryProducts
        /// </summary>
        [DispIdAttribute(20)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_AvailableCategoryProducts([MarshalAs(UnmanagedType.BStr)] [In()] string bsCat) ;
        
        /// <summary>
        /// Provides access to the member get_AvailableCategoryProductCodes
        /// </summary>
        [DispIdAttribute(21)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_AvailableCategoryProductCodes([MarshalAs(UnmanagedType.BStr)] [In()] string bsCat) ;
        
        /// <summary>
        /// Provides access to the member get_DefaultCategoryLicense
        /// </summary>
        [DispIdAttribute(22)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern uint get_DefaultCategoryLicense([MarshalAs(UnmanagedType.BStr)] [In()] string bsCat) ;
        
        /// <summary>
        /// Provides access to the member set_DefaultCategoryLicense
        /// </summary>
        [DispIdAttribute(22)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void set_DefaultCategoryLicense([MarshalAs(UnmanagedType.BStr)] [In()] string bsCat, [In()] uint lLicNum) ;
        
        /// <summary>
        /// Provides access to the member get_OverrideCategoryLicense
        /// </summary>
        [DispIdAttribute(23)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern uint get_OverrideCategoryLicense([MarshalAs(UnmanagedType.BStr)] [In()] string bsCat) ;
        
        /// <summary>
        /// Provides access to the member set_OverrideCategoryLicense
        /// </summary>
        [DispIdAttribute(23)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void set_OverrideCategoryLicense([MarshalAs(UnmanagedType.BStr)] [In()] string bsCat, [In()] uint lLicNum) ;
        
        /// <summary>
        /// Provides access to the member set_DefaultCategoryLicenseName
        /// </summary>
        [DispIdAttribute(24)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void set_DefaultCategoryLicenseName([MarshalAs(UnmanagedType.BStr)] [In()] string bsCat, [MarshalAs(UnmanagedType.BStr)] [In()] string bsLicNm) ;
        
        /// <summary>
        /// Provides access to the member set_OverrideCategoryLicenseName
        /// </summary>
        [DispIdAttribute(25)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void set_OverrideCategoryLicenseName([MarshalAs(UnmanagedType.BStr)] [In()] string bsCat, [MarshalAs(UnmanagedType.BStr)] [In()] string bsLicNm) ;
        
        /// <summary>
        /// Provides access to the member get_CurrentCategoryLicense
        /// </summary>
        [DispIdAttribute(26)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern uint get_CurrentCategoryLicense([MarshalAs(UnmanagedType.BStr)] [In()] string bsCat) ;
        
        /// <summary>
        /// Provides access to the member get_CategoryLicenseRefCount
        /// </summary>
        [DispIdAttribute(27)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern int get_CategoryLicenseRefCount([MarshalAs(UnmanagedType.BStr)] [In()] string bsCat) ;
        
        /// <summary>
        /// Provides access to the member get_CurrentCategoryFeature
        /// </summary>
        [DispIdAttribute(28)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_CurrentCategoryFeature([MarshalAs(UnmanagedType.BStr)] [In()] string bsCat) ;
        
        /// <summary>
        /// Provides direct access to member SimulationProductList
        /// </summary>
        [DispIdAttribute(29)]
        public virtual extern string SimulationProductList {
            // SimulationProductList is read-only and comes back as one BSTR.
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispIdAttribute(29)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Provides access to the member get_OptionDefaultCategoryLicense
        /// </summary>
        [DispIdAttribute(30)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern uint get_OptionDefaultCategoryLicense([MarshalAs(UnmanagedType.BStr)] [In()] string bsCat, [In()] short iIndex) ;
        
        /// <summary>
        /// Provides access to the member set_OptionDefaultCategoryLicense
        /// </summary>
        [DispIdAttribute(30)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void set_OptionDefaultCategoryLicense([MarshalAs(UnmanagedType.BStr)] [In()] string bsCat, [In()] short iIndex, [In()] uint lLicNum) ;
        
        /// <summary>
        /// Provides access to the member get_OptionDefaultCategoryLicenseName
        /// </summary>
        [DispIdAttribute(31)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_OptionDefaultCategoryLicenseName([MarshalAs(UnmanagedType.BStr)] [In()] string bsCat, [In()] short iIndex) ;
        
        /// <summary>
        /// Provides access to the member set_OptionDefaultCategoryLicenseName
        /// </summary>
        [DispIdAttribute(31)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void set_OptionDefaultCategoryLicenseName([MarshalAs(UnmanagedType.BStr)] [In()] string bsCat, [In()] short iIndex, [MarshalAs(UnmanagedType.BStr)] [In()] string bsLicNm) ;
        
        /// <summary>
        /// Provides access to the member GetCurrentCategoryLicenseList
        /// </summary>
        [DispIdAttribute(32)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void GetCurrentCategoryLicenseList([MarshalAs(UnmanagedType.BStr)] [In()] string bsCat, [In()] [Out()] ref short n_Lic, [In()] [Out()] ref IntPtr licList) ;
    }
}
