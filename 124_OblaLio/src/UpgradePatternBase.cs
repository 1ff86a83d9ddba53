/*
 * Runs through the document's definitions and turns each composite curve definition into a
 * PatternBase. Its monikers are converted to segment monikers, and those that do not convert are
 * dropped. The remaining segments form a DerivedCompositeCurve, and a
 * DerivedCurvedPatternGenerator follows that curve between the definition's Start and End. The new
 * pattern base is then assigned to each recognised pattern or part parent of the definition.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio
{
    public class UpgradePatternBase
    {
        public static void MakePatternBase(IDictionary<Guid, int> highestSavedFromReleaseVersionTableOriginal, IDocument doc, DocumentObsoleteFields obsoleteFields, IDocPackage docPackage, bool isLightweight, BuildVersion.MajorReleaseVersions lastSavedVersion)
        {
            foreach (IDefinition def in doc.Definitions)
            {
                INominalCompositeCurveDef curveDef = def as INominalCompositeCurveDef;

                if (curveDef != null)
                {
                    List<IMoniker<ISegment>> trimmedCurves = new List<IMoniker<ISegment>>();
                    foreach (IMoniker<IEvaluation> evaluationMoniker in curveDef.TrimmedCurveMonikers)
                    {
                        IMoniker<ISegment> segmentMoniker = evaluationMoniker.ConvertToTypedMoniker<ISegment>();
                        if (segmentMoniker != null)
                            trimmedCurves.Add(segmentMoniker);
                    }

                    // When no moniker converts, no pattern base is built and the parents are left
                    // unchanged.
                    if (trimmedCurves.Count == 0)
                        continue;

                    DerivedCompositeCurve dcv = new DerivedCompositeCurve(trimmedCurves.ToArray());
                    DerivedCurvedPatternGenerator generator = new DerivedCurvedPatternGenerator(new TransformsAlongCurve(curveDef.Start, curveDef.End, true, dcv, new IMoniker<INominalFace>[0]));
                    PatternBase patternBase = new PatternBase(generator);

                    // The four parent lookups are independent, so the same PatternBase instance
                    // goes to every parent kind that is found.
                    IPatternDef patternDef = curveDef.GetParent<IPatternDef>();
                    if (patternDef != null)
                        patternDef.PatternBase = patternBase;

                    IEvaluationPatternDef evalPattern = curveDef.GetParent<IEvaluationPatternDef>();
                    if (evalPattern != null)
                        evalPattern.PatternBase = patternBase;

                    IPartDef partDef = curveDef.GetParent<IPartDef>();
                    if (partDef != null)
                        partDef.PatternBase = patternBase;

                    IPointPatternDef pointPattern = curveDef.GetParent<IPointPatternDef>();
                    if (pointPattern != null)
                        pointPattern.PatternBase = patternBase;
                }

            }
        }
    }

    


}
