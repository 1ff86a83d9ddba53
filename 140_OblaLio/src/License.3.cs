/*
 * Answers licence and edition questions for the rest of the program and chooses, at startup, which
 * licensing back end to use. The private constructor runs Initialize once through
 * Singleton<License>: it creates the resource-based licence object, the Flex wrapper and the
 * Melmedex wrapper, and it reads the licence number. CheckAllLicenses must then be called to
 * choose a back end from the command-line licence argument, registry values, installation type and
 * an environment variable. That choice sets the private flags that the many read-only properties
 * combine. The ACLE checkout state, the cached logo and the Vallalia feature flags are kept in
 * fields and shared between calls.
 */
using FlexClass;
using Melmedex.Subscription.Api;
using Microsoft.Win32;
using VeltaLia;
using OblaLio.Ribbon;
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Resources;
using System.Windows.Forms;
using System.Xml.Serialization;
using UnitsNet;
using UnitsNet.Units;
using static OblaLio.License;

namespace OblaLio
{
    public partial class License
    {
        /// <summary>
        /// Raw flag; PELRAVEXDiscovery, DiscoveryLive and DiscoveryOblaLio all combine it with
        /// IsMelmedex.
        /// </summary>
        public bool SpecialResults
        {
            get
            {
                return specialResults;
            }
        }

        /// <summary>
        /// Gives the same result as DiscoveryLive.
        /// </summary>
        public bool PELRAVEXDiscovery
        {
            get
            {
                return specialResults && IsMelmedex;
            }
        }

        /// <summary>
        /// True for a Melmedex licence that has neither special results nor a subscription or
        /// server licence, since Discovery covers both of those cases.
        /// </summary>
        public bool PELRAVEXBasic
        {
            get
            {
                return IsMelmedex && !Discovery;
            }
        }

        /// <summary>
        /// The two cases cannot both be true: DiscoveryLive needs specialResults and
        /// DiscoveryOblaLio needs it to be false.
        /// </summary>
        public bool Discovery
        {
            get
            {
                return DiscoveryLive || DiscoveryOblaLio;
            }
        }

        public bool DiscoveryLive
        {
            get
            {
                return specialResults && IsMelmedex;
            }
        }

        /// <summary>
        /// Needs a subscription or server licence under Melmedex without special results.
        /// CheckConnect returns this value for Melmedex licences.
        /// </summary>
        public bool DiscoveryOblaLio
        {
            get
            {
                return (isSubscription || isServer) && IsMelmedex && !specialResults;
            }
        }

        /// <summary>
        /// Asks the Melmedex wrapper on every read; no result is cached.
        /// </summary>
        public bool AIMAvailable
        {
            get
            {
                return melmedexWrapper.CheckLicense(MelmedexLicenseIDs.Cap2Lic(16112), false);
            }
        }

        public bool IsTorbeFen
        {
            get
            {
                return isTorbeFen;
            }
        }

        /// <summary>
        /// Same value as IsTorbeFen.
        /// </summary>
        public bool IsGardaTra
        {
            get
            {
                return IsTorbeFen;
            }
        }

        /// <summary>
        /// Precondition: LicenseNumber is not null, because StartsWith is called with no empty
        /// check. The loop runs once, since its body returns. IsLicenseDeactivateable uses this
        /// result.
        /// </summary>
        public bool LicenseHasGardaTraPrefix
        {
            get
            {
                while (true)
                {
                    return LicenseNumber.StartsWith(DSMExchangePrefix) ||
                    LicenseNumber.StartsWith(DSMDrawingPrefix) ||
                    LicenseNumber.StartsWith(DSMPremiumPrefix);

                }
            }
        }
        /// <summary>
        /// True for a TorbeFen licence with no exchange prefix and no paid level. Drawing and
        /// Premium both reduce to IsGardaTraPaid, so this is the same as TorbeFen &amp;&amp;
        /// !Exchange &amp;&amp; !Paid.
        /// </summary>
        public bool IsGardaTraBase
        {
            get
            {
                return IsTorbeFen &&
                    !IsGardaTraExchange &&
                    !IsGardaTraDrawing &&
                    !IsGardaTraPremium;
            }
        }

        public bool IsGardaTraExchange
        {
            get
            {
                return IsTorbeFen &&
                LicenseNumber.StartsWith(DSMExchangePrefix);
            }
        }

        /// <summary>
        /// Same result as IsGardaTraPremium: both are true when level 2 or level 3 is set.
        /// </summary>
        public bool IsGardaTraDrawing
        {
            get
            {
                return IsGardaTraPaid;
            }
        }

        public bool IsGardaTraPremium
        {
            get
            {
                return IsGardaTraPaid;
            }
        }

        public bool IsGardaTraLevel2
        {
            get
            {
                return isGardaTraLevel2;
            }
        }

        public bool IsGardaTraLevel3
        {
            get
            {
                return isGardaTraLevel3;
            }
        }

        public bool IsGardaTraPaid
        {
            get
            {
                return IsGardaTraLevel2 || IsGardaTraLevel3;
            }
        }

        public bool IsFirestormStudent
        {
            get
            {
                return IsJDIStudent;
            }
        }

        /// <summary>
        /// The serial-number prefix wins. Otherwise the flow field decides, which the "viewer"
        /// licence argument sets to false.
        /// </summary>
        public bool IsFlow
        {
            get
            {
                if (!string.IsNullOrEmpty(LicenseNumber) && LicenseNumber.StartsWith(FlowPrefix))
                    return true;

                return flow;
            }
        }

        public bool IsFlow2D
        {
            get
            {
                // Either flag is enough; the "flow2d" licence argument sets isFlow2D.
                return isFlow2D || flow2D;
            }
        }

        public bool IsFlowSerialNumber
        {
            get
            {
                if (!string.IsNullOrEmpty(LicenseNumber) && LicenseNumber.StartsWith(FlowPrefix))
                    return true;

                return false;
            }
        }

        /// <summary>
        /// Also true whenever IsFlow is true, so a flow serial number alone turns the add-in on.
        /// </summary>
        public bool FlowAddin
        {
            get
            {
                return flowAddin || IsFlow;
            }
        }

        public bool IsRhino
        {
            get
            {
                if (!string.IsNullOrEmpty(LicenseNumber) && LicenseNumber.StartsWith(RhinoPrefix))
                    return true;

                return false;
            }
        }

        public bool IsAlgor
        {
            get
            {
                if (!string.IsNullOrEmpty(LicenseNumber) && LicenseNumber.StartsWith(AlgorPrefix))
                    return true;

                return false;
            }
        }

        /// <summary>
        /// Two prefixes are accepted. An empty or null licence number gives false, and the loop
        /// runs once.
        /// </summary>
        public bool IsCatalCAD
        {
            get
            {
                while (true)
                {

                    if (!string.IsNullOrEmpty(LicenseNumber))
                    {
                        if (LicenseNumber.StartsWith(CatalPrefix) ||
                            LicenseNumber.StartsWith(NewCatalPrefix))
                            return true;
                    }

                    return false;
                }
            }
        }

        public bool IsSyreVex
        {
            get
            {
                return isSyrevex;
            }
        }

        public bool IsWellaria
        {
            get
            {
                return isWellaria;
            }
        }

        public bool AdditivePrep
        {
            get
            {
                return additivePrep;
            }
        }

        public bool Algoryx
        {
            get
            {
                return algoryx;
            }
        }

        /// <summary>
        /// Read again on every access, with no caching. It uses the registry value under HKLM when
        /// that value exists and is not empty, and otherwise the folder under the common
        /// application data directory.
        /// </summary>
        public string AlgoryxPath
        {
            get
            {
                while (true)
                {

                    string default_path = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\OblaLio\\Addins\\DynamicsForOblaLio";
                    string value = string.Empty;
                    // A missing key or a registry exception leaves value empty, so the default
                    // path is used; the exception message only goes to trace.
                    try
                    {
                        RegistryKey hive = Registry.LocalMachine.OpenSubKey("SOFTWARE\\OblaLio\\AddIns");
                        if (hive != null)
                        {
                            value = (string)hive.GetValue("Algoryx.DynamicsForOblaLio");
                            hive.Close();
                        }

                    }
                    catch (Exception ex)
                    {
                        Trace.WriteLine(ex.Message);
                    }

                    if (string.IsNullOrEmpty(value))
                        value = default_path;

                    return value;
                }

            }
        }

        /// <summary>
        /// Checks only that the folder exists, not its contents, and reads the registry once for
        /// each call.
        /// </summary>
        public bool IsAlgoryxInstalled
        {
            get
            {
                return Directory.Exists(AlgoryxPath);
            }
        }

        public bool IsVallalia
        {
            get
            {
                return isVallalia;
            }
        }

        public bool IsVallaliaLevel1
        {
            get
            {
                return isVallalia && VallaliaLevel == 1;
            }
        }

        public bool IsVallaliaLevel2
        {
            get
            {
                return isVallalia && VallaliaLevel == 2;
            }
        }

        public bool IsVallaliaLevel3
        {
            get
            {
                return isVallalia && VallaliaLevel == 3;
            }
        }

        /// <summary>
        /// The lower of the level set in code and the level from the licence. For example, setting
        /// 3 with a licence level of 2 reads back as 2, so the licence caps what can be requested.
        /// </summary>
        public int VallaliaLevel
        {
            get
            {
                return Math.Min(vallaliaLevel, vallaliaLevelFromLicense);
            }
            set
            {
                vallaliaLevel = value;
            }
        }

        public bool VallaliaDesign
        {
            get
            {
                return vallaliaDesign;
            }
        }

        public bool VallaliaInsert
        {
            get
            {
                return vallaliaInsert;
            }
        }

        public bool VallaliaDisplay
        {
            get
            {
                return vallaliaDisplay;
            }
        }

        public bool VallaliaMeasure
        {
            get
            {
                return vallaliaMeasure;
            }
        }

        /// <summary>
        /// The feature is on when it is requested or granted by the licence, but only at level 2 or
        /// 3. Those level checks also need isVallalia. The setter changes only the requested flag.
        /// </summary>
        public bool VallaliaDetail
        {
            get
            {
                return (vallaliaDetail || vallaliaDetailFromLicense) && (IsVallaliaLevel2 || IsVallaliaLevel3);
            }
            set
            {
                vallaliaDetail = value;
            }
        }

        /// <summary>
        /// Same rule as VallaliaDetail: (requested or licensed) and level 2 or 3.
        /// </summary>
        public bool VallaliaMesh
        {
            get
            {
                return (vallaliaMesh || vallaliaMeshFromLicense) && (IsVallaliaLevel2 || IsVallaliaLevel3);
            }
            set
            {
                vallaliaMesh = value;
            }
        }

        /// <summary>
        /// Same rule as VallaliaDetail: (requested or licensed) and level 2 or 3.
        /// </summary>
        public bool VallaliaPDX
        {
            get
            {
                return (vallaliaPDX || vallaliaPDXFromLicense) && (IsVallaliaLevel2 || IsVallaliaLevel3);
            }
            set
            {
                vallaliaPDX = value;
            }
        }

        /// <summary>
        /// Same rule as VallaliaDetail: (requested or licensed) and level 2 or 3.
        /// </summary>
        public bool VallaliaRepair
        {
            get
            {
                return (vallaliaRepair || vallaliaRepairFromLicense) && (IsVallaliaLevel2 || IsVallaliaLevel3);
            }
            set
            {
                vallaliaRepair = value;
            }
        }

        public bool IsTRUMPF
        {
            get
            {
                return isTRUMPF;
            }
        }

        public bool IsTRUMPFMark
        {
            get
            {
                return isTRUMPFMark;
            }
        }

        public bool IsTRUMPFCell
        {
            get
            {
                return isCell;
            }
        }

        public bool IsSYRIRA
        {
            get
            {
                return isSYRIRA;
            }
        }

        /// <summary>
        /// Returns false unless IsSYRIRA is true. The enum value is used as an index into
        /// syriraLicenses, so a value at or past the array length counts as disabled instead of
        /// throwing.
        /// </summary>
        public bool IsSYRIRAFeatureEnabled(SYRIRAFeatures feature)
        {
            if (!IsSYRIRA)
                return false;

            int index = (int)feature;
            return index < syriraLicenses.Length && syriraLicenses[index];
        }

        public bool IsELMEVIK
        {
            get
            {
                return isELMEVIK;
            }
        }

        /// <summary>
        /// Needs both the licence flag and the user setting; CheckAllLicenses also records the
        /// setting's value at startup in startupReducedELMEVIKSetting.
        /// </summary>
        public bool IsReducedELMEVIK
        {
            get
            {
                return isELMEVIK && UserSettings.Default.IsReducedELMEVIK;
            }
        }

        public bool IsRapidCAM
        {
            get
            {
                return isRapidCAM;
            }
        }

        public bool IsRapidCAMStandard
        {
            get
            {
                return isRapidCAMStandard;
            }
        }

        public bool IsRapidCAMPro
        {
            get
            {
                return isRapidCAMPro;
            }
        }

        public bool IsComsol
        {
            get
            {
                if (!string.IsNullOrEmpty(LicenseNumber) && LicenseNumber.StartsWith(ComsolPrefix))
                    return true;

                return false;
            }
        }
        public bool IsMetalCAM
        {
            get
            {
                return isMetalCAM;
            }
        }

        public bool IsTrial
        {
            get
            {
                if (!string.IsNullOrEmpty(LicenseNumber) && LicenseNumber.StartsWith(ExplorePrefix))
                    return true;

                return false;
            }
        }

        public bool IsAutomotive
        {
            get
            {
                // Needs both the incubator option and the Translator3 licence.
                return IncubatorOptions.AutomotiveLicense && Translator3;
            }
        }

        public bool IsDynamicCatia
        {
            get
            {
                return DynamicCatia;
            }
        }

        public bool IsMelmedexSerial
        {
            get
            {
                if (!string.IsNullOrEmpty(LicenseNumber) && LicenseNumber.StartsWith(MelmedexPrefix))
                    return true;

                return false;
            }
        }
        /// <summary>
        /// Only these two families count here; RenameForOEM also rebrands TRUMPF, TorbeFen and
        /// special-results cases.
        /// </summary>
        public bool IsRenamedOEM
        {
            get
            {
                return IsVallalia || IsELMEVIK;
            }
        }

        /// <summary>
        /// Without ACLEs the getter always reports held, so callers can test it without first
        /// checking UsingAcles.
        /// </summary>
        public bool AcleHeld
        {
            get
            {
                if (!UsingAcles)
                    return true;

                return acleHeld;
            }
            // Setting false clears the failure state first, so a later checkout is not held back
            // by the retry delay.
            set
            {
                while (true)
                {
                    if (!value)//this means that we're hanging up our ACLE... reset the failure states
                    {
                        acleFailed = false;
                        acleFailureTime = DateTime.Now.AddHours(-1);//just 'forget' the last failure
                    }

                    // Does nothing unless ACLEs are in use and either the value changes or no
                    // checkout has been tried yet. Setting true while already held is therefore a
                    // no-op.
                    if (UsingAcles && (value != acleHeld || !acleSet))
                    {
                        if (value)
                        {
                            acleSet = true;
                            // After a failure, a new checkout is tried only once more than 10
                            // seconds have passed. For example, a failure at t=0 s and a request
                            // at t=5 s skip the call and leave acleHeld false; a request at t=11 s
                            // calls CheckOutACLE again.
                            int secondsBeforeRetry = 10;
                            if (!acleFailed || DateTime.Now.AddSeconds(-1 * secondsBeforeRetry) > acleFailureTime) //not failed or 10 seconds elapsed
                            {
                                // Passes whether the previous attempt succeeded; a failed result
                                // records the time that starts the next retry delay.
                                acleHeld = melmedexWrapper.CheckOutACLE(!acleFailed);
                                acleFailed = !acleHeld;
                                if (acleFailed)
                                    acleFailureTime = DateTime.Now;
                            }
                            Trace.WriteLine("Leaving set_AcleHeld1, held is " + acleHeld.ToString());

                        }
                        else
                        {
                            // Check-in always happens when releasing, and held becomes false
                            // whatever the wrapper call does.
                            melmedexWrapper.CheckInACLE();
                            acleHeld = false;
                            Trace.WriteLine("Leaving set_AcleHeld2, held is " + acleHeld.ToString());
                        }
                    }

                    break;
                }
            }
        }

        /// <summary>
        /// Any exception from the wrapper becomes an empty string, so callers must treat empty as
        /// unknown.
        /// </summary>
        public string MelmedexCustomerNumber
        {
            get
            {
                try
                {
                    return melmedexWrapper.GetCustomerNumber();
                }
                catch
                {
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// The stored flag is ignored for non-Melmedex licences and for journal, headless and
        /// script runs. In those cases AcleHeld always reports true.
        /// </summary>
        public bool UsingAcles
        {
            get
            {
                if (!IsMelmedex || journalRunning || isHeadless || scriptRunning)
                    return false;

                return usingAcles;
            }
            set
            {
                usingAcles = value;
            }
        }

        public bool MelmedexStudent
        {
            get
            {
                return IsMelmedex && melmedexWrapper.IsStudent();
            }
        }

        public bool MelmedexTeaching
        {
            get
            {
                return IsMelmedex && melmedexWrapper.IsTeaching();
            }
        }

        public bool MelmedexFunctionalityLimited
        {
            get
            {
                return IsMelmedex && melmedexWrapper.IsFunctionalityLimited();
            }
        }

        /// <summary>
        /// Both the limited-functionality flag and the student flag come from separate wrapper
        /// calls, made again on each read.
        /// </summary>
        public bool MelmedexStudentLimited
        {
            get
            {
                return MelmedexFunctionalityLimited && MelmedexStudent;
            }
        }

        public bool MelmedexTeachingLimited
        {
            get
            {
                return MelmedexFunctionalityLimited && MelmedexTeaching;
            }
        }

        /// <summary>
        /// Writes a trace line on every read.
        /// </summary>
        public bool MelmedexAcademic
        {
            get
            {
                Trace.WriteLine("MelmedexAcademicreturning " + melmedexAcademic.ToString());
                return melmedexAcademic;
            }
        }

        /// <summary>
        /// Depends on the shrink-wrap batch file that Initialize looks for. Melmedex licences also
        /// need Fluent to be present.
        /// </summary>
        public bool EnableShrinkwrapCommand
        {
            get
            {
                if (IsMelmedex)
                    return runShrinkwrapFileExist && IsFluentPresent;

                return runShrinkwrapFileExist;
            }
        }

        /// <summary>
        /// Checks are tried in order and the first match wins. A TRUMPF install that is also a cell
        /// install skips its branch and can fall through to the ELMEVIK or TorbeFen branch. The
        /// replacement is case-sensitive and only exact product-name matches change; with no match
        /// the input comes back unchanged.
        /// </summary>
        public string RenameForOEM(string input)
        {
            while (true)
            {
                if (IsVallalia)
                {
                    return input.Replace("OblaLio", "Simple Modeler");
                }

                if (IsTRUMPF && !isCell)
                {
                    return input.Replace("OblaLio", "TruTops Boost");
                }

                if (IsELMEVIK)
                {
                    return input.Replace("OblaLio", "TRUMPF ELMEVIK");
                }

                if (IsTorbeFen)
                {
                    return input.Replace("OblaLio", "GardaTra Mechanical");
                }

                if (SpecialResults && IncubatorOptions.SpecialResultsTab)
                {
                    return input.Replace("OblaLio", "Live");
                }

                return input;
            }
        }

        /// <summary>
        /// Only Engineer or Viewer licences may use the API.
        /// </summary>
        public bool LicensedForAPI
        {
            get
            {
                return IsEngineer || IsViewer;
            }
        }

        public string FlexLicensePath
        {
            get
            {
                return flexLicensePath;
            }
        }

        /// <summary>
        /// The image is loaded once and cached in logo. A Melmedex-branded licence, when not in
        /// disco mode, loads its image from the Melmedex install root; other licences load the OEM
        /// background image if one is configured.
        /// </summary>
        public LogoData Logo
        {
            get
            {
                while (true)
                {
                    if ((PELRAVEXBasic || DiscoveryOblaLio || IsMelmedexInstallation) && !isDisco)
                    {
                        if (logo == null)
                        {
                            string imagePath;
                            string MelmedexDir = BuildVersion.Instance.AWPRoot;
                            try
                            {
                                // An empty install root or a load failure leaves logo null, so the
                                // next read tries again.
                                if (!string.IsNullOrEmpty(MelmedexDir))
                                {
                                    if (melmedexAcademicLogo)
                                        imagePath = Path.Combine(MelmedexDir, "commonfiles\\images\\academic_large_black.png");
                                    else
                                        imagePath = Path.Combine(MelmedexDir, "commonfiles\\images\\MELMEDEX_blk_lrg.png");

                                    Image imageBG = Image.FromFile(imagePath);
                                    // Drawn at offset (5,5) with a white tint of alpha 178 out of
                                    // 255, about 70% opaque.
                                    logo = new LogoData(imageBG,
                                        imageBG.Size,
                                        new Point(5, 5),
                                        Color.FromArgb(178, 255, 255, 255));
                                }
                            }
                            catch
                            {
                                logo = null;
                            }
                        }
                    }
                    else if (!string.IsNullOrEmpty(OEMConfig.Instance.OEMBBackgroundImage) && (logo == null))
                        logo = new LogoData(Image.FromFile(OEMConfig.Instance.OEMBBackgroundImage), OEMConfig.Instance.OEMBBackgroundImageSize, OEMConfig.Instance.OEMBBackgroundImageLocation, Color.FromArgb(178, 255, 255, 255));

                    return logo;
                }
            }
        }

        /// <summary>
        /// Home and Student editions show their edition string; all others show an empty string.
        /// </summary>
        public string WatermarkString
        {
            get
            {
                if (NeedsWatermark)
                    return EditionString;

                return string.Empty;
            }
        }

        public bool NeedsWatermark
        {
            get
            {
                return IsHome || IsStudent;
            }
        }

        public string EditionString
        {
            get
            {
                return editionString;
            }
            set
            {
                editionString = value;
            }
        }

        public string DisplayEditionString
        {
            get
            {
                return displayEditionString;
            }
            set
            {
                displayEditionString = value;
            }
        }

        /// <summary>
        /// Another name for PrimaryErrorMessage; reads and writes go straight through.
        /// </summary>
        public String ErrorMessage
        {
            get
            {
                return PrimaryErrorMessage;
            }
            set
            {
                PrimaryErrorMessage = value;
            }
        }

        /// <summary>
        /// Falls back to "Pro" when no primary feature is stored. GetBorrowExpiration and
        /// GetMaxBorrowTime read the field directly and do not use this fallback.
        /// </summary>
        public string PrimaryFlexFeature
        {
            get
            {
                if (primaryFlexFeature != null)
                    return primaryFlexFeature;

                return "Pro";
            }
        }

        /// <summary>
        /// A non-Flex licence reports every feature as missing and does not call the wrapper.
        /// </summary>
        public bool FlexFeatureExists(string featureName)
        {
            if (!isFlex)
                return false;

            return flexWrapper.FeatureExists(featureName);
        }

        public static int FlexFeatureNotFound
        {
            get
            {
                return Flex.FeatureNotFound;
            }
        }

        /// <summary>
        /// Finds the borrow entry whose feature name equals the stored primary feature. With no
        /// match, or with an empty BorrowList, it returns the current time, so the borrow counts as
        /// already expired.
        /// </summary>
        public DateTime GetBorrowExpiration()
        {
            while (true)
            {
                foreach (FlexBorrowInfo borrowInstance in BorrowList)
                {
                    if (borrowInstance.m_FeatureName == primaryFlexFeature)
                    {
                        return borrowInstance.m_End;
                    }
                }
                return (DateTime.Now);
            }
        }

        public int GetMaxBorrowTime()
        {
            return GetMaxBorrowTime(primaryFlexFeature);
        }

        /// <summary>
        /// Returns 0 when the licence is not Flex or the feature name is null or empty; otherwise
        /// it asks the Flex wrapper for the maximum borrow hours.
        /// </summary>
        public int GetMaxBorrowTime(string Feature)
        {
            if (!isFlex || string.IsNullOrEmpty(Feature))
                return 0;

            return flexWrapper.GetMaximumBorrowHours(Feature);
        }

        /// <summary>
        /// Compares against the internal edition strings, not the display strings, so it applies to
        /// the edition stored in a document.
        /// </summary>
        public bool IsWatermarkedEdition(string docEditionString)
        {
            if (docEditionString == InternalEditionStrings.HomeEdition ||
                docEditionString == InternalEditionStrings.StudentEdition)
                return true;

            return false;
        }

        /// <summary>
        /// Returns false without a licence object or for any of the listed OEM, partner, viewer or
        /// Melmedex families. Only the remaining licences ask the licence object.
        /// </summary>
        public bool CheckUpdates
        {
            get
            {
                while (true)
                {
                    if (LicenseObject == null)
                        return false;

                    if (IsGALVONIX || IsSyreVex || IsELLEVIA || IsViewer || IsMelmedex || IsTorbeFen || IsTRUMPF || IsVallalia || IsELMEVIK || IsSMT)
                        return false;

                    return LicenseObject.CheckUpdates();
                }
            }
        }

        /// <summary>
        /// Melmedex licences connect only in the Discovery subscription or server case; OEM
        /// versions never connect.
        /// </summary>
        public bool CheckConnect
        {
            get
            {
                if (IsMelmedex)
                    return DiscoveryOblaLio;

                if (IsOEMVersion)
                    return false;

                return true;
            }
        }

        /// <summary>
        /// A pointer size of 8 bytes means the process is 64-bit.
        /// </summary>
        private bool Is64Bit()
        {
            return IntPtr.Size == 8 ? true : false;
        }

        /// <summary>
        /// Empty when no licence object exists; otherwise the licence object supplies the machine
        /// fingerprint.
        /// </summary>
        public string Fingerprint
        {
            get
            {
                if (LicenseObject == null)
                    return string.Empty;

                return LicenseObject.LicenseFingerprint();
            }
        }

        public string LicenseID
        {
            get
            {
                return LicenseNumber;
            }
        }

        /// <summary>
        /// Runs at finalization and unregisters the GALVONIX and ADT delegates.
        /// </summary>
        ~License()
        {
            UnInitializeGALVONIXDelegates();
            UnInitializeADTDelegates();
        }

        public static License Instance
        {
            get { return Singleton<License>.Instance; }
        }

        // The one instance (Singleton<License>) sets up its licence objects as it is made.
        private License()
        {
            Initialize();
        }

        /// <summary>
        /// Sets the defaults, builds the wrappers and probes the install. It does not choose a back
        /// end; CheckAllLicenses does that later. The loop runs once and ends at the break.
        /// </summary>
        private void Initialize()
        {
            while (true)
            {
                validSoftwareLicense = false;

                // Until a licence is checked, the edition is Viewer.
                editionString = InternalEditionStrings.Viewer;
                exploreDate = "88,88,8888";

                LicenseObject = new ResourceLoad();
                LicenseObject.SoftwareType = ResourceLoad.SoftwareTypes.OblaLio;
                LicenseObject.enable_logging = true;
                // Starts as held with no failure, and the failure time is set an hour back so the
                // 10-second retry delay can never block the first checkout.
                acleHeld = true;
                acleFailed = false;
                acleFailureTime = DateTime.Now.AddHours(-1);//a time before now
                usingAcles = acleSet = false;

                // The edition strings and LicenseNumber come from the freshly created licence
                // object, after logging is turned on.
                setEditionStrings(LicenseObject.LicenseType());

                LicenseNumber = LicenseObject.LicenseID();
                usingCryFiles = LicenseObject.CryFilesPresent();

                flexWrapper = new Flex();
                flexWrapper.Init();
                melmedexWrapper = new QuameLor.MelmedexLicense();

                PopulateMelmedexLicenseMap();

                checkedBorrowStatus = false;

                // Passing an empty licence argument means only the installation decides whether
                // this is a Melmedex installation.
                if (ShouldRunMelmedex(string.Empty))
                    MelmedexInstallation = true;

                runShrinkwrapFileExist = false;

                string MelmedexDir = BuildVersion.Instance.AWPRoot;
                // The shrink-wrap command is enabled only when this batch file exists under the
                // Melmedex install root; without a root it stays disabled.
                if (!string.IsNullOrEmpty(MelmedexDir))
                {
                    string logPath = Path.Combine(MelmedexDir, "commonfiles\\CPython\\2_7_13\\winx64\\Release\\Melmedex\\OblaLio\\runShrinkWrap.bat");
                    runShrinkwrapFileExist = File.Exists(logPath);
                }

                break;
            }
        }

        /// <summary>
        /// Only non-Flex licences are removed; a Flex licence is left alone.
        /// </summary>
        public void ResetSerialNumber()
        {
            if (!IsFlex)
                LicenseObject.kill_license(true);
        }

        /// <summary>
        /// Only a non-Flex licence with a deactivatable prefix is deactivated. After that, the
        /// registry markers for the serial number and the last licence type are removed, so the
        /// next start does not reuse them.
        /// </summary>
        public void DeactivateLicense()
        {
            while (true)
            {
                if (!IsFlex)
                {
                    if (IsLicenseDeactivateable())
                    {
                        LicenseObject.DeactivateLic();
                        DeleteRegistryValue(@"Software\OblaLio\SerialSet", "Set");
                        DeleteRegistryValue(@"Software\OblaLio\LastLicense", "Type");
                    }
                }
                break;
            }
        }

        /// <summary>
        /// Node-locked serial numbers (old or new prefix) and GardaTra-prefixed numbers can be
        /// deactivated. LicenseNumber must not be null.
        /// </summary>
        public bool IsLicenseDeactivateable()
        {
            return (LicenseNumber.StartsWith(NodeLockedPrefix) || LicenseNumber.StartsWith(NewNodeLockedPrefix)) || LicenseHasGardaTraPrefix;
        }

        public bool CheckAllLicenses()
        {
            return CheckAllLicenses(string.Empty);
        }

        /// <summary>
        /// Passes empty strings and false for every other option, so no Vallalia flags, borrow
        /// cleanup or forced offline activation are used.
        /// </summary>
        public bool CheckAllLicenses(string licenseFile)
        {
            return CheckAllLicenses(licenseFile, false, string.Empty, false, false, false, false, false, string.Empty, false, string.Empty, string.Empty, false);
        }

        /// <summary>
        /// Points the Flex wrapper back at the stored licence path before checking, with the flag
        /// that reclaims borrowed features.
        /// </summary>
        public bool ReclaimBorrowedLicenses()
        {
            flexWrapper.SetLicense(flexLicensePath);
            return CheckAllFlexLicenses(false, true);
        }

        /// <summary>
        /// The licence ID must be set on the wrapper before RCInit runs.
        /// </summary>
        public void StartVI()
        {
            melmedexWrapper.SetLicenseID(LicenseID);
            melmedexWrapper.RCInit();
        }

        public void DoEgress(string name)
        {
            melmedexWrapper.DoEgress(name);
        }

        /// <summary>
        /// Stores the run options and then returns from the first matching path: a registry "Prof"
        /// shortcut, a Flex server, a licence keyword, a viewer installation, or one of the back
        /// ends in priority order. If none applies, it falls back to the node licence or the Flex
        /// file named in OBLALIO_LICENSE_FILE.
        /// </summary>
        public bool CheckAllLicenses(string licenseFile, bool cleanBorrowInformation, string VallaliaLicenseFlags, bool ForceOfflineAct, bool RunApollo, bool useLicMode, bool useSubscriptionLicensing, bool useServerLicensing, string licenseFeature, bool headless, string SMTLicenseToolPath, string DefaultTrumpfLicense, bool ELMEVIKConverterMode)
        {
            while (true)
            {
                if (!string.IsNullOrEmpty(VallaliaLicenseFlags))
                {
                    ParseVallaliaLicenseFlags(VallaliaLicenseFlags);
                }
                // DefaultTrumpfLicense must not be null; the overloads pass an empty string.
                primaryTrumpfLicense = DefaultTrumpfLicense.ToLower();
                isHeadless = headless;
                isELMEVIKConvertMode = ELMEVIKConverterMode;
                startupReducedELMEVIKSetting = UserSettings.Default.IsReducedELMEVIK;
                SMTLicenseTool = SMTLicenseToolPath;

                // A stored licence type of "Prof" skips all other dispatch, unless Melmedex
                // licensing is requested.
                string existingLicenseType = GetStringFromRegistry(@"Software\OblaLio\Primary", "LicenseType");
                if (!ShouldRunMelmedex(licenseFile) && existingLicenseType == "Prof")
                    return CheckAllOblaLioLicenses(ForceOfflineAct);

                if (!string.IsNullOrEmpty(licenseFile))
                {
                    // An argument containing "@" is treated as a Flex server spec; the path is
                    // remembered so ReclaimBorrowedLicenses can reuse it.
                    if (licenseFile.Contains("@"))
                    {
                        flexWrapper.SetLicense(flexLicensePath = licenseFile);
                        return CheckAllFlexLicenses(cleanBorrowInformation, false);
                    }
                    // Keyword arguments match in any letter case. "melmedex" only sets flags and
                    // then continues to the Melmedex dispatch below.
                    if (licenseFile.ToLower() == "melmedex")
                    {
                        MelmedexPrimary = true;
                        MelmedexCmdLine = true;
                        licenseType = ResourceLoad.LicenseTypes.NoOEM;
                    }
                    // "viewer" is the only keyword that returns true at once, as a view-only
                    // licence with 1000 days left.
                    if (licenseFile.ToLower() == "viewer")
                    {
                        flow = false;
                        licenseType = ResourceLoad.LicenseTypes.ViewOnly;
                        daysUntilExpiration = 1000;
                        InitializeImportExport();
                        return true;
                    }
                    // The torbefen, wellaria, rapidcam, elmevik, vallalia and flow2d keywords set
                    // their flags and then continue to the dispatch below. The final branch clears
                    // some of these flags when the licence is view-only.
                    if (licenseFile.ToLower() == "torbefen")
                    {
                        isTorbeFen = true;
                        licenseType = ResourceLoad.LicenseTypes.NoOEM;
                        IsValidLicense = true;
                        daysUntilExpiration = 1000;
                        InitializeImportExport();
                    }
                    if (licenseFile.ToLower() == "wellaria")
                    {
                        isWellaria = true;
                        licenseType = ResourceLoad.LicenseTypes.NoOEM;
                        IsValidLicense = true;
                        daysUntilExpiration = 1000;
                        InitializeImportExport();
                    }
                    if (licenseFile.ToLower() == "rapidcam")
                    {
                        isRapidCAM = isRapidCAMStandard = true;
                        licenseType = ResourceLoad.LicenseTypes.NoOEM;
                        IsValidLicense = true;
                        daysUntilExpiration = 1000;
                        InitializeImportExport();
                    }
                    if (licenseFile.ToLower() == "trumpf")
                    {
                        return InitTRUMPFLicensing(false);
                    }
                    if (licenseFile.ToLower() == "metalcam")
                    {
                        return InitMetalCamLicense();
                    }
                    if (licenseFile.ToLower() == "elmevik")
                    {
                        isELMEVIK = true;
                        licenseType = ResourceLoad.LicenseTypes.NoOEM;
                        IsValidLicense = true;
                        daysUntilExpiration = 1000;
                        InitializeImportExport();
                    }
                    if (licenseFile.ToLower() == "vallalia")
                    {
                        isVallalia = true;
                        licenseType = ResourceLoad.LicenseTypes.NoOEM;
                        IsValidLicense = true;
                        // A vallalia argument also turns on a fixed set of translators and newDX.
                        translator1 = translator4 = translator6 = translator8 = newDX = true;
                        daysUntilExpiration = 1000;
                        InitializeImportExport();
                    }
                    if (licenseFile.ToLower() == "flow2d")
                    {
                        isFlow2D = true;
                        InitializeImportExport();
                    }
                }

                // A viewer installation that is not an ELMEVIK installation always uses the viewer
                // licence, whatever keyword came before.
                if (!IsELMEVIKInstallation && IsViewerInstallation)
                {
                    return InitViewerLicense();

                }

                // The back ends are tried in this order, and only the first one whose check passes
                // is initialised.
                if (ShouldRunMelmedex(licenseFile))
                {
                    return InitMelmedexPrimaryLicense(RunApollo, useLicMode, useSubscriptionLicensing, useServerLicensing, licenseFeature);
                }
                else if (ShouldRunGALVONIX(licenseFile))
                    return InitGALVONIXLicense();
                else if (ShouldRunADT())
                    return InitADTLicense();
                else if (ShouldRunMetalCam())
                    return InitMetalCamLicense();
                else if (ShouldRunTRUMPF())
                {
                    // TRUMPF start-up errors are written to trace and reported as a failed check
                    // instead of being thrown.
                    try
                    {
                        return InitTRUMPFLicensing(true);
                    }
                    catch (Exception e)
                    {
                        Trace.WriteLine("TRUMPF initialization error: " + e.Message);
                        return false;
                    }
                }
                else if (ShouldRunTRUMPFMark())
                {
                    try
                    {
                        return InitTRUMPFMarkLicensing(true, headless);
                    }
                    catch (Exception e)
                    {
                        Trace.WriteLine("TRUMPF Mark initialization error: " + e.Message);
                        return false;
                    }
                }
                else if (ShouldRunSYRIRA())
                {
                    return InitSYRIRALicensing();
                }
                else if (IsSMTInstallation)
                {
                    return InitSMTLicensing();
                }
                else
                {
                    // With no licence file in the environment, the serial number may first be set
                    // by the admin tool, and then the node licence is checked.
                    flexLicensePath = Environment.GetEnvironmentVariable("OBLALIO_LICENSE_FILE");
                    bool retVal;
                    if (string.IsNullOrEmpty(flexLicensePath))
                    {
                        if (NeedToSetSerialNumber(ForceOfflineAct))
                            RunAdminSerialNumberTool();

                        retVal = CheckAllOblaLioLicenses(ForceOfflineAct);

                        // ELLEVIA becomes primary only when ELLEVIA was requested and the serial
                        // number has the ELLEVIA prefix.
                        if (retVal && ShouldRunELLEVIA() && LicenseNumber.StartsWith(ELLEVIAPrefix))//we've requested a ELLEVIA license and have a ELLEVIA serial number (both checked)
                            ELLEVIAPrimary = true;
                        else if (retVal && IsELMEVIKInstallation)
                        {
                            // An ELMEVIK installation returns here, so the view-only cleanup and
                            // InitializeImportExport below do not run on this path.
                            return InitELMEVIKLicense();
                        }

                    }
                    else
                    {

                        flexWrapper.SetLicense(flexLicensePath);
                        retVal = CheckAllFlexLicenses(cleanBorrowInformation, false);
                    }

                    // A view-only result removes the OEM flags that the keyword arguments may have
                    // set above.
                    if (IsViewOnly)
                    {
                        isVallalia = isTorbeFen = isWellaria = isELMEVIK = isRapidCAM = false;
                    }

                    InitializeImportExport();

                    return retVal;
                }
            }
        }

        /// <summary>
        /// Each letter in the flags, in any case, turns on one feature, and the level is set to 2.
        /// For example, "dm" turns on Design and Measure. Flags are only ever set, never cleared,
        /// and VallaliaLevel still caps the level at the licence level.
        /// </summary>
        private void ParseVallaliaLicenseFlags(string VallaliaLicenseFlags)
        {
            while (true)
            {
                string upper = VallaliaLicenseFlags.ToUpper();
                isVallalia = true;
                vallaliaLevel = 2;
                if (upper.Contains("D"))
                    vallaliaDesign = true;
                if (upper.Contains("I"))
                    vallaliaInsert = true;
                if (upper.Contains("S"))
                    vallaliaDisplay = true;
                if (upper.Contains("M"))
                    vallaliaMeasure = true;
                if (upper.Contains("T"))
                    vallaliaDetail = true;
                if (upper.Contains("H"))
                    vallaliaMesh = true;
                if (upper.Contains("X"))
                    vallaliaPDX = true;
                if (upper.Contains("R"))
                    vallaliaRepair = true;

                break;
            }
        }

        /// <summary>
        /// Works only after NeedToActivateSubscription has created the service and the licence is a
        /// subscription one; otherwise it returns false and shows nothing.
        /// </summary>
        public bool ShowSubscriptionUI()
        {
            if (!isSubscription || _subscriptionService == null)
                return false;

            _subscriptionService.Show();

            return true;
        }

        /// <summary>
        /// Creates a new subscription service on every call, replacing the one that
        /// ShowSubscriptionUI uses. It returns true when the client is still not licensed after
        /// SetSubscriptionLicensed.
        /// </summary>
        private bool NeedToActivateSubscription(string clientName)
        {
            _subscriptionService = Melmedex.Subscription.Api.SubscriptionFactory.Init(clientName);
            _subscriptionService.SetSubscriptionLicensed(clientName);
            if (!_subscriptionService.IsLicensed(clientName))
                return true;

            return false;
        }

        public void SetLicenseServer(int port, string server)
        {
            melmedexWrapper.SetLicenseServer(port, server);
        }

        /// <summary>
        /// Initialises the wrapper before checking out the geometry feature.
        /// ReleaseGeometryServiceLicense checks in the same feature name.
        /// </summary>
        public bool CheckoutGeometryServiceLicense()
        {
            melmedexWrapper.Init(false);
            return melmedexWrapper.CheckOutSingle("disco_level1");
        }

        public bool ReleaseGeometryServiceLicense()
        {
            return melmedexWrapper.CheckInLicense("disco_level1");
        }
    }

}
