/*
 * Builds constant-parameter grid curves on faces and matches them across a chain of neighbouring
 * faces into cross-sections. For one face, knot values are clamped, merged, filtered with
 * CheckValidCurve and turned into simplified curves by GetCurve and SimplifyCurve, then merged
 * with caller-supplied extra parameters. For a face chain, GetRequiredParams gathers candidate
 * parameter/curve pairs per face, and GetSections grows each candidate into a section. It does so
 * by mapping the curve across shared edges (TryGetCorrespondingParam, GetNextPair) face by face.
 * TrimSection then reconnects neighbouring curves. GetSections consumes the candidate lists in
 * place, so each pass builds them anew.
 */
using OblaLio.Api.V19.Extensibility;
using OblaLio.Collections;
using OblaLio.Geometry;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio.Modeler
{
    /// <summary>
    /// Each pair handled here holds a parameter value first and the constant-parameter curve at
    /// that value second, and the curve can be null.
    /// </summary>
    public static class EditBlendHelper
    {
        /// <summary>
        /// Knot grids come from GetSortedUniqueKnots, so an entry can still carry a curve that
        /// failed CheckValidCurve when too few valid knots were left to remove any; extra
        /// parameters are only added when their curve passes the check.
        /// </summary>
        public static void MakeUVGrid(IFace face, IList<double> extraUparams, IList<double> extraVparams, out IList<Pair<double, ITrimmedCurve>> uKnotsAndGrids, out IList<Pair<double, ITrimmedCurve>> vKnotsAndGrids)
        {
            while (true)
            {
                IList<double> uKnots, vKnots;
                face.GetUVKnots(out uKnots, out vKnots);
                uKnotsAndGrids = GetCurvesForSurface(face, UorV.U, GetSortedUniqueKnots(face, UorV.U, uKnots));
                vKnotsAndGrids = GetCurvesForSurface(face, UorV.V, GetSortedUniqueKnots(face, UorV.V, vKnots));

                // Passing the same variable as input and output works because AddExtraParams reads
                // the input before assigning the result, and on empty extras it returns the same
                // list instance rather than a copy.
                AddExtraParams(face, UorV.U, extraUparams, uKnotsAndGrids, out uKnotsAndGrids);
                AddExtraParams(face, UorV.V, extraVparams, vKnotsAndGrids, out vKnotsAndGrids);
                return;
            }
        }
        /// <summary>
        /// Returns null when the parameter, after clamping, lies outside the parameterization range
        /// or when the resulting curve fails CheckValidCurve.
        /// </summary>
        public static ITrimmedCurve GetUVCurve(IFace face, UorV uOrV, double param)
        {
            while (true)
            {
                // The parameterization chosen is the one named by uOrV, the parameter held
                // constant along the curve that GetCurve builds.
                IParameterization parOrtho = (uOrV == UorV.V) ? face.ParameterizationV : face.ParameterizationU;
                var uvBox = face.BoxUV;
                if (!IsValidParameter(parOrtho, parOrtho.Range, ref param))
                    return null;
                ITrimmedCurve curve = GetCurve(face, uvBox, uOrV, param);
                if (!CheckValidCurve(face, curve))
                    return null;
                return curve;
            }
        }
        /// <summary>
        /// Accepts a curve when its points at proportions 0.1, 0.9 and the middle, projected onto
        /// the surface, all lie on the face. Lines and circles are accepted regardless of those
        /// samples, and a null curve is rejected.
        /// </summary>
        static bool CheckValidCurve(ITrimmedSurface face, ITrimmedCurve tCurve)
        {
            while (true)
            {
                if (tCurve == null)
                    return false;

                // sample 0.1, 0.9 and middle on surface
                Point3D pAuto1 = face.ProjectPointToSurface(tCurve.EvalProportion(0.1).Point).Point;
                bool bContains1 = face.ContainsPoint(pAuto1);
                Point3D pAuto2 = face.ProjectPointToSurface(tCurve.EvalProportion(0.9).Point).Point;
                bool bContains2 = face.ContainsPoint(pAuto2);
                Point3D midAuto = face.ProjectPointToSurface(tCurve.MidPoint).Point;
                bool bContainsMid = face.ContainsPoint(midAuto);
                // For a spline whose middle projects onto itself within length accuracy, the
                // middle counts as contained even though ContainsPoint said no.
                if (!bContainsMid && tCurve.GetGeometry<ISpline>() != null)
                {
                    // shift mid in face.ContainsPoint can fail in edge cases, so if the curve is a spline make sure we didn't shift something
                    if (Accuracy.LengthIsZero((midAuto - tCurve.MidPoint).Magnitude))
                        bContainsMid = true;
                }
                return (bContains1 && bContains2 && bContainsMid) || tCurve.IsGeometry<ICircle>() || tCurve.IsGeometry<ILine>();
            }
        }
        /// <summary>
        /// Duplicates are merged only when adjacent: a knot is dropped when it equals the last knot
        /// kept, so the input order decides which repeats collapse.
        /// </summary>
        static IList<double> GetSortedUniqueKnots(ITrimmedSurface face, UorV uOrV, IEnumerable<double> allKnots)
        {
            while (true)
            {
                IParameterization param = (uOrV == UorV.V) ? face.ParameterizationV : face.ParameterizationU;
                // Validity in the second pass is judged against the face's UV box interval, which
                // is narrower than the full parameterization range used for clamping in the first
                // pass.
                var range = (uOrV == UorV.V) ? face.BoxUV.IntervalV : face.BoxUV.IntervalU;
                BoxUV uvBox = face.BoxUV;
                List<double> uniqueKnots = new List<double>();
                for (int i = 0; i < allKnots.Count(); i++)
                {
                    double param1 = allKnots.ElementAt(i);
                    // Only the clamping side effect is used here; a knot outside the range is
                    // still kept at this stage.
                    IsValidParameter(param, param.Range, ref param1);
                    if (uniqueKnots.Count == 0 || !Accuracy.EqualDoubles(param1, uniqueKnots[uniqueKnots.Count - 1]))
                        uniqueKnots.Add(param1);
                }
                if (param.IsPeriodic)
                {
                    // kernel returns seams twice usually, GetSortedUniqueParams pulls it closer but still within accuracy, so remove one
                    for (int i = uniqueKnots.Count - 1; i > 0; i--)
                    {
                        if (!Accuracy.EqualDoubles(uniqueKnots[i], uniqueKnots[0]))
                            break;      // done adjusting
                        uniqueKnots.RemoveAt(i);
                    }
                }

                List<int> removeIndexes = new List<int>();
                for (int i = 0; i < uniqueKnots.Count; i++)
                {
                    double param1 = uniqueKnots[i];
                    // A knot is marked for removal when it falls outside the box interval or its
                    // constant-parameter curve fails CheckValidCurve.
                    if (!IsValidParameter(param, range, ref param1) || !CheckValidCurve(face, GetCurve(face, uvBox, uOrV, param1)))
                        removeIndexes.Add(i);
                }
                // Removal happens only if at least two knots survive; with five knots and four
                // invalid, nothing is removed and invalid knots stay in the result.
                if (removeIndexes.Count <= uniqueKnots.Count - 2)
                    for (int i = 0; i < removeIndexes.Count; i++)
                        uniqueKnots.RemoveAt(removeIndexes[i] - i);
                return uniqueKnots;
            }
        }

        /// <summary>
        /// Inserts valid extra parameters into a copy of the existing sorted pairs, skipping any
        /// that equal a neighbour within accuracy, so the result stays ordered and free of
        /// near-duplicates.
        /// </summary>
        static void AddExtraParams(ITrimmedSurface face, UorV uOrV, IList<double> extraParams, IList<Pair<double, ITrimmedCurve>> uniqueKnots, out IList<Pair<double, ITrimmedCurve>> allKnots)
        {
            while (true)
            {
                // With no extras, the output is the input instance itself, which may be a
                // fixed-size array from GetCurvesForSurface.
                if (extraParams.Count == 0)
                {
                    allKnots = uniqueKnots;
                    return;
                }
                allKnots = new List<Pair<double, ITrimmedCurve>>(uniqueKnots);
                IParameterization parOrtho = (uOrV == UorV.V) ? face.ParameterizationV : face.ParameterizationU;
                var uvBox = face.BoxUV;
                for (int i = 0; i < extraParams.Count; i++)
                {
                    double extraParam = extraParams[i];
                    // Extra parameters are validated against the full parameterization range, not
                    // the UV box interval used for knots.
                    if (!IsValidParameter(parOrtho, parOrtho.Range, ref extraParam))
                        continue;

                    // Check if the parameter has already been found as a knot.
                    ITrimmedCurve curve = GetCurve(face, uvBox, uOrV, extraParam);
                    if (!CheckValidCurve(face, curve))
                        continue;

                    // The insertion index is computed with the parameterization epsilon; an index
                    // outside 0..Count is treated as unusable and the parameter is skipped.
                    int idx = SurfaceHelper.GetKnotInsertionIndex(extraParam, allKnots, parOrtho.Epsilon);
                    if (idx < 0 || idx > allKnots.Count)
                        continue;
                    // Both neighbours around the insertion point are compared, so a value within
                    // accuracy of either existing parameter is not inserted twice.
                    if (idx > 0 && Accuracy.EqualDoubles(extraParam, allKnots[idx - 1].First))
                        continue;
                    if (idx < allKnots.Count && Accuracy.EqualDoubles(extraParam, allKnots[idx].First))
                        continue;
                    // An index equal to Count appends at the end; any smaller index inserts before
                    // the pair currently there.
                    if (idx > allKnots.Count - 1)
                        allKnots.Add(new Pair<double, ITrimmedCurve>(extraParam, curve));
                    else
                        allKnots.Insert(idx, new Pair<double, ITrimmedCurve>(extraParam, curve));
                }
                return;
            }
        }
        /// <summary>
        /// Clamps the parameter in place against the interval start and reports whether the clamped
        /// value lies in the interval within epsilon; the caller's value changes even when false is
        /// returned.
        /// </summary>
        static bool IsValidParameter(IParameterization p, Interval interval, ref double parameter)
        {
            parameter = p.ClampMin(parameter, interval.Start);
            return interval.Contains(parameter, p.Epsilon);
        }
        /// <summary>
        /// Produces one pair per knot in the same order; the curve slot is null where GetCurve
        /// could not build a curve.
        /// </summary>
        static IList<Pair<double, ITrimmedCurve>> GetCurvesForSurface(ITrimmedSurface surf, UorV uOrV, IList<double> knots)
        {
            while (true)
            {
                var uvBox = surf.BoxUV;
                Pair<double, ITrimmedCurve>[] curves = new Pair<double, ITrimmedCurve>[knots.Count];
                for (int i = 0; i < knots.Count; i++)
                    curves[i] = new Pair<double, ITrimmedCurve>(knots[i], GetCurve(surf, uvBox, uOrV, knots[i]));
                return curves;
            }
        }

        /// <summary>
        /// For V it calls GetUParamCurve and trims to the box's U interval; for U it calls
        /// GetVParamCurve and trims to the V interval.
        /// </summary>
        static ITrimmedCurve GetCurve(IHasSurface surf, BoxUV box, UorV uOrV, double param)
        {
            return SimplifyCurve((uOrV == UorV.V ? surf.GetUParamCurve(param) : surf.GetVParamCurve(param)), (uOrV == UorV.V ? box.IntervalU : box.IntervalV));
        }

        /// <summary>
        /// Returns a trimmed curve no more complex than the kernel's. Non-spline curves are only
        /// retrimmed. A spline is replaced by analytic geometry when possible, otherwise by a
        /// spline with no more knots than the original.
        /// </summary>
        static ITrimmedCurve SimplifyCurve(ITrimmedCurve kernelCurve, Interval curveInterval)
        {
            while (true)
            {
                if (kernelCurve == null)
                    return null;
                else
                {
                    // The curve is rebuilt over the box interval, so the result spans the face's
                    // box rather than the kernel curve's own trim.
                    ITrimmedCurve simpleCurve = TrimmedCurve.Create(kernelCurve.Curve, curveInterval);
                    ISpline spline = kernelCurve.GetGeometry<ISpline>();
                    if (spline == null)
                        return simpleCurve;
                    // This knot count is the ceiling both spline replacements below must not
                    // exceed.
                    int knotCount = spline.KnotCount;

                    ITrimmedCurve geo;
                    CurveType type;
                    if (CurveSimplifyHelper.TrySimplifyGeometry(simpleCurve, out geo, out type))
                        return geo;

                    // Under the modeler flag checked here, a spline conversion is accepted only if
                    // it is periodic and not more knotted, and it is returned over its whole
                    // parameter range.
                    if (DefaultModeler.IsAcis)
                    {
                        var test = DefaultModeler.Modeler.ConvertToSpline(simpleCurve, true, Accuracy.LengthAccuracy);
                        if (test != null && test.Parameterization.IsPeriodic && test.KnotCount <= knotCount)
                            return TrimmedCurve.Create(test, test.Parameterization.Range);
                    }

                    ISpline spl;
                    // The replacement from this pseudo-simplification is used only when it has no
                    // more knots than the original, and it is retrimmed over [0, 1].
                    if (SplineCurve.MichaelPseudoSimplify(simpleCurve, out spl, out curveInterval))
                    {
                        if (spl.KnotCount <= knotCount)
                            simpleCurve = TrimmedCurve.Create(spl, new Interval(0, 1));
                    }
                    return simpleCurve;
                }
            }
        }

        /// <summary>
        /// For each neighbouring index pair from WalkPairs, reconnects the two curves of a section
        /// so they meet, replacing them in place while keeping their parameter values; later pairs
        /// see curves already replaced by earlier ones.
        /// </summary>
        static void TrimSection(FaceChain faces, IList<Pair<double, ITrimmedCurve>> section)
        {
            while (true)
            {
                foreach (Pair<int, int> pair in faces.WalkPairs())
                {
                    ITrimmedCurve curveA = section[pair.First].Second;
                    ITrimmedCurve curveB = section[pair.Second].Second;
                    // Periodic curves and pairs that already share an endpoint, compared exactly,
                    // are left as they are.
                    if (TrimmedCurve.IsPeriodic(curveA) || TrimmedCurve.IsPeriodic(curveB))
                        continue;
                    if (curveA.StartPoint == curveB.StartPoint)
                        continue;
                    if (curveA.EndPoint == curveB.StartPoint)
                        continue;
                    if (curveA.StartPoint == curveB.EndPoint)
                        continue;
                    if (curveA.EndPoint == curveB.EndPoint)
                        continue;
                    // Reconnection starts from the middle of each curve's interval, and both
                    // extrapolation choices are left unset.
                    ParamPoint paramPointA = new ParamPoint(curveA, curveA.Interval[0.5]);
                    ParamPoint paramPointB = new ParamPoint(curveB, curveB.Interval[0.5]);
                    bool? extrap1 = null, extrap2 = null;
                    // On failure the two curves stay unchanged.
                    if (TrimCurveUpToHelper.ReconnectBoth(ref paramPointA, ref paramPointB, extrap1, extrap2))
                    {
                        section[pair.First] = new Pair<double, ITrimmedCurve>(section[pair.First].First, ((TrimmedCurveEvaluationBase)paramPointA).TrimmedCurveOwner);
                        section[pair.Second] = new Pair<double, ITrimmedCurve>(section[pair.Second].First, ((TrimmedCurveEvaluationBase)paramPointB).TrimmedCurveOwner);
                    }
                }
                return;
            }
        }


        /// <summary>
        /// Returns the single section grown from one parameter on the seed face, or an empty list
        /// when none or more than one section results.
        /// </summary>
        public static IList<Pair<double, ITrimmedCurve>> GetSection(FaceChain faces, IList<UorV> allGridDirsToUse, int seedFaceIndex, double extraParam)
        {
            while (true)
            {
                // With both flags false, every face takes the first branch in GetRequiredParams:
                // the seed face gets one pair for extraParam and every other face an empty list,
                // so every other face may create new pairs.
                List<Pair<double, ITrimmedCurve>>[] requiredParams = GetRequiredParams(faces, allGridDirsToUse, seedFaceIndex, extraParam, false, false);
                List<IList<Pair<double, ITrimmedCurve>>> sections = GetSections(faces, allGridDirsToUse, requiredParams, false);
                foreach (IList<Pair<double, ITrimmedCurve>> section in sections)
                    TrimSection(faces, section);
                // Trimming runs on every found section before this count check.
                if (sections.Count != 1)
                    return EmptyList<Pair<double, ITrimmedCurve>>.Default;
                return sections[0];
            }
        }
        /// <summary>
        /// Returns per face the grid pairs, one per section in section order, and fails when fewer
        /// than two sections can be matched across the chain.
        /// </summary>
        public static bool GetUVGridsMultipleFaces(FaceChain faces, IList<UorV> allGridDirsToUse, out IList<IList<Pair<double, ITrimmedCurve>>> allGridKnotsAndCurves)
        {
            while (true)
            {
                // Try all placed grids first, so we ensure to place as many.
                List<Pair<double, ITrimmedCurve>>[] requiredParams = GetRequiredParams(faces, allGridDirsToUse, -1, 0, false, true);
                List<IList<Pair<double, ITrimmedCurve>>> sections = GetSections(faces, allGridDirsToUse, requiredParams, false);
                // The second pass also admits box-like faces' knots and lets every face create new
                // pairs, so it can yield many sections.
                if (sections.Count < 2)
                {
                    // If we couldn't get any current sections, use the desired extra params to get a better blindly estimated section.
                    requiredParams = GetRequiredParams(faces, allGridDirsToUse, -1, 0, true, true);
                    sections = GetSections(faces, allGridDirsToUse, requiredParams, true);
                    // When more than two sections result, only the two extremes along the spread
                    // of section centres are kept.
                    if (sections.Count > 2)
                    {
                        IList<int> order = GetSectionOrder(sections);
                        if (order.Count != 0)
                            sections = new List<IList<Pair<double, ITrimmedCurve>>>() { sections[order[0]], sections[order[order.Count - 1]] };
                    }
                }
                if (sections.Count < 2)
                    return TryGetHelper.FailedList(out allGridKnotsAndCurves);
                foreach (var section in sections)
                    TrimSection(faces, section);
                // Transposes sections into per-face lists: face f receives the f-th pair of each
                // section.
                allGridKnotsAndCurves = new IList<Pair<double, ITrimmedCurve>>[faces.Count];
                for (int f = 0; f < faces.Count; f++)
                {
                    Pair<double, ITrimmedCurve>[] curves = new Pair<double, ITrimmedCurve>[sections.Count];
                    for (int i = 0; i < sections.Count; i++)
                        curves[i] = sections[i][f];
                    allGridKnotsAndCurves[f] = curves;
                }
                return true;
            }
        }
        /// <summary>
        /// Orders sections by projecting each section's bounding-box centre onto the line from the
        /// minimum to the maximum corner of the box around all centres, then sorting by the
        /// projection parameter.
        /// </summary>
        static IList<int> GetSectionOrder(List<IList<Pair<double, ITrimmedCurve>>> sections)
        {
            while (true)
            {
                List<Point3D> midPoints = new List<Point3D>();
                Box sectionBox = Box.Empty;
                foreach (var section in sections)
                {
                    Box curveBox = Box.Empty;
                    foreach (Pair<double, ITrimmedCurve> curve in section)
                        curveBox += curve.Second.GetBoundingBox(Matrix.Identity);
                    // A section whose curves give an empty box contributes no centre, so the
                    // indices returned count only sections with a centre.
                    if (!curveBox.IsEmpty)
                    {
                        // This is approximate but should be enough for the purpose.
                        midPoints.Add(curveBox.Center);
                        sectionBox += curveBox.Center;
                    }
                }
                if (sectionBox.IsEmpty)
                    return EmptyList<int>.Default;
                // The line runs along the diagonal of the centres' box, an approximation of the
                // direction in which the sections spread.
                ILine line = new Line(sectionBox.Min, (sectionBox.Max - sectionBox.Min).Direction);
                List<Pair<int, double>> distances = new List<Pair<int, double>>();
                for (int i = 0; i < midPoints.Count; i++)
                    distances.Add(new Pair<int, double>(i, line.ProjectPoint(midPoints[i]).Param));
                // Ascending parameter puts the section nearest the box minimum first and the
                // farthest last.
                distances.Sort((Pair<int, double> a, Pair<int, double> b) =>
                {
                    return a.Second.CompareTo(b.Second);
                });
                int[] order = new int[midPoints.Count];
                for (int i = 0; i < distances.Count; i++)
                    order[i] = distances[i].First;
                return order;
            }
        }
        /// <summary>
        /// Returns the merged knots for the requested direction and sets isBox when the face is
        /// analytic, or when the face has at most two such knots and its curves in the other
        /// direction are all lines. In that second case it returns just the box interval ends.
        /// </summary>
        static IList<double> GetAdjustedKnots(IFace face, UorV uOrV, out bool isBox)
        {
            while (true)
            {
                face.GetUVKnots(out IList<double> uKnots, out IList<double> vKnots);
                uKnots = GetSortedUniqueKnots(face, UorV.U, uKnots);
                vKnots = GetSortedUniqueKnots(face, UorV.V, vKnots);
                IList<double> useKnots = (uOrV == UorV.U) ? uKnots : vKnots;
                // Analytic faces keep their knots but are still flagged as box-like.
                if (face.IsAnalytic)
                {
                    isBox = true;
                    return useKnots;
                }
                // More than two knots mark the face as not box-like without checking curve shapes.
                if (useKnots.Count > 2)
                {
                    isBox = false;
                    return useKnots;
                }
                bool allLines = true;
                IList<double> lineDirKnots = (uOrV == UorV.U) ? vKnots : uKnots;
                var uvBox = face.BoxUV;
                foreach (double param in lineDirKnots)
                {
                    ITrimmedCurve lineDirCurve = GetCurve(face, uvBox, (uOrV == UorV.V) ? UorV.U : UorV.V, param);
                    // Null curves are ignored; only a non-null curve that is not a line clears the
                    // flag.
                    if (lineDirCurve != null && !lineDirCurve.IsGeometry<ILine>())
                    {
                        allLines = false;
                        break;
                    }
                }
                if (!allLines)
                {
                    isBox = false;
                    return useKnots;
                }
                Interval range = (uOrV == UorV.V) ? uvBox.IntervalV : uvBox.IntervalU;

                isBox = true;
                // Example: asked for U with U knots [0, 1] and only line curves along V, the
                // result is the U interval's low and high ends of the UV box.
                return ListHelper.Create(range.Low, range.High);
            }
        }
        /// <summary>
        /// Builds a fresh list of candidate pairs per face. Box-like faces contribute only when
        /// useBox is set and others only when useKnots is set. A face that does not contribute gets
        /// an empty list, or only the extra pair if it is the extra face.
        /// </summary>
        static List<Pair<double, ITrimmedCurve>>[] GetRequiredParams(FaceChain faces, IList<UorV> allGridDirsToUse, int extraFaceIndex, double extraParam, bool useBox, bool useKnots)
        {
            while (true)
            {
                List<Pair<double, ITrimmedCurve>>[] requiredParams = new List<Pair<double, ITrimmedCurve>>[faces.Count];
                for (int f = 0; f < faces.Count; f++)
                {
                    IFace face = faces.Faces[f];
                    UorV uOrV = allGridDirsToUse[f];
                    bool isBox;
                    IList<double> adjustedKnots = GetAdjustedKnots(face, uOrV, out isBox);

                    // Example: with useBox false and useKnots true, a box-like face takes this
                    // branch and its knots are not used.
                    if ((isBox && !useBox) || (!isBox && !useKnots))
                    {
                        if (extraFaceIndex == f)
                        {
                            List<Pair<double, ITrimmedCurve>> extraList = new List<Pair<double, ITrimmedCurve>>(1);
                            // The extra curve comes from GetUVCurve and is null when the parameter
                            // or curve is invalid.
                            extraList.Add(new Pair<double, ITrimmedCurve>(extraParam, GetUVCurve(face, uOrV, extraParam)));
                            requiredParams[f] = extraList;
                        }
                        else
                        {
                            requiredParams[f] = new List<Pair<double, ITrimmedCurve>>(0);
                        }
                        continue;
                    }

                    IList<Pair<double, ITrimmedCurve>> knotsAndCurves = GetCurvesForSurface(face, uOrV, adjustedKnots);
                    if (extraFaceIndex == f)
                        AddExtraParams(face, uOrV, ListHelper.Create(extraParam), knotsAndCurves, out knotsAndCurves);

                    // A new List is built every time because GetSections and GetNextPair remove
                    // entries from these lists.
                    requiredParams[f] = new List<Pair<double, ITrimmedCurve>>(knotsAndCurves);
                }
                return requiredParams;
            }                
        }
        /// <summary>
        /// Seeds a section from every remaining candidate of each face and extends it forward to
        /// the last face and backward to the first. Each neighbour's pair comes from GetNextPair.
        /// Sections that cannot reach every face are discarded.
        /// </summary>
        static List<IList<Pair<double, ITrimmedCurve>>> GetSections(FaceChain faces, IList<UorV> allGridDirsToUse, List<Pair<double, ITrimmedCurve>>[] requiredParams, bool addAll)
        {
            while (true)
            {
                List<IList<Pair<double, ITrimmedCurve>>> foundSections = new List<IList<Pair<double, ITrimmedCurve>>>();
                List<int> addNewIndices;
                // The set of faces allowed to create new pairs is fixed here from the initial
                // lists, not updated as lists empty.
                if (!addAll)
                {
                    addNewIndices = new List<int>();
                    for (int i = 0; i < requiredParams.Length; i++)
                    {
                        if (requiredParams[i].Count == 0)
                            addNewIndices.Add(i);
                    }
                }
                else
                {
                    // With addAll, every face may create a new pair when no candidate matches.
                    addNewIndices = new List<int>(Walk.Range(0, requiredParams.Length));
                }
                for (int i = 0; i < requiredParams.Length; i++)
                {
                    // Each seed is popped from its face's list. By the time face i seeds, all
                    // lists of earlier faces are emptied, so a section seeded at i can reach an
                    // earlier face only if that face may create new pairs.
                    while (requiredParams[i].Count > 0)
                    {
                        Pair<double, ITrimmedCurve> curveParam = requiredParams[i][0];
                        requiredParams[i].RemoveAt(0);
                        Pair<double, ITrimmedCurve>[] section = new Pair<double, ITrimmedCurve>[faces.Count];
                        section[i] = curveParam;
                        bool failedSection = false;
                        // Candidates matched on other faces are removed as the section grows and
                        // are not put back if the section later fails.
                        for (int f = i + 1; f < faces.Count; f++)
                        {
                            var curr = GetNextPair(faces.Faces[f - 1], section[f - 1], faces.Faces[f], allGridDirsToUse[f], requiredParams[f], addNewIndices.Contains(f));
                            if (curr.Second != null)
                                section[f] = curr;
                            else
                            {
                                failedSection = true;
                                break;
                            }
                        }
                        if (!failedSection)
                        {
                            for (int f = i - 1; f >= 0; f--)
                            {
                                var curr = GetNextPair(faces.Faces[f + 1], section[f + 1], faces.Faces[f], allGridDirsToUse[f], requiredParams[f], addNewIndices.Contains(f));
                                if (curr.Second != null)
                                    section[f] = curr;
                                else
                                {
                                    failedSection = true;
                                    break;
                                }
                            }
                            if (!failedSection)
                                foundSections.Add(section);
                        }
                    }
                }
                return foundSections;
            }
        }
        /// <summary>
        /// Maps the previous face's grid curve onto this face and takes the first candidate within
        /// twice the parameter epsilon, removing it from the list. If none matches, it builds a new
        /// curve at the mapped value when addNew is set, or returns a pair with a null curve.
        /// </summary>
        static Pair<double, ITrimmedCurve> GetNextPair(IFace previousFace, Pair<double, ITrimmedCurve> previousGrid, IFace thisFace, UorV uOrV, IList<Pair<double, ITrimmedCurve>> possibleGrids, bool addNew)
        {
            while (true)
            {
                // A default pair has a null curve, which callers treat as failure.
                if (!TryGetCorrespondingParam(previousFace, thisFace, previousGrid.Second, uOrV, out double newParam))
                    return default(Pair<double, ITrimmedCurve>);
                double param_epsilon = (uOrV == UorV.V ? thisFace.ParameterizationV : thisFace.ParameterizationU).Epsilon;

                Pair<double, ITrimmedCurve> ret;
                int idx = -1;

                for (int i = 0; i < possibleGrids.Count; i++)
                {
                    var possibleSection = possibleGrids[i];
                    // Example: with epsilon 1e-6, a mapped value 0.5 matches a candidate at
                    // 0.5000015 because the difference is below 2e-6.
                    if (Accuracy.CompareWithTolerance(newParam, possibleSection.First, 2 * param_epsilon, 2 * param_epsilon) == 0)
                    {
                        idx = i;
                        break;
                    }
                }

                if (idx != -1)
                {
                    ret = possibleGrids[idx];
                    possibleGrids.RemoveAt(idx);
                }
                else if (addNew)
                {
                    // A newly created pair is not checked with CheckValidCurve, and its curve is
                    // null if GetCurve fails.
                    ret = new Pair<double, ITrimmedCurve>(newParam, GetCurve(thisFace, thisFace.BoxUV, uOrV, newParam));
                }
                else
                {
                    ret = default(Pair<double, ITrimmedCurve>);
                }
                return ret;
            }
        }
        /// <summary>
        /// Finds where face1's grid curve crosses the edges shared with face2, projects each
        /// crossing onto face2 and averages the U or V parameter. Example: crossings at V 0.4 and
        /// 0.6 give 0.5.
        /// </summary>
        static bool TryGetCorrespondingParam(IFace face1, IFace face2, ITrimmedCurve face1ParamCurve, UorV uOrV2, out double face2Param)
        {
            while (true)
            {
                double total = 0;
                int count = 0;
                foreach (CompositeCurve curve in BaseCompositeCurveHelper<CompositeCurve>.Create(face1.GetCommonEdges(face2)))
                {
                    // Each shared-edge chain is extended before intersecting, so crossings
                    // slightly past an edge end are found.
                    var intersections = TrimHelper.IntersectCurves(BaseCompositeCurveHelper<CompositeCurve>.CreateExtendedTrimmedCurve(curve, true), face1ParamCurve);
                    // When nothing intersects a single-segment edge under the modeler flag checked
                    // here, a closest approach below twice the length accuracy counts as a
                    // crossing, and its second point is projected.
                    if (intersections.Count == 0 && curve.TrimmedCurves.Count == 1 && DefaultModeler.IsAcis)
                    {
                        if (DefaultModeler.Modeler.TryGetClosestSpan(curve.TrimmedCurves[0], face1ParamCurve, out Point3D point1, out Point3D point2, out double span))
                        {
                            if (span < 2 * Accuracy.LengthAccuracy)
                            {
                                ParamUV uv2 = face2.ProjectPointToSurface(point2).Param;
                                total += (uOrV2 == UorV.U) ? uv2.U : uv2.V;
                                count++;
                            }
                        }
                    }
                    foreach (ICurveCurveIntPoint point in intersections)
                    {
                        ParamUV uv2 = face2.ProjectPointToSurface(point.Point).Param;
                        total += (uOrV2 == UorV.U) ? uv2.U : uv2.V;
                        count++;
                    }
                }
                // No crossing on any shared edge means no corresponding parameter, and the section
                // walk stops at this face.
                if (count == 0)
                    return TryGetHelper.Failed(out face2Param);
                face2Param = total / count;
                return true;
            }
        }
    }
}
