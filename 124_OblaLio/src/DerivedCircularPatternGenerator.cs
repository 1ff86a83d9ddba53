/*
 * Holds the parameters of a circular pattern in a serializable form with read-only fields and
 * builds a CircularPatternGenerator from them on request. GetGenerator does not use the context,
 * transform or count it is given.
 */
using System;
using System.Collections.Generic;
using OblaLio.Geometry;


namespace OblaLio
{
    [Serializable]
    public class DerivedCircularPatternGenerator : DerivedPatternGeneratorBase, IDerivedPatternGenerator
    {
        readonly ILine axis;
        readonly double stepAngle;
        readonly Vector stepLinear;
        readonly int circularCount;
        readonly int linearCount;

        /// <summary>
        /// Fields stay at their defaults, so with zero counts GetGenerator returns null.
        /// </summary>
        public DerivedCircularPatternGenerator()
            : base(null)
        { }

        public DerivedCircularPatternGenerator(ILine axis, double stepAngle, Vector stepLinear, int circularCount, int linearCount, Dictionary<int, IPatternMember> indexInGenerator2RemovedPatternMember)
            : base(indexInGenerator2RemovedPatternMember)
        {
            this.axis = axis;
            this.stepAngle = stepAngle;
            this.stepLinear = stepLinear;
            this.circularCount = circularCount;
            this.linearCount = linearCount;
        }

        /// <summary>
        /// Null without a pattern hint or when either count is below 1; otherwise every call builds
        /// a new generator from the stored values.
        /// </summary>
        public IPatternGenerator GetGenerator(IEvalContext context, IPatternBase patternHint, Matrix transform, int count)
        {
            if (patternHint == null) return null;
            if (linearCount < 1 || circularCount < 1) return null;
            return new CircularPatternGenerator(axis, stepAngle, circularCount, stepLinear, linearCount, IndexInGeneratorToRemovedPatternMember);
        }

        public void RecordUpdateState(IEvalContext context, IUpdateState state)
        {
        }

        internal ILine Axis
        {
            get { return axis; }
        }

        internal double StepAngle
        {
            get { return stepAngle; }
        }

        internal Vector StepLinear
        {
            get { return stepLinear; }
        }

        internal int CircularCount
        {
            get { return circularCount; }
        }

        internal int LinearCount
        {
            get { return linearCount; }
        }
    }
}
