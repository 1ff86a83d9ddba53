/*
 * Builds and refreshes the visible text of a dimension annotation: the nominal value, an optional
 * tolerance class or fit, the plus and minus (or limit) lines, and a units or symbol suffix.
 * UpdateText gets the dimension, tolerance and units through TryGetData and builds strings with
 * GetDimensionValueAndToleranceStrings, which formats numbers by tolerance type and by the
 * dimension's CreatedInVersion and then normalizes them in
 * FormatDimensionValueAndToleranceStrings. It writes the value into the parent run's text, calls
 * UpdateDimensionTolerance to rebuild the tolerance sub-runs, and then rewrites the suffix run.
 * The non-serialized prev* fields hold what was last written, so each part is rewritten only when
 * its string or the tolerance type changes, and updateInProgress blocks nested updates. The static
 * helpers give other callers the same strings without a text run, and OnDeserialization rebuilds
 * run chains loaded from documents of V26 or earlier.
 */
namespace OblaLio.Annotations
{
    using Collections;
    using Geometry;
    using Numeric;
    using Serialization;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.Text;
    using UserInterface;

    /// <summary>
    /// A text reference that writes a dimension's value and tolerance into the text of its parent
    /// reference run. Only decimalPlaces and largestDenominator are serialized. Every field marked
    /// NonSerialized starts at its default after loading or copying, so the first UpdateText
    /// compares the new strings against empty caches and rewrites each part that has text to show.
    /// </summary>
    [Serializable]
    public class DimensionTextReference : DimensionTextReferenceBase, ITextReferenceWithDeserializationCallback
    {
        // These following members are intentionally unmanaged.
        // They are provided to prevent excessive updates and not to clean up after a delete.
        [NonSerialized]
        private bool updateInProgress;
        /// <summary>
        /// The value string last written into the value group, with any tolerance class or fit
        /// already appended; UpdateText compares it with the new value so it can skip the
        /// delete-and-insert when nothing changed.
        /// </summary>
        [NonSerialized]
        private string prevValue;
        /// <summary>
        /// The tolerance type in force at the last update. UpdateText and UpdateDimensionTolerance
        /// both read it to decide whether runs must be rebuilt, and UpdateDimensionTolerance is
        /// where it gets set.
        /// </summary>
        [NonSerialized]
        private DimensionToleranceType prevTolType;
        /// <summary>
        /// The fit designation method seen at the last Fit update. It decides whether a switch
        /// between range designations must clear the tolerance text, and whether the extra bracket
        /// runs around a range fit are kept.
        /// </summary>
        [NonSerialized]
        private MethodOfDesignating prevMethodOfDesignating;
        /// <summary>
        /// Nullable so that the first update of a chamfer dimension, while this is still null,
        /// always rewrites the value with the current chamfer text format.
        /// </summary>
        [NonSerialized]
        private ChamferDimensionTextFormat? prevTextFormat;
        /// <summary>
        /// The plus text last written into the plus run. It is set to null when a fit designation
        /// changes so that the next pass rewrites the run even if the string is the same.
        /// </summary>
        [NonSerialized]
        private string prevTolPlus;
        /// <summary>
        /// The minus text last written into the minus run. It is reset together with prevTolPlus.
        /// </summary>
        [NonSerialized]
        private string prevTolMinus;
        /// <summary>
        /// The border margin last applied to the tolerance text properties. The other tolerance
        /// types set it to 0, so a later switch back to Border applies the margins again.
        /// </summary>
        [NonSerialized]
        private double prevBorderMargin;
        /// <summary>
        /// The suffix text last written into the run tagged SuffixTag. UpdateText rewrites that run
        /// only when the newly computed suffix differs from this value.
        /// </summary>
        [NonSerialized]
        private string prevUnits;
        /// <summary>
        /// True when the last successful string build used a thread designation for the value.
        /// While it is set, no length units symbol is added to the suffix.
        /// </summary>
        [NonSerialized]
        private bool isThreadDesignation;
        /// <summary>
        /// Passed by reference into TryGetData during each UpdateText, so that call can both read
        /// and replace it. It is serialized and carried over by the copy constructor.
        /// </summary>
        private int? decimalPlaces;
        /// <summary>
        /// Handled like decimalPlaces: passed by reference to TryGetData, serialized, and copied
        /// into copies.
        /// </summary>
        private int? largestDenominator;

        /// <summary>
        /// When set, indicates the number of decimal points to use when formatting.
        /// </summary>
        public int? DecimalPlaces
        {
            // Plain accessor for the serialized decimalPlaces field. Setting it does not trigger
            // an update; the value takes effect the next time UpdateText passes it to TryGetData.
            get
            {
                return decimalPlaces;
            }
            set
            {
                decimalPlaces = value;
            }
        }

        /// <summary>
        /// Decides whether dimension text is created inside the dimension. The incubator option
        /// short-circuits to true. Otherwise the answer is true only when the dimension has an
        /// IPart ancestor and the presentation does not. A presentation with no dimension gives
        /// false.
        /// </summary>
        public static bool ShouldCreateDimensionTextInDimension(IDimensionPresentation present)
        {
            if (IncubatorOptions.Default.CreateImplicitNotesForDimensionsImmediately)
            {
                return true;
            }
            IDimension dim = present.Dimension;
            if (dim == null)
            {
                return false;
            }
            if (dim.GetParent<IPart>() != null &&
                present.GetParent<IPart>() == null)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Leaves both serialized formatting fields null and sets no dimension.
        /// </summary>
        protected DimensionTextReference() {}

        /// <summary>
        /// C# runs the base constructor before this body, so the not-null check on reference
        /// happens after the base class has already received the argument.
        /// </summary>
        protected DimensionTextReference(IDimension reference, bool useSecondarySettings)
            : base(reference, useSecondarySettings)
        {
            Argument.IsNotNull("reference", reference);
        }

        /// <summary>
        /// Public constructor that also takes the tag identifying this reference among its
        /// siblings. As in the other constructor, the argument check runs after the base
        /// initializer.
        /// </summary>
        public DimensionTextReference(IDimension reference, string tag, bool useSecondarySettings)
            : base(reference, tag, useSecondarySettings)
        {
            Argument.IsNotNull("reference", reference);
        }

        /// <summary>
        /// Copy constructor used by CreateCopy. Only the two formatting overrides are copied here;
        /// the prev* caches of the copy start empty, so its first update rewrites its text.
        /// </summary>
        protected DimensionTextReference(DimensionTextReference other, IReferenceTextRun parent)
            : base(other, parent)
        {
            decimalPlaces = other.decimalPlaces;
            largestDenominator = other.largestDenominator;
        }

        /// <summary>
        /// Returns a new reference built by the copy constructor and attached to the given parent
        /// run.
        /// </summary>
        public override ITextReference CreateCopy(IReferenceTextRun parent)
        {
            return new DimensionTextReference(this, parent);
        }

        /// <summary>
        /// Rebuilds the tolerance part of the dimension text after UpdateText has written the
        /// value. It removes or keeps the plain runs around range fits, swaps the value and
        /// tolerance runs into the order the fit designation needs, and then fills the run tagged
        /// ToleranceTag according to the tolerance type. plusText and minusText are the strings
        /// built by GetDimensionValueAndToleranceStrings. For a symmetric arc-length dimension it
        /// reports the nested groups back through the two ref parameters, which UpdateText then
        /// uses for centering.
        /// </summary>
        private void UpdateDimensionTolerance(IDimension dimension, IUnits units, IDetailSettings settings, DimensionTolerance tolerance, string plusText, string minusText, ref IReferenceTextRun arcLengthGroup, ref IReferenceTextRun tolValueGroup)
        {
            // Three levels are used: the parent run's own text, the paragraph holding that run,
            // and the text holding that paragraph, whose first paragraph lists the value,
            // tolerance and suffix runs.
            var toleranceGroup = parent.LocalText;
            var toleranceParagraph = parent.Parent;
            var toleranceTextRun = toleranceParagraph.Parent;
            // More than four runs in the first paragraph means extra plain runs are present, such
            // as the " (" and ")" inserted further down for range fits.
            var needInsertSlashForLAF = toleranceTextRun.Paragraphs[0].Runs.Count > 4;
            // While the fit is still a range designation and the same as last time, the extra
            // bracket runs belong to the current layout and are left in place.
            if (needInsertSlashForLAF && tolerance.Type == DimensionToleranceType.Fit && (tolerance.Fit.MethodOfDesignating == MethodOfDesignating.RangeHoleShaft || tolerance.Fit.MethodOfDesignating == MethodOfDesignating.RangeShaftHole) && prevMethodOfDesignating == tolerance.Fit.MethodOfDesignating)
            {
                needInsertSlashForLAF = false; 
            }
            if (needInsertSlashForLAF)
            {
                // Deletes every plain (non-reference) run one at a time. Setting run to null after
                // a deletion makes the next lookup start again from the beginning, because the
                // deletion shifts the positions of the remaining runs. The loop stops early if the
                // run's positions cannot be found.
                IRegularTextRun run = toleranceTextRun.GetNextRegularTextRun(null);
                while (run != null)
                {
                    if (!(run is IReferenceTextRun))
                    {
                        int startPosition, endPosition;
                        if (!toleranceTextRun.TryGetTextRunStartEndPositions(run, out startPosition, out endPosition))
                        {
                            break;
                        }
                        toleranceTextRun.SetSelection(startPosition, endPosition);
                        toleranceTextRun.DeleteSelected();
                        run = null;
                    }
                    run = toleranceTextRun.GetNextRegularTextRun(run);
                }
            }
            // With exactly four runs, runs 1 and 2 hold the value and tolerance references. For
            // RangeShaftHole the tolerance comes first. For example, runs tagged Value then
            // Tolerance are swapped to Tolerance then Value, and any other type swaps them back to
            // Value then Tolerance.
            if (toleranceTextRun.Paragraphs[0].Runs.Count == 4)
            {
                if (tolerance.Type == DimensionToleranceType.Fit && tolerance.Fit.MethodOfDesignating == MethodOfDesignating.RangeShaftHole)
                {
                    IReferenceTextRun valueRun = toleranceTextRun.Paragraphs[0].Runs[1] as IReferenceTextRun;
                    IReferenceTextRun toleranceRun = toleranceTextRun.Paragraphs[0].Runs[2] as IReferenceTextRun;
                    if (valueRun != null && toleranceRun != null && valueRun.TextReference.Tag==ValueTag && toleranceRun.TextReference.Tag==ToleranceTag)
                    {
                        (toleranceTextRun.Paragraphs[0] as TextParagraph).SwapRuns(valueRun, toleranceRun);
                    }
                }else
                {
                    IReferenceTextRun valueRun = toleranceTextRun.Paragraphs[0].Runs[1] as IReferenceTextRun;
                    IReferenceTextRun toleranceRun = toleranceTextRun.Paragraphs[0].Runs[2] as IReferenceTextRun;
                    if (valueRun != null && toleranceRun != null && valueRun.TextReference.Tag == ToleranceTag && toleranceRun.TextReference.Tag == ValueTag)
                    {
                        (toleranceTextRun.Paragraphs[0] as TextParagraph).SwapRuns(valueRun, toleranceRun);
                    }
                }
            }

            // Without a parent evaluation only the run order is adjusted; no tolerance text is
            // written.
            if (ParentEvaluation == null)
                return;

            // Border styling (line colour and margins) is cleared for every other tolerance type,
            // so a switch away from Border does not leave a frame behind.
            if (tolerance.Type != DimensionToleranceType.Border && toleranceTextRun.Properties.BorderLineColor != null)
            {
                ResetTextProperties(toleranceTextRun.Properties);
            }
            // The run tagged ToleranceTag holds all tolerance content. Without it there is nothing
            // to fill.
            IReferenceTextRun parentToleranceGroup = toleranceParagraph.Parent.TryGetReferenceTextRunByTag(ToleranceTag, false);
            if (parentToleranceGroup == null)
                return;

            // A symmetric arc-length dimension nests its tolerance text in a group tagged
            // ToleranceValueTag. Both nested groups go back to UpdateText through the ref
            // parameters, and the nested group becomes the target of the switch below.
            if (dimension is IArcLengthDimension && tolerance.Type == DimensionToleranceType.Symmetric &&
                TryGetToleranceValueReferences(parentToleranceGroup.LocalText, out IReferenceTextRun toleranceValueGroup, out IReferenceTextRun dimValueGroup))
            {
                arcLengthGroup = dimValueGroup;
                parentToleranceGroup = tolValueGroup = toleranceValueGroup;
            }

            IReferenceTextRun toleranceTextGroup = parentToleranceGroup;
            IText toleranceText = toleranceTextGroup.LocalText;
            // Skips the rebuild while the tolerance text is already being updated, so the runs are
            // not edited from inside that update.
            if (toleranceText.UpdateInProgress)
                return;

            // Layout is suspended while runs are deleted and inserted. It is recalculated once at
            // the end of the method for the tolerance text and then for the parent text.
            using (TextHelper.DisabledLayoutUpdate(toleranceText))
            {
                IReferenceTextRun minusRun = null;
                IReferenceTextRun plusRun = null;
                switch (tolerance.Type)
                {
                    // Nominal shows no tolerance: the text is emptied and its offsets reset, and
                    // the border margin cache is cleared so a later Border type applies its
                    // margins again.
                    case DimensionToleranceType.Nominal:
                        toleranceText.DeleteAll();
                        toleranceTextGroup.VerticalOffset = 0;
                        toleranceTextGroup.HorizontalOffset = 0;
                        if (prevTolType != tolerance.Type)
                        {
                            prevTolType = tolerance.Type;
                        }
                        prevBorderMargin = 0;
                        break;
                    // Border draws a frame around the value with margins of a quarter of the text
                    // height; for example, a height of 4 without margins gives margins of 1 on the
                    // left, right and top, and 0 below. The properties are written only when this
                    // margin differs from the cached one.
                    case DimensionToleranceType.Border:
                        toleranceText.DeleteAll();
                        toleranceTextGroup.VerticalOffset = 0;
                        toleranceTextGroup.HorizontalOffset = 0;
                        var textProperties = toleranceTextRun.Properties;
                        var borderMargin = toleranceTextRun.HeightWithoutMargins / 4;
                        if (prevBorderMargin != borderMargin)
                        {
                            prevBorderMargin = borderMargin;
                            textProperties.LeftMargin = borderMargin;
                            textProperties.RightMargin = borderMargin;
                            textProperties.SpaceAfter = 0;
                            textProperties.SpaceBefore = borderMargin;
                        }
                        if (prevTolType != tolerance.Type)
                        {
                            prevTolType = tolerance.Type;
                        }
                        break;
                    // Symmetric shows two stacked lines. If either the plus or the minus run is
                    // missing, both are rebuilt: plus at position 1, minus at 2, and then a line
                    // break inserted at 2 so that it sits between them. The group is then offset
                    // by -0.25 vertically and 0.05 horizontally.
                    case DimensionToleranceType.Symmetric:
                        plusRun = toleranceText.TryGetReferenceTextRunByTag(PlusTag, false);
                        minusRun = toleranceText.TryGetReferenceTextRunByTag(MinusTag, false);
                        if (plusRun == null || minusRun == null)
                        {
                            toleranceText.DeleteAll();
                            plusRun = (IReferenceTextRun)toleranceText.InsertReference(1, new ToleranceTextReference(dimension, PlusTag, UseSecondarySettings));
                            minusRun = (IReferenceTextRun)toleranceText.InsertReference(2, new ToleranceTextReference(dimension, MinusTag, UseSecondarySettings));

                            plusRun.HorizontalOffsetUnits = minusRun.HorizontalOffsetUnits = RunOffsetUnits.Meters;
                            toleranceText.InsertText(2, "\n");
                            toleranceTextGroup.VerticalOffset = -0.25;
                            toleranceTextGroup.HorizontalOffset = 0.05;
                        }
                        // Offsets are reset on every pass because the asymmetric case shifts one
                        // of these runs to line up digits, and those shifts would otherwise remain
                        // after a type change.
                        plusRun.HorizontalOffset = minusRun.HorizontalOffset = 0;
                        // Each line is rewritten only when its string or the tolerance type
                        // changed. The type cache is updated after both checks, so a type change
                        // rewrites both lines.
                        if (prevTolPlus != plusText || prevTolType != tolerance.Type)
                        {
                            prevTolPlus = plusText;
                            plusRun.LocalText.DeleteAll();
                            plusRun.LocalText.InsertText(1, plusText);
                        }
                        if (prevTolMinus != minusText || prevTolType != tolerance.Type)
                        {
                            prevTolMinus = minusText;
                            minusRun.LocalText.DeleteAll();
                            minusRun.LocalText.InsertText(1, minusText);
                        }
                        if (prevTolType != tolerance.Type)
                        {
                            prevTolType = tolerance.Type;
                        }
                        prevBorderMargin = 0;
                        break;
                    // Maximum replaces the tolerance with the literal text MAX and clears the
                    // offsets.
                    case DimensionToleranceType.Maximum:
                        toleranceText.DeleteAll();
                        toleranceText.InsertText(1, "MAX");
                        toleranceTextGroup.VerticalOffset = 0;
                        toleranceTextGroup.HorizontalOffset = 0;
                        if (prevTolType != tolerance.Type)
                        {
                            prevTolType = tolerance.Type;
                        }
                        prevBorderMargin = 0;
                        break;
                    // Minimum works like Maximum but writes the literal MIN.
                    case DimensionToleranceType.Minimum:
                        toleranceText.DeleteAll();
                        toleranceText.InsertText(1, "MIN");
                        toleranceTextGroup.VerticalOffset = 0;
                        toleranceTextGroup.HorizontalOffset = 0;
                        if (prevTolType != tolerance.Type)
                        {
                            prevTolType = tolerance.Type;
                        }
                        prevBorderMargin = 0;
                        break;
                    // AsymmetricBilaterial builds the same two-line structure as Symmetric, and it
                    // is also reached from range fits through goto. For those fits, brackets are
                    // added around the tolerance if the outer paragraph has fewer than six runs.
                    // ")" is inserted at 4 before " (" at 3, so the first insertion does not move
                    // position 3.
                    case DimensionToleranceType.AsymmetricBilaterial:
                        plusRun = toleranceText.TryGetReferenceTextRunByTag(PlusTag, false);
                        minusRun = toleranceText.TryGetReferenceTextRunByTag(MinusTag, false);
                        if (plusRun == null || minusRun == null)
                        {
                            toleranceText.DeleteAll();
                            plusRun = (IReferenceTextRun)toleranceText.InsertReference(1, new ToleranceTextReference(dimension, PlusTag, UseSecondarySettings));
                            minusRun = (IReferenceTextRun)toleranceText.InsertReference(2, new ToleranceTextReference(dimension, MinusTag, UseSecondarySettings));
                            plusRun.HorizontalOffsetUnits = minusRun.HorizontalOffsetUnits = RunOffsetUnits.Meters;
                            toleranceText.InsertText(2, "\n"); // "\n" is the line break character.
                            toleranceTextGroup.HorizontalOffset = 0.05;
                            if(tolerance.Type == DimensionToleranceType.Fit && (tolerance.Fit.MethodOfDesignating == MethodOfDesignating.RangeHoleShaft || tolerance.Fit.MethodOfDesignating == MethodOfDesignating.RangeShaftHole))
                            {
                                if (toleranceParagraph.Parent.Paragraphs[0].Runs.Count < 6)
                                {
                                    toleranceParagraph.Parent.InsertText(4, ")");
                                    toleranceParagraph.Parent.InsertText(3, " (");
                                }
                            }
                        }
                        plusRun.HorizontalOffset = minusRun.HorizontalOffset = 0;
                        // The vertical offset follows the detail setting: -0.25 when tolerances
                        // sit Below, otherwise 0. The horizontal offset is set only when the runs
                        // are created.
                        toleranceTextGroup.VerticalOffset = settings.DefaultToleranceVerticalPosition == ToleranceVerticalPosition.Below ? -0.25 : 0;
                        if (prevTolPlus != plusText || prevTolType != tolerance.Type)
                        {
                            prevTolPlus = plusText;
                            plusRun.LocalText.DeleteAll();
                            plusRun.LocalText.InsertText(1, plusText);
                        }
                        if (prevTolMinus != minusText || prevTolType != tolerance.Type)
                        {
                            prevTolMinus = minusText;
                            minusRun.LocalText.DeleteAll();
                            minusRun.LocalText.InsertText(1, minusText);
                        }
                        // Lines up the first digit of the two lines. The x origin of each line's
                        // first digit is read from the first run of its first paragraph, and the
                        // line whose digit lies further left gets the difference as its offset.
                        // For example, origins 0.8 (plus) and 0.5 (minus) give the minus run an
                        // offset of 0.3. If either string has no digit, nothing is shifted.
                        string plus = plusRun.LocalTextString;
                        string minus = minusRun.LocalTextString;
                        if (plus.Length > 0 && minus.Length > 0)
                        {
                            int plusPosition = plus.IndexOfAny(digits);
                            int minusPosition = minus.IndexOfAny(digits);
                            if (plusPosition > -1 && minusPosition > -1)
                            {
                                IRegularTextRun plusFirstCharRun = plusRun.LocalText.Paragraphs[0].Runs[0] as IRegularTextRun;
                                IRegularTextRun minusFirstCharRun = minusRun.LocalText.Paragraphs[0].Runs[0] as IRegularTextRun;
                                if (plusFirstCharRun != null && minusFirstCharRun != null)
                                {
                                    double plusOffset = plusFirstCharRun.OriginsX[plusPosition];
                                    double minusOffset = minusFirstCharRun.OriginsX[minusPosition];
                                    double abs = Math.Abs(plusOffset - minusOffset);
                                    if (plusOffset > minusOffset)
                                    {
                                        minusRun.HorizontalOffset = abs;
                                    }
                                    else
                                    {
                                        plusRun.HorizontalOffset = abs;
                                    }
                                }
                            }
                        }
                        if (prevTolType != tolerance.Type)
                        {
                            prevTolType = tolerance.Type;
                        }
                        prevBorderMargin = 0;
                        break;
                    // Statistical tolerance shows a plus-minus symbol run, tagged with the symbol
                    // string itself, followed by a single plus value run. Both are rebuilt if
                    // either is missing. Here the type cache changes only when the plus text is
                    // rewritten.
                    case DimensionToleranceType.StatisticalCenteredBilateral:
                        IReferenceTextRun statCenteredRun = toleranceText.TryGetReferenceTextRunByTag(GDTSymbolUnicodeHelper.GetGDTString(GDTSymbolUnicode.PLUS_MINUS), false);
                        IReferenceTextRun plusTextRun = toleranceText.TryGetReferenceTextRunByTag(PlusTag, false);
                        if (statCenteredRun == null || plusTextRun == null)
                        {
                            toleranceText.DeleteAll();

                            statCenteredRun = (IReferenceTextRun)toleranceText.InsertReference(1, new EmbeddedTextReference(GDTSymbolUnicodeHelper.GetGDTString(GDTSymbolUnicode.PLUS_MINUS)));
                            plusTextRun = (IReferenceTextRun)toleranceText.InsertReference(2, new ToleranceTextReference(dimension, PlusTag, UseSecondarySettings));
                            plusTextRun.HorizontalOffsetUnits = RunOffsetUnits.Meters;
                            statCenteredRun.LocalText.InsertText(1, GDTSymbolUnicodeHelper.GetGDTString(GDTSymbolUnicode.PLUS_MINUS));
                            toleranceTextGroup.VerticalOffset = toleranceTextGroup.HorizontalOffset = 0;
                        }
                        plusTextRun.HorizontalOffset = 0;
                        if (prevTolPlus != plusText || prevTolType != tolerance.Type)
                        {
                            prevTolPlus = plusText;
                            plusTextRun.LocalText.DeleteAll();
                            plusTextRun.LocalText.InsertText(1, plusText);
                            prevTolType = tolerance.Type;
                        }
                        prevBorderMargin = 0;
                        break;
                    // A fit picks its layout from the designation method. Undefined and
                    // NoneDevietion show no deviations (the fit string is appended to the value by
                    // UpdateText). Range designations use the two-line asymmetric layout.
                    // ShaftHole uses the symmetric layout. Any other method leaves the tolerance
                    // text unchanged.
                    case DimensionToleranceType.Fit:
                        if (tolerance.Fit.MethodOfDesignating == MethodOfDesignating.Undefined ||
                            tolerance.Fit.MethodOfDesignating == MethodOfDesignating.NoneDevietion)
                        {
                            prevMethodOfDesignating = tolerance.Fit.MethodOfDesignating;
                            goto case DimensionToleranceType.Nominal;
                        }

                        if (tolerance.Fit.MethodOfDesignating == MethodOfDesignating.RangeHoleShaft)
                        {
                            // When the type or designation has changed since the last update, the
                            // old runs are deleted and the plus/minus caches cleared, so the
                            // asymmetric case recreates the runs and writes both lines.
                            if (prevTolType != tolerance.Type || prevMethodOfDesignating != tolerance.Fit.MethodOfDesignating)
                            {
                                toleranceText.DeleteAll();
                                this.prevTolPlus = this.prevTolMinus = null;
                            }
                            prevMethodOfDesignating = tolerance.Fit.MethodOfDesignating;
                            goto case DimensionToleranceType.AsymmetricBilaterial;
                        }


                        if (tolerance.Fit.MethodOfDesignating == MethodOfDesignating.RangeShaftHole)
                        {
                            if (prevTolType != tolerance.Type || prevMethodOfDesignating != tolerance.Fit.MethodOfDesignating)
                            {
                                toleranceText.DeleteAll();
                                this.prevTolMinus = this.prevTolPlus = null;
                            }
                            prevMethodOfDesignating = tolerance.Fit.MethodOfDesignating;
                            goto case DimensionToleranceType.AsymmetricBilaterial;
                        }

                        if (tolerance.Fit.MethodOfDesignating == MethodOfDesignating.ShaftHole)
                        {
                            if (prevTolType != tolerance.Type || prevMethodOfDesignating != tolerance.Fit.MethodOfDesignating)
                            {
                                toleranceText.DeleteAll();
                                this.prevTolMinus = this.prevTolPlus = null;
                            }
                            prevMethodOfDesignating = tolerance.Fit.MethodOfDesignating;
                            goto case DimensionToleranceType.Symmetric;
                        }
                        break;
                }
            }

            // Recalculates layout after the disabled-update scope has ended: first the tolerance
            // text, then the parent run's text, which contains it.
            toleranceText.UpdateLayout();
            toleranceGroup.UpdateLayout();
        }

        /// <summary>
        /// Removes border styling: clears the line colour and sets left, right, before and after
        /// spacing to 0. A null argument is ignored, so callers can pass properties that may be
        /// absent.
        /// </summary>
        internal static void ResetTextProperties(ITextProperties dimTextProperties)
        {
            if (dimTextProperties == null)
                return;
            dimTextProperties.BorderLineColor = null;
            dimTextProperties.LeftMargin = dimTextProperties.RightMargin = dimTextProperties.SpaceBefore = dimTextProperties.SpaceAfter = 0.0;
        }

        /// <summary>
        /// Adds nothing to the base behaviour.
        /// </summary>
        public override void MakeReferenceText()
        {
            base.MakeReferenceText();
        }

        /// <summary>
        /// Chooses the display units and formats the value. If the dimension's parent is in small
        /// units, the units come from the dimension; otherwise they come from the display
        /// evaluation. With dual display, the secondary string is appended directly to the primary
        /// one with nothing between them, and a failure on either side gives false and an empty
        /// string.
        /// </summary>
        private static bool TryGetDimensionTextString(IDimension dimension, IEvaluation displayEval, IDimensionGeometryData geometry, out string valueText)
        {
            valueText = String.Empty;

            IUnits primaryUnits;
            IUnits secondaryUnits;

            if (IsDimensionParentInSmallUnits(dimension))
            {
                DimensionTextHelper.GetDimensionDisplayUnits(dimension, null, out primaryUnits, out secondaryUnits);
            }
            else
            {
                DimensionTextHelper.GetDimensionDisplayUnits(null, displayEval, out primaryUnits, out secondaryUnits);
            }
            string primaryValueString;
            if (!DimensionTextReference.TryGetDimensionTextString(dimension, primaryUnits, geometry, out primaryValueString))
            {
                return false;
            }

            if (!primaryUnits.DualDimensionDisplay)
            {
                valueText = primaryValueString;
                return true;
            }
            else
            {
                string secondaryValueString;
                if (!DimensionTextReference.TryGetDimensionTextString(dimension, secondaryUnits, geometry, out secondaryValueString))
                {
                    return false;
                }
                valueText = primaryValueString + secondaryValueString;

                return true;
            }
        }

        /// <summary>
        /// Returns the value to print, in order of precedence: a diameter of a live nominal hole
        /// found among the determinants of a diameter dimension's first item (the last such hole
        /// wins), then the geometry value, then the dimension's own value. For example, a geometry
        /// value of 10 and a live hole diameter of 10.5 give 10.5. With nothing available it
        /// returns 0.
        /// </summary>
        private static double GetNominalHoleDiameterOrDimensionValue(IDimension dimension, IDimensionGeometryData geometry = null)
        {
            double? diameter = null;
            if (geometry != null)
            {
                diameter = geometry.Value;
            }
            if (dimension != null)
            {
                if (diameter == null)
                {
                    diameter = dimension.Value;
                }
                if (dimension.Items.Count > 0 && dimension is IDiameterDimension)
                {
                    if (dimension.Items[0] is CircleOfNominalHole circleOfNominalHole)
                    {
                        foreach (IEvaluation determinant in circleOfNominalHole.Determinants(dimension.Context))
                        {
                            if (determinant is INominalHole nominalHole && NominalHelper.IsAlive(nominalHole))
                            {
                                diameter = nominalHole.HoleDiameter;
                            }
                        }
                    }
                }
            }
            if (diameter == null)
            {
                return 0;
            }
            return diameter.Value;
        }

        /// <summary>
        /// Formats the value with the given units. A null dimension or invalid geometry gives false
        /// with an empty string. geometry is dereferenced, so it must not be null when dimension is
        /// set. Angular dimensions use Angle.Format; lengths pick a Length formatting call from the
        /// dimension definition's CreatedInVersion, where V24 and V31 start new branches and V37
        /// still belongs to the third branch.
        /// </summary>
        public static bool TryGetDimensionTextString(IDimension dimension, IUnits units, IDimensionGeometryData geometry, out string valueText)
        {
            if (dimension == null)
            {
                valueText = "";
                return false;
            }
            if (!geometry.IsValid)
            {
                valueText = "";
                return false;
            }

            double value = GetNominalHoleDiameterOrDimensionValue(dimension, geometry);
            if (dimension is IAngularDimension)
            {
                valueText = Angle.Format(value, units);
            }
            else if (dimension.Definition.CreatedInVersion < BuildVersion.MajorReleaseVersions.V24)
            {
                valueText = Length.FormatLegacyBeforeRelease4SP1(value, true, units, false);
            }
            else if (dimension.Definition.CreatedInVersion < BuildVersion.MajorReleaseVersions.V31)
            {
                valueText = Length.Format(value, units, true, false, false);
            }
            else if (dimension.Definition.CreatedInVersion <= BuildVersion.MajorReleaseVersions.V37)
            {
                valueText = Length.Format(value, units, true, true);
            }
            else
            {
                valueText = Length.Format(value, units, true);
            }
            return true;
        }

        /// <summary>
        /// Calculates the geometry from the dimension (null when the dimension is null) and
        /// forwards it to the overload that chooses primary or dual units from the display
        /// evaluation.
        /// </summary>
        public static bool TryGetDimensionTextString(IDimension dimension, IEvaluation displayEval, out string valueText)
        {
            IDimensionGeometryData geometry = dimension == null ? null : dimension.CalculateGeometry();
            return TryGetDimensionTextString(dimension, displayEval, geometry, out valueText);
        }

        /// <summary>
        /// Derived types can override this to supply error text; this implementation reports no
        /// error with an empty string.
        /// </summary>
        protected virtual bool TryGetErrorString(out string errorValue)
        {
            errorValue = string.Empty;
            return false;
        }

        /// <summary>
        /// Looks up the nested tolerance value group and the arc length group in the given text.
        /// Only the tolerance value group decides the result, so arcLengthGroup can be null even
        /// when this returns true.
        /// </summary>
        private bool TryGetToleranceValueReferences(IText parentText, out IReferenceTextRun toleranceValueGroup, out IReferenceTextRun arcLengthGroup)
        {
            toleranceValueGroup = parentText.TryGetReferenceTextRunByTag(ToleranceValueTag, false);
            arcLengthGroup = parentText.TryGetReferenceTextRunByTag(ArcLengthTag, false);
            return toleranceValueGroup != null;
        }

        /// <summary>
        /// Looks in the parent run's text for the arc length group and the value contents group,
        /// and succeeds only when both exist.
        /// </summary>
        private bool TryGetDimensionValueReferences(out IReferenceTextRun arcLengthGroup, out IReferenceTextRun dimValueGroup)
        {
            var parentText = parent.LocalText;
            arcLengthGroup = dimValueGroup = null;
            arcLengthGroup = parentText.TryGetReferenceTextRunByTag(ArcLengthTag, false);
            dimValueGroup = parentText.TryGetReferenceTextRunByTag(ValueContentsTag, false);
            return arcLengthGroup != null && dimValueGroup != null;
        }

        // Формирует основной текст размера с учетом допусков и отклонений
        public override void UpdateText()
        {
            // Stops when updates are disabled or when an update is already running, because
            // editing runs below can call back into UpdateText. Without a parent run nothing can
            // be written, so the reference is marked broken.
            if (!UpdateEnabled)
                return;
            if (updateInProgress)
                return;
            if (parent == null)
            {
                Broken = true;
                return;
            }
            try
            {
                // The flag is set inside the try, so the finally block clears it on every exit,
                // including the early returns that mark the reference broken.
                updateInProgress = true;
                IDimension dimension;
                DimensionTolerance tolerance;
                IUnits primaryUnits;
                IUnits secondaryUnits;
                IEvaluation displayEval;
                bool isPrimarySingleButSecondaryDual;
                bool isProxyDim;
                bool isSecondaryUnitDiffer;
                // Failure to resolve the dimension, tolerance or units marks the reference broken
                // and leaves the existing text as it is. The discarded out value is not needed
                // here.
                if (!TryGetData(out dimension, out tolerance, out primaryUnits, out _, out secondaryUnits, out displayEval, out isPrimarySingleButSecondaryDual, out isProxyDim, out isSecondaryUnitDiffer, ref decimalPlaces, ref largestDenominator))
                {
                    Broken = true;
                    return;
                }
                var toleranceType = tolerance.Type;
                var settings = DetailSettingsHelper.GetSettings(displayEval);
                // Secondary units are used when this reference renders the secondary (dual) text;
                // all formatting below uses this one choice.
                IUnits units = UseSecondarySettings ? secondaryUnits : primaryUnits;


                string strResult;
                string strToleranceClass;
                string strFit;
                string strPlus;
                string strMinus;
                bool tempIsThreadDesignation;

                // Builds every string before any run is touched, so a failure here leaves the text
                // unchanged and only sets Broken.
                if (!GetDimensionValueAndToleranceStrings(dimension, tolerance, units, settings, isPrimarySingleButSecondaryDual, isProxyDim, isSecondaryUnitDiffer, out strResult, out strToleranceClass, out strFit, out strPlus, out strMinus, out tempIsThreadDesignation))
                {
                    Broken = true;
                    return;
                }
                // Broken is cleared only after the data and strings were both obtained.
                Broken = false;
                isThreadDesignation = tempIsThreadDesignation;

                // By default the value is written straight into the parent run's text. A
                // non-symmetric arc-length dimension redirects it to the nested value group below.
                var group = parent.LocalText;

                IReferenceTextRun arcLengthGroup = null;
                IReferenceTextRun toleranceValueGroup = null;

                // Если это размер дуги или длины дуги
                if (dimension is IArcLengthDimension && toleranceType != DimensionToleranceType.Symmetric)
                {
                    // A non-symmetric arc-length dimension needs both the arc length group and the
                    // value contents group; if either is missing the reference is broken. The
                    // symmetric arc-length case is resolved in UpdateDimensionTolerance instead.
                    if (!TryGetDimensionValueReferences(out arcLengthGroup, out toleranceValueGroup))
                    {
                        Broken = true;
                        return;
                    }
                    group = toleranceValueGroup.LocalText;
                }

                // Layout stays suspended for the value, tolerance and suffix edits, and
                // group.UpdateLayout runs once after the scope ends.
                using (TextHelper.DisabledLayoutUpdate(group))
                {
                    var chamferDim = dimension as IChamferDimension;
                    // The detail setting's chamfer text style is read once and used for both the C
                    // prefix and the change check.
                    var format = (ChamferDimensionTextFormat)settings.ChamferDimensionTextStyle;

                    // Формат размера
                    if (toleranceType == DimensionToleranceType.Symmetric ||
                        ( toleranceType == DimensionToleranceType.Fit && tolerance.Fit.MethodOfDesignating == MethodOfDesignating.ShaftHole))
                    {
                        // Symmetric tolerances and ShaftHole fits show the value only through the
                        // two limit lines, so the value group is emptied. For a chamfer in CLength
                        // style the C prefix moves onto both limits, e.g. "2.1" becomes "C2.1".
                        group.DeleteAll();
                        if ((chamferDim != null) && (format == ChamferDimensionTextFormat.CLength))
                        {
                            strPlus = "C" + strPlus;
                            strMinus = "C" + strMinus;
                        }
                    }
                    else if (prevValue != strResult || prevTolType != toleranceType || (chamferDim != null && (!prevTextFormat.HasValue || (prevTextFormat.Value != format))))
                    {
                        // A NoneDevietion fit appends the whole fit string; other types append the
                        // tolerance class if there is one. For example, a value "25" with a class
                        // "H7" becomes "25H7". tolerance.Fit is read here for every tolerance
                        // type, not only Fit.
                        if (tolerance.Fit.MethodOfDesignating == MethodOfDesignating.NoneDevietion)
                        {
                            if (!string.IsNullOrEmpty(strFit))
                                strResult += strFit;
                        }
                        else if (!string.IsNullOrEmpty(strToleranceClass))
                            strResult += strToleranceClass;
                        // The cache records the text with the class or fit, but before the
                        // trailing space and C prefix added below.
                        prevValue = strResult;
                        prevTextFormat = format;

                        // With tolerances vertically centred, a space separates the value from the
                        // tolerance run that follows it.
                        if (settings.DefaultToleranceVerticalPosition == ToleranceVerticalPosition.Middle)
                        {
                            strResult += " ";
                        }

                        // For a chamfer in CLength style the value gets a C prefix, e.g. "2"
                        // becomes "C2".
                        if ((chamferDim != null) && (format == ChamferDimensionTextFormat.CLength))
                        {
                            strResult = "C" + strResult;
                        }

                        group.DeleteAll();
                        group.InsertText(1, strResult);
                    }

                    // The tolerance is built after the value. For symmetric arc-length dimensions
                    // it fills arcLengthGroup and toleranceValueGroup through the ref parameters,
                    // which the centering step at the end needs.
                    UpdateDimensionTolerance(dimension, units, settings, tolerance, strPlus, strMinus, ref arcLengthGroup, ref toleranceValueGroup);

                    // Размерный текст
                    if (Session.ApplicationContext.SuperSketchContext.IsDimensionBeingOnEdit)
                    {
                        prevUnits = string.Empty;  //Force rewrite after editing SuperSketch Dimension.
                        // do not use suffix if dimension being editing
                        // suffix will be delete without any checks on TextRun.AllowUpdate
                    }
                    else
                    {
                        // The units symbol is shown only with plus/minus style tolerances, and not
                        // for thread designations or angular dimensions. Fractional inch units get
                        // no symbol here. The symbol also has to be enabled in the length
                        // properties.
                        string newUnits = String.Empty;
                        if (toleranceType == DimensionToleranceType.StatisticalCenteredBilateral ||
                            toleranceType == DimensionToleranceType.Symmetric ||
                            toleranceType == DimensionToleranceType.AsymmetricBilaterial)
                        {
                            if (!isThreadDesignation && ! (dimension is IAngularDimension))
                            {
                                if ((units.IsMetric == false) && units.LengthProperties.IsFractional)
                                {
                                    // ignore, already counted for.
                                }
                                else
                                {
                                    if (units.LengthProperties.AnnotationSymbolDisplay)
                                    {
                                        newUnits = units.LengthProperties.Symbol;
                                    }
                                }
                            }

                        }

                        // A chamfer in XAngle style gets the text "X 45°" after any units symbol.
                        // Otherwise an envelope requirement adds a symbol chosen by the GD&T
                        // standard (ANSI uses the envelope symbol, others the maximum material
                        // condition symbol), except for Border, Maximum and Minimum.
                        if ((chamferDim != null) && (settings.ChamferDimensionTextStyle == ChamferDimensionTextFormat.XAngle))
                        {
                            newUnits += "X 45" + '°';
                        }
                        else if (tolerance.SpecialEnvelopeRequirement &&
                                 toleranceType != DimensionToleranceType.Border &&
                                 toleranceType != DimensionToleranceType.Maximum &&
                                 toleranceType != DimensionToleranceType.Minimum)
                        {
                            newUnits += (settings.GDTStandard == GDTStandard.Ansi)
                                            ? GDTSymbolUnicodeHelper.GetGDTString(GDTSymbolUnicode.ENVELOP_REQUIREMENT)
                                            : GDTSymbolUnicodeHelper.GetGDTString(GDTSymbolUnicode.AT_MAXIMUM_MATERIAL_CONDITION);
                        }

                        // The suffix run is looked up by SuffixTag in the text two levels above
                        // the parent run. It is offset by 0.1 only when it has content, so an
                        // empty suffix adds no gap.
                        if (prevUnits != newUnits)
                        {
                            prevUnits = newUnits;
                            var run = parent.Parent.Parent.TryGetReferenceTextRunByTag(SuffixTag, false);
                            if (run != null)
                            {
                                run.HorizontalOffset = newUnits.Length == 0 ? 0 : 0.1;
                                var text = run.LocalText;
                                using (TextHelper.DisabledLayoutUpdate(text))
                                {
                                    text.DeleteAll();
                                    text.InsertText(1, newUnits);
                                }
                            }
                        }
                    }

                }

                // Layout of the value group is recalculated now that the disabled-update scope has
                // ended.
                group.UpdateLayout();

                // Arc length
                if (toleranceValueGroup != null && arcLengthGroup != null)
                {
                    // Centers the arc length group against the value group using half widths. For
                    // example, a value group 10 wide and an arc group 4 wide give an offset of 5 -
                    // 2 = 3 in meter units.
                    double arcLengthSignWidth = arcLengthGroup.Width / 2;
                    double toleranceSignWidth = toleranceValueGroup.Width / 2;
                    arcLengthGroup.HorizontalOffsetUnits = RunOffsetUnits.Meters;
                    arcLengthGroup.HorizontalOffset = toleranceSignWidth - arcLengthSignWidth;
                }
            }
            finally
            {
                // Clearing the flag here lets the next UpdateText run even after an exception.
                updateInProgress = false;
            }
        }

        /// <summary>
        /// Adds this reference's cached state to the base dump. The tolerance type and border
        /// margin are always written; the strings appear only when non-empty, and the two flags
        /// only when set.
        /// </summary>
        public override void DebugDump(StringBuilder sb, string label, string prefix)
        {
            base.DebugDump(sb, label, prefix);
            if (!string.IsNullOrEmpty(prevValue))
            {
                sb.Append(", prevValue=");
                sb.Append(prevValue);
            }
            sb.Append(", prevTolType=");
            sb.Append(prevTolType);
            if (!string.IsNullOrEmpty(prevTolPlus))
            {
                sb.Append(", prevTolPlus=");
                sb.Append(prevTolPlus);
            }
            if (!string.IsNullOrEmpty(prevTolMinus))
            {
                sb.Append(", prevTolMinus=");
                sb.Append(prevTolMinus);
            }
            if (!string.IsNullOrEmpty(prevUnits))
            {
                sb.Append(", prevUnits=");
                sb.Append(prevUnits);
            }
            sb.Append(", prevBorderMargin=");
            sb.Append(prevBorderMargin);
            if (isThreadDesignation)
            {
                sb.Append(", isThreadDesignation=");
                sb.Append(isThreadDesignation);
            }
            if (updateInProgress)
            {
                sb.Append(", updateInProgress=");
                sb.Append(updateInProgress);
            }
        }

        /// <summary>
        /// Computes the same value, class, fit and limit strings as UpdateText without touching any
        /// text run, using the standard geometry provider. overrideTolType replaces the dimension's
        /// tolerance type when given. The formatting overrides are discarded. On failure, the
        /// strings are empty and plusText and minusText fall back to the raw tolerance values
        /// through ToString, or null when no dimension was resolved.
        /// </summary>
        public static bool TryGetDimensionStrings(
            IDimension referenceDimension, IEvaluation parentEvaluation,
            bool useSecondarySettings, bool ignoreThreadDesignation, DimensionToleranceType? overrideTolType,
            out string valueText, out string toleranceClass, out string fit, out string plusText, out string minusText)
        {
            int? unusedDecimalPlaces = null;
            int? unusedLargestDenominator = null;

            if (!TryGetData(referenceDimension, parentEvaluation, out IDimension dimension, out DimensionTolerance tolerance, out IUnits primaryUnits, out IUnits _, out IUnits secondaryUnits, out IEvaluation displayEval, out bool isPrimarySingleButSecondaryDual, out bool isProxyDim, out bool isSecondaryUnitsDiffer, ref unusedDecimalPlaces, ref unusedLargestDenominator))
            {
                valueText = toleranceClass = fit = string.Empty;
                plusText = dimension == null ? null : dimension.Tolerance.Plus.ToString();
                minusText = dimension == null ? null : dimension.Tolerance.Minus.ToString();
                return false;
            }

            DimensionToleranceType toleranceType = overrideTolType == null ? tolerance.Type : overrideTolType.Value;
            var settings = DetailSettingsHelper.GetSettings(displayEval);

            if (!DimensionTextReference.GetDimensionValueAndToleranceStrings(
                dimension, tolerance, toleranceType,
                StandardDimensionGeometryProvider.Instance,
                useSecondarySettings ? secondaryUnits : primaryUnits, settings,
                isPrimarySingleButSecondaryDual, isProxyDim, isSecondaryUnitsDiffer, useSecondarySettings, ignoreThreadDesignation,
                out valueText, out toleranceClass, out fit, out plusText, out minusText, out bool _))
            {
                valueText = toleranceClass = fit = string.Empty;
                plusText = dimension == null ? null : dimension.Tolerance.Plus.ToString();
                minusText = dimension == null ? null : dimension.Tolerance.Minus.ToString();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Instance wrapper around the static overload: it uses this reference as the geometry
        /// provider, the tolerance's own type and this reference's secondary setting, and it never
        /// ignores thread designations. The flags are passed on in the order they are received.
        /// </summary>
        private bool GetDimensionValueAndToleranceStrings(IDimension dimension, DimensionTolerance tolerance, IUnits units, IDetailSettings settings, bool isProxyDim, bool primaryUnitsDiffer, bool secondaryUnitsDiffer, out string valueText, out string toleranceClass, out string fit, out string plusText, out string minusText, out bool isThreadDesignation)
        {
            return GetDimensionValueAndToleranceStrings(
                dimension, tolerance, tolerance.Type, this,
                units, settings,
                isProxyDim, primaryUnitsDiffer, secondaryUnitsDiffer, UseSecondarySettings, false,
                out valueText, out toleranceClass, out fit, out plusText, out minusText, out isThreadDesignation);
        }

        /// <summary>
        /// Produces the value text, tolerance class, fit string and limit texts for one tolerance
        /// type. The value text is built first, except for Symmetric. A SuperSketch proxy dimension
        /// returns at that point. Otherwise each tolerance type formats its own strings, and most
        /// cases then normalize separators, signs and decimal places; the Nominal, Border, Maximum
        /// and Minimum branch returns before that step. A thread designation, when used, replaces
        /// the value at the end.
        /// </summary>
        public static bool GetDimensionValueAndToleranceStrings(
            IDimension dimension, DimensionTolerance tolerance, DimensionToleranceType tolType, IDimensionGeometryProvider geometryProvider,
            IUnits units, IDetailSettings settings,
            bool isProxyDim, bool primaryUnitsDiffer, bool secondaryUnitsDiffer, bool useSecondarySettings, bool ignoreThreadDesignation,
            out string valueText, out string toleranceClass, out string fitString, out string plusText, out string minusText, out bool isThreadDesignation)
        {
            // Every output starts empty so that each early return leaves defined strings.
            minusText = plusText = fitString = toleranceClass = valueText = String.Empty;
            isThreadDesignation = false;

            // Значение в виде строки с локализованным разделителем
            string stringAsValue = String.Empty;
            // The thread designation is held aside and takes the place of the numeric value just
            // before each return that formats tolerances, so separator cleanup never touches it.
            if (!ignoreThreadDesignation && DimensionTextHelper.GetDimensionThreadDesignation(dimension, settings.ThreadDiameterDimensionDesignationTextOption, units, tolType, out string theadDes))
            {
                stringAsValue = theadDes;
                isThreadDesignation = true;
            }
            // A symmetric tolerance shows only the two limit values, so no value text is built for
            // it.
            if (tolType != DimensionToleranceType.Symmetric)
            {
                var geometryData = geometryProvider.CalculateGeometry(dimension);

                if (!DimensionTextReference.TryGetDimensionTextString(dimension, units, geometryData, out valueText))
                {
                    return false;
                }
                // A dimension with a SuperSketch proxy returns here without tolerance formatting.
                // While editing, a dimension that does not accept a user string shows its label:
                // label "d1" and value "25" give "d1(25)". When the dimension has an expression,
                // the label becomes the value, "(25)" the plus text and the expression the minus
                // text.
                if (dimension.SuperSketchDimensionProxy != null) // redefinite valueText after call on TryGetDimensionTextString
                {
                    if (Session.ApplicationContext.SuperSketchContext.IsDimensionBeingOnEdit && !dimension.AcceptingUserString)
                    {
                        //Add dimension label to show wich of all proxy is not Automatic
                        if (string.IsNullOrEmpty(dimension.Expression))
                        {
                            valueText = dimension.Label + "(" + valueText + ")";
                        }
                        else
                        {
                            plusText = "(" + valueText + ")";
                            minusText = dimension.Expression;
                            valueText = dimension.Label;
                        }
                    }

                    // The proxy value is compared with the dimension's value, doubled first for
                    // diameter constraints; for example, a proxy value of 5 becomes 10. Any
                    // difference in length accuracy appends "(!)" to the value text.
                    double newValue = Math.Abs(dimension.SuperSketchDimensionProxy.DimensionValue);
                    if (dimension.DimensionConstraintType == DimensionConstraintType.Diameter)
                    {
                        newValue *= 2;
                    }
                    double realValue = dimension.Value;

                    if (Accuracy.CompareLength(newValue, realValue) != 0)
                    {
                        valueText += "(!)";
                    }

                    return true;
                }
            }

            // The round-off only applies when units differ between primary and secondary display;
            // otherwise it stays null.
            double? roundOff = GetRoundoff(tolerance, units, isProxyDim, primaryUnitsDiffer, secondaryUnitsDiffer, useSecondarySettings);

            bool hasEqualUndefined = false;

            switch (tolType)
            {
                // These types show only the value, and the case returns before the normalization
                // step. A trailing separator is dropped, e.g. "25." becomes "25", and a lone
                // separator becomes "0". A separator followed by a non-digit is removed, e.g.
                // "5.°" becomes "5°", and a result that then starts with a non-digit gets a
                // leading "0".
                case DimensionToleranceType.Nominal:
                case DimensionToleranceType.Border:
                case DimensionToleranceType.Minimum:
                case DimensionToleranceType.Maximum:
                    if (!isThreadDesignation)
                    {
                        // Если значение не равно 0, то удаляем окончательные десятичные символы
                        char decSep = DecimalSeparator;
                        int dotPos = valueText.IndexOf(decSep);
                        if (dotPos > -1)
                        {
                            // Если десятичный разделитель - последний символ
                            if (dotPos == valueText.Length - 1)
                            {
                                valueText = valueText.Substring(0, valueText.Length - 1);
                                if (valueText.Length == 0)
                                    valueText = "0";
                            }
                            // Если после десятичного разделителя не десятичный символ
                            else if (
                                !char.IsDigit(valueText[dotPos + 1])
                                )
                            {
                                valueText = valueText.Substring(0, dotPos) + valueText.Substring(dotPos + 1);

                                if (!char.IsDigit(valueText[0]))
                                {
                                    valueText = "0" + valueText;
                                }
                            }
                        }
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(stringAsValue))
                        {
                            valueText = stringAsValue;
                        }
                    }

                    return true;
                // Shows the two limits, value + plus and value + minus, with the minus deviation
                // added as stored; for example, 25 with -0.1 gives 24.9. The minus limit uses the
                // negated round-off. The CreatedInVersion branches match those of
                // TryGetDimensionTextString, and the last branch starts from the nominal hole
                // diameter when there is one.
                case DimensionToleranceType.Symmetric:
                    valueText = string.Empty;
                    if (dimension is IAngularDimension)
                    {
                        plusText = Angle.Format(dimension.Value + tolerance.Plus, units);
                        minusText = Angle.Format(dimension.Value + tolerance.Minus, units);
                    }
                    else if (dimension.Definition.CreatedInVersion < BuildVersion.MajorReleaseVersions.V24)
                    {
                        plusText = Length.FormatLegacyBeforeRelease4SP1(dimension.Value + tolerance.Plus, true, units, false);
                        minusText = Length.FormatLegacyBeforeRelease4SP1(dimension.Value + tolerance.Minus, true, units, false);
                    }
                    else if (dimension.Definition.CreatedInVersion < BuildVersion.MajorReleaseVersions.V31)
                    {
                        plusText = Length.Format(dimension.Value + tolerance.Plus, units, Length.FormatOptions.Default, true, true, roundOff, false, false, false);
                        minusText = Length.Format(dimension.Value + tolerance.Minus, units, Length.FormatOptions.Default, true, true, -roundOff, false, false, false);
                    }
                    else if (dimension.Definition.CreatedInVersion <= BuildVersion.MajorReleaseVersions.V37)
                    {
                        plusText = Length.Format(dimension.Value + tolerance.Plus, units, Length.FormatOptions.Default, true, true, roundOff, true, false, false);
                        minusText = Length.Format(dimension.Value + tolerance.Minus, units, Length.FormatOptions.Default, true, true, -roundOff, true, false, false);
                    }
                    else
                    {
                        plusText = Length.Format(GetNominalHoleDiameterOrDimensionValue(dimension) + tolerance.Plus, units, Length.FormatOptions.Default, true, true, roundOff, true, true, false);
                        minusText = Length.Format(GetNominalHoleDiameterOrDimensionValue(dimension) + tolerance.Minus, units, Length.FormatOptions.Default, true, true, -roundOff, true, true, false);
                    }
                    break;
                case DimensionToleranceType.AsymmetricBilaterial:
                    {
                        // Formats the deviations themselves, not limit values; signs and decimal
                        // places are normalized afterwards.
                        FormatPlusMinusToleranceText(dimension, tolerance, units, roundOff, dimension.Definition.CreatedInVersion, out plusText, out minusText);
                    }
                    break;
                // Only the single plus deviation is formatted. The plus-minus symbol itself is a
                // separate run created in UpdateDimensionTolerance.
                case DimensionToleranceType.StatisticalCenteredBilateral:
                    if (dimension is IAngularDimension)
                    {
                        plusText = Angle.Format(tolerance.Plus, units);
                    }
                    else if (dimension.Definition.CreatedInVersion <= BuildVersion.MajorReleaseVersions.V37)
                    {
                        plusText = Length.Format(tolerance.Plus, units, Length.FormatOptions.Default, true, true, roundOff, true, false, false);
                    }
                    else
                    {
                        plusText = Length.Format(tolerance.Plus, units, Length.FormatOptions.Default, true, true, roundOff, true, true, false);
                    }
                    break;
                // An undefined fit, or a dimension that cannot say whether it is internal or
                // external, is shown as a nominal value. Otherwise the limits are the nominal
                // value plus the hole deviations (internal) or the shaft deviations (external).
                case DimensionToleranceType.Fit:
                    Fit fit = tolerance.Fit;
                    if (fit.IsUndefined)
                    {
                        goto case DimensionToleranceType.Nominal;
                    }
                    minusText = plusText = String.Empty;

                    double dimVal = GetNominalHoleDiameterOrDimensionValue(dimension);

                    bool? lafIsInternal = dimension.IsLimitsAndFitsInternal();

                    if (!lafIsInternal.HasValue)
                    {
                        goto case DimensionToleranceType.Nominal;
                    }

                    if (lafIsInternal.Value)
                    {
                        // The limits default to "0". When a deviation is missing,
                        // hasEqualUndefined marks both limits to be replaced by the FitUndefined
                        // resource text after normalization.
                        plusText = "0";
                        minusText = "0";
                        if (dimension.HoleUpperDeviation.HasValue && dimension.HoleLowerDeviation.HasValue)
                        {
                            plusText = Length.Format(dimVal + dimension.HoleUpperDeviation.Value, units, Length.FormatOptions.Default, true, true, roundOff, true, true, false);
                            minusText = Length.Format(dimVal + dimension.HoleLowerDeviation.Value, units, Length.FormatOptions.Default, true, true, -roundOff, true, true, false);
                        }
                        else
                        {
                             hasEqualUndefined = true;
                        }
                        // The tolerance class joins the fundamental deviation name and the grade
                        // name of the hole. For example, names "H" and "7" give "H7".
                        toleranceClass += fit.Hole.FundamentalDeviation.GetFundamentalDeviationName() + fit.Hole.InternationalToleranceGrade.GetInternationalToleranceGradeName();
                    }
                    else
                    {
                        plusText = "0";
                        minusText = "0";
                        if (dimension.ShaftUpperDeviation.HasValue && dimension.ShaftLowerDeviation.HasValue)
                        {
                            plusText = Length.Format(dimVal + dimension.ShaftUpperDeviation.Value, units, Length.FormatOptions.Default, true, true, roundOff, true, true, false);
                            minusText = Length.Format(dimVal + dimension.ShaftLowerDeviation.Value, units, Length.FormatOptions.Default, true, true, -roundOff, true, true, false);
                        }
                        else
                        {
                             hasEqualUndefined = true;
                        }
                        toleranceClass += fit.Shaft.FundamentalDeviation.GetFundamentalDeviationName() + fit.Shaft.InternationalToleranceGrade.GetInternationalToleranceGradeName();
                    }
                    // The fit string is hole class, a slash, then shaft class. For example, "H7"
                    // and "g6" give "H7/g6". UpdateText appends it for NoneDevietion fits.
                    fitString += fit.Hole.FundamentalDeviation.GetFundamentalDeviationName() + fit.Hole.InternationalToleranceGrade.GetInternationalToleranceGradeName() + "/" + fit.Shaft.FundamentalDeviation.GetFundamentalDeviationName() + fit.Shaft.InternationalToleranceGrade.GetInternationalToleranceGradeName();
                    break;
            }

            // Normalizes separators, signs and decimal places of all three strings together,
            // because some rules depend on the other strings.
            FormatDimensionValueAndToleranceStrings(dimension, tolType, units, ref valueText, ref plusText, ref minusText);

            if (hasEqualUndefined)
            {
                plusText = Properties.Resources.FitUndefined;
                minusText = Properties.Resources.FitUndefined;
            }

            if (isThreadDesignation && !string.IsNullOrEmpty(stringAsValue))
            {
                valueText = stringAsValue;
            }
            return true;
        }

        /// <summary>
        /// Returns a round-off only for a proxy dimension shown in primary units that differ, or
        /// for secondary display whose units differ. It is computed from the tolerance band plus
        /// minus the lower deviation; for example, plus 0.1 and minus -0.05 give a band of 0.15. In
        /// every other case the result is null.
        /// </summary>
        public static double? GetRoundoff(DimensionTolerance tolerance, IUnits units, bool isProxyDim, bool primaryUnitsDiffer, bool secondaryUnitsDiffer, bool useSecondarySettings)
        {
            double? roundOff = null;
            if ((isProxyDim && !useSecondarySettings && primaryUnitsDiffer) || (useSecondarySettings && secondaryUnitsDiffer))
            {
                roundOff = Length.GetMethodBRoundOff(tolerance.Plus - tolerance.Minus, units);
            }

            return roundOff;
        }

        /// <summary>
        /// Formats the two deviations of an asymmetric tolerance. DefaultAllowNegative keeps the
        /// sign of a negative deviation, and the lower deviation uses the negated round-off.
        /// Lengths at or below V37 differ from later ones in one formatting flag only.
        /// </summary>
        public static void FormatPlusMinusToleranceText(IDimension dimension, DimensionTolerance tolerance, IUnits units, double? roundOff, BuildVersion.MajorReleaseVersions createdInVersion, out string plusText, out string minusText)
        {
            if (dimension is IAngularDimension)
            {
                plusText = Angle.Format(tolerance.Plus, units);
                minusText = Angle.Format(tolerance.Minus, units);
            }
            else if (createdInVersion <= BuildVersion.MajorReleaseVersions.V37)
            {
                plusText = Length.Format(tolerance.Plus, units, Length.FormatOptions.DefaultAllowNegative, true, true, roundOff, true, false, false);
                minusText = Length.Format(tolerance.Minus, units, Length.FormatOptions.DefaultAllowNegative, true, true, -roundOff, true, false, false);
            }
            else
            {
                plusText = Length.Format(tolerance.Plus, units, Length.FormatOptions.DefaultAllowNegative, true, true, roundOff, true, true, false);
                minusText = Length.Format(tolerance.Minus, units, Length.FormatOptions.DefaultAllowNegative, true, true, -roundOff, true, true, false);
            }
        }

        /// <summary>
        /// Rebuilds the value, plus and minus strings from their digits, signs and decimal
        /// separator, then applies unit-specific rules. Metric strings lose trailing zeros, get a
        /// "+" on the upper and lower deviations and have their decimal places matched. Inch
        /// strings lose the leading zero before the separator and are padded to the same number of
        /// decimal places. Fractional inch lengths and angles not in degrees are returned
        /// unchanged.
        /// </summary>
        private static void FormatDimensionValueAndToleranceStrings(IDimension dimension, DimensionToleranceType toleranceType, IUnits units, ref string valueText, ref string plusText, ref string minusText)
        {
            if (!(dimension is IAngularDimension) && !units.IsMetric && units.LengthProperties.IsFractional) return;
            if ((dimension is IAngularDimension) && units.AngularUnits != AngularUnits.Degrees) return;
            // Локализовать десятичный разделитель
            char decSep = DecimalSeparator;

            // Index 0 is the value, 1 the plus text and 2 the minus text; the flag arrays use the
            // same indices.
            string[] args = { valueText, plusText, minusText };
            StringBuilder[] results = { new StringBuilder(), new StringBuilder(), new StringBuilder() };
            bool[] signs = new bool[3];
            bool[] decimals = new bool[3];
            bool[] degreeSigns = new bool[3];

            // Из входящих строк выделить цифры отрицательный знак, разделитель и локализовать их
            for (int j = 0; j < args.Length; j++)
            {
                // Keeps only digits, sign characters and the local decimal separator, and drops
                // everything else such as units text or spaces. For example, "0.050 mm" becomes
                // "0.050". A degree sign is only recorded and is added back after all other rules.
                // An empty input stays empty.
                if (args[j].Length > 0)
                {
                    string source = args[j];

                    for (int i = 0; i < source.Length; i++)
                    {
                        char c = source[i];
                        if (char.IsDigit(c))
                        {
                            results[j].Append(c);
                        }
                        else if (c == degreeSign)
                        {
                            degreeSigns[j] = true;
                        }
                        else if (c == minusSign || c == plusSign)
                        {
                            results[j].Append(c);
                            signs[j] = true;
                        }
                        else if (c == decSep)
                        {
                            results[j].Append(c);
                            decimals[j] = true;
                        }
                    }

                    // Если в конце - десятичный разделитель, убрать его
                    if (decimals[j] && results[j][results[j].Length - 1] == decSep)
                    {
                        results[j].Length = results[j].Length - 1;
                        decimals[j] = false;
                    }

                    // Если символов нет
                    if (results[j].Length == 0)
                    {
                        results[j].Append('0');
                    }

                }
            }

            // Inch strings drop the zero before the separator: "0.5" becomes ".5", and a signed
            // "-0.50" becomes "-.50". The length checks require at least one digit after the
            // separator.
            if (!units.IsMetric)
            {
                for (int i = 0; i < results.Length; i++)
                {
                    if (results[i].Length > 0)
                    {
                        if (signs[i])
                        {
                            // Если это -0, то переименовать в -.0
                            if (results[i].Length > 3 && results[i][1] == '0' && results[i][2] == decSep)
                            {
                                results[i].Remove(1, 1);
                            }
                        }
                        else
                        {
                            // Если это 0, то переименовать в .0
                            if (results[i].Length > 2 && results[i][0] == '0' && results[i][1] == decSep)
                            {
                                results[i].Remove(0, 1);
                            }
                        }
                    }
                }
            }
            // Metric strings with a separator lose trailing zeros, e.g. "0.500" becomes "0.5". If
            // only the separator is left after them, it goes too, e.g. "2.000" becomes "2" and the
            // string no longer counts as decimal. The loop stops at the separator, so it cannot
            // run past the start.
            if (units.IsMetric)
            {
                // Избавиться от незначащих нулей после десятичного разделителя
                for (int i = 0; i < results.Length; i++)
                {
                    if (results[i].Length > 0 && decimals[i])
                    {
                        while (results[i][results[i].Length - 1] == '0')
                        {
                            results[i].Remove(results[i].Length - 1, 1);
                        }
                        if (results[i][results[i].Length - 1] == decSep)
                        {
                            results[i].Remove(results[i].Length - 1, 1);
                            decimals[i] = false;
                        }
                    }
                }
            }

            if (units.IsMetric)
            {
                // "+" для положительных допусков
                if (toleranceType == DimensionToleranceType.AsymmetricBilaterial)
                {
                    // Metric asymmetric deviations without a sign get a "+", e.g. "0.1" becomes
                    // "+0.1". A lone "0" stays unsigned.
                    for (int i = 1; i < results.Length; i++)
                    {
                        if ((results[i].Length == 1 && results[i][0] != '0') ||
                            (results[i].Length > 1 && !signs[i]))
                        {
                            results[i].Insert(0, plusSign);
                        }
                    }
                }


                // Привести к одному формату десятичных разделителей
                if ((toleranceType == DimensionToleranceType.AsymmetricBilaterial || toleranceType == DimensionToleranceType.Symmetric) &&
                    ((toleranceType == DimensionToleranceType.AsymmetricBilaterial && decimals[1] && decimals[2]) ||
                    (toleranceType == DimensionToleranceType.Symmetric && (decimals[1] || decimals[2]))))
                {
                    // For metric symmetric limits, if only one of the two has decimals, the other
                    // gets the separator and a "0" first, e.g. "25" becomes "25.0". Asymmetric
                    // deviations reach this step only when both already have decimals.
                    if (toleranceType == DimensionToleranceType.Symmetric)
                    {
                        if (!decimals[1])
                        {
                            results[1].Append(decSep);
                            results[1].Append('0');
                            decimals[1] = true;
                        }
                        else if (!decimals[2])
                        {
                            results[2].Append(decSep);
                            results[2].Append('0');
                            decimals[2] = true;
                        }
                    }

                    // Pads the string with fewer decimals to match the other. For example, "+0.1"
                    // and "-0.05" have 1 and 2 decimals, so the plus string becomes "+0.10". With
                    // limits "25.0" and "24.95", "25.0" becomes "25.00".
                    int[] afterDec = new int[2];
                    for (int j = 1; j < results.Length; j++)
                    {
                        for (int i = results[j].Length - 1; i > -1; i--)
                        {
                            if (results[j][i] == decSep)
                                break;
                            afterDec[j - 1]++;
                        }
                    }
                    int diff = Math.Abs(afterDec[0] - afterDec[1]);
                    int adIdx = afterDec[0] > afterDec[1] ? 2 : 1;
                    while (diff-- > 0)
                    {
                        results[adIdx].Append('0');
                    }
                }
            }
            else
            {
                switch (toleranceType)
                {
                    case DimensionToleranceType.AsymmetricBilaterial:
                        // For inch asymmetric tolerances, if any of the three strings has
                        // decimals, all three get a separator ("0" becomes ".0", others get ".0"
                        // appended) and are padded to the largest decimal count. For example, "1",
                        // ".005" and "0" become "1.000", ".005" and ".000".
                        if (decimals[0] || decimals[1] || decimals[2])
                        {
                            for (int i = 0; i < results.Length; i++)
                            {
                                if (!decimals[i])
                                {
                                    if (results[i].Length == 1 && results[i][0] == '0')
                                    {
                                        results[i].Insert(0, decSep);
                                    }
                                    else
                                    {
                                        results[i].Append(decSep);
                                        results[i].Append('0');
                                    }
                                }
                            }

                            int[] afterDec = new int[3];
                            for (int i = 0; i < results.Length; i++)
                            {
                                for (int j = results[i].Length - 1; j > -1; j--)
                                {
                                    if (results[i][j] == decSep)
                                        break;
                                    afterDec[i]++;
                                }
                            }
                            int maxAfterDec = 0;
                            foreach (int i in afterDec)
                            {
                                if (maxAfterDec < i) maxAfterDec = i;
                            }
                            for (int i = 0; i < results.Length; i++)
                            {
                                while (maxAfterDec - afterDec[i] > 0)
                                {
                                    results[i].Append('0');
                                    afterDec[i]++;
                                }
                            }
                        }

                        // "+" для положительных допусков
                        for (int i = 1; i < results.Length; i++)
                        {
                            // Every unsigned deviation then gets a "+"; in the example, ".005"
                            // becomes "+.005" and ".000" becomes "+.000" before the sign check
                            // below.
                            if (!signs[i])
                            {
                                results[i].Insert(0, plusSign);
                            }
                        }

                        char sign = minusSign;
                        for (int i = 0; i < results[2].Length; i++)
                        {
                            char c = results[2][i];
                            if (c != plusSign && c != decSep && c != '0')
                            {
                                sign = results[2][0];
                                break;
                            }
                        }
                        // Inch tolerances show their lower value with a minus sign when it
                        // consists only of plus signs, decimal separators and '0'. For example, "+.000" becomes
                        // "-.000". A lower value that contains any other character keeps its own
                        // first character as its sign.
                        results[2][0] = sign;
                        break;
                    // For inch symmetric and fit limits, only the plus and minus strings are
                    // padded to the same decimal count, e.g. "1.5" and "1.4995" become "1.5000"
                    // and "1.4995". The value string is left as it is. Nothing changes when
                    // neither limit has decimals.
                    case DimensionToleranceType.Symmetric:
                    case DimensionToleranceType.Fit:
                        {
                            if (!decimals[1] && !decimals[2])
                            {
                                break;
                            }
                            for (int i = 1; i < results.Length; i++)
                            {
                                if (!decimals[i])
                                {
                                    if (results[i].Length == 1 && results[i][0] == '0')
                                    {
                                        results[i].Insert(0, decSep);
                                    }
                                    else
                                    {
                                        results[i].Append(decSep);
                                        results[i].Append('0');
                                    }
                                }
                            }
                            int[] afterDec = new int[2];
                            for (int i = 1; i < results.Length; i++)
                            {
                                for (int j = results[i].Length - 1; j > -1; j--)
                                {
                                    if (results[i][j] == decSep)
                                        break;
                                    afterDec[i - 1]++;
                                }
                            }
                            int maxAfterDec = 0;
                            foreach (int i in afterDec)
                            {
                                if (maxAfterDec < i) maxAfterDec = i;
                            }
                            for (int i = 1; i < results.Length; i++)
                            {
                                while (maxAfterDec - afterDec[i - 1] > 0)
                                {
                                    results[i].Append('0');
                                    afterDec[i - 1]++;
                                }
                            }
                        }
                        break;
                    // A statistical tolerance uses the value and the single plus string, indices 0
                    // and 1, with the same separator and padding rules.
                    case DimensionToleranceType.StatisticalCenteredBilateral:
                        {
                            if (!decimals[0] && !decimals[1])
                            {
                                break;
                            }
                            for (int i = 0; i < 2; i++)
                            {
                                if (!decimals[i])
                                {
                                    if (results[i].Length == 1 && results[i][0] == '0')
                                    {
                                        results[i].Insert(0, decSep);
                                    }
                                    else
                                    {
                                        results[i].Append(decSep);
                                        results[i].Append('0');
                                    }
                                }
                            }
                            int[] afterDec = new int[2];
                            for (int i = 0; i < 2; i++)
                            {
                                for (int j = results[i].Length - 1; j > -1; j--)
                                {
                                    if (results[i][j] == decSep)
                                        break;
                                    afterDec[i]++;
                                }
                            }
                            int maxAfterDec = 0;
                            foreach (int i in afterDec)
                            {
                                if (maxAfterDec < i) maxAfterDec = i;
                            }
                            for (int i = 0; i < 2; i++)
                            {
                                while (maxAfterDec - afterDec[i] > 0)
                                {
                                    results[i].Append('0');
                                    afterDec[i]++;
                                }
                            }
                        }
                        break;
                }
            }

            // Writes back only strings that are non-empty, adding back a degree sign that was seen
            // in the input. An input that was empty and stayed empty keeps its original text.
            if (results[0].Length > 0)
            {
                if (degreeSigns[0])
                {
                    results[0].Append(degreeSign);
                }
                valueText = results[0].ToString();
            }
            if (results[1].Length > 0)
            {
                if (degreeSigns[1])
                {
                    results[1].Append(degreeSign);
                }
                plusText = results[1].ToString();

            }
            if (results[2].Length > 0)
            {
                if (degreeSigns[2])
                {
                    results[2].Append(degreeSign);
                }
                minusText = results[2].ToString();
            }
        }


        /// <summary>
        /// Each sign character is the first character of the string returned by the GD&amp;T symbol
        /// helper, so the comparisons above use the same characters the formatter emits.
        /// </summary>
        static readonly char degreeSign = GDTSymbolUnicodeHelper.GetGDTString(GDTSymbolUnicode.DEGREE)[0];
        static readonly char plusSign = GDTSymbolUnicodeHelper.GetGDTString(GDTSymbolUnicode.PLUS)[0];
        static readonly char minusSign = GDTSymbolUnicodeHelper.GetGDTString(GDTSymbolUnicode.MINUS)[0];
        /// <summary>
        /// Used to find the first digit of each limit string when lining up the two asymmetric
        /// lines.
        /// </summary>
        static readonly char[] digits = new char[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' };

        /// <summary>
        /// The decimal separator is the first character of the current culture's separator, so a
        /// multi-character separator is shortened to its first character. An empty separator falls
        /// back to the invariant ".".
        /// </summary>
        private static char DecimalSeparator
        {
            get
            {
                string sep = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
                if (sep.Length > 0)
                    return sep[0];

                return NumberFormatInfo.InvariantInfo.NumberDecimalSeparator[0];
            }
        }

        /// <summary>
        /// Only a BasicMoniker can be converted: its id is resolved to a document object id, whose
        /// string form becomes the new reference's tag. Any other moniker gives null.
        /// </summary>
        private EmbeddedDimensionTextReference CreateEmbeddedDimensionTextReference(IDocument doc, IReferenceTextRun parent)
        {
            var basicMoniker = moniker as BasicMoniker;
            if (basicMoniker == null)
                return null;
            ObjectId objectId = doc.GetObjectId(basicMoniker.Id);
            return CreateEmbeddedDimensionTextReference(moniker, objectId.ToString(), parent);
        }

        /// <summary>
        /// Derived types can override this factory to supply their own embedded reference type.
        /// </summary>
        protected virtual
        EmbeddedDimensionTextReference CreateEmbeddedDimensionTextReference(IMoniker<IEvaluation> moniker, string tag, IReferenceTextRun parent)
        {
            return new EmbeddedDimensionTextReference(moniker, tag, parent);
        }

        // Temporarily disable layout update for parents of specific UnderlyingDrawingTextReference         
        private static IDisposable DisabledLayoutUpdate(IList<Pair<IText, IReferenceTextRun>> parentStack)
        {
            // Returns null for a missing or empty stack. C# using statements accept a null
            // resource, so callers can wrap the result directly. Otherwise one disabled-update
            // scope is pushed for each text in the stack, plus one for the local text of the last
            // run when that run exists.
            if (parentStack == null || parentStack.Count < 1)
                return null;

            var stack = new DisposableStack();
            int length = parentStack.Count;
            for (int i = 0; i < length; i++)
            {
                stack.Push(TextHelper.DisabledLayoutUpdate(parentStack[i].First));
            }
            // Referenes only have parent text
            if (parentStack[length - 1].Second != null)
            {
                stack.Push(TextHelper.DisabledLayoutUpdate(parentStack[length - 1].Second.LocalText));
            }

            return stack;
        }

        /// <summary>
        /// Called after loading with the chain of texts and runs that leads to this reference. It
        /// returns without changes unless every check below holds. When they all hold, the old
        /// embedded run that holds this reference is replaced by an embedded dimension reference,
        /// and the old content is moved inside it under a new value reference.
        /// </summary>
        public void OnDeserialization(IDefinition def, BuildVersion.MajorReleaseVersions? version, IList<Pair<IText, IReferenceTextRun>> parentStack)
        {
            // There are only two supported versions of this text reference in V26 and earlier:
            //
            //    When added by 
            //          1. V23
            //          2. V24 (unchanged)
            //       Document
            //          |- Text (Paragraph)
            //             |- ReferenceTextRun
            //                |- EmbeddedTextReference
            //                   |- Text (Paragraph)
            // 
            //  or
            //
            //    When added by 
            //         3. V25
            //    Document
            //          |- Text (Paragraph)
            //             |- ReferenceTextRun
            //                |- EmbeddedTextReference
            //                   |- Text (Paragraph)
            //                      |- ReferenceTextRun 
            //                         |- DimensionTextReference 
            //                            |- Text (FractionalOuterLayer)
            //                               |- Paragraph
            //                                  |- ReferenceTextRun 
            //                                     |- DimensionTextReference
            //    When added by 
            //         4. V26
            //           Document
            //                |- Text (Paragraph)
            //                   |- RegularTextRun
            //                      |- DimensionTextReference
            if (def == null)
                return;
            // ReSharper disable once PossibleNullReferenceException
            var doc = def.Document;
            // A definition without a document cannot resolve the moniker's object id, so no
            // conversion is attempted.
            if (doc == null)
                return;

            if (parentStack == null)
                return;

            // Without a known document version the layout cannot be identified, so nothing is
            // converted; documents newer than V26 are excluded next.
            if (version == null)
                return;

            // Is this document from V26 or earlier?
            if ((int) version.Value > (int) BuildVersion.MajorReleaseVersions.V26)
                return;

            // Is this text reference the right type?
            int lastIdx = parentStack.Count - 1;
            // At least two entries are needed, because the run holding this reference and the run
            // above it are both inspected.
            if (lastIdx <= 0)
                return;

            // The innermost entry must be the run that holds this exact reference; otherwise this
            // call is about another part of the text.
            if (parentStack[lastIdx].Second.TextReference != this)
                return;

            // GDTTextReferences should only show up in text references of type EmbeddedTextReference             
            var parentTextReferenceType = parentStack[lastIdx - 1].Second.TextReference.GetType();
            // The enclosing reference must be exactly EmbeddedTextReference; GetType equality
            // excludes derived types.
            if (parentTextReferenceType != typeof(EmbeddedTextReference))
                return;

            // Probably a QualifiedDimension text reference...
            // ...but GDTTextReferences should only show up in text references in the tail of Text/ReferenceTextRun/EmbeddedDimensionTextreference chain.
            if (parentStack.Count > 2 && parentStack[lastIdx - 2].Second.TextReference is EmbeddedDimensionTextReference)
                return;
            // ReSharper disable once SuspiciousTypeConversion.Global
            var oldReferenceTextRun = parentStack[lastIdx - 1].Second as ReferenceTextRun;
            // The concrete ReferenceTextRun and Text types are needed for ReplaceReferenceTextRun
            // and SetObjectData below; other implementations are left alone.
            if (oldReferenceTextRun == null)
                return;

            // ReSharper disable once SuspiciousTypeConversion.Global
            var iText = parentStack[lastIdx - 1].First as Text;
            if (iText == null)
                return;

            // The direct cast cannot fail here, because the type check above confirmed the exact
            // reference type.
            EmbeddedTextReference oldEmbeddedTextReference = (EmbeddedTextReference) oldReferenceTextRun.TextReference;

            // Run creation does not trigger text updates, and layout is suspended for every text
            // on the stack, while the old run is replaced.
            using (ReferenceTextRun.DisableTextUpdateOnReferenceRunCreation())
            {
                using (DisabledLayoutUpdate(parentStack))
                {
                    // The old embedded run is swapped for a run holding the new embedded dimension
                    // reference, and the local text of that new run is the target for the moved
                    // content.
                    var newEmbeddedDimensionTextReference = CreateEmbeddedDimensionTextReference(doc, oldReferenceTextRun);
                    var iDimensionText = (Text) iText.ReplaceReferenceTextRun(
                        oldReferenceTextRun, newEmbeddedDimensionTextReference).LocalText;

                    // iDimensionText should be the FractionalOuterLayer as Paragraph.JustDeserialized = false
                    // GD&T Markup symbols are a maximum of 1 symbol wide
                    using (TextHelper.DisabledLayoutUpdate(iDimensionText))
                    {
                        // The new text is marked as just loaded without needing its own
                        // deserialization pass, and its properties are reset so that the value
                        // uses default formatting.
                        iDimensionText.MarkJustDeserializedButNotNeedingOnDeserialization();
                        // Default all text properties. Value should use the default properties
                        ResetTextProperties(((Text) iDimensionText).Properties);
                        // The new text is emptied and receives a single embedded reference tagged
                        // SimpleValueTag to hold the old content.
                        EmbeddedTextReference valueEmbeddedTextReference = new EmbeddedTextReference(EmbeddedDimensionTextReference.SimpleValueTag);
                        iDimensionText.DeleteAll();

                        IReferenceTextRun loadedReferenceTextRun = iDimensionText.InsertReference(-1, valueEmbeddedTextReference);

                        // The old run's local text, its reference and its font properties are
                        // handed to the new value run through SetObjectData. The text that held
                        // this reference is thereby kept inside the new structure instead of being
                        // rebuilt.
                        var data = new ReferenceTextRun_v1();
                        using (TextHelper.DisabledLayoutUpdate(oldReferenceTextRun.LocalText))
                        {
                            data.localText = (Text)oldReferenceTextRun.LocalText;
                            data.textReference = loadedReferenceTextRun.TextReference;
                            data.localTextFontProperties = oldReferenceTextRun.LocalTextProperties;

                            ((ReferenceTextRun)loadedReferenceTextRun).SetObjectData(data);
                        }
                    }
                }
            }
        }
    }
}
