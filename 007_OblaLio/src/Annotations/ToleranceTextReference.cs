/*
 * Ties a dimension's tolerance to one reference text run that always reports a single line. When
 * updates are switched back on, the text currently in the parent's first run is passed to
 * DimensionTextHelper.DoSetToleranceValue, together with the dimension, evaluation, tag and
 * secondary-settings flag. Users may edit the text unless the dimension's tolerance type is
 * Property.
 */
using global::System;
using global::System.Collections.Generic;
using global::System.Linq;
using global::System.Text;
using global::OblaLio;
using global::OblaLio.Annotations;
using global::OblaLio.Numeric;

namespace OblaLio.Annotations
{
    [global::System.Serializable]
    public class ToleranceTextReference : global::OblaLio.Annotations.DimensionTextReferenceBase
    {
        private ToleranceTextReference() { }

        public ToleranceTextReference(global::OblaLio.IDimension reference, bool useSecondarySettings)
            : base(reference, useSecondarySettings)
        {
            Argument.IsNotNull("reference", reference);
        }

        public ToleranceTextReference(global::OblaLio.IDimension reference, string tag, bool useSecondarySettings)
            : base(reference, tag, useSecondarySettings)
        {
            Argument.IsNotNull("reference", reference);
        }

        /// <summary>
        /// Copy constructor used by CreateCopy; the base receives the run that will own the copy.
        /// </summary>
        public ToleranceTextReference(ToleranceTextReference other, global::OblaLio.Annotations.IReferenceTextRun parent)
            : base(other, parent)
        { }

        public override global::OblaLio.Annotations.ITextReference CreateCopy(global::OblaLio.Annotations.IReferenceTextRun parent)
        {
            return new ToleranceTextReference(this, parent);
        }

        // Tolerance values are always one line by definition.
        public override bool SingleLine
        {
            get { return true; }
        }

        /// <summary>
        /// Only the switch to enabled does any work; disabling changes nothing here.
        /// </summary>
        public override void OnUpdateEnabled(bool enabled)
        {
            if (enabled)
            {
                // Without a parent there is no text to read, so it returns without marking the
                // reference Broken.
                if (this.parent == null)
                    return;

                IText text = this.parent.LocalText;
                IRegularTextRun rtrOld = text.Paragraphs[0].Runs[0] as IRegularTextRun;

                // The text is read from the first run of the first paragraph only.
                string oldText = rtrOld.Text;

                DimensionTextHelper.DoSetToleranceValue(oldText, this.Dimension, this.ParentEvaluation, this.Tag, this.UseSecondarySettings);
            }
        }

        public override bool EditTextEnabled
        {
            get
            {
                // Every tolerance type except Property allows editing.
                return this.Dimension.Tolerance.Type != DimensionToleranceType.Property;
            }
        }
    }
}
