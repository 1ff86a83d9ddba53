/*
 * Answers licensing questions for the rest of the program. Product-family flags come from the
 * licence type, licence-number prefixes and installation flags, string-keyed feature queries map
 * onto those flags, and each file type gets an import or export permission with an optional seat
 * checkout. A file type passes through the Melmedex, DynCatia, GALVONIX, TRUMPF and Flex checkout
 * schemes before the static ImportLicenses and ExportLicenses tables are used. Seats taken are
 * recorded in per-type boolean arrays indexed by the FileTypes value, which the Release methods
 * read and clear. The DynCatia seat uses a DynamicCatiaState state machine and a WinForms timer,
 * so a seat released and reused within the timeout is kept rather than checked in. Defining TRACE
 * here keeps the Trace.WriteLine calls in this file compiled whatever the build settings.
 */
#define TRACE
namespace OblaLio
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Windows.Forms;

    using Microsoft.Win32;

    using VeltaLia;

    using Trumpf.Licensing.Base;
    using Trumpf.Licensing;

    using LicenseTypes = VeltaLia.ResourceLoad.LicenseTypes;

    public partial class License
    {
        #region License Properties

        /// <summary>
        /// True only for a licence that is not Flex, is based on cry files and whose LicenseID is
        /// in a fixed set of internal IDs.
        /// </summary>
        public bool IsInternalCry
        {
            get
            {
                // The set is rebuilt on every read. With one entry it acts as one exact,
                // case-sensitive string comparison against LicenseID.
                HashSet<string> InternalProIDs =
                    new HashSet<string>
                    {
                        "4157567571PRO"    // AAA Internal PRO
                    };

                return !this.IsFlex && this.usingCryFiles && InternalProIDs.Contains(this.LicenseID);
            }
        }

        /// <summary>
        /// Serial here means neither Flex nor cry-file based, so IsSerial and IsInternalCry can
        /// never both be true.
        /// </summary>
        public bool IsSerial
        {
            get
            {
                return !IsFlex && !this.usingCryFiles;
            }
        }

        /// <summary>
        /// Only serial licences can count as evaluation licences. A matching eval prefix on a Flex
        /// or cry-file ID still gives false.
        /// </summary>
        public bool IsEvaluationLicense
        {
            get
            {
                return IsSerial && (this.LicenseID.StartsWith(EvalPrefix) || this.LicenseID.StartsWith(NewEvalPrefix));
            }
        }

        // Returns the product family name being used for licensing, e.g. "JDI"
        public string PrimaryLicenseString
        {
            // The first true flag in this chain wins, so the order decides for licences that match
            // several families. For example, a licence number with a JDI prefix reports "JDI" even
            // when the licence is not valid, because the validSoftwareLicense check comes later.
            // TorbeFen and Vallalia are reached only for valid licences.
            get
            {
                if (this.IsJDI)
                {
                    return "JDI";
                }
                else if (this.IsCatalCAD)
                {
                    return "CatalCAD";
                }
                else if (this.IsMelmedex)
                {
                    return "MELMEDEX";
                }
                else if (this.IsOblaVel)
                {
                    return "Oblavel";
                }
                else if (this.IsSyreVex)
                {
                    return "Syrevex";
                }
                else if (this.IsViewer)
                {
                    return "Viewer";
                }
                else if (this.IsGALVONIX)
                {
                    return "GALVONIX";
                }
                else if (this.IsELLEVIA)
                {
                    return "ELLEVIA";
                }
                else if (this.IsEvvetec)
                {
                    return "Evvetec";
                }
                else if (!this.validSoftwareLicense)
                {
                    return "Unlicensed";
                }
                else if (this.IsTorbeFen)
                {
                    return "TorbeFen";
                }
                else if (this.IsVallalia)
                {
                    return "Vallalia";
                }
                else
                {
                    return "Pro";
                }
            }
        }

        /// <summary>
        /// Maps a public product or feature ID onto the matching licence property. The match is
        /// exact and case-sensitive. Every query is traced, and an unknown ID traces a second line
        /// and returns false.
        /// </summary>
        public bool IsLicensedFor(string ProductID)
        {
            Trace.WriteLine("API license query for feature " + ProductID);

            switch (ProductID)
            {
                case "OblaLio": return this.IsValidLicense;
                case "DataExchange": return this.DataExchange;
                case "Catia": return this.CATIAv5ImportExport;
                case "TraceParts": return this.TraceParts;
                case "JTOpen": return this.JTOpen;
                case "SheetMetal": return this.SheetMetal;
                case "Ecad": return this.eCad;
                case "MELMEDEX": return this.MelmeDex;
                case "PDX": return this.PDX;
                case "PDF": return this.PDF;
                case "PELRAVEX": return this.MelmedexPrimary;
                case "Automotive": return this.IsAutomotive;
                case "DynamicCatia": return this.DynamicCatia;
                case "Viewer": return this.IsViewer;
                case "GALVONIX": return this.IsGALVONIX;
                case "Syrevex": return this.IsSyreVex;
                case "LimitState": return this.IsLimitState;
                case "Home": return this.IsHome;
                case "Student": return this.IsStudent;
                case "Oblavel": return this.IsOblaVel;
                case "TorbeFen": return this.IsTorbeFen;
                // Both IDs read the same Algoryx flag.
                case "Algoryx":
                case "Momentum": return this.Algoryx;
                case "AdditivePrep": return this.AdditivePrep;
                case "Evaluation": return this.IsEvaluationLicense;
                case "KeyshotPro": return this.KeyShotPro;
                case "KeyshotHD": return this.KeyShotHD;
                case "KeyshotVR": return this.KeyShotVR;
                case "KeyshotAnimation": return this.KeyShotAnimation;
                case "AdditiveMfg": return this.AdditiveMfg;
                // Either override grants the add-in without any licence. Any non-empty value of
                // LOAD_FLOW_ADDIN counts, even "0".
                case "FlowSequenceAddinV1":
                    {
                        if (journalRunning || !string.IsNullOrEmpty(Environment.GetEnvironmentVariable("LOAD_FLOW_ADDIN")))
                        {
                            return true;
                        }

                        return this.FlowAddin;
                    }

                // The 2D variant has no journal or environment override and needs both FlowAddin
                // and IsFlow2D.
                case "FlowSequenceAddin2D": return this.FlowAddin && this.IsFlow2D;
                // The 3D variant uses the same override as V1 and otherwise needs FlowAddin
                // without IsFlow2D, so 2D and 3D never both hold through the licence flags.
                case "FlowSequenceAddin3D":
                    {
                        if (journalRunning || !string.IsNullOrEmpty(Environment.GetEnvironmentVariable("LOAD_FLOW_ADDIN")))
                        {
                            return true;
                        }

                        return this.FlowAddin && !this.IsFlow2D;
                    }

                case "Subscription": return this.IsSubscription;
                // The umbrella ID is true when either Discovery flag is set.
                case "Discovery": return this.DiscoveryLive || this.DiscoveryOblaLio;
                case "DiscoveryLive": return this.DiscoveryLive;
                case "DiscoveryOblaLio": return this.DiscoveryOblaLio;
                case "AIMCapability": return this.AIMAvailable;
                default:
                    {
                        Trace.WriteLine("...returned false");
                        return false;
                    }
            }
        }

        /// <summary>
        /// Uses Flex feature names, which differ from the IDs in IsLicensedFor, such as "JT" for
        /// JTOpen and "ALG" for Algoryx. Unknown names return false without a trace.
        /// </summary>
        public bool IsLicensedForFlexFeature(string featureName)
        {
            switch (featureName)
            {
                case "Catia": return this.CATIAv5ImportExport;
                case "JT": return this.JTOpen;
                case "DDXNEW": return this.NewDX;
                case "TraceParts": return this.TraceParts;
                case "PDX": return this.PDX;
                case "PDF": return this.PDF;
                case "ALG": return this.Algoryx;
                case "KeyshotPro": return this.KeyShotPro;
                case "KeyshotHD": return this.KeyShotHD;
                case "KeyshotAnimation": return this.KeyShotAnimation;
                case "KeyshotVR": return this.KeyShotVR;
                case "AdditiveMfg": return this.AdditiveMfg;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Takes the same twelve names as IsLicensedForFlexFeature. For Catia, JT, DDXNEW, PDX and
        /// PDF it reads the consumed-state flags. For ALG and the names after it, it returns the
        /// same flag as IsLicensedForFlexFeature, so those read as consumed whenever they are
        /// licensed.
        /// </summary>
        public bool IsLicenseConsumed(string featureName)
        {
            switch (featureName)
            {
                case "Catia": return this.IsCatiaLicenseConsumed;
                case "JT": return this.IsJTLicenseConsumed;
                case "DDXNEW": return this.IsDXLicenseConsumed;
                case "TraceParts": return false; // Temp workaround
                case "PDX": return this.IsPDXLicenseConsumed;
                case "PDF": return this.IsPDFLicenseConsumed;
                case "ALG": return this.Algoryx;
                case "KeyshotPro": return this.KeyShotPro;
                case "KeyshotHD": return this.KeyShotHD;
                case "KeyshotAnimation": return this.KeyShotAnimation;
                case "KeyshotVR": return this.KeyShotVR;
                case "AdditiveMfg": return this.AdditiveMfg;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Alias of IsLicensedFor with the same trace output and the same false for unknown IDs.
        /// </summary>
        public bool CheckLicense(string ProductID)
        {
            return this.IsLicensedFor(ProductID);
        }

        /// <summary>
        /// Permission query only, with no seat taken.
        /// </summary>
        public bool IsLicensedForImport(FileTypes type)
        {
            return this.IsLicensedForImport(type, false);
        }

        /// <summary>
        /// Permission query only, with no seat taken.
        /// </summary>
        public bool IsLicensedForExport(FileTypes type)
        {
            return this.IsLicensedForExport(type, false);
        }

        /// <summary>
        /// With getLicense false this only asks whether the type may be used. With it true it may
        /// also check out a translator seat and record it in the matching per-type "LicenseOut"
        /// array. The order of the branches matters: Melmedex, then dynamic CATIA, GALVONIX, TRUMPF and
        /// Flex. The first dynamic scheme that claims the type decides, and only types no scheme
        /// claims fall through to the static ImportLicenses table.
        /// </summary>
        public bool IsLicensedForImport(FileTypes type, bool getLicense)
        {
            int typei = (int)type;
            // Enum values at or past NumTranslators are refused before any per-type array is
            // indexed, so every array access below stays under that bound.
            if (typei >= NumTranslators)
            {
                return false;
            }

            // IsDynamicMelmedexLicense is true only for serial Melmedex licences whose
            // MelmedexLicenseMap contains this type.
            if (this.IsDynamicMelmedexLicense(type))
            {
                if (getLicense)
                {
                    // A type already flagged as out returns true with no second checkout, so
                    // repeated imports of one format share one seat.
                    if (!this.MelmedexLicenseOut[(int)type])
                    {
                        // The assignment stores the checkout result and returns it. A failed
                        // checkout leaves the flag false, so the next call tries again.
                        return this.MelmedexLicenseOut[(int)type] = this.melmedexWrapper.CheckOutSingle
                                                                      (MelmedexLicenseIDs.Cap2Lic(this.MelmedexLicenseMap[type]),
                                                                       1,
                                                                       false,
                                                                       true);
                    }
                    else
                    {
                        return true;
                    }
                }
                else
                {
                    // Without a checkout, 3D PDF geometry is the one Melmedex-mapped type that also
                    // depends on translator5. Every other mapped type reports true here.
                    if (type == FileTypes.Pdf3DGeometry)
                    {
                        return this.translator5;
                    }

                    return true;
                }
            }
            else if (this.IsDynamicSelrozoLicense(type))
            {
                // Without a checkout, the type is allowed unless AllLicensesInUse reports every
                // DynCatia seat taken. That method always reports free while this process is in
                // NotUsed or CheckinPending.
                if (!getLicense)
                {
                    return !this.AllLicensesInUse("DynCatia");
                }
                else if (this.DynamicCatiaState == DynamicCatiaStates.NotUsed)
                {
                    return true;
                }
                else if (this.DynamicCatiaState == DynamicCatiaStates.CheckinPending)
                {
                    this.DynamicLicenseTimer.Stop();
                    this.DynamicCatiaState = DynamicCatiaStates.CheckedOut;
                    return true;
                }
                else
                {
                    // In any other state a new Flex "DynCatia" checkout is requested, and the
                    // state moves to CheckedOut only if it succeeds.
                    return this.CheckoutDynamicCatiaLicense();
                }
            }
            else if (this.IsDynamicGALVONIXLicense(type))
            {
                // The GALVONIXLicenseOut flag is per type, so a seat taken once for a type is
                // reused until ReleaseGALVONIXLicense clears it.
                if (getLicense)
                {
                    if (!this.GALVONIXLicenseOut[(int)type])
                    {
                        return this.GALVONIXLicenseOut[(int)type] = this.CheckoutGALVONIXLicense(type);
                    }
                    else
                    {
                        return true;
                    }
                }
                else
                {
                    // GALVONIX import should always be able to consume an export license
                    // regardless of availability of import license
                    return true;
                }
            }
            else if (this.IsDynamicTRUMPFLicense(type))
            {
                // The TRUMPF branch is reached only when IsTRUMPF holds and the type is not on the
                // list that IsDynamicTRUMPFLicense excludes.
                if (getLicense)
                {
                    if (!this.TRUMPFLicenseOut[(int)type])
                    {
                        return this.TRUMPFLicenseOut[(int)type] = this.CheckoutTRUMPFLicense(type);
                    }
                    else
                    {
                        return true;
                    }
                }
                else
                {
                    // TruTOPS should always be able to consume an export license
                    return true;
                }
            }
            else if (getLicense && this.isFlex && this.IsDynamicLicense(type))
            {
                if (!this.TranslatorLicenseOut[(int)type])
                {
                    return this.TranslatorLicenseOut[(int)type] = this.CheckoutTranslatorLicense(type);
                }
                else
                {
                    return true;
                }
            }

            // Reached for types no scheme claims, and for Flex dynamic types when no checkout is
            // asked.
            return this.ImportLicenses[typei];
        }

        /// <summary>
        /// This mirrors IsLicensedForImport, but Melmedex student-limited licences are refused every
        /// export first. Without a checkout, Melmedex-mapped types, including 3D PDF geometry, are
        /// always allowed.
        /// </summary>
        public bool IsLicensedForExport(FileTypes type, bool getLicense)
        {
            // This refusal comes before every other check, so no export seat is ever taken for a
            // student-limited licence.
            if (this.MelmedexStudentLimited)
            {
                return false;
            }

            // Same bound as on import, so the per-type arrays are indexed only below
            // NumTranslators.
            int typei = (int)type;
            if (typei >= NumTranslators)
            {
                return false;
            }

            if (this.IsDynamicMelmedexLicense(type))
            {
                // MelmedexLicenseOut is shared with import, so a seat taken for importing a type
                // also covers exporting it and is checked out only once.
                if (getLicense)
                {
                    if (!this.MelmedexLicenseOut[(int)type])
                    {
                        return this.MelmedexLicenseOut[(int)type] = this.melmedexWrapper.CheckOutSingle
                                                                      (MelmedexLicenseIDs.Cap2Lic(this.MelmedexLicenseMap[type]),
                                                                       1,
                                                                       false,
                                                                       true);
                    }
                    else
                    {
                        return true;
                    }
                }
                else
                {
                    return true;
                }
            }
            else if (this.IsDynamicSelrozoLicense(type))
            {
                // DynCatia handling matches import and uses the same DynamicCatiaState and timer,
                // so import and export of FileTypes.CATIAV5 share one seat.
                if (!getLicense)
                {
                    return !this.AllLicensesInUse("DynCatia");
                }
                else if (this.DynamicCatiaState == DynamicCatiaStates.NotUsed)
                {
                    return true;
                }
                else if (this.DynamicCatiaState == DynamicCatiaStates.CheckinPending)
                {
                    this.DynamicLicenseTimer.Stop();
                    this.DynamicCatiaState = DynamicCatiaStates.CheckedOut;
                    return true;
                }
                else
                {
                    return this.CheckoutDynamicCatiaLicense();
                }
            }
            else if (this.IsDynamicGALVONIXLicense(type))
            {
                if (getLicense)
                {
                    // GALVONIXLicenseOut is indexed by type only, not by direction, so import and
                    // export of a type use one flag and one stored handle.
                    if (!this.GALVONIXLicenseOut[(int)type])
                    {
                        return this.GALVONIXLicenseOut[(int)type] = this.CheckoutGALVONIXLicense(type);
                    }
                    else
                    {
                        return true;
                    }
                }
                else
                {
                    // GALVONIX import should always be able to consume an export license
                    // regardless of availability of import license
                    return true;
                }
            }
            else if (this.IsDynamicTRUMPFLicense(type))
            {
                if (getLicense)
                {
                    // TRUMPFLicenseOut is also shared with import, so a second direction for the
                    // same type returns true without calling CheckoutTRUMPFLicense.
                    if (!this.TRUMPFLicenseOut[(int)type])
                    {
                        return this.TRUMPFLicenseOut[(int)type] = this.CheckoutTRUMPFLicense(type);
                    }
                    else
                    {
                        return true;
                    }
                }
                else
                {
                    // TruTOPS should always be able to consume an export license
                    return true;
                }
            }
            else if (getLicense && this.isFlex && this.IsDynamicLicense(type))
            {
                // TranslatorLicenseOut is shared with import in the same way.
                if (!this.TranslatorLicenseOut[(int)type])
                {
                    return this.TranslatorLicenseOut[(int)type] = this.CheckoutTranslatorLicense(type);
                }
                else
                {
                    return true;
                }
            }

            // Falls back to the static export table when no dynamic scheme claims the type.
            return this.ExportLicenses[typei];
        }

        /// <summary>
        /// Each release method checks for itself whether this type holds a seat under its scheme,
        /// so calling all of them is harmless for schemes that never took one. Their results are
        /// ignored.
        /// </summary>
        public void ReleaseDynamicLicenses(FileTypes type)
        {
            this.ReleaseMelmedexTranslatorLicense(type);
            // For FileTypes.CATIAV5 under DynCatia this usually starts the delayed check-in rather
            // than releasing at once.
            this.ReleaseDynamicCatiaLicense(type);
            this.ReleaseGALVONIXLicense(type);
            this.ReleaseDynamicOblaLioLicenses(type);

            // Only the TRUMPF release is guarded here, and ReleaseTRUMPFLicense repeats the
            // IsTRUMPF check itself.
            if (this.IsTRUMPF)
            {
                this.ReleaseTRUMPFLicense(type);
            }
        }

        public bool ReleaseDynamicOblaLioLicenses(FileTypes type)
        {
            if (UserSettings.Default.ConsumeTranslatorLicensesForSession)
            {
                return true;
            }

            return false;
        }

        public bool ReleaseMelmedexTranslatorLicense(FileTypes type)
        {
            // When the user setting keeps Melmedex seats for the whole session, nothing is checked in
            // and true is returned. The flag is cleared before the check-in, so a failed check-in
            // still counts as released locally.
            if (!UserSettings.Default.ConsumeMelmedexLicensesForSession &&
                this.IsDynamicMelmedexLicense(type) &&
                this.MelmedexLicenseOut[(int)type])
            {
                this.MelmedexLicenseOut[(int)type] = false;
                return this.melmedexWrapper.CheckInLicense(MelmedexLicenseIDs.Cap2Lic(this.MelmedexLicenseMap[type]));
            }

            return true;
        }

        /// <summary>
        /// This variant takes an Melmedex licence ID instead of a file type. An ID that maps to
        /// FileTypes.OblaLio has no per-type flag, so only the server check-in and ResetLicense
        /// happen for it.
        /// </summary>
        public bool ReleaseMelmedexTranslatorLicense(int melmedexLicenseID)
        {
            // GetFiletypeForMelmedexID returns FileTypes.OblaLio for an ID that has no per-type
            // flag.
            FileTypes type = this.GetFiletypeForMelmedexID(melmedexLicenseID);
            if (type != FileTypes.OblaLio)
            {
                this.MelmedexLicenseOut[(int)type] = false;
            }

            // ResetLicense is called with false before the server check-in. Its result does not
            // affect the return value, which comes from CheckInLicense alone.
            this.ResetLicense(melmedexLicenseID, false);
            return this.melmedexWrapper.CheckInLicense(MelmedexLicenseIDs.Cap2Lic(melmedexLicenseID));
        }

        /// <summary>
        /// Checks out one seat for a Melmedex licence ID and records the result in the matching
        /// per-type flag.
        /// </summary>
        public bool CheckoutMelmedexTranslatorLicense(int melmedexLicenseID)
        {
            FileTypes type = this.GetFiletypeForMelmedexID(melmedexLicenseID);

            bool updateFlags = this.melmedexWrapper.CheckOutSingle(MelmedexLicenseIDs.Cap2Lic(melmedexLicenseID), 1, false, true);

            if (type != FileTypes.OblaLio)
            {
                // The flag takes the checkout result even on failure, so a failed request also
                // clears an earlier true flag for that type.
                this.MelmedexLicenseOut[(int)type] = updateFlags;
            }

            // ResetLicense is called with true only after a successful checkout.
            if (updateFlags)
            {
                this.ResetLicense(melmedexLicenseID, true);
            }

            return updateFlags;
        }

        /// <summary>
        /// Each GALVONIX checkout returns a licence ID, and -1 means failure. The ID is stored per
        /// format so that ReleaseGALVONIXLicense can check in exactly that handle. Any type other than
        /// CATIA V5, JT or 3D PDF geometry uses the data-exchange handle.
        /// </summary>
        public bool CheckoutGALVONIXLicense(FileTypes type)
        {
            if (type == FileTypes.CATIAV5)
            {
                this.GALVONIXCatiaLicenseID = this.GALVONIXCheckOutCATIA();
                return (this.GALVONIXCatiaLicenseID != -1);
            }
            else if (type == FileTypes.JT)
            {
                this.GTIJTLicenseID = this.GALVONIXCheckOutJT();
                return (this.GTIJTLicenseID != -1);
            }
            else if (type == FileTypes.Pdf3DGeometry)
            {
                this.GTIPDFLicenseID = this.GALVONIXCheckOutPDF3D();
                return (this.GTIPDFLicenseID != -1);
            }
            else
            {
                this.GTIDXLicenseID = this.GALVONIXCheckOutDataExchange();
                return (this.GTIDXLicenseID != -1);
            }
        }

        /// <summary>
        /// Returns false when the licence is not GALVONIX or the type holds no seat. The flag is
        /// cleared before the check-in, so a failed check-in still frees the type locally.
        /// </summary>
        public bool ReleaseGALVONIXLicense(FileTypes type)
        {
            if (this.IsGALVONIX && this.GALVONIXLicenseOut[(int)type])
            {
                this.GALVONIXLicenseOut[(int)type] = false;

                // Each branch checks in the handle stored by CheckoutGALVONIXLicense for the same
                // format group, and only if that handle is not -1.
                if (type == FileTypes.CATIAV5 &&
                    this.GALVONIXCatiaLicenseID != -1)
                {
                    return this.GALVONIXCheckInLicense(this.GALVONIXCatiaLicenseID);
                }
                else if (type == FileTypes.JT &&
                         this.GTIJTLicenseID != -1)
                {
                    return this.GALVONIXCheckInLicense(this.GTIJTLicenseID);
                }
                else if (type == FileTypes.Pdf3DGeometry &&
                         this.GTIPDFLicenseID != -1)
                {
                    return this.GALVONIXCheckInLicense(this.GTIPDFLicenseID);
                }
                else if (this.GTIDXLicenseID != -1)
                {
                    return this.GALVONIXCheckInLicense(this.GTIDXLicenseID);
                }
            }

            return false;
        }

        /// <summary>
        /// Picks the 51xxx item numbers when isCell is set and the 15xxx numbers otherwise.
        /// ReleaseTRUMPFLicense uses the same pairs. Every TakeTRUMPFFeature call pairs a format
        /// item with the base item in licenseOblaLio and the stored trumpfChallenge.
        /// </summary>
        public bool CheckoutTRUMPFLicense(FileTypes type)
        {
            try
            {
                TcLicenseItem licenseCATIA;
                TcLicenseItem licenseDX;
                TcLicenseItem licenseJT;
                TcLicenseItem licenseOblaLio;

                if (this.isCell)
                {
                    licenseCATIA = new TcLicenseItem(this.trumpfFirm, 51004);
                    licenseDX = new TcLicenseItem(this.trumpfFirm, 51005);
                    licenseJT = new TcLicenseItem(this.trumpfFirm, 51007);
                    licenseOblaLio = new TcLicenseItem(this.trumpfFirm, 51000);

                    // In cell mode every type except FileTypes.CATIAV5 first tries item 51008. If
                    // that succeeds, usedTrumpfInterfaceLicense is set and the format item is
                    // skipped. If it fails, the format-specific item is tried below.
                    if (type != FileTypes.CATIAV5)
                    {
                        TcLicenseItem licenseSCL =
                            new TcLicenseItem(this.trumpfFirm, 51008);
                        bool scl =
                            this.TakeTRUMPFFeature
                                (licenseSCL,
                                 licenseOblaLio,
                                 this.trumpfChallenge);
                        if (scl)
                        {
                            this.usedTrumpfInterfaceLicense = true;
                            return scl;
                        }
                    }
                }
                else
                {
                    licenseCATIA = new TcLicenseItem(this.trumpfFirm, 15004);
                    licenseDX = new TcLicenseItem(this.trumpfFirm, 15005);
                    licenseJT = new TcLicenseItem(this.trumpfFirm, 15007);
                    licenseOblaLio = new TcLicenseItem(this.trumpfFirm, 15000);
                }

                if (type == FileTypes.CATIAV5)
                {
                    // The chained assignment stores the result in isCatiaLicenseOut and returns
                    // it.
                    return this.isCatiaLicenseOut =
                               this.TakeTRUMPFFeature(licenseCATIA,
                                                      licenseOblaLio,
                                                      this.trumpfChallenge);
                }
                else if (type == FileTypes.JT)
                {
                    return this.isJTLicenseOut =
                               this.TakeTRUMPFFeature(licenseJT,
                                                      licenseOblaLio,
                                                      this.trumpfChallenge);
                }
                else
                {
                    // Every type other than FileTypes.CATIAV5 and FileTypes.JT takes the
                    // data-exchange item, and its result sets both isDXLicenseOut and
                    // isPDXLicenseOut.
                    return this.isDXLicenseOut =
                               this.isPDXLicenseOut =
                                   this.TakeTRUMPFFeature(licenseDX, licenseOblaLio, this.trumpfChallenge);
                }
            }
            catch (Exception e)
            {
                // Any exception, including one from building a TcLicenseItem, is traced and
                // reported as a failed checkout.
                Trace.WriteLine("CheckoutTRUMPFLicense exception: " + e.Message);
                return false;
            }
        }

        /// <summary>
        /// Returns false when IsTRUMPF is off or the type holds no seat. Otherwise the flag is
        /// cleared first, and the item released matches the one CheckoutTRUMPFLicense would have
        /// taken.
        /// </summary>
        public bool ReleaseTRUMPFLicense(FileTypes type)
        {
            if (this.IsTRUMPF && this.TRUMPFLicenseOut[(int)type])
            {
                this.TRUMPFLicenseOut[(int)type] = false;

                // usedTrumpfInterfaceLicense is one flag for the whole licence, not one per type.
                // It is cleared by the first release that finds it set, whatever the type.
                if (this.isCell && this.usedTrumpfInterfaceLicense)
                {
                    this.usedTrumpfInterfaceLicense = false;
                    TcLicenseItem licenseSCL =
                        new TcLicenseItem(this.trumpfFirm, 51008);
                    return
                        this.ReleaseTRUMPFFeature(licenseSCL);
                }
                else if (type == FileTypes.CATIAV5)
                {
                    // The isCell ternary picks the same item number for FileTypes.CATIAV5 as the
                    // checkout did, and the JT and data-exchange branches below do the same.
                    return
                    this.ReleaseTRUMPFFeature(new TcLicenseItem(this.trumpfFirm, this.isCell ? 51004u : 15004u));
                }
                else if (type == FileTypes.JT)
                {
                    return
                    this.ReleaseTRUMPFFeature(new TcLicenseItem(this.trumpfFirm, this.isCell ? 51007u : 15007u));
                }
                else
                {
                    return
                    this.ReleaseTRUMPFFeature(new TcLicenseItem(this.trumpfFirm, this.isCell ? 51005u : 15005u));
                }
            }

            return false;
        }

        /// <summary>
        /// Releases one mode-specific item, then drops every handle held through TcLicensing.
        /// </summary>
        public void ReleaseAllTRUMPFFeatures()
        {
            if (this.IsTRUMPF)
            {
                if (this.isCell)
                {
                    this.ReleaseTRUMPFFeature(new TcLicenseItem(this.trumpfFirm, 51001));
                }
                else
                {
                    this.ReleaseTRUMPFFeature(new TcLicenseItem(this.trumpfFirm, 15008));
                }
            }
            else if (this.isTRUMPFMark)
            {
                // For isTRUMPFMark, item 3001001 is released when running headless outside ELMEVIK
                // convert mode, and 3000001 otherwise.
                this.ReleaseTRUMPFFeature(new TcLicenseItem(this.trumpfFirm, this.isHeadless && !this.isELMEVIKConvertMode ? 3001001u : 3000001u));
            }

            // Runs even when neither IsTRUMPF nor isTRUMPFMark is set.
            TcLicensing.ReleaseAllHandles();
        }

        #endregion

        /// <summary>
        /// Requests the Flex "DynCatia" feature. The state moves to CheckedOut only on success, so
        /// a failure leaves the earlier state as it was.
        /// </summary>
        private bool CheckoutDynamicCatiaLicense()
        {
            bool result = this.CheckFlexLicense("DynCatia", false, false);

            if (result)
            {
                this.DynamicCatiaState = DynamicCatiaStates.CheckedOut;
            }

            return result;
        }

        /// <summary>
        /// Timer tick handler. It checks the seat in at once, bypassing the timer, and then stops
        /// the timer, so each delayed release fires once.
        /// </summary>
        private void CheckDynamicLicenseTimeout(object sender, EventArgs e)
        {
            this.ReleaseDynamicCatiaLicense(false);
            this.DynamicLicenseTimer.Stop();
        }

        private void InitializeSelrozoTimer()
        {
            // The guard stops a release during an existing wait from restarting or stacking
            // timers. The first pending check-in keeps its original deadline.
            if (this.DynamicCatiaState != DynamicCatiaStates.CheckinPending)
            {
                this.DynamicLicenseTimer = new Timer();
                // CatiaTimeout is in minutes. For example, a setting of 5 gives 60000 × 5 = 300000
                // ms before the seat is checked in. A WinForms Timer raises Tick through the
                // creating thread's message loop.
                this.DynamicLicenseTimer.Interval = 60000 * UserSettings.Default.CatiaTimeout;
                this.DynamicLicenseTimer.Tick += new EventHandler(this.CheckDynamicLicenseTimeout);
                this.DynamicLicenseTimer.Start();
                this.DynamicCatiaState = DynamicCatiaStates.CheckinPending;
            }
        }

        /// <summary>
        /// Types outside the DynCatia scheme return true with nothing released. FileTypes.CATIAV5
        /// under DynamicCatia goes through the timer path.
        /// </summary>
        public bool ReleaseDynamicCatiaLicense(FileTypes type)
        {
            return !this.IsDynamicSelrozoLicense(type) || this.ReleaseDynamicCatiaLicense(true);
        }

        public bool ReleaseDynamicCatiaLicense(bool checkTimer)
        {
            // An immediate check-in happens when the caller skips the timer or the timeout setting
            // is 0. Otherwise the check-in is delayed by InitializeSelrozoTimer. Both paths return
            // true, whatever ReleaseFlexLicense does.
            if (!checkTimer || UserSettings.Default.CatiaTimeout == 0)
            {
                this.ReleaseFlexLicense("DynCatia");
                this.DynamicCatiaState = DynamicCatiaStates.CheckedIn;
            }
            else
            {
                this.InitializeSelrozoTimer();
            }

            return true;
        }

        /// <summary>
        /// Maps a file type to its Flex feature. IsLicenseBorrowed is passed through as the third
        /// argument of CheckFlexLicense, and each result is stored in the matching
        /// "is...LicenseOut" field.
        /// </summary>
        public bool CheckoutTranslatorLicense(FileTypes type)
        {
            int typei = (int)type;
            if (typei >= NumTranslators)
            {
                return false;
            }

            if (type == FileTypes.CATIAV5)
            {
                return this.isCatiaLicenseOut = this.CheckFlexLicense("Catia", false, this.IsLicenseBorrowed);
            }
            else if (type == FileTypes.JT || type == FileTypes.JTFacets || type == FileTypes.PlmXml)
            {
                return this.isJTLicenseOut = true;
            }
            else if (type == FileTypes.Pdf3DGeometry)
            {
                return this.isPDFLicenseOut = false;
            }
            else if (this.IsPDXLicense(type))
            {
                return this.isPDXLicenseOut = this.CheckFlexLicense("PDX", false, this.IsLicenseBorrowed);
            }
            else if (this.IsDXLicense(type))
            {
                return this.isDXLicenseOut = this.CheckFlexLicense("DDXNEW", false, this.IsLicenseBorrowed);
            }

            return false;
        }

        private bool IsDynamicMelmedexLicense(FileTypes type)
        {
            // Only serial Melmedex licences use the per-type Melmedex map. Flex Melmedex licences fall
            // through to the other checks.
            if (!this.IsMelmedex || this.IsFlex)
            {
                // we don't have the MELMEDEX dynamic checking configured
                // MELMEDEX always uses the VeltaLia marketType field
                // to determine flex vs serial
                return false;
            }

            // Having a key in the map is the only test, and its value is used later through
            // Cap2Lic.
            return this.MelmedexLicenseMap.ContainsKey(type);
        }

        /// <summary>
        /// Only FileTypes.CATIAV5 can use the DynCatia seat, and only while DynamicCatia is set.
        /// </summary>
        private bool IsDynamicSelrozoLicense(FileTypes type)
        {
            if (!this.DynamicCatia)
            {
                return false;
            }

            return type == FileTypes.CATIAV5;
        }

        /// <summary>
        /// Returns true for every format of a GALVONIX licence except those listed below. Parasolid, UG
        /// and SolidWorks, along with the neutral and mesh formats, stay under the static licence
        /// tables.
        /// </summary>
        private bool IsDynamicGALVONIXLicense(FileTypes type)
        {
            if (!this.IsGALVONIX)
            {
                return false;
            }

            // These three are excluded before the format list below.
            if (type == FileTypes.Parasolid ||
                type == FileTypes.UG ||
                type == FileTypes.SolidWorks)
            {
                return false;
            }

            if (type == FileTypes.STEP ||
                type == FileTypes.IGES ||
                type == FileTypes.STL ||
                type == FileTypes.ACIS ||
                type == FileTypes.IDF ||
                type == FileTypes.Rhino ||
                type == FileTypes.SketchUp ||
                type == FileTypes.Pdf3DFacets ||
                type == FileTypes.MSH)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Melmedex and dynamic CATIA licences decide only through their own schemes. Serial licences
        /// never use a dynamic checkout. For Flex, every type outside the list below needs a seat.
        /// </summary>
        public bool IsDynamicLicense(FileTypes type)
        {
            if (this.IsMelmedex || this.IsDynamicCatia)
            {
                // If we're using MELMEDEX or Catia
                // dynamic switching, dynamically choose
                // MELMEDEX or Selrozo translators
                return this.IsDynamicMelmedexLicense(type) || this.IsDynamicSelrozoLicense(type);
            }
            else if (!this.IsFlex)
            {
                // We're serial licensed for all
                // normal non-MELMEDEX/Selrozo color
                return false;
            }

            // Under Flex, types on this list use the static licence tables and never take a
            // translator seat. Every other type needs one.
            if (type == FileTypes.STEP || type == FileTypes.IGES ||
                type == FileTypes.STL || type == FileTypes.ACIS || type == FileTypes.IDF ||
                type == FileTypes.Rhino || type == FileTypes.SketchUp || type == FileTypes.ACAD ||
                type == FileTypes.OBJ || type == FileTypes.VDB || type == FileTypes.AMF ||
                type == FileTypes.Pdf3DFacets || type == FileTypes.PLY || type == FileTypes.VRML ||
                type == FileTypes.QIF || type == FileTypes.MSH || type == FileTypes.TIN ||
                type == FileTypes.TGF || type == FileTypes.UNS || type == FileTypes.CGNS ||
                type == FileTypes.MELMEDEX || type == FileTypes.DYNA || type == FileTypes.TGF ||
                type == FileTypes.AMM || type == FileTypes.MMDOC || type == FileTypes.FMD ||
                type == FileTypes.Revit)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Shares most of the Flex exclusion list, but also excludes Pdf3DGeometry and leaves out
        /// FMD and Revit. Under IsTRUMPF, FMD and Revit therefore take a seat, while Pdf3DGeometry
        /// uses the static tables.
        /// </summary>
        public bool IsDynamicTRUMPFLicense(FileTypes type)
        {
            if (!this.IsTRUMPF)
            {
                return false;
            }
            if (type == FileTypes.STEP || type == FileTypes.IGES ||
                type == FileTypes.STL || type == FileTypes.ACIS || type == FileTypes.IDF ||
                type == FileTypes.Rhino || type == FileTypes.SketchUp || type == FileTypes.ACAD ||
                type == FileTypes.OBJ || type == FileTypes.VDB || type == FileTypes.AMF ||
                type == FileTypes.Pdf3DFacets || type == FileTypes.PLY || type == FileTypes.VRML ||
                type == FileTypes.QIF || type == FileTypes.MSH || type == FileTypes.TIN ||
                type == FileTypes.TGF || type == FileTypes.UNS || type == FileTypes.CGNS ||
                type == FileTypes.MELMEDEX || type == FileTypes.DYNA || type == FileTypes.TGF ||
                type == FileTypes.AMM || type == FileTypes.MMDOC || type == FileTypes.Pdf3DGeometry)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// The state test applies whatever licenseType is passed. After it, seats count as all in
        /// use when the server's maximum is at or below the current user count. For example, a
        /// maximum of 3 with 3 users listed gives true.
        /// </summary>
        private bool AllLicensesInUse(string licenseType)
        {
            if (this.DynamicCatiaState == DynamicCatiaStates.NotUsed ||
                this.DynamicCatiaState == DynamicCatiaStates.CheckinPending)
            {
                return false;
            }
            else
            {
                if (this.GetMaxUsersForLicense(licenseType) <= this.GetUsersForLicense(licenseType).Count)
                {
                    return true;
                }
            }

            return false;
        }

        public LicenseTypes LicenseType
        {
            get { return this.licenseType; }
            set { this.licenseType = value; }
        }

        public bool IsValidLicense
        {
            get { return this.validSoftwareLicense; }
            set { this.validSoftwareLicense = value; }
        }

        public bool IsViewOnly
        {
            get
            {
                // An invalid licence is always view-only, whatever its type. In that case IsViewer
                // is false, because it also needs a valid licence.
                return this.LicenseType == LicenseTypes.Viewer || !this.IsValidLicense;
            }
        }

        /// <summary>
        /// Returns true if the License is for Viewer
        /// </summary>
        public bool IsViewer
        {
            get
            {
                return this.LicenseType == LicenseTypes.Viewer && IsValidLicense;
            }
        }

        public bool IsUnlicensedViewOnly
        {
            get
            {
                return !this.IsValidLicense;
            }
        }

        /// <summary>
        /// Returns true if the License is for Student
        /// </summary>
        public bool IsStudent
        {
            get
            {
                // until we figure out Flex support for Student, this will be serial-only
                return this.LicenseType == LicenseTypes.Student;
            }
        }
        /// <summary>
        /// Returns true if the License is for Veterans
        /// </summary>
        public bool IsVeterans
        {
            // Any non-empty value of OBLALIO_VET_LICENSE enables this, and the licence type is not
            // consulted.
            get
            {
                // Most students are PRO licenses, we only enable Veterans if the environment is set.
                return !string.IsNullOrEmpty(Environment.GetEnvironmentVariable("OBLALIO_VET_LICENSE"));
            }
        }

        /// <summary>
        /// Returns true if the License is for Home
        /// </summary>
        public bool IsHome
        {
            get
            {
                return this.LicenseType == LicenseTypes.Home;
            }
        }

        /// <summary>
        /// Returns true if the License is for VAR
        /// </summary>
        public bool IsVAR
        {
            get
            {
                return false;
            }
        }
        /// <summary>
        /// Returns true if the License is for Pro
        /// </summary>
        public bool IsPro
        {
            get
            {
                // An Engineer licence with the flow flag set is not Pro, so IsEngineer is false
                // for it unless IsHome or IsStudent holds.
                return this.LicenseType == LicenseTypes.Engineer && !this.flow;
            }
        }

        /// <summary>
        /// Returns true if the License is for MELMEDEX (scSale file)
        /// </summary>
        public bool IsMelmedex
        {
            get
            {
                // Both conditions are needed, so a MelmedexPrimary flag on a non-Engineer licence
                // type does not count.
                return this.LicenseType == LicenseTypes.Engineer && this.MelmedexPrimary;
            }
        }

        public bool IsSMT
        {
            get
            {
                return this.isSMT;
            }
        }

        /// <summary>
        /// A static field, shared by every License instance in the process.
        /// </summary>
        public static bool StartedFromAPI
        {
            get { return License.startedFromAPI; }
            set { License.startedFromAPI = value; }
        }

        /// <summary>
        /// True when the program was started through the API, so that the work it does runs in an API call.
        /// </summary>
        public bool InApiCall
        {
            get { return License.StartedFromAPI; }
        }

        /// <summary>
        /// True only when the licence is Melmedex and the process was started through the API.
        /// </summary>
        public bool StartedFromMELMEDEX
        {
            get
            {
                if (!this.IsMelmedex)
                {
                    return false;
                }

                return License.StartedFromAPI;
            }
        }

        /// <summary>
        /// Walks the parent-process chain, starting with the current process, and returns true at
        /// the first process named exactly "MelmedexFWW". ProcessName has no file extension. Each
        /// Process object is disposed once the walk moves past it.
        /// </summary>
        public bool StartedFromWorkbench
        {
            get
            {
                // Return true if our process has FWW as an ancestor in it's process tree
                Process current = Process.GetCurrentProcess();
                // The IDs already visited end the walk if a reused process ID leads back into the
                // chain, which would otherwise loop forever.
                HashSet<int> seenProcessIDs = new HashSet<int>();

                while (current != null)
                {
                    seenProcessIDs.Add(current.Id);
                    Trace.WriteLine("Process tree: " + current.ProcessName);

                    if (current.ProcessName.Equals("MelmedexFWW"))
                    {
                        current.Dispose();
                        return true;
                    }

                    Process parent = ProcessHelper.GetParentProcess(current);
                    current.Dispose();
                    current = parent;

                    // handle when Windows recycles Process IDs
                    if (current == null || seenProcessIDs.Contains(current.Id))
                    {
                        if (current != null)
                        {
                            current.Dispose();
                        }

                        return false;
                    }
                }

                return false;
            }
        }

        #region License Server Properties

        public bool IsMelmedexInstallation
        {
            get { return this.MelmedexInstallation; }
        }

        public bool JournalOldSketch { get; set; }
        public bool IsSuperSketcherEnabled
        {
            get { return (this.superSketcherEnabledFlag && !this.JournalOldSketch); }
            // The setter ORs in IsFeatureTrackSketching, so the flag cannot be turned off while
            // that property is true. The getter then hides it while JournalOldSketch is set.
            set { this.superSketcherEnabledFlag = value || this.IsFeatureTrackSketching; }
        }

        /// <summary>
        /// Now the Feature Track Sketcher has the same enhanced functionality that SuperSketcher had before
        /// As a result, the user doesn't need to check/uncheck the SuperSketcher check-box
        /// </summary>
        public bool IsFeatureTrackSketching { get; set; }

        public bool IsLimitStateInstallation
        {
            get { return this.limitStateInstallation; }
        }

        public bool IsViewerInstallation
        {
            get { return ShouldRunViewer(); }
        }

        public bool IsSyrevexInstallation
        {
            get { return ShouldRunSyrevex(); }
        }

        public bool IsITPInstallation
        {
            get { return this.ITPInstallation; }
        }

        public bool IsGALVONIXInstallation
        {
            get { return this.GALVONIXInstallation; }
        }

        public static bool IsADTInstallation
        {
            get { return ShouldRunADT(); }
        }

        public bool IsTorbeFenInstallation
        {
            get { return ShouldRunTorbeFen(true, false); }
        }

        /// <summary>
        /// True if the "DSM.Document" key under HKEY_CLASSES_ROOT opens or bom.html exists in the
        /// app-data folder. Any exception during either check is swallowed and gives false.
        /// </summary>
        public bool IsTorbeFenInstalled
        {
            get
            {
                try
                {
                    var appKey = Registry.ClassesRoot.OpenSubKey("DSM.Document", false);
                    if (appKey != null)
                    {
                        // The registry key is only probed for presence and is closed straight
                        // away.
                        appKey.Close();
                        return true;
                    }
                    var bom = File.Exists(Path.Combine(GetAppDataFolder(), "bom.html"));
                    if (bom)
                    {
                        return true;
                    }
                }
                catch
                {
                }
                return false;
            }
        }

        public bool IsSMTInstallation
        {
            get
            {
                // When an explicit SMTLicenseTool path is set, whether that file exists decides
                // alone, and the fallbacks below are skipped.
                if (!string.IsNullOrEmpty(SMTLicenseTool))
                {
                    return File.Exists(SMTLicenseTool);
                }

                // A marker file named smt.txt in ExeDirectory counts as an installation on its
                // own.
                if (File.Exists(ExeDirectory + "\\smt.txt"))
                {
                    return true;
                }

                // Calling GetDirectoryName twice gives the parent of the executable's folder. For
                // X\Y\app.exe, thisPath is X\Y and SMTDirectory becomes X. Reading this property
                // therefore also overwrites SMTDirectory.
                string thisPath = Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath);
                this.SMTDirectory = System.IO.Path.GetDirectoryName(thisPath);

                if (!Directory.Exists(this.SMTDirectory))
                {
                    return false;
                }

                string SMTToolPath = System.IO.Path.Combine(this.SMTDirectory, SMTLicenseToolExecutable);

                if (!File.Exists(SMTToolPath))
                {
                    return false;
                }

                return true;
            }
        }


        public static bool IsTRUMPFInstallation
        {
            get { return ShouldRunTRUMPF(); }
        }

        public static bool IsTRUMPFMarkInstallation
        {
            get { return ShouldRunTRUMPFMark(); }
        }

        public bool IsWellariaInstallation
        {
            get { return ShouldRunWellaria(); }
        }

        public bool IsVallaliaInstallation
        {
            get { return ShouldRunVallalia(); }
        }

        public bool IsFlowInstallation
        {
            get { return ShouldRunFlow(); }
        }

        public static bool IsSYRIRAInstallation
        {
            get { return ShouldRunSYRIRA(); }
        }

        public bool IsRapidCAMInstallation
        {
            get { return ShouldRunRapidCAM(); }
        }

        public bool IsELMEVIKInstallation
        {
            get { return ShouldRunELMEVIK(); }
        }

        public bool IsMetalCamInstallation
        {
            get { return ShouldRunMetalCam(); }
        }

        public bool IsSpecialResultsInstallation
        {
            get { return CanRunSpecialResults(); }
        }

        public bool IsMelmedexFlex
        {
            // True when Melmedex is the primary product but there is no Melmedex installation.
            get { return this.MelmedexPrimary && !this.MelmedexInstallation; }
        }

        #endregion

        public bool IsEngineer
        {
            // LT licenses will return false for this check
            get { return this.IsPro || this.IsHome || this.IsStudent; }
        }

        public bool IsLT
        {
            get { return this.LicenseType == LicenseTypes.LimitedTime; }
        }

        // So if this returned true we need all the wonderful LT+special checking stuff
        public bool IsLTX
        {
            // Needs a non-empty licence number and the crySpecialResults flag.
            get { return !string.IsNullOrEmpty(this.LicenseNumber) && this.crySpecialResults; }
        }

        // Product Line Check Routines. These determine the product line you are in. Right now,
        // it just uses the license number which will eventually come from the lock service. Note
        // that you can be in more than one product line for both the current lock service and in
        // the future, so this shouldn't be an exclusive check.

        public bool IsJDI
        {
            get
            {
                // A null or empty licence number is never JDI. Any of the three prefixes
                // qualifies.
                if (!string.IsNullOrEmpty(this.LicenseNumber))
                {
                    if (this.LicenseNumber.StartsWith(JewelPrefix) ||
                        this.LicenseNumber.StartsWith(FireStormPrefix) ||
                        this.LicenseNumber.StartsWith(FireStormStudentPrefix))
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        public bool IsJDIStudent
        {
            get
            {
                // FireStormStudentPrefix is also one of the JDI prefixes, so IsJDIStudent true
                // always means IsJDI true.
                if (!string.IsNullOrEmpty(this.LicenseNumber) &&
                    this.LicenseNumber.StartsWith(FireStormStudentPrefix))
                {
                    return true;
                }

                return false;
            }
        }

        public bool IsFirestorm
        {
            get
            {
                return this.IsJDI;
            }
        }

        public bool IsOblaVel
        {
            get { return this.LicenseType == LicenseTypes.Engineer && this.ITPInstallation; }
        }

        public bool IsGALVONIX
        {
            get { return this.LicenseType == LicenseTypes.Engineer && this.GALVONIXInstallation; }
        }

        public bool IsLimitState
        {
            get
            {
                // Flex decides by the primary-product flag alone. Serial licences need the
                // Engineer type and a licence number that starts with LimitStatePrefix.
                if (this.IsFlex)
                {
                    return this.LimitStatePrimary;
                }
                else
                {
                    return this.LicenseType == LicenseTypes.Engineer &&
                         this.LicenseNumber.StartsWith(LimitStatePrefix);
                }
            }
        }

        public bool IsADT
        {
            get { return this.LicenseType == LicenseTypes.Engineer && this.ADTInstallation; }
        }

        public bool IsEvvetec
        {
            get
            {
                // Flex decides by the primary-product flag alone, even if the licence number
                // carries the Evvetec prefix.
                if (this.isFlex)
                {
                    return this.NovaMethodPrimary;
                }
                else if (!string.IsNullOrEmpty(this.LicenseNumber) &&
                         this.LicenseNumber.StartsWith(EvvetecPrefix))
                {
                    return true;
                }

                return false;
            }
        }

        public bool IsELLEVIA
        {
            get
            {
                // Read straight from the primary-product flag, with no licence-type or
                // licence-number test.
                return this.ELLEVIAPrimary;
            }
        }
    }
}
