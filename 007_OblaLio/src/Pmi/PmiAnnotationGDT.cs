using System;
using System.Collections.Generic;

namespace OblaLio.Pmi
{
    /// <summary>
    /// A geometric tolerance: its feature control frames (two, the second used by a composite
    /// tolerance), and for each frame its material condition, free state and tangent plane
    /// modifiers; the projected tolerance zone length; and the text it was read from, whose
    /// frames <see cref="TextDelimiter"/> separates.
    /// </summary>
    [Serializable]
    public class PmiAnnotationGDT : PmiAnnotation
    {
        private const int FrameCount = 2;

        private readonly List<PmiFeatureControlFrame> featureControlFrames = new List<PmiFeatureControlFrame>();
        private readonly ToleranceModifier[] materialCondition = new ToleranceModifier[FrameCount];
        private readonly ToleranceModifier[] freeState = new ToleranceModifier[FrameCount];
        private readonly ToleranceModifier[] tangentPlane = new ToleranceModifier[FrameCount];

        public PmiAnnotationGDT()
        {
            for (int i = 0; i < FrameCount; i++)
                featureControlFrames.Add(new PmiFeatureControlFrame());
            TextDelimiter = '|';
        }

        public List<PmiFeatureControlFrame> FeatureControlFrames
        {
            get { return featureControlFrames; }
        }

        public ToleranceModifier[] MaterialCondition
        {
            get { return materialCondition; }
        }

        public ToleranceModifier[] FreeState
        {
            get { return freeState; }
        }

        public ToleranceModifier[] TangentPlane
        {
            get { return tangentPlane; }
        }

        public bool IsComposite { get; set; }

        public double ProjectedToleranceLength { get; set; }

        public string Text { get; set; }

        public char TextDelimiter { get; set; }
    }
}
