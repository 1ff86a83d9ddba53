/*
 * Builds a hole callout's text from a diameter dimension's standard hole data and writes it into
 * the parent run's local text, replacing what was there. UpdateText marks the reference Broken
 * when it has no parent run or TryGetData fails, and clears that flag once data is found. After
 * writing the callout it finds the note's number-of-places run and appends newlines to it, so that
 * run spans at least as many lines as the callout. A flag that is not serialized stops a nested
 * call to UpdateText from running while an update is in progress.
 */
using System;
using System.Text;

namespace OblaLio.Annotations
{
    [global::System.Serializable]
    public class DimensionHoleCalloutTextReference : global::OblaLio.Annotations.DimensionTextReferenceBase
    {
        private DimensionHoleCalloutTextReference() { }

        public DimensionHoleCalloutTextReference(global::OblaLio.IDimension reference, bool useSecondarySettings)
            : base(reference, useSecondarySettings)
        {
            Argument.IsNotNull("reference", reference);
        }

        public DimensionHoleCalloutTextReference(global::OblaLio.IDimension reference, string tag, bool useSecondarySettings = false)
            : base(reference, tag, useSecondarySettings)
        {
            Argument.IsNotNull("reference", reference);
        }

        /// <summary>
        /// Copy constructor used by CreateCopy; the base receives the run that will own the copy.
        /// </summary>
        public DimensionHoleCalloutTextReference(DimensionHoleCalloutTextReference other, global::OblaLio.Annotations.IReferenceTextRun parent)
            : base(other, parent)
        { }

        public override global::OblaLio.Annotations.ITextReference CreateCopy(global::OblaLio.Annotations.IReferenceTextRun parent)
        {
            return new DimensionHoleCalloutTextReference(this, parent);
        }

        // Hole callout values are always one line by definition.
        public override bool SingleLine
        {
            get { return true; }
        }

        /// <summary>
        /// Not serialized, so a deserialized instance starts with the guard cleared.
        /// </summary>
        [NonSerialized] bool updateInProgress;
        public override void UpdateText()
        {
            if (!this.UpdateEnabled)
                return;

            // A nested call returns here and leaves the text as the outer call writes it.
            if (this.updateInProgress)
                return;
            try
            {
                // The finally block resets this flag on every exit path, including the early
                // returns and exceptions.
                this.updateInProgress = true;

                if (this.parent == null)
                {
                    this.Broken = true;
                    return;
                }

                IText text = this.parent.LocalText;
                IReferenceTextRun rtrDimensionText = text.Paragraphs[0].Runs[0] as IReferenceTextRun;

                global::OblaLio.IDimension dimension;
                global::OblaLio.DimensionTolerance tolerance;
                global::OblaLio.Numeric.IUnits distUnits;
                global::OblaLio.Numeric.IUnits sizeUnits;
                global::OblaLio.Numeric.IUnits angleUnits;
                global::OblaLio.IEvaluation evaluation;
                bool vertTolInherited;
                bool hasLowerTol;
                bool hasUpperTol;
                int? tolPrec = null; int? dimPrec = null;
                // On failure the existing text is left untouched and only the Broken flag changes.
                if (!this.TryGetData(out dimension, out tolerance, out distUnits, out sizeUnits, out angleUnits, out evaluation, out vertTolInherited, out hasLowerTol, out hasUpperTol, ref tolPrec, ref dimPrec))
                {
                    this.Broken = true;
                    return;
                }

                this.Broken = false;

                string newText = string.Empty;

                global::OblaLio.IDiameterDimension diameterDim = dimension as global::OblaLio.IDiameterDimension;

                global::OblaLio.INominalHole nominalData;
                // If the dimension is not a diameter dimension or has no standard hole, newText
                // stays empty and the run is cleared.
                if (diameterDim != null && diameterDim.GetStandardHole(out nominalData))
                {
                    newText = HoleTable.FormatHoleCallout(new NominalHoleCreationInfo(nominalData), distUnits, dimension);
                }

                // Deleting first and then inserting at -1 replaces the whole content rather than
                // appending to it.
                text.DeleteAll();
                text.InsertText(-1, newText);

                // Pad the number-of-places text so it spans as many lines as the callout.
                INote parentNote = text.ParentNote;
                if (parentNote != null)
                {
                    IReferenceTextRun rtrNumberOfPlaces = parentNote.NoteText.TryGetReferenceTextRunByTag(PatternCountTextReference.NumberOfPlacesTag, true);
                    if (rtrNumberOfPlaces != null)
                    {
                        IText countText = rtrNumberOfPlaces.LocalText;
                        // Example: a 3-line callout and a 1-line count give 2, so two newlines are
                        // appended; a count already as long or longer is left as is, because lines
                        // are never removed.
                        int nCRsToAdd = text.Paragraphs[0].Lines.Count - countText.Paragraphs[0].Lines.Count;
                        if (nCRsToAdd > 0)
                        {
                            // Padding an empty string yields exactly nCRsToAdd newline characters.
                            string crString = String.Empty.PadLeft(nCRsToAdd, '\n');
                            countText.InsertText(-1, crString);
                        }
                    }
                }
            }
            finally
            {
                this.updateInProgress = false;
            }
        }

        /// <summary>
        /// Callout text comes only from the hole data in UpdateText, so direct editing is turned
        /// off.
        /// </summary>
        public override bool EditTextEnabled
        {
            get { return false; }
        }

        public override void DebugDump(StringBuilder sb, string label, string prefix)
        {
            base.DebugDump(sb, label, prefix);
            // The guard is written to the dump only while an update is running.
            if (this.updateInProgress)
            {
                sb.Append(", updateInProgress=");
                sb.Append(this.updateInProgress);
            }
        }
    }
}
