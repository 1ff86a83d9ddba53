/*
 * Declares the managed view of a native COM licensing object, so calls on it go straight to the
 * COM object rather than to managed code. Read-only properties expose license data, write-only
 * properties pass settings in, and the get_/set_ method pairs act as properties indexed by a
 * category string. Because the interface is dual and imported, member order fixes each vtable
 * slot, so adding, removing or reordering members makes early-bound calls land on the wrong native
 * method.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.MelmedexWB
{
    [ComImport]
    [Guid("33361bc9-c4b3-44fa-9221-87763a3b5496")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IWBLicenseInfo
    {
        /// <summary>
        /// The string crosses as a BSTR and is converted to a managed string on return.
        /// </summary>
        [DispId(1)]
        new string FlexLMVersion { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)][return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(2)]
        new int CustomerNumber { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] get; }
        [DispId(3)]
        new string AvailableProducts { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)][return: MarshalAs(UnmanagedType.BStr)] get; }
        /// <summary>
        /// Readable and writable; the getter and setter share dispatch id 4, and the setter's value
        /// is passed in as a BSTR.
        /// </summary>
        [DispId(4)]
        new string DefaultLicense { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(4)][param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(5)]
        new string ProductName { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)][return: MarshalAs(UnmanagedType.BStr)] get; }
        /// <summary>
        /// Write-only: there is no getter, so managed code cannot read this path back through this
        /// interface.
        /// </summary>
        [DispId(6)]
        new string ProfileFilePath { [MethodImpl(MethodImplOptions.InternalCall), DispId(6)][param: In, MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// Has no DispId, yet it still takes the vtable slot after the ProfileFilePath setter; it
        /// passes its bsAvail argument in as a BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        new void Put_ProductName([In][MarshalAs(UnmanagedType.BStr)] string bsAvail);

        /// <summary>
        /// Write-only; the command-line object is passed as a COM interface pointer, not as
        /// IDispatch.
        /// </summary>
        [DispId(7)]
        new IWBCommandLine CommandLine { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)][param: In, MarshalAs(UnmanagedType.Interface)] set; }
        /// <summary>
        /// Unsigned 32-bit number; LicenseOverrideNumber and ProfileLicenseNumber below are read
        /// the same way.
        /// </summary>
        [DispId(8)]
        new uint DefaultProductNumber { [MethodImpl(MethodImplOptions.InternalCall), DispId(8)] get; }
        [DispId(9)]
        new uint LicenseOverrideNumber { [MethodImpl(MethodImplOptions.InternalCall), DispId(9)] get; }
        [DispId(10)]
        new string LicenseOverride { [MethodImpl(MethodImplOptions.InternalCall), DispId(10)][param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(11)]
        new uint ProfileLicenseNumber { [MethodImpl(MethodImplOptions.InternalCall), DispId(11)] get; }
        [DispId(12)]
        new string ProfileLicense { [MethodImpl(MethodImplOptions.InternalCall), DispId(12)][param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(13)]
        new string AvailableProductCodes { [MethodImpl(MethodImplOptions.InternalCall), DispId(13)][return: MarshalAs(UnmanagedType.BStr)] get; }

        /// <summary>
        /// Lookup results come back through out BSTR parameters, which the marshaller converts to
        /// strings after the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(14)]
        new void ProductNameFromProductCode([In][MarshalAs(UnmanagedType.BStr)] string bsCode, [MarshalAs(UnmanagedType.BStr)] out string pbsName);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(15)]
        new void ProductCodeFromProductName([In][MarshalAs(UnmanagedType.BStr)] string bsName, [MarshalAs(UnmanagedType.BStr)] out string pbsCode);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16)]
        new void ProductCodeFromProductNumber([In] uint ulNumber, [MarshalAs(UnmanagedType.BStr)] out string pbsCode);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(17)]
        new void ProductNameFromProductNumber([In] uint ulNumber, [MarshalAs(UnmanagedType.BStr)] out string pbsName);

        /// <summary>
        /// Sends the applet name and a license number; ReleaseLicenseRef takes the same applet name
        /// and reports a count through plCount.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(18)]
        new void AddLicenseRef([In][MarshalAs(UnmanagedType.BStr)] string bsApplet, [In] uint ulLicNum);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(19)]
        new void ReleaseLicenseRef([In][MarshalAs(UnmanagedType.BStr)] string bsApplet, out int plCount);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(20)]
        new string get_AvailableCategoryProducts([In][MarshalAs(UnmanagedType.BStr)] string bsCat);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(21)]
        new string get_AvailableCategoryProductCodes([In][MarshalAs(UnmanagedType.BStr)] string bsCat);

        /// <summary>
        /// The get_/set_ pair shares dispatch id 22, so late-bound callers see one property indexed
        /// by the category string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(22)]
        new uint get_DefaultCategoryLicense([In][MarshalAs(UnmanagedType.BStr)] string bsCat);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(22)]
        new void set_DefaultCategoryLicense([In][MarshalAs(UnmanagedType.BStr)] string bsCat, [In] uint lLicNum);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(23)]
        new uint get_OverrideCategoryLicense([In][MarshalAs(UnmanagedType.BStr)] string bsCat);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(23)]
        new void set_OverrideCategoryLicense([In][MarshalAs(UnmanagedType.BStr)] string bsCat, [In] uint lLicNum);

        /// <summary>
        /// Only setters exist for the license-name variants, taking the category and license name
        /// as BSTRs.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(24)]
        new void set_DefaultCategoryLicenseName([In][MarshalAs(UnmanagedType.BStr)] string bsCat, [In][MarshalAs(UnmanagedType.BStr)] string bsLicNm);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(25)]
        new void set_OverrideCategoryLicenseName([In][MarshalAs(UnmanagedType.BStr)] string bsCat, [In][MarshalAs(UnmanagedType.BStr)] string bsLicNm);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(26)]
        new uint get_CurrentCategoryLicense([In][MarshalAs(UnmanagedType.BStr)] string bsCat);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(27)]
        new int get_CategoryLicenseRefCount([In][MarshalAs(UnmanagedType.BStr)] string bsCat);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(28)]
        new string get_CurrentCategoryFeature([In][MarshalAs(UnmanagedType.BStr)] string bsCat);

        [DispId(29)]
        new string SimulationProductList { [MethodImpl(MethodImplOptions.InternalCall), DispId(29)][return: MarshalAs(UnmanagedType.BStr)] get; }

        /// <summary>
        /// Indexed by category and a 16-bit signed index, so iIndex is limited to -32768 to 32767.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(30)]
        new uint get_OptionDefaultCategoryLicense([In][MarshalAs(UnmanagedType.BStr)] string bsCat, [In] short iIndex);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(30)]
        new void set_OptionDefaultCategoryLicense([In][MarshalAs(UnmanagedType.BStr)] string bsCat, [In] short iIndex, [In] uint lLicNum);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(31)]
        new string get_OptionDefaultCategoryLicenseName([In][MarshalAs(UnmanagedType.BStr)] string bsCat, [In] short iIndex);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(31)]
        new void set_OptionDefaultCategoryLicenseName([In][MarshalAs(UnmanagedType.BStr)] string bsCat, [In] short iIndex, [In][MarshalAs(UnmanagedType.BStr)] string bsLicNm);

        /// <summary>
        /// Both the count and the list pointer are passed in and out by reference; licList is left
        /// as a raw native-sized pointer with no marshalling, so its layout and lifetime are set by
        /// the native object, not by this declaration.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(32)]
        new void GetCurrentCategoryLicenseList([In][MarshalAs(UnmanagedType.BStr)] string bsCat, [In][Out] ref short n_Lic, [In][Out] ref nint licList);
    }
}
