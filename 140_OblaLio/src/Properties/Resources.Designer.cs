namespace OblaLio.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    // StronglyTypedResourceBuilder class via a tool like ResGen or Visual Studio.
    // To add or remove a member, edit your .ResX file then rerun ResGen
    // with the /str option, or rebuild your VS project.
    internal partial class Resources {
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap MELMEDEX_Academic_Black {
            get {
                object obj = ResourceManager.GetObject("MELMEDEX_Academic_Black", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap MELMEDEX_Academic_White {
            get {
                object obj = ResourceManager.GetObject("MELMEDEX_Academic_White", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap MELMEDEX_Black {
            get {
                object obj = ResourceManager.GetObject("MELMEDEX_Black", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap MELMEDEX_White {
            get {
                object obj = ResourceManager.GetObject("MELMEDEX_White", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string BorrowUnreachableServer {
            get {
                return ResourceManager.GetString("BorrowUnreachableServer", resourceCulture);
            }
        }
        
        internal static string CarGridHorizontalDescriptionSideBigger {
            get {
                return ResourceManager.GetString("CarGridHorizontalDescriptionSideBigger", resourceCulture);
            }
        }
        
        internal static string CarGridHorizontalDescriptionSideBoth {
            get {
                return ResourceManager.GetString("CarGridHorizontalDescriptionSideBoth", resourceCulture);
            }
        }
        
        internal static string CarGridHorizontalDescriptionSideNone {
            get {
                return ResourceManager.GetString("CarGridHorizontalDescriptionSideNone", resourceCulture);
            }
        }
        
        internal static string CarGridHorizontalDescriptionSideSmaller {
            get {
                return ResourceManager.GetString("CarGridHorizontalDescriptionSideSmaller", resourceCulture);
            }
        }
        
        internal static string CarGridVerticalDescriptionSideBigger {
            get {
                return ResourceManager.GetString("CarGridVerticalDescriptionSideBigger", resourceCulture);
            }
        }
        
        internal static string CarGridVerticalDescriptionSideBoth {
            get {
                return ResourceManager.GetString("CarGridVerticalDescriptionSideBoth", resourceCulture);
            }
        }
        
        internal static string CarGridVerticalDescriptionSideNone {
            get {
                return ResourceManager.GetString("CarGridVerticalDescriptionSideNone", resourceCulture);
            }
        }
        
        internal static string CarGridVerticalDescriptionSideSmaller {
            get {
                return ResourceManager.GetString("CarGridVerticalDescriptionSideSmaller", resourceCulture);
            }
        }
        
        internal static string CorruptedUserSettingsFile {
            get {
                return ResourceManager.GetString("CorruptedUserSettingsFile", resourceCulture);
            }
        }
        
        internal static string CorruptedUserSettingsFileRestartRequired {
            get {
                return ResourceManager.GetString("CorruptedUserSettingsFileRestartRequired", resourceCulture);
            }
        }
        
        internal static string LicenseMismatch {
            get {
                return ResourceManager.GetString("LicenseMismatch", resourceCulture);
            }
        }
        
        internal static string LicenseTypeHome {
            get {
                return ResourceManager.GetString("LicenseTypeHome", resourceCulture);
            }
        }
        
        internal static string LicenseTypeLT {
            get {
                return ResourceManager.GetString("LicenseTypeLT", resourceCulture);
            }
        }
        
        internal static string LicenseTypeLTX {
            get {
                return ResourceManager.GetString("LicenseTypeLTX", resourceCulture);
            }
        }
        
        internal static string LicenseTypePro {
            get {
                return ResourceManager.GetString("LicenseTypePro", resourceCulture);
            }
        }
        
        internal static string LicenseTypeStudent {
            get {
                return ResourceManager.GetString("LicenseTypeStudent", resourceCulture);
            }
        }
        
        internal static string LicenseTypeStudentDoc {
            get {
                return ResourceManager.GetString("LicenseTypeStudentDoc", resourceCulture);
            }
        }
        
        internal static string LicenseTypeVAR {
            get {
                return ResourceManager.GetString("LicenseTypeVAR", resourceCulture);
            }
        }
        
        internal static string LicenseTypeViewer {
            get {
                return ResourceManager.GetString("LicenseTypeViewer", resourceCulture);
            }
        }
        
        internal static string LicExpired {
            get {
                return ResourceManager.GetString("LicExpired", resourceCulture);
            }
        }
        
        internal static string LicMaxUsers {
            get {
                return ResourceManager.GetString("LicMaxUsers", resourceCulture);
            }
        }
        
        internal static string LicNoInternetConnection {
            get {
                return ResourceManager.GetString("LicNoInternetConnection", resourceCulture);
            }
        }
        
        internal static string LicNotFound {
            get {
                return ResourceManager.GetString("LicNotFound", resourceCulture);
            }
        }
        
        internal static string LicShouldTransferLicense {
            get {
                return ResourceManager.GetString("LicShouldTransferLicense", resourceCulture);
            }
        }
        
        internal static string LicUnknown {
            get {
                return ResourceManager.GetString("LicUnknown", resourceCulture);
            }
        }
        
        internal static string MinimumBorrowTime {
            get {
                return ResourceManager.GetString("MinimumBorrowTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap NovaCast {
            get {
                object obj = ResourceManager.GetObject("NovaCast", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string RestoreVisibilityBehaviorDefault {
            get {
                return ResourceManager.GetString("RestoreVisibilityBehaviorDefault", resourceCulture);
            }
        }
        
        internal static string RestoreVisibilityBehaviorHidden {
            get {
                return ResourceManager.GetString("RestoreVisibilityBehaviorHidden", resourceCulture);
            }
        }
        
        internal static string RestoreVisibilityBehaviorVisible {
            get {
                return ResourceManager.GetString("RestoreVisibilityBehaviorVisible", resourceCulture);
            }
        }
        
        internal static string ThreadDiameterDimensionDesignationTextOptionAlways {
            get {
                return ResourceManager.GetString("ThreadDiameterDimensionDesignationTextOptionAlways", resourceCulture);
            }
        }
        
        internal static string ThreadDiameterDimensionDesignationTextOptionIfUnitsMatch {
            get {
                return ResourceManager.GetString("ThreadDiameterDimensionDesignationTextOptionIfUnitsMatch", resourceCulture);
            }
        }
        
        internal static string ThreadDiameterDimensionDesignationTextOptionNever {
            get {
                return ResourceManager.GetString("ThreadDiameterDimensionDesignationTextOptionNever", resourceCulture);
            }
        }
        
        internal static string ThreadDiameterDimensionDesignationTextOptionPerThreadTable {
            get {
                return ResourceManager.GetString("ThreadDiameterDimensionDesignationTextOptionPerThreadTable", resourceCulture);
            }
        }
        
        internal static string ThreadDiameterDimensionDesignationTextOptionPerThreadTableIfUnitsmatch {
            get {
                return ResourceManager.GetString("ThreadDiameterDimensionDesignationTextOptionPerThreadTableIfUnitsmatch", resourceCulture);
            }
        }
    }
}
