/*
 * Builds a dimension annotation that shows the nearest fraction above or below a dimension's
 * length, together with the signed offset from the actual value. TryGetNearestFraction snaps the
 * value onto a grid of 1/denominator steps in a copied imperial unit set, and
 * TryGetNearestFractionStrings formats the chosen neighbour and its offset. UpdateText takes those
 * results and rebuilds the owning text as embedded runs: tall parentheses around a
 * fraction-over-offset block, plus a " < " separator. Each instance renders one side, chosen by
 * isRightValue, and a re-entrancy flag stops UpdateText from recursing while it edits the text.
 */
using System;
using System.Drawing;
using System.Text;
using System.Xml.XPath;
using System.Linq;
using OblaLio.Annotations;
using OblaLio;
using Geometry = OblaLio.Geometry;
using OblaLio.Numeric;
using System.Security.Cryptography;
using OblaLio.Geometry;

namespace OblaLio.Annotations
{
    [Serializable]
    public class NearestFractionTextReference : DimensionTextReferenceBase
    {
        /// <summary>
        /// Guards UpdateText against re-entry while it rewrites the parent text. It is
        /// NonSerialized, so it is not persisted and a deserialized instance starts with false.
        /// </summary>
        [NonSerialized]private bool updateInProgress;

        /// <summary>
        /// True selects the nearest fraction above the dimension value, shown with "+" and in
        /// green. False selects the one below, shown with "-" and in red.
        /// </summary>
        private bool isRightValue;

        private NearestFractionTextReference()
        {
        }

        public NearestFractionTextReference(IDimension reference, bool isRightValue)
            : base(reference,false)
        {
            Argument.IsNotNull("reference", reference);
            this.isRightValue = isRightValue;
        }

        public NearestFractionTextReference(IDimension reference, string tag, bool isRightValue)
            : base(reference, tag, false)
        {
            Argument.IsNotNull("reference", reference);
            this.isRightValue = isRightValue;
        }

        /// <summary>
        /// Only the side flag is copied from the other reference; the re-entrancy flag starts
        /// false.
        /// </summary>
        public NearestFractionTextReference(NearestFractionTextReference other, IReferenceTextRun parent)
            : base(other, parent)
        {
            this.isRightValue = other.isRightValue;
        }

        public override ITextReference CreateCopy(IReferenceTextRun parent)
        {
            return new NearestFractionTextReference(this, parent);
        }

        public override bool SingleLine
        {
            get { return true; }
        }

        /// <summary>
        /// Takes over the fraction separator and symbol display from the source units. For
        /// non-decimal source lengths the source's second symbol becomes the only symbol and the
        /// second symbol is cleared. For decimal lengths both symbols are copied unchanged.
        /// </summary>
        static void CopySymbolFromUnits(Units nearestFractionUnits, IUnits sourceUnits)
        {
            nearestFractionUnits.LengthProperties.FractionSeparator = sourceUnits.LengthProperties.FractionSeparator;

            if (sourceUnits.LengthProperties.Type != LengthType.Decimal)
            {
                nearestFractionUnits.LengthProperties.Symbol = sourceUnits.LengthProperties.SecondSymbol;
                nearestFractionUnits.LengthProperties.SecondSymbol = String.Empty;
            }
            else
            {
                nearestFractionUnits.LengthProperties.Symbol = sourceUnits.LengthProperties.Symbol;
                nearestFractionUnits.LengthProperties.SecondSymbol = sourceUnits.LengthProperties.SecondSymbol;
            }

            nearestFractionUnits.LengthProperties.AnnotationSymbolDisplay = sourceUnits.LengthProperties.AnnotationSymbolDisplay;
        }


        /// <summary>
        /// Returns false, with zeroed outputs and null units, when either unit set is missing or
        /// the value is zero length. Otherwise it brackets the value between two adjacent multiples
        /// of 1/denominator in the copied units and returns both bounds in the dimension's own
        /// value units.
        /// </summary>
        public static bool TryGetNearestFraction(IUnits units, IUnits alternateUnits, double dimensionValue, out IUnits nearestFractionUnitsResult, out double nearestBelowMeters, out double nearestAboveMeters)
        {
            nearestBelowMeters = 0;
            nearestAboveMeters = 0;
            nearestFractionUnitsResult = null;
            if (units == null || Geometry.Accuracy.LengthIsZero(dimensionValue) || alternateUnits == null)
                return false;

            // A local copy is modified so the shared default imperial units stay untouched.
            var nearestFractionUnits = Units.DefaultImperialUnits.CreateLocalCopy();
            nearestFractionUnits.LengthProperties.LargestDenominator = units.NearestFractionLargestDenominator;

            // Symbols come from the primary units when they are not metric, otherwise from the
            // alternate units.
            if (!units.IsMetric)
            {
                CopySymbolFromUnits(nearestFractionUnits, units);
            }
            else
            {
                CopySymbolFromUnits(nearestFractionUnits, alternateUnits);
            }


            double scaledLengthInInches = dimensionValue * nearestFractionUnits.LengthFactor;
            int denominator = units.NearestFractionLargestDenominator;
            // Example: with denominator 16 and a scaled length of 2.3, totalNumerator is 36.8.
            // Below is then 36/16 = 2.25 and above is 37/16 = 2.3125, each divided back by
            // LengthFactor.
            double totalNumerator = scaledLengthInInches * denominator;

            int belowNumerator = (int)totalNumerator;
            // If the truncated remainder is a whole step within length tolerance, the value
            // actually sits on the next grid line (for example 36.9999 from rounding). Below then
            // moves up to 37 and above to 38.
            if (Geometry.Accuracy.EqualLengths((totalNumerator - belowNumerator) / denominator / nearestFractionUnits.LengthFactor, 1.0 / denominator / nearestFractionUnits.LengthFactor))
            {
                ++belowNumerator;
            }

            int aboveNumerator = belowNumerator + 1;
            nearestBelowMeters = (double)belowNumerator / denominator / nearestFractionUnits.LengthFactor;
            nearestAboveMeters = (double)aboveNumerator / denominator / nearestFractionUnits.LengthFactor;


            // The units are returned even when the check below makes the method return false.
            nearestFractionUnitsResult = nearestFractionUnits;

            // A value lying on the lower grid line is rejected only when the units' own largest
            // denominator is smaller than the nearest-fraction denominator.
            if (Geometry.Accuracy.EqualLengths(nearestBelowMeters, dimensionValue) && units.LengthProperties.LargestDenominator < units.NearestFractionLargestDenominator)
                return false;

            return true;
        }

        /// <summary>
        /// Picks the above or below neighbour by isRightValue. It returns false with empty strings
        /// when units is null or that neighbour equals the dimension value within tolerance. The
        /// fraction is formatted with the nearest-fraction units, and the offset is the absolute
        /// difference formatted with the dimension's units and prefixed "+" or "-".
        /// </summary>
        public static bool TryGetNearestFractionStrings(IUnits units, IUnits nearestFractionUnits, bool isRightValue, double dimensionValue, double nearestBelowMeters, double nearestAboveMeters, out String nearestFractionStr, out String offsetStr)
        {
            nearestFractionStr = String.Empty;
            offsetStr = String.Empty;
            if (units == null)
                return false;

            double nearestValueMeters = isRightValue ? nearestAboveMeters : nearestBelowMeters;
            if (Geometry.Accuracy.EqualLengths(nearestValueMeters, dimensionValue))
                return false;

            nearestFractionStr = Length.Format(nearestValueMeters, nearestFractionUnits, true);
            offsetStr = (isRightValue? "+" : "-") + Length.Format(Math.Abs(nearestValueMeters - dimensionValue), units, true);
            return true;

        }


        public override void UpdateText()
        {
            // Returns without changes when updates are disabled or an update is already running,
            // since the text edits below can trigger UpdateText again.
            if (!UpdateEnabled)
                return;

            if (updateInProgress)
                return;

            try
            {
                updateInProgress = true;

                // A missing parent marks the reference broken and leaves the text as it was.
                if (parent == null)
                {
                    Broken = true;
                    return;
                }

                IText text = parent.LocalText;
                IRegularTextRun paraRun0 = text.Paragraphs[0].Runs[0] as IRegularTextRun;

                IDimension dimension;
                DimensionTolerance tolerance;
                IUnits units;
                IUnits alternateUnits;
                IUnits alternateUnitsFraction;
                IEvaluation evaluation;
                bool showAsPercent;
                bool showAsPrefix;
                bool showAsPostfix;
                int? prefixSubUnitsFractionLargestNumerator = null;
                int? postfixSubUnitsFractionLargestNumerator = null;
                // Missing dimension data likewise marks the reference broken before any text is
                // deleted.
                if (!TryGetData(out dimension, out tolerance, out units, out alternateUnits, out alternateUnitsFraction,out evaluation, out showAsPercent, out showAsPrefix, out showAsPostfix, ref prefixSubUnitsFractionLargestNumerator, ref postfixSubUnitsFractionLargestNumerator))
                {
                    Broken = true;
                    return;
                }

                Broken = false;
                IReferenceTextRun firstEmbeddedTextRun = null;
                IReferenceTextRun secondEmbeddedTextRun = null;
                IReferenceTextRun thirdEmbeddedTextRun = null;
                IReferenceTextRun fourEmbeddedTextRun = null;

                try
                {
                    using (TextHelper.DisabledLayoutUpdate(text))
                    {
                        // Everything below rebuilds the text from scratch. Each early return after
                        // this point leaves the text empty while Broken stays false.
                        text.DeleteAll();

                        double dimensionValue = dimension.Value;

                        double nearestBelowMeters;
                        double nearestAboveMeters;

                        IUnits nearestFractionUnits;
                        if (!TryGetNearestFraction(units, alternateUnits, dimension.Value, out nearestFractionUnits,out nearestBelowMeters, out nearestAboveMeters))
                            return;

                        // When both sides are not shown, only the closer side is displayed
                        if(!units.ShowNearestFromBothSides)
                        {
                            // Ties go to the lower side, because only a strictly smaller distance
                            // above selects the right value. For a value exactly halfway, only the
                            // left instance renders.
                            double aboveDist = Math.Abs(nearestAboveMeters - dimensionValue);
                            double belowDist = Math.Abs(dimensionValue - nearestBelowMeters);
                            if (aboveDist < belowDist)
                            {
                                if(!isRightValue)
                                    return;
                            }
                            else
                            {
                                if (isRightValue)
                                    return;
                            }
                        }

                        string nearestFractionText;
                        string offsetText;

                        if (!TryGetNearestFractionStrings(units, nearestFractionUnits, isRightValue, dimensionValue, nearestBelowMeters, nearestAboveMeters,out nearestFractionText, out offsetText))
                            return;

                        // Runs are appended in order: "(", then the fraction block, then ")". The
                        // "(" run is held in fourEmbeddedTextRun and the separator run in
                        // secondEmbeddedTextRun.
                        EmbeddedTextReference firstEmbeddedTextReference = new EmbeddedTextReference();
                        EmbeddedTextReference secondEmbeddedTextReference = new EmbeddedTextReference();
                        EmbeddedTextReference thirdEmbeddedTextReference = new EmbeddedTextReference();
                        fourEmbeddedTextRun = text.InsertReference(-1, secondEmbeddedTextReference);
                        firstEmbeddedTextRun = text.InsertReference(-1, firstEmbeddedTextReference);
                        thirdEmbeddedTextRun = text.InsertReference(-1, thirdEmbeddedTextReference);
                        EmbeddedTextReference otherEmbeddedTextReference = new EmbeddedTextReference();
                        // For the right value the " < " separator is inserted at index 1, right
                        // after the "(" run. For the left value it is inserted at -1, like the
                        // other runs.
                        if(isRightValue)
                            secondEmbeddedTextRun = text.InsertReference(1, otherEmbeddedTextReference);
                        else
                            secondEmbeddedTextRun = text.InsertReference(-1, otherEmbeddedTextReference);
                        secondEmbeddedTextRun.LocalText.InsertText(-1, " < ");

                        IText firstEmbeddedText = firstEmbeddedTextRun.LocalText;
                        firstEmbeddedText.InsertText(-1, nearestFractionText);
                        firstEmbeddedText.InsertText(-1, "\n");

                        int startPos;
                        int endPos;
                        // endPos marks the end of the first run of the fraction block. It is
                        // recorded before the offset is added, so the selection below covers the
                        // offset but not the fraction.
                        firstEmbeddedText.TryGetTextRunStartEndPositions(firstEmbeddedText.Paragraphs[0].Runs[0] as IRegularTextRun, out startPos, out endPos);


                        firstEmbeddedText.InsertText(-1, offsetText);
                        firstEmbeddedText.SetSelection(endPos, -1);
                        FontProperties fp = new FontProperties();
                        if(isRightValue)
                            fp.Color = Color.Green;
                        else
                            fp.Color = Color.Red;

                        firstEmbeddedText.ChangeSelectionFontProperties(fp);
                        firstEmbeddedText.ClearSelection();

                        IText secondEmbeddedText = fourEmbeddedTextRun.LocalText;
                        IText thirdEmbeddedText = thirdEmbeddedTextRun.LocalText;
                        secondEmbeddedText.InsertText(-1, "(");
                        thirdEmbeddedText.InsertText(-1, ")");

                        // Example: with text of size 10 the parentheses get size 22 and width
                        // factor 1/2.2 ≈ 0.45. They grow tall enough to span the two-line block
                        // while staying about as wide as normal characters.
                        double wholeTextSize = text.WholeTextIFontProperties.FontSize.Value;
                        double scaleFactor = 2.2;

                        secondEmbeddedText.SelectAll();
                        fp = new FontProperties();
                        fp.FontSize = wholeTextSize * scaleFactor;
                        fp.WidthFactor = 1.0 / scaleFactor;
                        secondEmbeddedText.ChangeSelectionFontProperties(fp);
                        secondEmbeddedText.ClearSelection();

                        thirdEmbeddedText.SelectAll();
                        fp = new FontProperties();
                        fp.FontSize = wholeTextSize * scaleFactor;
                        fp.WidthFactor = 1.0 / scaleFactor;

                        thirdEmbeddedText.ChangeSelectionFontProperties(fp);
                        thirdEmbeddedText.ClearSelection();

                    }
                }
                finally
                {
                    // This finally block runs on every exit from the inner try, including the
                    // early returns, so layout is always refreshed. Vertical offsets are set after
                    // layout, and only on runs that were actually created.
                    text.UpdateLayout();
                    if(firstEmbeddedTextRun != null)
                    {
                        firstEmbeddedTextRun.VerticalOffsetUnits = RunOffsetUnits.RunSize;
                        // Offsets are in run-size units, so -0.25 shifts the fraction block and
                        // both parentheses down by a quarter of their own size, while the
                        // separator keeps 0.
                        firstEmbeddedTextRun.VerticalOffset = -0.25;
                    }
                    if (fourEmbeddedTextRun != null)
                    {
                        fourEmbeddedTextRun.VerticalOffsetUnits = RunOffsetUnits.RunSize;
                        fourEmbeddedTextRun.VerticalOffset = -0.25;
                    }
                    if (thirdEmbeddedTextRun != null)
                    {
                        thirdEmbeddedTextRun.VerticalOffsetUnits = RunOffsetUnits.RunSize;
                        thirdEmbeddedTextRun.VerticalOffset = -0.25;
                    }
                    if (secondEmbeddedTextRun != null )
                    {
                        secondEmbeddedTextRun.VerticalOffsetUnits = RunOffsetUnits.RunSize;
                        secondEmbeddedTextRun.VerticalOffset = 0.0;
                    }
                }
            }

            finally
            {
                // Cleared on every exit, including exceptions, so later updates are not blocked.
                updateInProgress = false;
            }
        }

        /// <summary>
        /// Always false, because UpdateText deletes and regenerates the whole text.
        /// </summary>
        public override bool EditTextEnabled
        {
            get
            {
                return false;
            }
        }
        public override void DebugDump(StringBuilder sb, string label, string prefix)
        {
            base.DebugDump(sb, label, prefix);
            // The flag is only written while it is true, that is, when the dump happens during an
            // update.
            if (updateInProgress)
            {
                sb.Append(", updateInProgress=");
                sb.Append(updateInProgress);
            }
        }
    }
}
