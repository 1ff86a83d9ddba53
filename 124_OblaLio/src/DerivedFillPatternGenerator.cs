/*
 * Wraps a FillPatternInfo so a fill pattern generator can be built later for a given pattern hint
 * and transform. GetGenerator returns null unless the fill info, a hint and at least one seed face
 * from FillPatternGenerator.GetSafeSeedFaces are all present, and only then hands off to
 * FillPatternGenerator.TryCreate. The parameterless constructor leaves the info null, so
 * GetGenerator then produces no generator and RecordUpdateState records nothing.
 */
using System;
using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio
{
    [Serializable]
    public class DerivedFillPatternGenerator : IDerivedPatternGenerator
    {
        private readonly FillPatternInfo fillPatternInfo;

        public DerivedFillPatternGenerator()
        {
        }

        public DerivedFillPatternGenerator(FillPatternInfo fillPatternInfo)
        {
            this.fillPatternInfo = fillPatternInfo;
        }

        public IPatternGenerator GetGenerator(IEvalContext context, IPatternBase patternHint, Matrix transform, int count)
        {
            if (fillPatternInfo == null)
                return null;
            if (patternHint == null)
                return null;
            var secFaces = FillPatternGenerator.GetSafeSeedFaces(patternHint);
            if (secFaces.Count == 0)
                return null;

            INominalFace faceWeAlwaysFillIn;
            ICollection<INominalEdge> edgesCrossingMargin;
            return FillPatternGenerator.TryCreate(context, secFaces, patternHint, fillPatternInfo, transform,
                out faceWeAlwaysFillIn, out edgesCrossingMargin);
        }

        public void RecordUpdateState(IEvalContext context, IUpdateState state)
        {
            if (fillPatternInfo != null)
                fillPatternInfo.RecordUpdateState(context, state);
        }

        internal FillPatternInfo FillPatternInfo
        {
            get { return fillPatternInfo; }
        }
    }
}
