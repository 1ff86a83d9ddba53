/*
 * Holds the step vectors, the counts and the removed-member map of a linear pattern, and can
 * rebuild a LinearPatternGenerator from them later.
 * LinearPatternGenerator.GetDerivedPatternGenerator creates it, and the class is marked
 * Serializable.
 */
using System;
using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio
{
    [Serializable]
    public class DerivedLinearPatternGenerator : DerivedPatternGeneratorBase, IDerivedPatternGenerator
    {
        private readonly Vector stepX;
        private readonly Vector stepY;
        private readonly int countX;
        private readonly int countY;

        /// <summary>
        /// Leaves both counts at 0, so GetGenerator returns null for an instance made this way.
        /// </summary>
        public DerivedLinearPatternGenerator()
            : base((Dictionary<int, IPatternMember>)null)
        {
        }

        public DerivedLinearPatternGenerator(Vector stepX, int countX, Vector stepY, int countY,
          Dictionary<int, IPatternMember> indexInGenerator2RemovedPatternMember)
          : base(indexInGenerator2RemovedPatternMember)
        {
            this.stepX = stepX;
            this.countX = countX;
            this.stepY = stepY;
            this.countY = countY;
        }

        public IPatternGenerator GetGenerator(IEvalContext context, IPatternBase patternHint, Matrix transform, int count)
        {
            // The context, transform and count arguments are ignored: the rebuilt generator always
            // uses the stored steps, counts and removed members.
            if (patternHint == null)
                return (IPatternGenerator)null;
            if (this.countX < 1)
                return (IPatternGenerator)null;
            return (IPatternGenerator)new LinearPatternGenerator(this.stepX, this.countX, this.stepY, this.countY, (IDictionary<int, IPatternMember>)this.IndexInGeneratorToRemovedPatternMember);
        }

        public void RecordUpdateState(IEvalContext context, IUpdateState state)
        {
        }

        internal Vector StepX
        {
            get
            {
                return this.stepX;
            }
        }

        internal int CountX
        {
            get
            {
                return this.countX;
            }
        }

        internal Vector StepY
        {
            get
            {
                return this.stepY;
            }
        }

        internal int CountY
        {
            get
            {
                return this.countY;
            }
        }
    }
}
