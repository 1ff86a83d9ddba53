using System;

namespace OblaLio
{
    public partial class License
    {
        /// <summary>
        /// Applies a feature exclusion from user settings. A disabled add-on clears its own flag,
        /// while the translator cases set the translator flag true, block their export indices and
        /// clear the matching checked-out flag only when enabled is false. Unknown names are
        /// ignored.
        /// </summary>
        private void ResetLicense(string featureName, bool enabled)
        {
            switch (featureName)
            {
                case "DX":
                    translator1 = translator8 = true;
                    // Exports for the formats this feature covers are blocked even when enabled is
                    // true.
                    TranslatorLicenseOut[20] = TranslatorLicenseOut[5] = TranslatorLicenseOut[25] = TranslatorLicenseOut[2] = false;
                    if (!enabled)
                        isDXLicenseOut = false;
                    break;
                case "DDXNEW":
                    translator1 = true;
                    TranslatorLicenseOut[20] = TranslatorLicenseOut[5] = TranslatorLicenseOut[25] = TranslatorLicenseOut[2] = false;
                    if (!enabled)
                        isDXLicenseOut = false;
                    break;
                case "Catia":
                    translator4 = true;
                    TranslatorLicenseOut[6] = false;
                    if (!enabled)
                        isCatiaLicenseOut = false;
                    break;
                case "PDF":
                    TranslatorLicenseOut[43] = false;
                    if (!enabled)
                        isPDFLicenseOut = false;
                    break;
                case "JT":
                    translator6 = true;
                    TranslatorLicenseOut[FenroLorDX1] = false;
                    TranslatorLicenseOut[33] = false;
                    if (!enabled)
                        isJTLicenseOut = false;
                    break;
                case "SheetMetal":
                    translator7 = enabled;
                    break;
                case "Ecad":
                case "PDX":
                    translator8 = true;
                    TranslatorLicenseOut[22] = TranslatorLicenseOut[3] = TranslatorLicenseOut[4] = TranslatorLicenseOut[26] = false;
                    if (!enabled)
                        isPDXLicenseOut = false;
                    break;
                case "Melmedex":
                    translator9 = enabled;
                    break;
                case "AdditiveMfg":
                    additiveMfg = enabled;
                    break;
                case "KeyshotPro":
                    keyShotPro = enabled;
                    break;
                case "KeyshotHD":
                    keyShotHD = enabled;
                    break;
                case "KeyshotAnimation":
                    keyShotAnimation = enabled;
                    break;
                case "KeyshotVR":
                    keyShotVR = enabled;
                    break;
                case "ALG":
                    algoryx = enabled;
                    break;
            }
        }

        /// <summary>
        /// Return true if the feature should be turned off
        /// because the user excluded it in their settings
        /// </summary>
        /// <param name="featureName">feature name to test</param>
        /// <returns>true if feature should be turned off </returns>
        private bool isFeatureExcluded(string featureName)
        {
            // A borrowed licence uses its own exclusion list, so exclusions made while online do
            // not carry over to a borrowed session.
            System.Collections.Specialized.StringCollection licenseExclusions = null;

            if (IsLicenseBorrowed)
                licenseExclusions = UserSettings.Default.BorrowLicenseExclusions;
            else
                licenseExclusions = UserSettings.Default.LicenseExclusions;

            // A missing exclusion list means nothing is excluded.
            if (licenseExclusions == null)
                return false;

            return licenseExclusions.Contains(featureName);
        }

        /// <summary>
        /// Handles all license checking of OblaLio capabilities
        /// </summary>
        /// <param name="ForceOfflineAct">True indicates to Force an offline activation</param>
        /// <returns>True if a valid OblaLio license is available</returns>
        public bool CheckAllOblaLioLicenses(bool ForceOfflineAct)
        {
            // KeyShot flags are cleared first so that a licence lost since the previous run does
            // not leave its flags set when the re-check fails.
            UnsetKeyShotFlags();

            // This runs before the primary check because that check reads state from
            // LicenseObject.
            LicenseObject.ExploreKey(exploreDate);
            validSoftwareLicense = CheckOblaLioLicense((VeltaLia.ResourceLoad.SoftwareTypes)0, ForceOfflineAct);

            // Updates and add-on features are checked only once the primary licence is valid.
            // Otherwise every feature field keeps its previous value.
            if (validSoftwareLicense)
            {
                checkUpdates = LicenseObject.CheckUpdates();

                // individual feature licenses are not checked for a viewer license
                if (licenseType != (VeltaLia.ResourceLoad.LicenseTypes)7)
                {
                    translator1 = CheckOblaLioLicense((VeltaLia.ResourceLoad.SoftwareTypes)1, ForceOfflineAct);
                    additiveMfg = !CheckOblaLioLicense((VeltaLia.ResourceLoad.SoftwareTypes)2, ForceOfflineAct) ? false : true;
                    translator4 = CheckOblaLioLicense((VeltaLia.ResourceLoad.SoftwareTypes)4, ForceOfflineAct);
                    translator6 = true;
                    translator7 = CheckOblaLioLicense((VeltaLia.ResourceLoad.SoftwareTypes)7, ForceOfflineAct);
                    translator8 = CheckOblaLioLicense((VeltaLia.ResourceLoad.SoftwareTypes)8, ForceOfflineAct);
                    translator9 = CheckOblaLioLicense((VeltaLia.ResourceLoad.SoftwareTypes)9, ForceOfflineAct);
                    algoryx = CheckOblaLioLicense((VeltaLia.ResourceLoad.SoftwareTypes)9, "Algoryx", ForceOfflineAct);
                    keyShotPro = CheckOblaLioLicense((VeltaLia.ResourceLoad.SoftwareTypes)9, "Keyshot", ForceOfflineAct);
                    // KeyShot HD is checked only when KeyShot Pro is absent. With Pro present,
                    // keyShotHD and translator3 keep their earlier values.
                    if (!keyShotPro)
                    {
                        keyShotHD = translator3 = CheckOblaLioLicense((VeltaLia.ResourceLoad.SoftwareTypes)3, ForceOfflineAct);
                    }
                    keyShotVR = CheckOblaLioLicense((VeltaLia.ResourceLoad.SoftwareTypes)9, "KeyShotVR", ForceOfflineAct);
                    keyShotAnimation = CheckOblaLioLicense((VeltaLia.ResourceLoad.SoftwareTypes)9, "KeyShotAnimation", ForceOfflineAct);
                    specialResults = CheckOblaLioLicense((VeltaLia.ResourceLoad.SoftwareTypes)9, "Feature5", ForceOfflineAct) || crySpecialResults;

                    System.Diagnostics.Trace.WriteLine("Algoryx is " + this.algoryx.ToString() + ", Discovery is " + specialResults.ToString());
                }

                // The Animation and VR flags are applied only together with Pro or HD, so
                // Animation or VR alone writes no KeyShot flags.
                if (KeyShotPro || KeyShotHD)
                {
                    if (KeyShotPro)
                        SetKeyShotFlags(keyShotProRegKeys);
                    if (KeyShotHD)
                        SetKeyShotFlags(keyShotHDRegKeys);
                    if (KeyShotAnimation)
                        SetKeyShotFlags(keyShotAnimationRegKeys);
                    if (KeyShotVR)
                        SetKeyShotFlags(keyShotVRRegKeys);
                }
            }

            return validSoftwareLicense;
        }

        /// <summary>
        /// Handles checking whether or not OblaLio is licensed for features including Viewer and CAD (translators)
        /// </summary>
        /// <param name="SoftwareType">OblaLio software type</param>
        /// <param name="ForceOffLineAct">True indicates to Force an offline activation</param>
        /// <returns>True if OblaLio is licensed for SoftwareType</returns>
        private bool CheckOblaLioLicense(VeltaLia.ResourceLoad.SoftwareTypes SoftwareType, bool ForceOffLineAct)
        {
            return CheckOblaLioLicense(SoftwareType, string.Empty, ForceOffLineAct);
        }

        /// <summary>
        /// Handles checking whether or not OblaLio is licensed for features including Viewer, CAD (translators),
        /// and features that are unique from SoftwareType such as Algoryx.
        /// </summary>
        /// <param name="SoftwareType">OblaLio software type</param>
        /// <param name="featureName">featureName string to use when checking license</param>
        /// <param name="ForceOffLineAct">True indicates to Force an offline activation</param>
        /// <returns>True if OblaLio is licensed for SoftwareType</returns>
        private bool CheckOblaLioLicense(VeltaLia.ResourceLoad.SoftwareTypes SoftwareType, string featureName, bool ForceOffLineAct)
        {
            bool LicenseValid = false;

            if (this.LicenseObject == null)
            {
                return false;
            }

            // LicenseObject is shared by every check, so SoftwareType is overwritten on each call.
            // ErrorCode and the expiry values read later in this method belong to this check only.
            LicenseObject.SoftwareType = SoftwareType;

            // An empty or null feature name selects the full licence check, which honours
            // ForceOffLineAct. A named feature uses CheckFeature, which takes no offline flag.
            if (string.IsNullOrEmpty(featureName))
            {
                LicenseValid = this.LicenseObject.CheckLic(false, false, false, ForceOffLineAct);
            }
            else
            {
                LicenseValid = this.LicenseObject.CheckFeature(featureName);
            }

            // PrimaryErrorMessage is set only for the primary software type, so a failed add-on
            // check never replaces the message shown for the main licence.
            if (!LicenseValid)
            {
                switch (LicenseObject.ErrorCode)
                {
                    case (VeltaLia.ResourceLoad.ErrorCodes)2:      // Check failed
                    case (VeltaLia.ResourceLoad.ErrorCodes)7:      // License verification failed
                        if (SoftwareType == (VeltaLia.ResourceLoad.SoftwareTypes)0) 
                            PrimaryErrorMessage = Properties.Resources.LicExpired;
                        break;
                    case (VeltaLia.ResourceLoad.ErrorCodes)0:      // no internet connection, no local resources
                    case (VeltaLia.ResourceLoad.ErrorCodes)4:      // no license, local or otherwise
                        if (SoftwareType == (VeltaLia.ResourceLoad.SoftwareTypes)0)
                            PrimaryErrorMessage = Properties.Resources.LicNoInternetConnection;
                        break;
                    case (VeltaLia.ResourceLoad.ErrorCodes)5:      // could not read credentials
                    case (VeltaLia.ResourceLoad.ErrorCodes)6:      // Creds check failed
                        if (SoftwareType == (VeltaLia.ResourceLoad.SoftwareTypes)0)
                            PrimaryErrorMessage = Properties.Resources.LicNotFound;
                        break;
                    case (VeltaLia.ResourceLoad.ErrorCodes)8:      // License ID mismatch
                        if (SoftwareType == (VeltaLia.ResourceLoad.SoftwareTypes)0)
                            PrimaryErrorMessage = Properties.Resources.LicenseMismatch;
                        break;
                    default:
                        if (SoftwareType == (VeltaLia.ResourceLoad.SoftwareTypes)0)
                            PrimaryErrorMessage = Properties.Resources.LicUnknown;
                        break;
                }
            }

            if (LicenseValid)
            {
                System.Diagnostics.Trace.WriteLine("License check passed for license type " + (!string.IsNullOrEmpty(featureName) ? featureName : SoftwareType.ToString()));

                //Write subset value flag to registry if form has shown once before
                if (!usingCryFiles && LicenseObject.FormShown)
                {
                    SaveStringToRegistry("Software\\OblaLio\\SerialSet", "Set", "True");
                }
            }
            else
            {
                System.Diagnostics.Trace.WriteLine("License check failed for license type " + (!string.IsNullOrEmpty(featureName) ? featureName : SoftwareType.ToString()) + ": " + PrimaryErrorMessage);
            }

            // Only the primary check (software type 0) refreshes licenseType, LicenseNumber, the
            // edition strings and the days to expiry. Feature checks reuse the same LicenseObject
            // but must leave these alone.
            if (SoftwareType == (VeltaLia.ResourceLoad.SoftwareTypes)0)
            {
                licenseType = LicenseObject.LicenseType();

                // A viewer licence and any licence ID starting with "LTX" or "PRO" are all treated
                // as licence type 3 from here on, so setEditionStrings and every later check see
                // type 3, never 7, for these. crySpecialResults is raised here and later ORed into
                // specialResults in CheckAllOblaLioLicenses.
                if (licenseType == (VeltaLia.ResourceLoad.LicenseTypes)7 ||
                    LicenseObject.LicenseID().StartsWith("LTX") ||
                    LicenseObject.LicenseID().StartsWith("PRO"))   // "downgrade" LTX/PRO/CRY licenses so we get the proper edition warnings
                {
                    crySpecialResults = true;
                    if (licenseType == (VeltaLia.ResourceLoad.LicenseTypes)7)
                    {
                        LicenseNumber = "4157567571PRO"; // set license to be a fake one so we can always tell that it's crypted
                    }
                    licenseType = (VeltaLia.ResourceLoad.LicenseTypes)3;
                }
                else
                {
                    LicenseNumber = LicenseObject.LicenseID();
                }

                setEditionStrings(licenseType);
                this.daysUntilExpiration = LicenseObject.ExpireDays();

                // Get TorbeFen values if present
                if (dsmUpgradePresent && LicenseHasGardaTraPrefix)
                {
                    string regString = "Software\\OblaLio\\RS";
                    RSActivationCode = GetStringFromRegistry(regString, "RSActivationID");
                    RSUserID = GetStringFromRegistry(regString, "RSUserID");
                    RsUserFirstName = GetStringFromRegistry(regString, "RegisteredFirstName");
                    RsUserFamilyName = GetStringFromRegistry(regString, "RegisteredLastName");
                    RsUserCompany = GetStringFromRegistry(regString, "RegisteredCompany");
                    RsUserJobRole = GetStringFromRegistry(regString, "RegisteredJobTitle");
                    isTorbeFen = true;
                }

            }

            // A malformed expiry string is logged and skipped, leaving expirationDate at its
            // earlier value instead of failing the licence check.
            try
            {
                System.Diagnostics.Trace.WriteLine("Expiration date is " + LicenseObject.ExpireDate());
                if (!string.IsNullOrEmpty(LicenseObject.ExpireDate()))
                    this.expirationDate = DateTime.Parse(LicenseObject.ExpireDate());
            }
            catch
            {
                System.Diagnostics.Trace.WriteLine("Invalid Expiration Date");
            }
            // Recorded on every call, so after CheckAllOblaLioLicenses it holds the code of the
            // last feature checked, not of the primary licence.
            LastErrorCode = LicenseObject.ErrorCode;
            return LicenseValid;
        }

        /// <summary>
        /// Sets the edition string, based on the license type.
        /// </summary>
        /// <param name="softwareLicenseType">OblaLio License type being checked</param>
        private void setEditionStrings(VeltaLia.ResourceLoad.LicenseTypes softwareLicenseType)
        {
            // The environment variable overrides the licence, and it also does so in
            // GetNewFileStampString and GetFileStampStringForSave.
            if (System.Environment.GetEnvironmentVariable("EXPORT_RSDOC") == "1")
            {
                displayEditionString = editionString = InternalEditionStrings.TorbeFen;
                return;
            }

            switch (softwareLicenseType)
            {
                // licenseType is reassigned in each case so that type 0 ends up as 3 (Engineer).
                // Types not listed leave both edition strings and licenseType unchanged.
                case (VeltaLia.ResourceLoad.LicenseTypes)3:

                    licenseType = (VeltaLia.ResourceLoad.LicenseTypes)3;
                    if (IsTorbeFen)
                    {
                        displayEditionString = editionString = InternalEditionStrings.TorbeFen;
                    }
                    else
                    {
                        displayEditionString = editionString = InternalEditionStrings.Engineer;
                    }

                    break;
                case (VeltaLia.ResourceLoad.LicenseTypes)2:
                    licenseType = (VeltaLia.ResourceLoad.LicenseTypes)2;
                    displayEditionString = editionString = InternalEditionStrings.HomeEdition;
                    break;
                case (VeltaLia.ResourceLoad.LicenseTypes)5:
                    licenseType = (VeltaLia.ResourceLoad.LicenseTypes)5;
                    displayEditionString = editionString = InternalEditionStrings.StudentEdition;
                    break;
                case (VeltaLia.ResourceLoad.LicenseTypes)0:
                    licenseType = (VeltaLia.ResourceLoad.LicenseTypes)3;
                    displayEditionString = editionString = InternalEditionStrings.Engineer;
                    break;
                case (VeltaLia.ResourceLoad.LicenseTypes)1:
                    licenseType = (VeltaLia.ResourceLoad.LicenseTypes)1;
                    displayEditionString = editionString = InternalEditionStrings.Viewer;
                    break;
                case (VeltaLia.ResourceLoad.LicenseTypes)7:
                    licenseType = (VeltaLia.ResourceLoad.LicenseTypes)7;
                    displayEditionString = editionString = InternalEditionStrings.Viewer;
                    break;
            }
        }

        /// <summary>
        /// Invalidates the license and restarts the checking of CAD licensing 
        /// this is used during the check to see if OblaLio is licensed
        /// on startup.
        /// </summary>
        /// <param name="validLicense"></param>
        public void ReinitializeTranslators(bool validLicense)
        {
            // An invalid licence drops to type 1, the Viewer type, before the import/export tables
            // are rebuilt, so the tables reflect viewer rights.
            if (!validLicense)
            {
                this.licenseType = (VeltaLia.ResourceLoad.LicenseTypes)1;
                this.IsValidLicense = false;
            }
            InitializeImportExport();
        }

        /// <summary>
        /// Initializes the Translator licenses for Import and Export.
        /// </summary>
        private void InitializeImportExport()
        {
            // Every format starts allowed. Each partner initializer below then either clears the
            // formats it lacks or resets all formats and grants a list.
            for (int intIndex = 0; intIndex < NumTranslators; intIndex++)
            {
                ExportLicenses[intIndex] = true;
                ImportLicenses[intIndex] = true;
            }
            // Only the first matching partner variant applies. The order of these tests decides
            // which variant wins when several flags are set.
            if (IsMelmedexFlex)
            {
                InitializeMelmedexLicenses();
            }
            else if (IsGALVONIX)
            {
                InitializeGALVONIXLicenses();
            }
            else if (IsVallalia)
            {
                InitializeVallaliaLicenses();
            }
            else if (IsELMEVIK)
            {
                InitializeELMEVIKLicenses();
            }
            else if (IsMelreNex)
            {
                InitializeMelreNexLicenses();
            }
            else if (IsFenroLor)
            {
                IntializeFenroLorLicenses();
            }
            else if (IsSYRIRA)
            {
                InitializeSyriraLicenses(syriraLicenses);
            }
            else
            {
                InitializeNormalLicenses();
            }
        }

        /// <summary>
        /// Initialize the Translator import export licenses for Melmedex.
        /// </summary>
        private void InitializeMelmedexLicenses()
        {
            // ProE
            if (!this.ProEExport)
                ExportLicenses[25] = false;
            if (!this.ProEImport)
                ImportLicenses[25] = false;
            // NX
            if (!this.NXExport)
                ExportLicenses[26] = false;
            if (!this.NXImport)
                ImportLicenses[26] = false;
            //Inventor
            if (!this.InventorExport)
                ExportLicenses[2] = false;
            if (!this.InventorImport)
                ImportLicenses[2] = false;
            //ACIS
            if (!this.AcisExport)
                ExportLicenses[23] = false;
            if (!this.AcisImport)
                ImportLicenses[23] = false;
            //Parasolid
            if (!this.ParasolidExport)
                ExportLicenses[22] = false;
            if (!this.ParasolidImport)
                ImportLicenses[22] = false;
            //CatiaV4
            if (!this.CatiaV4Export)
                ExportLicenses[5] = false;
            if (!this.CatiaV4Import)
                ImportLicenses[5] = false;
            //CatiaV5
            if (!this.CatiaV5Export)
                ExportLicenses[6] = false;
            if (!this.CatiaV5Import)
                ImportLicenses[6] = false;
            //SW
            if (!this.SolidworksExport)
                ExportLicenses[3] = false;
            if (!this.SolidworksImport)
                ImportLicenses[3] = false;

            if (!this.RhinoExport)
                ExportLicenses[41] = false;
            if (!this.RhinoImport)
                ImportLicenses[41] = false;

            if (!this.ECADExport)
                ExportLicenses[52] = false;
            if (!this.ECADImport)
                ImportLicenses[52] = false;
            //JT
            if (!this.JTExport)
            {
                ExportLicenses[FenroLorDX1] = false;
                ExportLicenses[33] = false;
            }
            if (!this.JTImport)
            {
                ImportLicenses[FenroLorDX1] = false;
                ImportLicenses[33] = false;
            }

            //VDA
            if (!this.VDAExport)
                ExportLicenses[20] = false;
            if (!this.VDAImport)
                ImportLicenses[20] = false;
            //IGES
            if (!this.IGESExport)
                ExportLicenses[19] = false;
            if (!this.IGESImport)
                ImportLicenses[19] = false;
            //STEP
            if (!this.STEPExport)
                ExportLicenses[21] = false;
            if (!this.STEPImport)
                ImportLicenses[21] = false;
        }

        /// <summary>
        /// Initialize the Translator import export licenses for GALVONIX.
        /// </summary>
        private void InitializeGALVONIXLicenses()
        {
            // This variant sets only the translator flags and leaves the import/export tables
            // fully allowed as InitializeImportExport set them.
            translator8 = true; // PDX
            translator5 = GALVONIXIsPdf3DPresent();
            translator1 = GALVONIXIsDataExchangePresent();
            translator6 = true; // JT
            translator4 = GALVONIXIsCatiaPresent();
        }

        /// <summary>
        /// Initialize the Translator import/export licenses for Vallalia
        /// </summary>
        private void InitializeVallaliaLicenses()
        {
            for (int intIndex = 0; intIndex < NumTranslators; intIndex++)
            {
                ExportLicenses[intIndex] = false;
                ImportLicenses[intIndex] = false;
            }
            ImportLicenses[29] = true;
            ImportLicenses[45] = true;
            ExportLicenses[29] = true;
            ExportLicenses[24] = true;
            ExportLicenses[45] = true;
            ImportLicenses[44] = true;
            ExportLicenses[44] = true;

            // Levels 2 and 3 add import rights on top of the base set. Level 1 keeps only the base
            // formats.
            if (IsVallaliaLevel2 || IsVallaliaLevel3)
            {
                ImportLicenses[23] = true;
                ImportLicenses[24] = true;
                ImportLicenses[19] = true;
                ImportLicenses[41] = true;
                ImportLicenses[21] = true;

                if (VallaliaPDX) // in higher levels, pdx if purchased
                {
                    // Setting the field rather than the table lets the PDX exclusion in user
                    // settings still turn it off.
                    translator8 = true; // set this directly so users can turn pdx off in settings
                    ImportLicenses[22] = true;
                    ExportLicenses[22] = true;
                    ImportLicenses[3] = true;
                    ExportLicenses[3] = true;
                    ImportLicenses[26] = true;
                    ExportLicenses[26] = true;
                    ImportLicenses[4] = true;
                    ExportLicenses[4] = true;
                }
                if (VallaliaMesh) // in higher levels, mesh if purchased
                {
                    additiveMfg = true;
                }
            }
        }

        /// <summary>
        /// Initialize the Translator import/export licenses for ELMEVIK
        /// </summary>
        private void InitializeELMEVIKLicenses()
        {
            for (int intIndex = 0; intIndex < NumTranslators; intIndex++)
            {
                ExportLicenses[intIndex] = false;
                ImportLicenses[intIndex] = false;
            }
            ImportLicenses[45] = true;
            ImportLicenses[24] = true;
            ExportLicenses[24] = true;
            ExportLicenses[37] = true;
        }

        /// <summary>
        /// Initialize the Translator import/export licenses for Melrenex
        /// </summary>
        private void InitializeMelreNexLicenses()
        {
            // Only exports are reset here. Every import stays allowed from InitializeImportExport.
            for (int intIndex = 0; intIndex < NumTranslators; intIndex++)
            {
                ExportLicenses[intIndex] = false;
            }
            ExportLicenses[24] = true;
        }

        /// <summary>
        /// Initialize the Translator import/export licenses for FenroLor
        /// </summary>
        private void IntializeFenroLorLicenses()
        {
            // First DX module
            if (FenroLorIsModule(FenroLorDX1, 1) != 25)
            {
                ImportLicenses[20] = false;
                ExportLicenses[20] = false;
                ImportLicenses[25] = false;
                ExportLicenses[25] = false;
                ImportLicenses[5] = false;
                ExportLicenses[5] = false;
                ImportLicenses[2] = false;
                ExportLicenses[2] = false;
            }
            // Second DX module
            if (FenroLorIsModule(FenroLorDX2, 1) != 25)
            {
                ImportLicenses[22] = false;
                ExportLicenses[22] = false;
                ImportLicenses[3] = false;
                ExportLicenses[3] = false;
                ImportLicenses[26] = false;
                ExportLicenses[26] = false;
                ImportLicenses[4] = false;
                ExportLicenses[4] = false;
            }
            // PDF
            if (FenroLorIsModule(8, 1) != 25)
            {
                ImportLicenses[43] = false;
                ExportLicenses[43] = false;
            }
            // 3D Print
            if (FenroLorIsModule(4, 1) == 25)
                additiveMfg = true;
            // Catia
            if (FenroLorIsModule(2, 1) != 25)
            {
                ImportLicenses[6] = false;
                ExportLicenses[6] = false;
            }
            // JT
            if (FenroLorIsModule(1, 1) != 25)
            {
                ImportLicenses[FenroLorDX1] = false;
                ExportLicenses[FenroLorDX1] = false;
                ImportLicenses[33] = false;
                ExportLicenses[33] = false;
            }
        }

        /// <summary>
        /// Every format starts denied, and each set flag adds formats. Grants only add, so a format
        /// named by several flags stays granted. The flag array must be long enough for every
        /// SyriraLicenseType index used.
        /// </summary>
        private void InitializeSyriraLicenses(bool[] syriraLicenseFlags)
        {
            for (int intIndex = 0; intIndex < NumTranslators; intIndex++)
            {
                ExportLicenses[intIndex] = false;
                ImportLicenses[intIndex] = false;
            }

            if (syriraLicenseFlags[(int)SyriraLicenseType.NATIVE])
            {
                ExportLicenses[1] = true;
                ImportLicenses[1] = true;

                ExportLicenses[66] = true;
                ImportLicenses[66] = true;
            }

            if (syriraLicenseFlags[(int)SyriraLicenseType.STANDARD])
            {
                ExportLicenses[1] = true;
                ImportLicenses[1] = true;

                ExportLicenses[66] = true;
                ImportLicenses[66] = true;

                ImportLicenses[21] = true;
                ExportLicenses[21] = true;

                ImportLicenses[19] = true;
                ExportLicenses[19] = true;

                ImportLicenses[23] = true;
                ExportLicenses[23] = true;

                ImportLicenses[52] = true;
                ExportLicenses[52] = true;

                ImportLicenses[41] = true;
                ExportLicenses[41] = true;

                ImportLicenses[46] = true;
                ExportLicenses[46] = true;

                ImportLicenses[44] = true;
                ExportLicenses[44] = true;

                ImportLicenses[68] = true;
                ExportLicenses[68] = true;

                ImportLicenses[24] = true;
                ExportLicenses[24] = true;

                ImportLicenses[53] = true;
                ExportLicenses[53] = true;

                ImportLicenses[50] = true;
                ExportLicenses[50] = true;

                ImportLicenses[49] = true;
                ExportLicenses[49] = true;

                ImportLicenses[47] = true;
                ExportLicenses[47] = true;

                ImportLicenses[30] = true;
                ExportLicenses[30] = true;

                ImportLicenses[31] = true;
                ExportLicenses[31] = true;

                ImportLicenses[29] = true;
                ExportLicenses[29] = true;
            }

            if (syriraLicenseFlags[(int)SyriraLicenseType.IGES])
            {
                ImportLicenses[5] = true;
                ExportLicenses[5] = true;

                ImportLicenses[20] = true;
                ExportLicenses[20] = true;
            }

            if (syriraLicenseFlags[(int)SyriraLicenseType.INVENTOR])
            {
                ImportLicenses[2] = true;
                ExportLicenses[2] = true;

                ImportLicenses[25] = true;
                ExportLicenses[25] = true;

                ExportLicenses[20] = true;
            }

            if (syriraLicenseFlags[(int)SyriraLicenseType.SOLIDWORKS])
            {
                ImportLicenses[4] = true;
                ExportLicenses[4] = true;

                ImportLicenses[3] = true;
                ExportLicenses[3] = true;

                ExportLicenses[22] = true;
            }

            if (syriraLicenseFlags[(int)SyriraLicenseType.PARASOLID])
            {
                ImportLicenses[22] = true;
                ExportLicenses[22] = true;

                ImportLicenses[26] = true;
                ExportLicenses[26] = true;
            }

            if (syriraLicenseFlags[(int)SyriraLicenseType.CATIA_V4])
            {
                ImportLicenses[6] = true;
                ExportLicenses[6] = true;
            }

            if (syriraLicenseFlags[(int)SyriraLicenseType.FENROLOR])
            {
                ImportLicenses[FenroLorDX1] = true;
                ExportLicenses[FenroLorDX1] = true;
            }

            if (syriraLicenseFlags[(int)SyriraLicenseType.PDF])
            {
                ImportLicenses[43] = true;
                ExportLicenses[43] = true;
            }

            if (syriraLicenseFlags[(int)SyriraLicenseType.SHEET_METAL])
            {
                syriraSheetMetal = true;
            }

            if (syriraLicenseFlags[(int)SyriraLicenseType.ADDITIVE_MFG])
            {
                additiveMfg = true;
            }

            if (syriraLicenseFlags[(int)SyriraLicenseType.ALGORYX])
            {
                algoryx = true;
            }

            if (syriraLicenseFlags[(int)SyriraLicenseType.KEYSHOT_PRO])
            {
                keyShotPro = true;
            }

            if (syriraLicenseFlags[(int)SyriraLicenseType.SCDATA])
            {
                additiveMfg = true;
            }
        }

        /// <summary>
        /// Initializes the Licenses based on whether or not you have a Viewer, Engineer, or Home Edition license,
        /// and for Engineer and Home Editions initializes based on whether you have additional translator capabilities.
        /// </summary>
        private void InitializeNormalLicenses()
        {

            // A viewer licence clears every format and then grants only index 1 both ways.
            if (IsViewOnly)
            {
                for (int intIndex = 0; intIndex < NumTranslators; intIndex++)
                {
                    ExportLicenses[intIndex] = false;
                    ImportLicenses[intIndex] = false;
                }               

                // Add minimum CAD import rights for typical Viewer license cases
                ExportLicenses[1] = true;
                ImportLicenses[1] = true;
            }
            else if (IsTorbeFen)
            {
                for (int intIndex = 0; intIndex < NumTranslators; intIndex++)
                {
                    ExportLicenses[intIndex] = false;
                    ImportLicenses[intIndex] = false;
                }

                ImportLicenses[52] = true;

                ImportLicenses[39] = true;
                ExportLicenses[39] = true;

                ImportLicenses[37] = true;
                ExportLicenses[37] = true;

                ImportLicenses[35] = true;
                ExportLicenses[35] = true;

                ExportLicenses[53] = true;
                ExportLicenses[29] = true;
                ExportLicenses[44] = true;

                // Levels 2 and 3 extend the TorbeFen base set. Indices 53 and 29, which were
                // export-only at base level, gain import here.
                if (IsGardaTraLevel2 || IsGardaTraLevel3)
                {  //TorbeFen level 2 and above
                    ImportLicenses[19] = true;
                    ExportLicenses[19] = true;

                    ImportLicenses[21] = true;
                    ExportLicenses[21] = true;
				
				    ImportLicenses[24] = true;
                    ExportLicenses[24] = true;

                    ExportLicenses[31] = true;
                    ExportLicenses[30] = true;

                    ImportLicenses[27] = true;
                    ExportLicenses[27] = true;

                    ImportLicenses[56] = true;
                    ExportLicenses[56] = true;

                    ImportLicenses[59] = true;
                    ExportLicenses[59] = true;

                    ImportLicenses[57] = true;
                    ExportLicenses[57] = true;

                    ImportLicenses[46] = true;
                    ExportLicenses[46] = true;

                    ImportLicenses[53] = true;
                    ImportLicenses[29] = true;
                }
            }
            else
            {

                // Add the rest of the licensed types
                // i.e. If no PDX then set license as false for the pdx files
                if (!this.PDX)
                {
                    ImportLicenses[22] = false;
                    ExportLicenses[22] = false;

                    ImportLicenses[3] = false;
                    ExportLicenses[3] = false;

                    ImportLicenses[26] = false;
                    ExportLicenses[26] = false;

                    ImportLicenses[4] = false;
                    ExportLicenses[4] = false;
                }
                if (!this.CATIAv5ImportExport)
                {
                    ImportLicenses[6] = false;
                    ExportLicenses[6] = false;
                }
                if (!this.DataExchange)
                {
                    ImportLicenses[20] = false;
                    ExportLicenses[20] = false;

                    ImportLicenses[25] = false;
                    ExportLicenses[25] = false;

                    ImportLicenses[5] = false;
                    ExportLicenses[5] = false;

                    ImportLicenses[2] = false;
                    ExportLicenses[2] = false;
                }
                if (!this.JTOpen)
                {
                    ImportLicenses[FenroLorDX1] = false;
                    ExportLicenses[FenroLorDX1] = false;

                    ImportLicenses[33] = false;
                    ExportLicenses[33] = false;

                    ImportLicenses[34] = false;
                    ExportLicenses[34] = false;
                }
                // PDF is also removed when Discovery is set, even if PDF itself is licensed.
                if (!this.PDF || Discovery)
                {
                    ImportLicenses[43] = false;
                    ExportLicenses[43] = false;
                }
            }
        }

        /// <summary>
        /// Determines whether the file import will use the PDX Import license
        /// </summary>
        /// <param name="fileType">File type used for importing</param>
        /// <returns>True if fileType will use the PDX Import license</returns>
        private bool IsPDXLicense(FileTypes fileType)
        {
            // PDX covers these four file types. The matching table indices are cleared together
            // wherever PDX is missing.
            return (fileType == FileTypes.Parasolid
                 || fileType == FileTypes.SolidEdge
                 || fileType == FileTypes.SolidWorks
                 || fileType == FileTypes.UG);
        }

        /// <summary>
        /// Determines whether the file import will use the DX license
        /// </summary>
        /// <param name="fileType">File type used for importing</param>
        /// <returns>True if fileType will use the DX license</returns>
        private bool IsDXLicense(FileTypes fileType)
        {
            switch (fileType)
            {
                case FileTypes.VDA:
                case FileTypes.PROE:
                case FileTypes.CATIAV4:
                case FileTypes.Inventor:
                    return true;
            }
            return false;
        }
        
        /// <summary>
        /// Returns the file stamping for a newly saved file.
        /// </summary>
        /// <returns>Returns Current or New File Stamp String</returns>
        public string GetNewFileStampString()
        {
            // The file stamp follows this order: the environment override, then TorbeFen, then
            // the listed lower editions, which are stamped as Professional, and finally the
            // current edition string.
            if (System.Environment.GetEnvironmentVariable("EXPORT_RSDOC") == "1")
            {
                return InternalEditionStrings.TorbeFen;
            }

            if (this.IsTorbeFen)
            {
                return InternalEditionStrings.TorbeFen;
            }

            if (displayEditionString == InternalEditionStrings.HomeEdition ||
                displayEditionString == InternalEditionStrings.LTEdition ||
                displayEditionString == InternalEditionStrings.LTXEdition ||
                displayEditionString == InternalEditionStrings.StartEdition)
            {
                return InternalEditionStrings.ProfessionalEdition;
            }
            else
            {
                return editionString;
            }
        }

        /// <summary>
        /// Determines what file stamping should be used for the file save operation.
        /// </summary>
        /// <param name="SourceString">The text that should be used when OblaLio is not licensed for additional file stamping</param>
        /// <returns>The appropriate file stamping for the OblaLio file save operation.</returns>
        public string GetFileStampStringForSave(string SourceString)
        {
            // The order decides the stamp. isDisco always wins, then the environment variable,
            // then an RS document save, and only then the source string.
            if (isDisco)
            {
                return InternalEditionStrings.Engineer;
            }

            if (System.Environment.GetEnvironmentVariable("EXPORT_RSDOC") == "1")
            {
                return InternalEditionStrings.TorbeFen;
            }

            // if external plug-in indicates save RSdoc is intended 
            // return TorbeFen stamp here no matter which the OblaLio license is.
            if (this.savingRSDoc)
            {
                return InternalEditionStrings.TorbeFen;
            }
            
            // A file with no stamp is saved with the Student stamp.
            if (string.IsNullOrEmpty(SourceString))
            {
                return InternalEditionStrings.StudentEdition;
            }
       
            // A TorbeFen stamp is never kept by a product without a TorbeFen licence. It becomes
            // Student or Engineer.
            if (SourceString == InternalEditionStrings.TorbeFen && !IsTorbeFen)
            {
                return IsStudent ? InternalEditionStrings.StudentEdition : InternalEditionStrings.Engineer;
            }

            // These editions keep the file's existing stamp. Any other edition gets the Student
            // stamp.
            if (IsPro || IsHome || IsVAR || IsLTX || IsTorbeFen)
            { 
                return SourceString;
            }

            return IsStudent ? InternalEditionStrings.StudentEdition : InternalEditionStrings.StudentEdition;
        }

        /// <summary>
        /// Indicates which license has more prevelance in file stamping.
        /// </summary>
        /// <param name="Edition1">The first edition to be compared.</param>
        /// <param name="Edition2">The second edition to be compared.</param>
        /// <returns>0 if both editions are invalid, -1 if only the first is invalid, 1 if only the second is invalid, otherwise the rank of the first minus the rank of the second</returns>
        public int CompareEditions(string Edition1, string Edition2)
        {
            // For example, "" against a ranked edition gives -1, and two ranks of 4 and 2 give 2.
            // Only the sign and the difference matter to callers.
            if (IsInvalid(Edition1) && IsInvalid(Edition2))
            {
                return 0;
            }
            if (String.IsNullOrEmpty(Edition1) || GetRank(Edition1) < 0)
            {
                return -1;
            }
            if (String.IsNullOrEmpty(Edition2) || GetRank(Edition2) < 0)
            {
                return 1;
            }

            return GetRank(Edition1) - GetRank(Edition2);
        }

        /// <summary>
        /// Return true if the supplied edition string is represents
        /// an invalid file stamp
        /// </summary>
        /// <param name="EditionString">Edition string to check</param>
        /// <returns></returns>
        private bool IsInvalid(string EditionString)
        {
            // A stamp is invalid when it is empty or GetRank gives it a negative rank.
            if (string.IsNullOrEmpty(EditionString))
            {
                return true;
            }
            if (GetRank(EditionString) < 0)
            {
                return true;
            }

            return false;
        }
    }
}
