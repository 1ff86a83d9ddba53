/*
 * Static helpers that sit between sketch selections, the DCM constraint provider and the
 * constraint proxies shown in the sketch UI. Selections or sketch curves are turned into DCM
 * geometry through DCMSketchCurveProxyHelper, a provider is found for that geometry, and the
 * provider's IDCMConstraint objects are then either returned, turned into UI ConstraintType values
 * or followed through their Owner to ISketchConstraintProxy objects. Other helpers check that an
 * evaluation lies under the active sketch datum, report status warnings for unsatisfied or
 * over-constrained sketches, validate selection counts per constraint type, pair mirrored curve
 * ends and delete a matching evaluation pattern. The class holds no fields; shared state is read
 * through Session and DCMProviderManager.Instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.DCMSketch;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Sketch
{
    /// <summary>
    /// All members are static and keep no state between calls, so the methods can be called in any
    /// order.
    /// </summary>
    public static class DCMConstraintHelper
    {
        /// <summary>
        /// Returns true when eval belongs to the datum of the active sketch container. A null eval
        /// counts as valid, no active datum makes every non-null eval invalid, a curve inside a DCM
        /// curve container is judged by that container's parent datum, and anything else is checked
        /// by walking its path below the datum.
        /// </summary>
        public static bool CheckValidParentDatum(IEvaluation eval)
        {
            if (eval == null) return true;
            // The active container is looked up with a null argument; the result is null both when
            // there is no active container and when its parent is not an IDatum.
            IDatum datum = Session.ApplicationContext.SuperSketchContext.GetActiveSketchContainer(null)?.Parent as IDatum;
            if (datum == null) return false;
            // When a DCM curve container is found for eval, only its parent datum decides; the
            // path check in the else branch is not run for such evaluations.
            IDCMSketchCurveContainer dcmSketchCurveContainer = eval.GetParentOrSelf<IDCMSketchCurveContainer>();
            if (dcmSketchCurveContainer != null)
            {
                IDatum d = dcmSketchCurveContainer?.Parent as IDatum;
                // A container whose parent is not an IDatum fails here just as one under a
                // different datum does.
                if (d == null || !datum.Equals(d)) return false;
            }
            else if (!DCMSketchCurveProxyHelper.VerifyEvalBelowDatumPath(eval, datum, false))
                return false;
            return true;
        }

        /// <summary>
        /// Reports at most one warning per call. Unsatisfied constraints take priority: if any
        /// exist, their evaluations are reported and the method returns, so the over-constrained
        /// warning is shown only when every live constraint is satisfied.
        /// </summary>
        public static void CheckForWarningBalloons(IDatum datum)
        {
            IList<ISketchConstraintProxy> sketchConstraintProxies = datum.GetChildren<ISketchConstraintProxy>();
            IList<ISketchCurveProxy> sketchCurveProxies = datum.GetChildren<ISketchCurveProxy>();
            List<IEvaluation> evalsWithWarning = new List<IEvaluation>();
            // Deleted proxies are skipped. A null DCMHelper makes the ?? fall back to false, so a
            // constraint without a helper is treated as unsatisfied and its evaluations are
            // flagged.
            foreach (var proxy in sketchConstraintProxies)
                if (!proxy.IsDeleted)
                    if (!(proxy.DCMHelper?.Satisfied ?? false))
                        evalsWithWarning.AddRange(proxy.DimensionSelections.Select(p => p.Evaluation).ToList());

            if (evalsWithWarning.Any())
            {
                Session.Current.StatusQueue.ReportStatus(OblaLio.Modeler.Properties.Resources.UnsatisfiedDCMConstraintWarning, StatusMessageType.Warning,
                    evalsWithWarning);
                // Returning here keeps the second, over-constrained check from adding curve
                // evaluations to a list that was already reported.
                return;
            }
            foreach (var proxy in sketchCurveProxies)
                if (!proxy.IsDeleted)
                    if (proxy is ISketchCurveProxy sketchCurveProxy)
                        if (sketchCurveProxy.DCMHelper.GetAllIDCMGeometry().Any(p => p.GetStatus() == DCMNodeStatus.OverConstrained))
                            evalsWithWarning.Add(proxy.SketchEval);
            if (evalsWithWarning.Any())
                Session.Current.StatusQueue.ReportStatus(OblaLio.Modeler.Properties.Resources.SatisfiedButOverConstrainedDCMConstraintWarning, StatusMessageType.Warning,
                    evalsWithWarning);
        }

        /// <summary>
        /// Looks up an existing constraint of the given type on the geometry behind the selections;
        /// it does not create one. Returns null for an empty selection list, when no geometry can
        /// be taken from the selections, or when no selection's evaluation has a DCM provider.
        /// </summary>
        public static IDCMConstraint GetConstraint(IList<SketchSelection> sketchSelections, ConstraintType constraintType)
        {
            if (sketchSelections.IsEmpty())
                return null;
            ICollection<IDCMGeometry> dcmGeomSelection = new List<IDCMGeometry>();
            // The enum cast converts by underlying numeric value, so both enums must give each
            // constraint kind the same number; GetConstraintName relies on the same mapping in
            // reverse.
            DCMConstraintType conType = (DCMConstraintType)constraintType;
            // Equal length and midpoint turn selections into geometry with their own helpers;
            // every other type uses the general conversion.
            switch (constraintType)
            {
                case ConstraintType.constraintEqualLength:
                    dcmGeomSelection = DCMSketchCurveProxyHelper.GetDCMGeometryFromSelectionsForEqualLength(sketchSelections);
                    break;
                case ConstraintType.constraintMidpoint:
                    dcmGeomSelection = DCMSketchCurveProxyHelper.GetDCMGeometryFromSelectionsForMidpoint(sketchSelections);
                    break;
                default:
                    dcmGeomSelection = DCMSketchCurveProxyHelper.GetDCMGeometryFromSelections(sketchSelections);
                    break;
            }
            IDCMProviderProxy dcmProvider = null;
            // The first selection whose evaluation has a provider decides which provider is asked;
            // later selections are not consulted.
            foreach (var sketchSelection in sketchSelections)
            {
                dcmProvider = DCMProviderManager.Instance.GetDcmProvider(sketchSelection.Evaluation);
                if (dcmProvider != null)
                    break;
            }
            // Both null checks come after the provider search, so the search always runs even when
            // no geometry was found.
            if (dcmGeomSelection.Count <= 0)
                return null;
            if (dcmProvider == null)
                return null;
            return dcmProvider.GetConstraint(dcmGeomSelection.ToList(), conType);
        }

        /// <summary>
        /// True only when the proxy's DCM helper exists and yields a constraint; a proxy without a
        /// helper gives false.
        /// </summary>
        public static bool FindConstraint(ISketchConstraintProxy sketchConstraintProxy)
        {
            return GetConstraint(sketchConstraintProxy) != null;
        }
        
        /// <summary>
        /// The null-conditional operator returns null rather than throwing when the proxy has no
        /// DCM helper.
        /// </summary>
        public static IDCMConstraint GetConstraint(ISketchConstraintProxy sketchConstraintProxy)
        {
            return sketchConstraintProxy.DCMHelper?.GetConstraint;
        }
        
        /// <summary>
        /// False in every case where GetConstraint gives null: empty selections, no geometry, no
        /// provider, or no matching constraint.
        /// </summary>
        public static bool DoesConstraintExist(IList<SketchSelection> sketchSelections, ConstraintType constraintType)
        {
            return GetConstraint(sketchSelections, constraintType) != null;
        }

        /// <summary>
        /// Asks the datum's provider for the internal constraints of the geometry behind
        /// sketchEval. If either the provider or the geometry is missing, a new empty list is
        /// returned instead of null, so callers can enumerate the result directly.
        /// </summary>
        public static IList<IDCMConstraint> GetInternalConstraints(IDatum datum, IEvaluation sketchEval)
        {
            var provider = DCMSketchCurveProxyHelper.GetDCMProvider(datum);
            var selection = DCMSketchCurveProxyHelper.GetDCMGeometryFromSelection(datum, sketchEval);
            if (selection == null || provider == null)
            {
                IList<IDCMConstraint> emptyConstraintList = new List<IDCMConstraint>();
                return emptyConstraintList;
            }
            return provider.GetInternalConstraints(selection);
        }

        /// <summary>
        /// Converts by numeric value to the UI enum and reuses the overload below, so both enums
        /// give the same display name.
        /// </summary>
        public static string GetConstraintName(DCMConstraintType conType)
        {
            return GetConstraintName((ConstraintType)conType);
        }
        /// <summary>
        /// Maps a constraint type to its localized display string. Both pattern kinds share one
        /// name, distance uses the dimension distance text, and any type not listed, such as
        /// length, angle or radius, falls back to the generic constraints text.
        /// </summary>
        public static string GetConstraintName(ConstraintType conType)
        {
            switch (conType)
            {
                case ConstraintType.constraintPerpendicular:
                    return Properties.Resources.ConstraintPerpendicular;
                case ConstraintType.constraintParallel:
                    return Properties.Resources.ConstraintParallel;
                case ConstraintType.constraintFixed:
                    return Properties.Resources.ConstraintFixed;
                case ConstraintType.constraintEqualRadius:
                    return Properties.Resources.ConstraintEqualRadius;
                case ConstraintType.constraintEqualLength:
                    return Properties.Resources.ConstraintEqualLength;
                case ConstraintType.constraintConcentric:
                    return Properties.Resources.ConstraintConcentric;
                case ConstraintType.constraintCoincident:
                    return Properties.Resources.ConstraintCoincident;
                case ConstraintType.constraintTangent:
                    return Properties.Resources.TangentConstraint;
                case ConstraintType.constraintHorizontal:
                    return Properties.Resources.HorizontalConstraint;
                case ConstraintType.constraintVertical:
                    return Properties.Resources.VerticalConstraint;
                case ConstraintType.constraintMidpoint:
                    return Properties.Resources.MidpointConstraint;
                case ConstraintType.constraintEqualDistance:
                    return Properties.Resources.ConstraintEqualDistance;
                case ConstraintType.constraintDistance:
                    return Properties.Resources.DimensionDistance;
                case ConstraintType.constraintSymmetric:
                    return Properties.Resources.ConstraintSymmetric;
                case ConstraintType.constraintPatterned2D:
                case ConstraintType.constraintPatterned:
                    return Properties.Resources.ConstraintPattern;
                default:
                    return Properties.Resources.Constraints;
            }
        }

        /// <summary>
        /// Translates provider constraint kinds into UI types in input order, keeping duplicates,
        /// so two parallel constraints give two entries. Length, angle, radius, distance, arc
        /// length, unknown, dependence and identical are dropped, as is any kind not listed (the
        /// switch has no default), so the result can be shorter than the input. Both pattern kinds
        /// become constraintPatterned.
        /// </summary>
        public static IList<ConstraintType> GetConstraintTypes(IList<IDCMConstraint> constraints)
        {
            IList<ConstraintType> types = new List<ConstraintType>();
            foreach (var constraint in constraints)
            {
                var conType = constraint.Identify();
                switch (conType)
                {
                    case DCMConstraintType.constraintEqualLength:
                        types.Add(ConstraintType.constraintEqualLength);
                        break;
                    case DCMConstraintType.constraintLength:
                        break;
                    case DCMConstraintType.constraintHorizontal:
                        types.Add(ConstraintType.constraintHorizontal);
                        break;
                    case DCMConstraintType.constraintVertical:
                        types.Add(ConstraintType.constraintVertical);
                        break;
                    case DCMConstraintType.constraintFixed:
                        types.Add(ConstraintType.constraintFixed);
                        break;
                    case DCMConstraintType.constraintUnknown:
                    case DCMConstraintType.constraintAngle:
                        break;
                    case DCMConstraintType.constraintConcentric:
                        types.Add(ConstraintType.constraintConcentric);
                        break;
                    case DCMConstraintType.constraintRadius:
                        break;
                    case DCMConstraintType.constraintParallel:
                        types.Add(ConstraintType.constraintParallel);
                        break;
                    case DCMConstraintType.constraintPerpendicular:
                        types.Add(ConstraintType.constraintPerpendicular);
                        break;
                    case DCMConstraintType.constraintCoincident:
                        types.Add(ConstraintType.constraintCoincident);
                        break;
                    case DCMConstraintType.constraintTangent:
                        types.Add(ConstraintType.constraintTangent);
                        break;
                    case DCMConstraintType.constraintDependence:
                        break;
                    case DCMConstraintType.constraintSymmetric:
                        types.Add(ConstraintType.constraintSymmetric);
                        break;
                    case DCMConstraintType.constraintIdentical:
                        break;
                    case DCMConstraintType.constraintArcLength:
                        break;
                    case DCMConstraintType.constraintEqualRadius:
                        types.Add(ConstraintType.constraintEqualRadius);
                        break;
                    case DCMConstraintType.constraintEqualDistance:
                        types.Add(ConstraintType.constraintEqualDistance);
                        break;
                    case DCMConstraintType.constraintMidpoint:
                        types.Add(ConstraintType.constraintMidpoint);
                        break;
                    case DCMConstraintType.constraintDistance:
                        break;
                    case DCMConstraintType.constraintPatterned2D:
                    case DCMConstraintType.constraintPatterned:
                        types.Add(ConstraintType.constraintPatterned);
                        break;
                }
            }
            return types;
        }
        
        /// <summary>
        /// A null datum or evaluation gives the shared empty list without touching the provider.
        /// </summary>
        public static IList<ConstraintType> GetAssociatedConstraintTypes(IDatum datum, IEvaluation sketchEval)
        {
            if (datum == null || sketchEval == null)
                return EmptyList<ConstraintType>.Default;
            return GetConstraintTypes(GetAssociatedConstraints(datum, sketchEval));
        }

        /// <summary>
        /// Passes DCMPointType.None as the point type, so the geometry is taken from sketchEval
        /// without a specific point type.
        /// </summary>
        public static IList<IDCMConstraint> GetAssociatedConstraints(IDatum datum, IEvaluation sketchEval)
        {
            if (datum == null || sketchEval == null)
                return EmptyList<IDCMConstraint>.Default;
            return GetAssociatedConstraints(datum, sketchEval, DCMPointType.None);
        }

        /// <summary>
        /// pointTypeToGet is passed to the geometry lookup, which can narrow the selection to one
        /// point of the curve. A missing provider or geometry gives a new empty list rather than
        /// null.
        /// </summary>
        public static IList<IDCMConstraint> GetAssociatedConstraints(IDatum datum, IEvaluation sketchEval, DCMPointType pointTypeToGet)
        {
            if (datum == null || sketchEval == null)
                return EmptyList<IDCMConstraint>.Default;
            var provider = DCMSketchCurveProxyHelper.GetDCMProvider(datum);
            var selection = DCMSketchCurveProxyHelper.GetDCMGeometryFromSelection(datum, sketchEval, pointTypeToGet);
            if (provider == null || selection == null)
            {
                IList<IDCMConstraint> emptyConstraintList = new List<IDCMConstraint>();
                return emptyConstraintList;
            }
            return provider.GetConstraints(selection);
        }

        /// <summary>
        /// Collects the given constraint and every constraint linked to it through shared geometry
        /// whose owner has the same DCM constraint type as the starting owner. foundList is the
        /// shared accumulator: each constraint is added before its neighbours are visited, and the
        /// Contains checks keep the recursion from visiting it twice. Example: equal-radius A owns
        /// arcs 1 and 2, and equal-radius B sits on arcs 2 and 3; starting from A, arc 2 yields B,
        /// which is followed, and the result is A then B.
        /// </summary>
        public static IList<IDCMConstraint> GetAllSimilarConstraints(IDCMConstraint constraint, IDCMProvider provider, List<IDCMConstraint> foundList = null)
        {
            // Callers usually omit foundList; the recursive calls below pass it on so all levels
            // share one list.
            foundList = foundList ?? new List<IDCMConstraint>();
            if (constraint == null)
                return foundList;
            // Added before the walk so that recursive calls already see it in foundList.
            foundList.Add(constraint);
            foreach (var geom in constraint.Owner.DCMGeomSelections)
            {
                foreach (var con in provider.GetConstraints(geom))
                {
                    // These kinds are never followed: the continue skips both the symmetric bridge
                    // and the same-type check below for them.
                    switch (con.Identify())
                    {
                        case DCMConstraintType.constraintHorizontal:
                        case DCMConstraintType.constraintVertical:
                        case DCMConstraintType.constraintFixed:
                        case DCMConstraintType.constraintPerpendicular:
                        case DCMConstraintType.constraintTangent:
                        case DCMConstraintType.constraintEqualDistance:
                            continue;
                    }

                    // A symmetric constraint works as a bridge: constraints sitting on any of its
                    // geometries are also followed when their owner type matches, so similar
                    // constraints on the mirrored side are found even though they share no
                    // geometry with the start.
                    if (con.Identify() == DCMConstraintType.constraintSymmetric)
                    {
                        foreach (var symmConstraintGeometry in con.Owner.DCMGeomSelections)
                        {
                            foreach (var symConstraint in provider.GetConstraints(symmConstraintGeometry))
                            {
                                if (!symConstraint.Owner.Equals(constraint)
                                    && symConstraint.Owner.DCMConstraintType == constraint.Owner.DCMConstraintType
                                        && !foundList.Contains(symConstraint))
                                { 
                                    var symConstraints =
                                        GetAllSimilarConstraints(symConstraint, provider, foundList);
                                    // The recursive call returns the same list it was given, so
                                    // its additions are already in foundList; the Where filter
                                    // then finds nothing new to add.
                                    foundList.AddRange(symConstraints.Where(p => !foundList.Contains(p)));
                                }
                            }
                        }
                    }

                    // The direct path: a neighbour on shared geometry is followed when its owner
                    // type matches the start and it is not yet collected.
                    if (!con.Owner.Equals(constraint)
                        && con.Owner.DCMConstraintType == constraint.Owner.DCMConstraintType
                        && !foundList.Contains(con))
                    {
                        var constraints = GetAllSimilarConstraints(con, provider, foundList);
                        foundList.AddRange(constraints.Where(p => !foundList.Contains(p)));
                    }
                }
            }
            return foundList;
        }
        
        /// <summary>
        /// Gathers constraint proxies for every sketch curve of every DCM curve container under the
        /// datum. A constraint linked to several curves is listed once per curve, so duplicates are
        /// possible. A null datum gives an empty list.
        /// </summary>
        public static IList<ISketchConstraintProxy> GetSketchConstraints(IDatum datum)
        {
            List<ISketchConstraintProxy> constraints = new List<ISketchConstraintProxy>();
            if (datum == null)
                return constraints;
            constraints.AddRange(datum.GetChildren<IDCMSketchCurveContainer>()
                .SelectMany(dcmSketchCurveContainer => dcmSketchCurveContainer.SketchCurves, (dcmSketchCurveContainer, sketchCurve) => new { dcmSketchCurveContainer, sketchCurve })
                .SelectMany(a => GetAssociatedConstraints(datum, a.sketchCurve), (a, dcmConstraint) => dcmConstraint.Owner.GetConstraintProxy)
                .Where(proxy => ((IDefinitionWithUpdate)proxy.Definition).Update())
                .Select(proxy => proxy as ISketchConstraintProxy));
            return constraints;
        }
        
        /// <summary>
        /// Extension form for a single sketch curve. It applies the same Update() filter as the
        /// overload above, and pointTypeToGet can narrow the geometry to one point.
        /// </summary>
        public static IList<ISketchConstraintProxy> GetSketchConstraints(this IDatum datum, IEvaluation sketchEval, DCMPointType pointTypeToGet = DCMPointType.None)
        {
            var associatedConstraints = GetAssociatedConstraints(datum, sketchEval, pointTypeToGet);
            List<ISketchConstraintProxy> list = new List<ISketchConstraintProxy>();
            foreach (var cons in associatedConstraints)
            {
                var proxy = cons.Owner.GetConstraintProxy;
                if (((IDefinitionWithUpdate)proxy.Definition).Update())
                    list.Add(proxy as ISketchConstraintProxy);
            }

            return list;
        }
        
        /// <summary>
        /// Returns constraints first and then dimensions for the curve. Unlike
        /// GetSketchConstraints, no Update() filter is applied here. A datum with no DCM curve
        /// container returns the shared empty list before the provider is asked.
        /// </summary>
        public static IList<ISketchConstraintProxy> GetSketchConstraintsAndDimensions(IDatum datum, IEvaluation sketchEval, DCMPointType pointTypeToGet = DCMPointType.None)
        {
            if (!datum.GetChildren<IDCMSketchCurveContainer>().Any())
                return EmptyList<ISketchConstraintProxy>.Default;
            var associatedConstraints = GetAssociatedConstraints(datum, sketchEval, pointTypeToGet);
            var associatedDimensions = DCMDimensionHelper.GetDimensions(datum, sketchEval, pointTypeToGet);
            List<ISketchConstraintProxy> list = new List<ISketchConstraintProxy>();
            foreach (var cons in associatedConstraints)
            {
                list.Add(cons.Owner.GetConstraintProxy as ISketchConstraintProxy);
            }
            foreach (var dim in associatedDimensions)
            {
                // Dimension owners are cast straight to IDCMConstraintProxy, so a dimension whose
                // owner is not one throws here.
                list.Add(((IDCMConstraintProxy)dim.Owner).GetConstraintProxy as ISketchConstraintProxy);
            }

            return list;
        }

        /// <summary>
        /// Same mapping as GetConstraintTypes, applied to internal constraints, so dimension-like
        /// kinds are dropped from the result.
        /// </summary>
        public static IList<ConstraintType> GetAssociatedInternalConstraintTypes(IDatum datum, IEvaluation sketchEval)
        {
            return GetConstraintTypes(GetInternalConstraints(datum, sketchEval));
        }

        /// <summary>
        /// Checks raw selections before a constraint is created. Each selection must have a live
        /// evaluation, a selected spline point must sit at the start of its curve, and the trimmed
        /// curve must lie in the datum plane. The number of selections must then suit the type, and
        /// finally every selection must come from a DCubed sketch. An empty list skips the loop, so
        /// any type not listed below passes through the default All, which returns true.
        /// </summary>
        public static bool ValidateConstraintInputs(IList<SketchSelection> constraintSelections, DCMConstraintType conType)
        {
            foreach (var selection in constraintSelections)
            {
                if (selection.Evaluation == null || selection.Evaluation.IsDeleted)
                    return false;

                var curvePoint = selection.CurvePoint?.Evaluation as SplinePoint;
                if (curvePoint != null)
                {
                    // The spline point must be within LengthAccuracy of the start point of the
                    // shadow or trimmed curve; any larger gap rejects the whole selection set.
                    if (Point3D.GetDistanceOfTwoPoints(curvePoint.Point, selection.ShadowCurveOrTrimmedCurve.StartPoint) >
                       Accuracy.LengthAccuracy)
                        return false;
                }

                if (!selection.Datum.Plane.ContainsCurve(selection.TrimmedCurve))
                    return false;
            }

            // Stacked case guards are tested in order, and the first true guard returns false. The
            // count guard comes before the [0] index guard, so an empty list stops at Count != 1
            // before index 0 is read. Example: symmetric with two selections fails 2 != 3; with
            // three it reaches the default.
            switch (conType)
            {
                case DCMConstraintType.constraintArcLength when constraintSelections.Count != 1:
                case DCMConstraintType.constraintArcLength when constraintSelections[0].SketchCurveProxy == null:
                case DCMConstraintType.constraintLength when constraintSelections.Count != 1:
                case DCMConstraintType.constraintLength when constraintSelections[0].SketchCurveProxy == null:
                case DCMConstraintType.constraintEqualLength when constraintSelections.Count != 2:
                case DCMConstraintType.constraintHorizontal when constraintSelections.Count != 2:
                case DCMConstraintType.constraintVertical when constraintSelections.Count != 2:
                case DCMConstraintType.constraintDistance when constraintSelections.Count != 2:
                case DCMConstraintType.constraintConcentric when constraintSelections.Count != 2:
                case DCMConstraintType.constraintParallel when constraintSelections.Count != 2:
                case DCMConstraintType.constraintPerpendicular when constraintSelections.Count != 2:
                case DCMConstraintType.constraintCoincident when constraintSelections.Count != 2:
                case DCMConstraintType.constraintTangent when constraintSelections.Count != 2:
                case DCMConstraintType.constraintEqualRadius when constraintSelections.Count != 2:
                case DCMConstraintType.constraintMidpoint when constraintSelections.Count != 2:
                case DCMConstraintType.constraintIdentical when constraintSelections.Count != 2:
                case DCMConstraintType.constraintSymmetric when constraintSelections.Count != 3:
                case DCMConstraintType.constraintEqualDistance when constraintSelections.Count != 4:
                    return false;
                default:
                    return constraintSelections.All(selection => selection.IsDCubedSketch);
            }
        }
        /// <summary>
        /// Checks a constraint proxy that already exists, using its selections and its UI type. It
        /// does no per-selection live or plane checks. It adds count rules for both pattern kinds
        /// and for fixed, and rejects dimension-like and unknown types outright whatever the count.
        /// </summary>
        public static bool ValidateConstraintInputs(ISketchConstraintProxy sketchConstraint)
        {
            var constraintSelections = sketchConstraint.DimensionSelections;
            var constraintType = sketchConstraint.ConstraintType;
            switch (constraintType)
            {
                case ConstraintType.constraintArcLength when constraintSelections.Count != 1:
                case ConstraintType.constraintArcLength when constraintSelections[0].SketchCurveProxy == null:
                case ConstraintType.constraintEqualLength when constraintSelections.Count != 2:
                case ConstraintType.constraintHorizontal when constraintSelections.Count != 2:
                case ConstraintType.constraintVertical when constraintSelections.Count != 2:
                case ConstraintType.constraintDistance when constraintSelections.Count != 2:
                case ConstraintType.constraintConcentric when constraintSelections.Count != 2:
                case ConstraintType.constraintParallel when constraintSelections.Count != 2:
                case ConstraintType.constraintPerpendicular when constraintSelections.Count != 2:
                case ConstraintType.constraintCoincident when constraintSelections.Count != 2:
                case ConstraintType.constraintTangent when constraintSelections.Count != 2:
                case ConstraintType.constraintSymmetric when constraintSelections.Count != 3:
                case ConstraintType.constraintEqualRadius when constraintSelections.Count != 2:
                case ConstraintType.constraintMidpoint when constraintSelections.Count != 2:
                case ConstraintType.constraintEqualDistance when constraintSelections.Count != 4:
                case ConstraintType.constraintPatterned when constraintSelections.Count != 2:
                case ConstraintType.constraintPatterned2D when constraintSelections.Count != 2:
                // Fixed needs exactly one selection, and that selection must come from a DCubed
                // sketch. The count guard runs first, so index 0 is only read when one selection
                // exists.
                case ConstraintType.constraintFixed when constraintSelections.Count != 1:
                case ConstraintType.constraintFixed when !constraintSelections[0].IsDCubedSketch:
                    return false;
                case ConstraintType.constraintLength:
                case ConstraintType.constraintAngle:
                case ConstraintType.constraintRadius:
                case ConstraintType.constraintIdentical:
                case ConstraintType.constraintMajorRadius:
                case ConstraintType.constraintMinorRadius:
                case ConstraintType.constraintDependence:
                case ConstraintType.constraintUnknown:
                    return false;
                default:
                    return constraintSelections.All(selection => selection.IsDCubedSketch);
            }
        }

        /// <summary>
        /// True when the list is non-empty and every proxy has the first proxy's ConstraintType; a
        /// single proxy passes, and an empty list gives false.
        /// </summary>
        public static bool ValidateIdenticalConstraints(IList<ISketchConstraintProxy> constraintProxies)
        {
            if (constraintProxies.IsEmpty())
                return false;
            var baseConstraintType = constraintProxies.GetFirstMember().ConstraintType;
            return constraintProxies.All(constraintProxy => baseConstraintType == constraintProxy.ConstraintType);
        }
        
        /// <summary>
        /// Pairs each end of the source segment with an end of the mirrored segment that is its
        /// mirror image across the mirror line. Both ends must have the same squared distance d² to
        /// the line, and their squared separation must equal 4·d², because a mirror image lies 2d
        /// away. Example: d = 3 gives d² = 9, and a true mirror end is 6 away, 36 = 4·9; an end at
        /// the same distance but shifted along the line is farther than 6 and is rejected. Returns
        /// true when at least one pair is found.
        /// </summary>
        public static bool GetEquidistantEndsOfOpenCurves(
            IHasCurveProxy sourceCurve,
            IHasCurveProxy mirroredSketchCurve,
            IHasCurveProxy mirrorLine,
            out IDictionary<ISegmentPoint, ISegmentPoint> equidistancePairs)
        {
            // The out dictionary is assigned before anything else, so callers always receive a
            // non-null dictionary, empty when nothing matches.
            equidistancePairs = new Dictionary<ISegmentPoint, ISegmentPoint>();
            foreach (ISegmentPoint sourcePoint in (sourceCurve as ISegment)?.GetEndPoints())
            {
                var sourceDistance = sourcePoint.Point.GetDistanceSquaredToLine(mirrorLine.ProxyTrimmedCurve.Curve as ILine);
                ISegmentPoint mirrorPoint = null;
                foreach (ISegmentPoint mirroredPoint in (mirroredSketchCurve as ISegment)?.GetEndPoints())
                {
                    var mirroredDistance = mirroredPoint.Point.GetDistanceSquaredToLine(mirrorLine.ProxyTrimmedCurve.Curve as ILine);
                    // EqualLengths compares the squared values here, so its tolerance applies to
                    // squared lengths, not to plain distances.
                    if (Accuracy.EqualLengths(sourceDistance, mirroredDistance) &&
                        Accuracy.EqualLengths(Point3D.GetDistanceSquaredOfTwoPoints(sourcePoint.Point, mirroredPoint.Point), 4 * sourceDistance))
                    {
                        // The first mirrored end that matches is taken; later ends are not checked
                        // for this source point.
                        mirrorPoint = mirroredPoint;
                        break;
                    }
                }

                if (mirrorPoint != null)
                {
                    equidistancePairs[sourcePoint] = mirrorPoint;
                }
            }

            return !equidistancePairs.IsEmpty();
        }

        /// <summary>
        /// Deletes the first live evaluation pattern in the constraint's part whose evaluations are
        /// all among the constraint's selected evaluations and whose count equals the number of
        /// selections. Returns false when there is no parent part or no pattern matches.
        /// </summary>
        public static bool DeleteEvaluationPattern(SketchConstraintProxy constraintProxy)
        {
            var part = constraintProxy.GetParent<IPart>();
            if (part == null)
                return false;
            List<IEvaluation> patternEvals = constraintProxy.DimensionSelections.Select(dimensionSelection => dimensionSelection.Evaluation).ToList();
            foreach (var evalPattern in part.GetChildren<IEvaluationPattern>())
            {
                if(evalPattern == null || evalPattern.IsDeleted)
                    continue;
                // Example: selections A and B match a pattern of A and B. A pattern of A alone
                // fails the count, and a pattern of A, B and C fails the containment test because
                // C is not selected.
                if (evalPattern.AllEvaluations.All(selectedEval => patternEvals.Contains(selectedEval))
                       && evalPattern.AllEvaluations.Count == patternEvals.Count)
                {
                    // Only one pattern is deleted per call; the method returns as soon as it has
                    // deleted it.
                    evalPattern.Delete();
                    return true;
                }
            }
            return false;
        }
    }
}
