/*
 * Fills a text run with datum target details. The size tag writes the target point's diameter, or
 * its width by height, in display units; the name tag writes the target's name. When updates are
 * enabled but the reference, parent or datum target is missing, UpdateText only marks the
 * reference broken. Otherwise it overwrites the first run of the parent's first paragraph and
 * clears the broken flag. The last name written is kept outside serialization and exposed through
 * LastDatumTargetName.
 */
using Geometry = OblaLio.Geometry;
using OblaLio.Annotations;
using OblaLio.Numeric;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Security.AccessControl;

namespace OblaLio
{
    [Serializable]
    public class DatumTargetTextReference : TextReference
    {
        public static readonly string MultiplierCharacter = "x";

        public static readonly string IdTagUpper = "DatumTargetPointSize";
        public static readonly string IdTagLower = "DatumTargetName";
        /// <summary>
        /// Excluded from serialization; changed only when the name tag writes a non-empty name.
        /// </summary>
        [NonSerialized]
        private string lastDatumTargetName = string.Empty;

        public DatumTargetTextReference() { }
        public DatumTargetTextReference(IDatumTarget reference) : base((IEvaluation) reference) { }
        public DatumTargetTextReference(IDatumTarget reference, string tag) : base((IEvaluation) reference, tag) { }
        public DatumTargetTextReference(TextReference other, IReferenceTextRun parent) : base(other, parent) { }

        public override ITextReference CreateCopy(IReferenceTextRun parent)
        {
            return (ITextReference)new DatumTargetTextReference((TextReference)this, parent);
        }

        public override bool SingleLine
        {
            get
            {
                return true;
            }
        }

        public override void UpdateText()
        {
            if (!this.UpdateEnabled)
                return;

            IEvaluation overwriteTextRef = this.Reference;
            if (overwriteTextRef == null)
            {
                this.Broken = true;
            }
            else
            {
                if (this.parent == null)
                {
                    this.Broken = true;
                }
                else
                {
                    IDatumTarget target = overwriteTextRef as IDatumTarget;
                    if (target == null)
                    {
                        this.Broken = true;
                    }
                    else
                    {
                        IDatumTargetPoint targetPoint = overwriteTextRef as IDatumTargetPoint;

                        // The text written is the first run of the parent's first paragraph, taken
                        // as an IRegularTextRun.
                        IRegularTextRun overwriteText = this.parent.LocalText.Paragraphs[0].Runs[0] as IRegularTextRun;

                        string displayString = string.Empty;
                        // The size tag starts from a single space, so a missing target point or
                        // one that is neither circle nor rectangle still writes " "; other tags
                        // start empty.
                        if (this.Tag == IdTagUpper) displayString = " ";

                        IUnits units = (IUnits)null;
                        IUnits uncertaintyUnits = (IUnits)null;
                        // Units come from the parent evaluation; no dimension is passed.
                        DimensionTextHelper.GetDimensionDisplayUnits((IDimension)null, this.ParentEvaluation, out units, out uncertaintyUnits);

                        if (this.Tag == IdTagUpper && targetPoint != null)
                        {
                            // A circle shows the dimension prefix string before the formatted
                            // diameter, twice the radius, so a radius of 2.5 formats 5. A
                            // rectangle shows the formatted width and height joined by "x".
                            if (targetPoint.DatumTargetPointType == DatumTargetPointType.Circle)
                                displayString = DimensionPrefixTextReference.DimensionString + Length.Format(targetPoint.Radius * 2, units, true);
                            else if (targetPoint.DatumTargetPointType == DatumTargetPointType.Rectangle)
                                displayString = Length.Format(targetPoint.Width, units, true) + DatumTargetTextReference.MultiplierCharacter 
                                            + Length.Format(targetPoint.Height, units, true);
                        }
                        else if (this.Tag == IdTagLower && !string.IsNullOrEmpty(target.Name))
                        {
                            // Writes the name and remembers it. A null or empty name skips this
                            // branch, so the run is cleared and the remembered name is kept.
                            displayString = this.lastDatumTargetName = target.Name;
                        }

                        // Broken is cleared here even when the text written is empty or a single
                        // space.
                        overwriteText.Text = displayString;
                        this.Broken = false;
                    }
                }
            }

        }

        /// <summary>
        /// Changing UpdateEnabled triggers no refresh here; UpdateText checks the flag itself on
        /// each call.
        /// </summary>
        public override void OnUpdateEnabled(bool enabled)
        {
        }

        /// <summary>
        /// EditTextEnabled is always false for datum target text.
        /// </summary>
        public override bool EditTextEnabled
        {
            get
            {
                return false;
            }
        }

        public override ICollection<IEvaluation> Determinants
        {
            get
            {
                return base.Determinants;
            }
        }

        public string LastDatumTargetName
        {
            get { return this.lastDatumTargetName; }
        }
    }
}
