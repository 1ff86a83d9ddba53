using System;
using OblaLio.Annotations;

namespace OblaLio
{
    /// <summary>
    /// A text reference to a pattern's count, represented on a dimension presentation with text
    /// that looks like "(N)X", where N is the multiple of the pattern .
    /// </summary>
    [Serializable]
    public class PatternCountTextReference : TextReference
    {
        #region Elements 
        public static readonly string MultiplierCharacter = "X";
        public static readonly string NumberOfPlacesTag = "NumberOfPlaces";
        #endregion

        #region Constructors
        public PatternCountTextReference() : base()
        { }
        public PatternCountTextReference(IPattern reference) : base(reference)
        { }
        public PatternCountTextReference(IPattern reference, string tag) : base(reference, tag)
        { }
        public PatternCountTextReference(TextReference other, IReferenceTextRun parent) : base(other, parent)
        { }
        #endregion
        #region ITextReference
        public override ITextReference CreateCopy(IReferenceTextRun parent)
        {
            return new PatternCountTextReference(this, parent);
        }
        /// <summary>
        /// The count text never wraps.
        /// </summary>
        public override bool SingleLine
        {
            get
            {
                return true;
            }
        }
        public override void UpdateText()
        {
            if (!UpdateEnabled)
                return;
            int count;
            // Broken is set before the text is rewritten, and the text is rewritten even when the
            // count could not be read, provided there is a parent text run.
            Broken = !TryGetCount(out count);
            if (this.parent == null)
                return;
            var text = this.parent.LocalText;
            text.DeleteAll();
            
            // For example, a count of 6 gives the text 6X.
            text.InsertText(1, $"{count}{MultiplierCharacter}");
        }
        #endregion
        #region PatternCountTextReference

        /// <summary>
        /// On an angular dimension over a circular pattern, the count becomes angular steps. For
        /// example, 12 members with LinearCount 2 gives 6, and a non-periodic pattern then gives 5.
        /// The integer division truncates.
        /// </summary>
        public bool TryGetCount(out int count)
        {
            var pattern = Reference as IPattern;
            if (pattern == null)
                return TryGetHelper.Failed(out count);
            var members = pattern.Members;
            if (members == null)
                return TryGetHelper.Failed(out count);
            // Fails without a parent text run, although the count itself doesn't use it.
            if (parent == null)
                return TryGetHelper.Failed(out count);
            count = members.Count;
            var dimPres = ParentEvaluation?.Parent as IDimensionPresentation;
            if (dimPres != null && dimPres.Dimension is IAngularDimension)
            {
                var generator = pattern.GetGenerator<CircularPatternGenerator>();
                if (generator != null)
                {
                    count = count / generator.LinearCount;
                    if (!generator.IsPeriodic)
                        count -= 1;
                }
            }
            return true;
        }
        #endregion

        public override bool EditTextEnabled
        {
            get { return false; }
        }
    }
}
