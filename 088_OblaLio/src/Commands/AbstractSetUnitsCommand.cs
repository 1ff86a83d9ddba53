/*
 * Sets display units on a window's object, with primary, alternate and secondary sets, and can
 * also store them as user defaults for future documents, while recording every value in a journal
 * signature. Apply first sets the override flag and the units on the object's effective units
 * evaluation. It then adjusts grid spacing and UI tolerance, refreshes global variables from the
 * document and writes the defaults. TryApplyUnits records in resetWindow whether a change alters
 * the length scale or the units type, and subclasses can read that flag after Apply. Signature
 * flattens all settings into key=value options, quoting the fraction separator, which
 * DecodeUnitFractionalSeparatorForJournal strips again.
 */
using System;
using System.Globalization;
using OblaLio.Geometry;
using OblaLio.Journal;
using OblaLio.Numeric;
using OblaLio.Properties;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    public abstract class AbstractSetUnitsCommand : ICommand, ICommandBase, IJournalCommand
    {
        /// <summary>
        /// Any of the four unit sets may be null, which leaves that set unchanged on the object.
        /// The shorter constructor passes null for the last three.
        /// </summary>
        private readonly IUnits units;
        private readonly IUnits alternateUnits;
        private readonly IUnits unitsSecondary;
        private readonly IUnits alternateUnitsSecondary;
        private readonly bool applyToAllFutureDocuments;
        private readonly bool applyToCurrentObject;
        /// <summary>
        /// Null leaves the object's override state untouched; true or false is written by
        /// TryApplyOverride.
        /// </summary>
        private readonly bool? hasIndependentOverrideSettings;
        private readonly IEvaluation windowObject;
        /// <summary>
        /// Set on each TryApplyUnits call and read by subclasses. When applyToCurrentObject is
        /// false, Apply never calls TryApplyUnits, so the flag keeps its last value, which is false
        /// on a new command.
        /// </summary>
        protected bool resetWindow;

        public AbstractSetUnitsCommand(IEvaluation windowObject, IUnits units, IUnits alternateUnits, IUnits unitsSecondary, IUnits alternateUnitsSecondary, bool applyToAllFutureDocuments, bool applyToCurrentObject, bool? hasIndependentOverrideSettings)
        {
            this.windowObject = windowObject;
            this.units = units;
            this.alternateUnits = alternateUnits;
            this.unitsSecondary = unitsSecondary;
            this.alternateUnitsSecondary = alternateUnitsSecondary;
            this.applyToAllFutureDocuments = applyToAllFutureDocuments;
            this.applyToCurrentObject = applyToCurrentObject;
            this.hasIndependentOverrideSettings = hasIndependentOverrideSettings;
        }

        public AbstractSetUnitsCommand(IEvaluation windowObject, IUnits units, bool applyToAllFutureDocuments, bool applyToCurrentObject, bool? hasIndependentOverrideSettings)
            : this(windowObject, units, null, null, null, applyToAllFutureDocuments, applyToCurrentObject, hasIndependentOverrideSettings)
        {
        }

        public string Name
        {
            get { return Resources.SetUnitsCommandName; }
        }

        public void Prepare()
        {
        }

        private bool TryApplyOverride(IEvaluation eval)
        {
            if (!hasIndependentOverrideSettings.HasValue)
                return false;

            IHasEvaluationWithUnits<IOverrideUnits> parent = DocumentUnitHelper.GetUnitsEvalParent<IOverrideUnits>(eval);
            if (parent == null)
                return false;

            // With no units evaluation yet and a request to turn the override off, there is
            // nothing to change, so DemandUnitsEval is not touched and true is returned.
            if (parent.GetUnitsEval == null && !hasIndependentOverrideSettings.Value)
                return true;

            parent.DemandUnitsEval.HasOverrideUnits = hasIndependentOverrideSettings.Value;
            return true;
        }

        private bool TryApplyUnits(IEvaluation eval)
        {
            // Cleared first, so a false return leaves no stale true from an earlier call. When
            // both units and alternateUnits are null, the method returns before unitsSecondary or
            // alternateUnitsSecondary are looked at.
            resetWindow = false;
            if (units == null && alternateUnits == null)
                return false;

            if (eval == null)
                return false;

            IHasEvaluationWithUnits<IObjectUnits> parent = DocumentUnitHelper.GetEffectiveUnitsParent(eval);
            if (parent == null)
                return false;

            if (units != null)
            {
                // Each comparison reads the current value before it is overwritten. Once
                // resetWindow is true, later comparisons are skipped. For example, if the primary
                // units move from a small to a normal length scale, the flag becomes true and the
                // secondary and alternate sets are written without being compared.
                resetWindow = IsResetWindowNeeded(parent.DemandUnitsEval.Units, units);
                parent.DemandUnitsEval.Units = units;
            }

            if (unitsSecondary != null)
            {
                if (!resetWindow)
                    resetWindow = IsResetWindowNeeded(parent.DemandUnitsEval.UnitsSecondary, unitsSecondary);
                parent.DemandUnitsEval.UnitsSecondary = unitsSecondary;
            }

            if (alternateUnits != null)
            {
                if (!resetWindow)
                    resetWindow = IsResetWindowNeeded(parent.DemandUnitsEval.AlternateUnits, alternateUnits);
                parent.DemandUnitsEval.AlternateUnits = alternateUnits;
            }

            if (alternateUnitsSecondary != null)
            {
                if (!resetWindow)
                    resetWindow = IsResetWindowNeeded(parent.DemandUnitsEval.AlternateUnitsSecondary, alternateUnitsSecondary);
                parent.DemandUnitsEval.AlternateUnitsSecondary = alternateUnitsSecondary;
            }

            return true;
        }

        /// <summary>
        /// True when the small-scale flag, the large-scale flag or the units type differs. For
        /// example, two sets with the same type that are both small return false, even if their
        /// symbols or decimal places differ.
        /// </summary>
        private static bool IsResetWindowNeeded(IUnits currentUnits, IUnits newUnits)
        {
            return currentUnits.IsLengthScaleSmall != newUnits.IsLengthScaleSmall
                || currentUnits.IsLengthScaleLarge != newUnits.IsLengthScaleLarge
                || !(currentUnits.UnitsType == newUnits.UnitsType);
        }

        public virtual void Apply()
        {
            // The override is applied before the units, and both return values are ignored.
            // UpdateGlobalVariablesFromDocument then runs with the stored windowObject whether or
            // not the current object was changed.
            if (applyToCurrentObject)
            {
                if (windowObject == null || windowObject.IsDeleted)
                    throw Error.UnexpectedCaseException("null or deleted window object");

                TryApplyOverride(windowObject);
                TryApplyUnits(windowObject);

                // Grid spacing is taken from the primary units only when the legacy behaviour
                // level is 1.186 and primary units are present.
                if (LegacyBehavior.IsCurrent(1.186) && Units != null)
                {
                    // Every window of the affected document gets the same grid size, taken from
                    // the primary units' minor tick interval and minors-in-major count.
                    IDocument document = AffectedDocument;
                    if (document != null)
                    {
                        foreach (IInteractionWindow window in InteractionWindow.GetDocumentWindows(document))
                        {
                            window.SetGridSize(Units.LengthProperties.MinorTickInterval, Units.LengthProperties.MinorsInMajor);
                        }
                    }
                }

                // The tolerance is only switched to SmallUnit here; in all other cases it keeps
                // its current value.
                if (IncubatorOptions.SmallUnitsModeling && Units != null && Units.IsLengthScaleSmall)
                    UIAccuracy.Tolerance = UITolerance.SmallUnit;
            }

            DocumentUnitHelper.UpdateGlobalVariablesFromDocument(windowObject);

            if (applyToAllFutureDocuments)
            {
                // Alternate sets are written before the primary and secondary ones. The calls for
                // units and unitsSecondary, or for Units.Default and Units.DefaultSecondary when
                // those are null, are therefore the last made.
                if (alternateUnits != null)
                    UserSettings.Default.SetFromUnits(alternateUnits);

                if (alternateUnitsSecondary != null)
                    UserSettings.Default.SetSecondaryFromUnits(alternateUnitsSecondary);

                if (units != null)
                    UserSettings.Default.SetFromUnits(units);
                else
                    UserSettings.Default.SetFromUnits(OblaLio.Numeric.Units.Default);

                if (unitsSecondary != null)
                    UserSettings.Default.SetSecondaryFromUnits(unitsSecondary);
                else
                    UserSettings.Default.SetSecondaryFromUnits(OblaLio.Numeric.Units.DefaultSecondary);

                // During journal replay the defaults change but Save is not called.
                if (!Session.Current.IsJournalRunning)
                    UserSettings.Default.Save();
            }
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        public bool IsAborted
        {
            get { return false; }
        }

        protected IDocument AffectedDocument
        {
            get
            {
                // Null unless the command targets the current object and has one; otherwise the
                // object's context document.
                if (!applyToCurrentObject)
                    return null;

                if (windowObject == null)
                    return null;

                return windowObject.Context.Document;
            }
        }

        protected IUnits Units
        {
            get { return units; }
        }

        public string Signature
        {
            get
            {
                // Empty when there are no primary or alternate units and no override value.
                if (units == null && alternateUnits == null && !hasIndependentOverrideSettings.HasValue)
                    return string.Empty;

                string overrideOption;
                // Without an override value, this entry is an empty string.
                if (hasIndependentOverrideSettings.HasValue)
                    overrideOption = JournalKeyNames.UHasOverrideUnits + "=" + JournalHelper.BooleanToString(hasIndependentOverrideSettings.Value);
                else
                    overrideOption = string.Empty;

                string unitsString = BuildUnitJournalString(units);
                string alternateString = BuildUnitJournalString(alternateUnits);
                string secondaryString = BuildUnitJournalString(unitsSecondary);
                string alternateSecondaryString = BuildUnitJournalString(alternateUnitsSecondary);

                // The primary units string comes first, without markers. The alternate, secondary
                // and alternate-secondary strings each sit between their own start and end keys,
                // and those keys are listed even when the string between them is empty.
                return JournalHelper.BuildOptionsStringSkippingEmpty(new object[]
                {
                    JournalKeyNames.UApplyToCurrentObject + "=" + JournalHelper.BooleanToString(applyToCurrentObject),
                    JournalKeyNames.UApplyToFutureDocuments + "=" + JournalHelper.BooleanToString(applyToAllFutureDocuments),
                    overrideOption,
                    unitsString,
                    JournalKeyNames.UAlternate,
                    alternateString,
                    JournalKeyNames.UEndAlternate,
                    JournalKeyNames.USecondary,
                    secondaryString,
                    JournalKeyNames.UEndSecondary,
                    JournalKeyNames.UAlternateSecondary,
                    alternateSecondaryString,
                    JournalKeyNames.UEndAlternateSecondary
                });
            }
        }

        private static string BuildUnitJournalString(IUnits units)
        {
            // Empty for null units or units without LengthProperties.
            if (units == null)
                return string.Empty;

            if (units.LengthProperties == null)
                return string.Empty;

            string fractionSeparator = EncodeUnitFractionalSeparatorForJournal(units.LengthProperties.FractionSeparator);

            // Values are joined as text using default formatting, except MinorTickInterval. It
            // uses InvariantCulture, so 0.5 is written as 0.5 rather than 0,5 under a culture with
            // a comma decimal separator.
            return JournalHelper.BuildOptionsStringSkippingEmpty(new object[]
            {
                JournalKeyNames.UTZ + "=" + JournalHelper.BooleanToString(units.LengthProperties.TrailingZeros),
                JournalKeyNames.UDP + "=" + units.LengthProperties.DecimalPlaces,
                JournalKeyNames.ULD + "=" + units.LengthProperties.LargestDenominator,
                JournalKeyNames.USM + "=" + units.LengthProperties.Symbol,
                JournalKeyNames.USS + "=" + units.LengthProperties.SecondSymbol,
                JournalKeyNames.USD + "=" + JournalHelper.BooleanToString(units.LengthProperties.SymbolDisplay),
                JournalKeyNames.UAS + "=" + JournalHelper.BooleanToString(units.LengthProperties.AnnotationSymbolDisplay),
                JournalKeyNames.UAP + "=" + units.LengthProperties.AngularPrecision,
                JournalKeyNames.UAZ + "=" + JournalHelper.BooleanToString(units.LengthProperties.AngularTrailingZeros),
                JournalKeyNames.UED + "=" + units.ExtendedDisplay,
                JournalKeyNames.USB + "=" + JournalHelper.BooleanToString(units.ShowNearestFromBothSides),
                JournalKeyNames.UNL + "=" + units.NearestFractionLargestDenominator,
                JournalKeyNames.UTT + "=" + JournalHelper.BooleanToString(units.UseTightTolerance),
                JournalKeyNames.ULS + "=" + units.LengthProperties.LengthScale,
                JournalKeyNames.ULT + "=" + units.LengthProperties.Type,
                JournalKeyNames.UAT + "=" + units.AngularUnits,
                JournalKeyNames.UFS + "=" + fractionSeparator,
                JournalKeyNames.UMassType + "=" + units.MassType,
                JournalKeyNames.UDensityMass + "=" + units.DensityTypeMass.Value,
                JournalKeyNames.UDensityLength + "=" + units.DensityTypeLength.Value,
                JournalKeyNames.UDensityDerived + "=" + JournalHelper.BooleanToString(units.DerivedDensity),
                JournalKeyNames.UnitsMinorsInMajor + "=" + units.LengthProperties.MinorsInMajor,
                JournalKeyNames.UnitsMinorTickInterval + "=" + units.LengthProperties.MinorTickInterval.ToString(CultureInfo.InvariantCulture)
            });
        }

        protected static string EncodeUnitFractionalSeparatorForJournal(string separator)
        {
            // Wraps the separator in double quotes; for example, a space separator is written as a
            // space between two quote characters.
            return string.Format("\"{0}\"", separator);
        }

        public static string DecodeUnitFractionalSeparatorForJournal(string journaledString)
        {
            // Null stays null. All leading and trailing double quotes are removed, so the quoted
            // space above decodes back to a single space.
            if (journaledString == null)
                return null;

            return journaledString.Trim(new char[] { '"' });
        }

        public bool IsJournaledBeforeExecuted
        {
            get { return true; }
        }
    }
}
