namespace OblaLio.Properties {
    internal partial class Resources {
        
        internal static string VolumeInterferenceOneSolidCreatedStatus {
            get {
                return ResourceManager.GetString("VolumeInterferenceOneSolidCreatedStatus", resourceCulture);
            }
        }
        
        internal static string VolumeParameterWarning {
            get {
                return ResourceManager.GetString("VolumeParameterWarning", resourceCulture);
            }
        }
        
        internal static string WarningApiVersionWillBeRetired {
            get {
                return ResourceManager.GetString("WarningApiVersionWillBeRetired", resourceCulture);
            }
        }
        
        internal static string WarningLoadingExternalBlockingData {
            get {
                return ResourceManager.GetString("WarningLoadingExternalBlockingData", resourceCulture);
            }
        }
        
        internal static string WarningProfileMustHaveCoordinateSystem {
            get {
                return ResourceManager.GetString("WarningProfileMustHaveCoordinateSystem", resourceCulture);
            }
        }
        
        internal static string WarningProfileMustHaveSingleBody {
            get {
                return ResourceManager.GetString("WarningProfileMustHaveSingleBody", resourceCulture);
            }
        }
        
        internal static string WarningProfileMustHaveSingleColoredFace {
            get {
                return ResourceManager.GetString("WarningProfileMustHaveSingleColoredFace", resourceCulture);
            }
        }
        
        internal static string WarningProfileSectionMustBePlanar {
            get {
                return ResourceManager.GetString("WarningProfileSectionMustBePlanar", resourceCulture);
            }
        }
        
        internal static string WarningSkipLoadingOfBlockingData {
            get {
                return ResourceManager.GetString("WarningSkipLoadingOfBlockingData", resourceCulture);
            }
        }
        
        internal static string WarningUserIntegratedProfileNotLoaded {
            get {
                return ResourceManager.GetString("WarningUserIntegratedProfileNotLoaded", resourceCulture);
            }
        }
        
        internal static string WebBrowserError {
            get {
                return ResourceManager.GetString("WebBrowserError", resourceCulture);
            }
        }
        
        internal static string WeldAllAroundCommand {
            get {
                return ResourceManager.GetString("WeldAllAroundCommand", resourceCulture);
            }
        }
        
        internal static string WeldingSymbolReferenceLineDown {
            get {
                return ResourceManager.GetString("WeldingSymbolReferenceLineDown", resourceCulture);
            }
        }
        
        internal static string WeldingSymbolReferenceLineUp {
            get {
                return ResourceManager.GetString("WeldingSymbolReferenceLineUp", resourceCulture);
            }
        }
        
        internal static string WeldingSymbolStandardAWS {
            get {
                return ResourceManager.GetString("WeldingSymbolStandardAWS", resourceCulture);
            }
        }
        
        internal static string WeldingSymbolStandardISO {
            get {
                return ResourceManager.GetString("WeldingSymbolStandardISO", resourceCulture);
            }
        }
        
        internal static string WeldSymbol {
            get {
                return ResourceManager.GetString("WeldSymbol", resourceCulture);
            }
        }
        
        internal static string Windows8_32Warning {
            get {
                return ResourceManager.GetString("Windows8_32Warning", resourceCulture);
            }
        }
        
        internal static string Windows8RibbonStyle {
            get {
                return ResourceManager.GetString("Windows8RibbonStyle", resourceCulture);
            }
        }
        
        internal static string WorkbenchRibbon {
            get {
                return ResourceManager.GetString("WorkbenchRibbon", resourceCulture);
            }
        }
        
        internal static string WrapFailedNonDevelopableTarget {
            get {
                return ResourceManager.GetString("WrapFailedNonDevelopableTarget", resourceCulture);
            }
        }
        
        internal static string WrapOptionsTitle {
            get {
                return ResourceManager.GetString("WrapOptionsTitle", resourceCulture);
            }
        }
        
        internal static string XCoordinate {
            get {
                return ResourceManager.GetString("XCoordinate", resourceCulture);
            }
        }
        
        internal static string XmlDocumentFileFilterName {
            get {
                return ResourceManager.GetString("XmlDocumentFileFilterName", resourceCulture);
            }
        }
        
        internal static string XOverall {
            get {
                return ResourceManager.GetString("XOverall", resourceCulture);
            }
        }
        
        internal static string YCoordinate {
            get {
                return ResourceManager.GetString("YCoordinate", resourceCulture);
            }
        }
        
        internal static string YOverall {
            get {
                return ResourceManager.GetString("YOverall", resourceCulture);
            }
        }
        
        internal static string ZCoordinate {
            get {
                return ResourceManager.GetString("ZCoordinate", resourceCulture);
            }
        }
        
        internal static string ZoomInDirectionDownWards {
            get {
                return ResourceManager.GetString("ZoomInDirectionDownWards", resourceCulture);
            }
        }
        
        internal static string ZoomInDirectionUpWards {
            get {
                return ResourceManager.GetString("ZoomInDirectionUpWards", resourceCulture);
            }
        }
        
        internal static string ZOverall {
            get {
                return ResourceManager.GetString("ZOverall", resourceCulture);
            }
        }
    }
}
