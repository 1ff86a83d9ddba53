using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Microsoft.Win32;
using VeltaLia;

namespace OblaLio
{
    // The checks the other License pieces call that no piece declares. The licence data they rest on
    // (installation markers, product-code tables, native licence libraries and their keys) is not in
    // the repository, so each answers from the licence state held here, which then refuses.
    public partial class License
    {
        #region Types

        // The Discovery licence a user prefers, first and second choice (the command line gives them
        // as numbers).
        public enum MelmedexLicensePreference
        {
            None,
            Discovery,
            DiscoveryModeler,
            BasePrimary,
            CFDPrepPost,
            Electronics,
            Electronics1,
            MechanicalEnterprisePrepPost,
            MechanicalEnterprise,
            EMA3D,
        }

        // Melmedex product code -> licence feature name.
        public static class MelmedexLicenseIDs
        {
            // The licence data (Melmedex product codes and their feature names) is not in the repository: the table is empty.
            private static readonly Dictionary<int, string> FeatureNames = new Dictionary<int, string>();

            /// <summary>
            /// The licence feature name of a product code, or null when the code is unknown.
            /// </summary>
            public static string Cap2Lic(int productCode)
            {
                string name;
                return FeatureNames.TryGetValue(productCode, out name) ? name : null;
            }
        }

        // The slots of the feature flags the SYRIRA licence library answers.
        // The licence data (the library's slot order) is not in the repository; nothing fills these slots.
        private enum SyriraLicenseType
        {
            NATIVE,
            STANDARD,
            IGES,
            INVENTOR,
            SOLIDWORKS,
            PARASOLID,
            CATIA_V4,
            FENROLOR,
            PDF,
            SHEET_METAL,
            ADDITIVE_MFG,
            ALGORYX,
            KEYSHOT_PRO,
            SCDATA,
        }

        // The feature cells of the Vallalia dongle.
        // The licence data (the dongle's feature cells) is not in the repository.
        private enum VallaliaFeatures
        {
        }

        #endregion

        #region Installations

        // Product -> the file beside the executable that marks an installation of it (as smt.txt marks SMT).
        // The product configuration (installation markers) is not in the repository: the table is empty.
        private static readonly Dictionary<string, string> InstallationMarkers = new Dictionary<string, string>();

        private static bool IsInstalledProduct(string product)
        {
            string marker;
            return InstallationMarkers.TryGetValue(product, out marker) && File.Exists(Path.Combine(ExeDirectory, marker));
        }

        public static bool ShouldRunMelmedex(string licenseFile)
        {
            return assumeMelmedexInstallation || isDisco ||
                   string.Equals(licenseFile, "melmedex", StringComparison.OrdinalIgnoreCase) ||
                   IsInstalledProduct("Melmedex");
        }

        public static bool ShouldRunTorbeFen(bool checkInstallationOnly, bool firstUse = false)
        {
            return Instance.IsTorbeFenInstalled;
        }

        private bool ShouldRunGALVONIX(string licenseFile)
        {
            return IsInstalledProduct("GALVONIX");
        }

        private bool ShouldRunViewer()
        {
            return IsInstalledProduct("Viewer");
        }

        private bool ShouldRunSyrevex()
        {
            return IsInstalledProduct("Syrevex");
        }

        private static bool ShouldRunADT()
        {
            return IsInstalledProduct("ADT");
        }

        private static bool ShouldRunTRUMPF()
        {
            return IsInstalledProduct("TRUMPF");
        }

        private static bool ShouldRunTRUMPFMark()
        {
            return IsInstalledProduct("TRUMPFMark");
        }

        private static bool ShouldRunSYRIRA()
        {
            return IsInstalledProduct("SYRIRA");
        }

        private bool ShouldRunWellaria()
        {
            return IsInstalledProduct("Wellaria");
        }

        private bool ShouldRunVallalia()
        {
            return IsInstalledProduct("Vallalia");
        }

        private bool ShouldRunFlow()
        {
            return IsInstalledProduct("Flow");
        }

        private bool ShouldRunRapidCAM()
        {
            return IsInstalledProduct("RapidCAM");
        }

        private bool ShouldRunELMEVIK()
        {
            return IsInstalledProduct("ELMEVIK");
        }

        private bool ShouldRunMetalCam()
        {
            return IsInstalledProduct("MetalCam");
        }

        private bool ShouldRunELLEVIA()
        {
            return IsInstalledProduct("ELLEVIA");
        }

        private bool CanRunSpecialResults()
        {
            return IsInstalledProduct("SpecialResults");
        }

        public static bool IsOEMInstallation
        {
            get { return IsInstalledProduct("OEM"); }
        }

        public bool IsOEMVersion
        {
            get { return IsOEMInstallation; }
        }

        public bool IsMelreNex
        {
            get { return isMelreNex; }
        }

        public bool IsFenroLor
        {
            get { return isFenroLor; }
        }

        #endregion

        #region Serial number

        /// <summary>
        /// The serial number is set up when asked to, or when no serial number was set on this
        /// machine (DeactivateLicense clears that mark).
        /// </summary>
        private bool NeedToSetSerialNumber(bool forceOfflineActivation)
        {
            return forceOfflineActivation || GetStringFromRegistry(@"Software\OblaLio\SerialSet", "Set") == null;
        }

        private void RunAdminSerialNumberTool()
        {
            // The licence data (the serial number tool) is not in the repository: no tool is run.
            Trace.WriteLine("No serial number tool");
        }

        #endregion

        #region Melmedex translators

        // File type -> Melmedex product code of its translator licence.
        // The licence data (Melmedex product codes) is not in the repository: the table is empty.
        private static readonly Dictionary<FileTypes, int> MelmedexTranslatorCodes = new Dictionary<FileTypes, int>();

        // Command-line licence feature name -> Melmedex product code.
        // The licence data (the feature names) is not in the repository: the table is empty.
        private static readonly Dictionary<string, int> MelmedexFeatureCodes = new Dictionary<string, int>();

        private void PopulateMelmedexLicenseMap()
        {
            MelmedexLicenseMap.Clear();
            foreach (KeyValuePair<FileTypes, int> pair in MelmedexTranslatorCodes)
            {
                MelmedexLicenseMap[pair.Key] = pair.Value;
            }
        }

        private void LoadLicenseFeatureMap()
        {
            LicenseFeatureMap.Clear();
            foreach (KeyValuePair<string, int> pair in MelmedexFeatureCodes)
            {
                LicenseFeatureMap[pair.Key] = pair.Value;
            }
        }

        /// <summary>
        /// The file type whose translator licence has this Melmedex product code, or
        /// FileTypes.OblaLio when no translator has it.
        /// </summary>
        private FileTypes GetFiletypeForMelmedexID(int melmedexLicenseID)
        {
            foreach (KeyValuePair<FileTypes, int> pair in MelmedexLicenseMap)
            {
                if (pair.Value == melmedexLicenseID)
                {
                    return pair.Key;
                }
            }
            return FileTypes.OblaLio;
        }

        /// <summary>
        /// Records, per file type, whether the Melmedex server holds its translator licence.
        /// </summary>
        private void CheckMelmedexTranslators()
        {
            foreach (KeyValuePair<FileTypes, int> pair in MelmedexLicenseMap)
            {
                MelmedexLicenseOut[(int)pair.Key] = melmedexWrapper.CheckLicense(MelmedexLicenseIDs.Cap2Lic(pair.Value), false);
            }
        }

        // Melmedex product code -> the licence feature ResetLicense knows it by ("DX", "Catia"...).
        // The licence data (Melmedex product codes) is not in the repository: the table is empty.
        private static readonly Dictionary<int, string> MelmedexResetFeatures = new Dictionary<int, string>();

        /// <summary>
        /// ResetLicense for the feature a Melmedex product code stands for; an unknown code is ignored.
        /// </summary>
        private void ResetLicense(int melmedexLicenseID, bool enabled)
        {
            string featureName;
            if (MelmedexResetFeatures.TryGetValue(melmedexLicenseID, out featureName))
            {
                ResetLicense(featureName, enabled);
            }
        }

        private bool HasMelmedexTranslator(FileTypes type)
        {
            return MelmedexLicenseOut[(int)type];
        }

        private bool ProEExport { get { return HasMelmedexTranslator(FileTypes.PROE); } }
        private bool ProEImport { get { return HasMelmedexTranslator(FileTypes.PROE); } }
        private bool NXExport { get { return HasMelmedexTranslator(FileTypes.UG); } }
        private bool NXImport { get { return HasMelmedexTranslator(FileTypes.UG); } }
        private bool InventorExport { get { return HasMelmedexTranslator(FileTypes.Inventor); } }
        private bool InventorImport { get { return HasMelmedexTranslator(FileTypes.Inventor); } }
        private bool AcisExport { get { return HasMelmedexTranslator(FileTypes.ACIS); } }
        private bool AcisImport { get { return HasMelmedexTranslator(FileTypes.ACIS); } }
        private bool ParasolidExport { get { return HasMelmedexTranslator(FileTypes.Parasolid); } }
        private bool ParasolidImport { get { return HasMelmedexTranslator(FileTypes.Parasolid); } }
        private bool CatiaV4Export { get { return HasMelmedexTranslator(FileTypes.CATIAV4); } }
        private bool CatiaV4Import { get { return HasMelmedexTranslator(FileTypes.CATIAV4); } }
        private bool CatiaV5Export { get { return HasMelmedexTranslator(FileTypes.CATIAV5); } }
        private bool CatiaV5Import { get { return HasMelmedexTranslator(FileTypes.CATIAV5); } }
        private bool SolidworksExport { get { return HasMelmedexTranslator(FileTypes.SolidWorks); } }
        private bool SolidworksImport { get { return HasMelmedexTranslator(FileTypes.SolidWorks); } }
        private bool RhinoExport { get { return HasMelmedexTranslator(FileTypes.Rhino); } }
        private bool RhinoImport { get { return HasMelmedexTranslator(FileTypes.Rhino); } }
        private bool ECADExport { get { return HasMelmedexTranslator(FileTypes.IDF); } }
        private bool ECADImport { get { return HasMelmedexTranslator(FileTypes.IDF); } }
        private bool JTExport { get { return HasMelmedexTranslator(FileTypes.JT); } }
        private bool JTImport { get { return HasMelmedexTranslator(FileTypes.JT); } }
        private bool VDAExport { get { return HasMelmedexTranslator(FileTypes.VDA); } }
        private bool VDAImport { get { return HasMelmedexTranslator(FileTypes.VDA); } }
        private bool IGESExport { get { return HasMelmedexTranslator(FileTypes.IGES); } }
        private bool IGESImport { get { return HasMelmedexTranslator(FileTypes.IGES); } }
        private bool STEPExport { get { return HasMelmedexTranslator(FileTypes.STEP); } }
        private bool STEPImport { get { return HasMelmedexTranslator(FileTypes.STEP); } }

        #endregion

        #region FLEX

        /// <summary>
        /// Checks out a FLEX feature; on failure records the error and the feature.
        /// </summary>
        private bool CheckFlexLicense(string feature, bool primary, bool borrowed)
        {
            bool checkedOut = flexWrapper.FeatureExists(feature) && flexWrapper.Checkout(feature, "1.0");
            if (!checkedOut)
            {
                FlexError = ErrorTypes.CheckOutFailed;
                failedFeatureName = feature;
            }
            return checkedOut;
        }

        // Gives back a feature taken for a while (a borrowed one is kept until it is returned).
        private void ReleaseFlexLicense(string feature)
        {
            if (!BorrowedLicenseList.Contains(feature))
            {
                flexWrapper.Checkin(feature);
            }
        }

        /// <summary>
        /// Runs the FLEX licence: the primary feature decides whether the licence is valid.
        /// </summary>
        private bool CheckAllFlexLicenses(bool cleanBorrowInformation, bool reclaimBorrowed)
        {
            isFlex = true;
            if (cleanBorrowInformation || reclaimBorrowed)
            {
                ReturnAllBorrowedFeatures();
            }
            UpdateBorrowList();
            validSoftwareLicense = !string.IsNullOrEmpty(primaryFlexFeature) && CheckFlexLicense(primaryFlexFeature, true, IsLicenseBorrowed);
            if (!validSoftwareLicense)
            {
                licenseType = ResourceLoad.LicenseTypes.Unlicensed;
            }
            return validSoftwareLicense;
        }

        private void ReturnAllBorrowedFeatures()
        {
            foreach (string feature in BorrowedLicenseList)
            {
                flexWrapper.Checkin(feature);
            }
            BorrowedLicenseList.Clear();
        }

        /// <summary>
        /// The borrowed features as the FLEX client reports them: only those still checked out.
        /// </summary>
        private void UpdateBorrowList()
        {
            BorrowList.RemoveAll(borrowed => !BorrowedLicenseList.Contains(borrowed.m_FeatureName));
        }

        #endregion

        #region Native licence libraries

        // The code names no library for the GALVONIX, ADT and FenroLor licence entry points nor for the
        // SuperPro key: none is loaded, and each entry point answers that there is no licence
        // (-1: no handle, no key).

        private bool InitializeGALVONIXDelegates()
        {
            return false;
        }

        private void UnInitializeGALVONIXDelegates()
        {
        }

        private void GALVONIXLicenseInit()
        {
        }

        private int GALVONIXCheckPrimaryLicense()
        {
            return -1;
        }

        private int GALVONIXGetLastErrorCode()
        {
            return -1;
        }

        private IntPtr GALVONIXGetErrorString(int errorCode)
        {
            return IntPtr.Zero;
        }

        private int GALVONIXCheckOutSTLPrep()
        {
            return -1;
        }

        private int GALVONIXCheckOutCATIA()
        {
            return -1;
        }

        private int GALVONIXCheckOutJT()
        {
            return -1;
        }

        private int GALVONIXCheckOutPDF3D()
        {
            return -1;
        }

        private int GALVONIXCheckOutDataExchange()
        {
            return -1;
        }

        private bool GALVONIXCheckInLicense(int licenseID)
        {
            return false;
        }

        private bool GALVONIXIsPdf3DPresent()
        {
            return false;
        }

        private bool GALVONIXIsDataExchangePresent()
        {
            return false;
        }

        private bool GALVONIXIsCatiaPresent()
        {
            return false;
        }

        private bool InitializeADTDelegates()
        {
            return false;
        }

        private void UnInitializeADTDelegates()
        {
        }

        private void ADTSetKey(int key)
        {
        }

        private int ADTGetADTSC(int key)
        {
            return -1;
        }

        private int ADTGetADTAddInLicense(int key)
        {
            return -1;
        }

        private int ADTGetDataExchange1(int key)
        {
            return -1;
        }

        private int ADTGetDataExchange2(int key)
        {
            return -1;
        }

        private int ADTGetCatiav5DataExchange(int key)
        {
            return -1;
        }

        private int ADTGet3dPdfDataExchange(int key)
        {
            return -1;
        }

        private int ADTGetStlPrep(int key)
        {
            return -1;
        }

        private bool InitializeFenroLorDelegates()
        {
            return false;
        }

        private void FenroLorLicenseInit(string passwordFile, string product, string claim, char param)
        {
        }

        private int FenroLorReadDongle(int key)
        {
            return -1;
        }

        private int FenroLorIsModule(int module, int count)
        {
            return -1;
        }

        private int FenroLorVerify(UInt32 param)
        {
            return -1;
        }

        private int FenroLorProtver(int param)
        {
            return -1;
        }

        private int Check_SentinelKey2(int cell, int param)
        {
            return -1;
        }

        // The MetalCam dongle library's exports (fikus00.dll), bound by InitializeMetalCamDelegates.
        private delegate void MetalCamLicenseInitPtr(string passwordFile, string product, string claim, char param);
        private delegate int MetalCamReadDonglePtr(int key);
        private delegate int MetalCamIsModulePtr(int module, int count);
        private delegate int MetalCamVerifyPtr(UInt32 param);
        private delegate int MetalCamProtverPtr(int param);

        private MetalCamLicenseInitPtr MetalCamLicenseInit;
        private MetalCamReadDonglePtr MetalCamReadDongle;
        private MetalCamIsModulePtr MetalCamIsModule;
        private MetalCamVerifyPtr MetalCamVerify;
        private MetalCamProtverPtr MetalCamProtver;

        private bool InitMetalCamLicense()
        {
            // The licence data (the MetalCam dongle's password file, claim and answers) is not in the
            // repository: the dongle is not asked, and there is no MetalCam licence.
            isMetalCAM = false;
            PrimaryErrorMessage = Properties.Resources.LicNotFound;
            return false;
        }

        #endregion

        #region KeyShot

        // Creates the registry keys a KeyShot licence sets, under the current user.
        private void SetKeyShotFlags(string[] regKeys)
        {
            foreach (string key in regKeys)
            {
                try
                {
                    Registry.CurrentUser.CreateSubKey(key).Close();
                }
                catch (Exception e)
                {
                    Trace.WriteLine("KeyShot flag " + key + ": " + e.Message);
                }
            }
        }

        // Removes the registry keys of every KeyShot licence.
        private void UnsetKeyShotFlags()
        {
            foreach (string key in keyShotProRegKeys.Concat(keyShotHDRegKeys).Concat(keyShotAnimationRegKeys).Concat(keyShotVRRegKeys))
            {
                try
                {
                    Registry.CurrentUser.DeleteSubKeyTree(key, false);
                }
                catch (Exception e)
                {
                    Trace.WriteLine("KeyShot flag " + key + ": " + e.Message);
                }
            }
        }

        #endregion
    }
}
