/*
 * Bridges sketch evaluations on a datum to geometry in the datum's DCM provider: it creates and
 * registers solver proxies on demand and reads solver results back. InitializeDCMGeometry picks a
 * proxy kind from the trimmed curve's type, reuses a matching proxy child of the datum when one
 * exists, and adds the proxy to the solver. The selection methods call it lazily, then turn each
 * selection into curve, point or control-point geometry, using point types that are either given
 * or inferred from where the point lies on the curve. Path and moniker helpers strip the datum's
 * instance path from an evaluation's path so entities can be addressed relative to the datum's
 * master, throwing or warning when the evaluation lies outside it. The remaining methods query the
 * solver for constraint colour and status, collect the curves the provider reports as changed, and
 * build selections and curve lists for coincident, midpoint, equal-length and circular pattern
 * constraints.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.UserInterface;
using ITrimmedCurve = OblaLio.Geometry.ITrimmedCurve;
using IDCMSplineProxy = OblaLio.DCMSketch.IDCMSplineProxy;
using ISCSketchCurveProxy = OblaLio.DCMSketch.ISCSketchCurveProxy;
using IDCMGeometry = OblaLio.DCMSketch.IDCMGeometry;
using IDCMPlane = OblaLio.DCMSketch.IDCMPlane;
using DCMPointType = OblaLio.DCMSketch.DCMPointType;
using DCMGeometryType = OblaLio.DCMSketch.DCMGeometryType;
using DCMSketchHelper = OblaLio.DCMSketch.DCMSketchHelper;
using DCMNodeStatus = OblaLio.DCMSketch.DCMNodeStatus;

namespace OblaLio.Sketch
{

    /// <summary>
    /// Helper class containing supporting methods for working with sketches in DCM
    /// </summary>
    public static class DCMSketchCurveProxyHelper
    {
        /// <summary>
        /// Creates the sketch curve proxy for the sketch evaluation on the datum and adds it to the solver
        /// </summary>
        /// <param name="datum"></param>
        /// <param name="sketchEval"></param>
        /// <param name="isReferenceCurve"></param>
        public static void InitializeDCMGeometry(IDatum datum, IEvaluation sketchEval, bool isReferenceCurve = false)
        {
            // The provider and the creation context both come from the master of the datum, not
            // from the occurrence passed in.
            var datumOcc = Occurrence.GetMaster(datum);
            var dcmProvider = GetDCMProvider(datumOcc);
            // Without a provider there is no solver to register with, so nothing is looked up or
            // created.
            if (dcmProvider == null)
            {
                return;
            }

            // This cast throws InvalidCastException if sketchEval is not an IHasCurveProxy.
            // InitializeDCMReferenceGeometry checks this first, but GetDCMGeometryFromSelections
            // calls this method directly for SketchCurve and SketchCurveOcc evaluations.
            ITrimmedCurve trimmedCurve = ((IHasCurveProxy)sketchEval).ProxyTrimmedCurve;

            // A proxy child of the datum whose SketchEval equals this evaluation is reused, so a
            // second call for the same evaluation does not create a second proxy. The switch below
            // runs only when no such child is found.
            var sketchCurveProxy = ((IEvaluation)datum)
                                   .GetChildren<ISketchCurveProxy>()
                                   .FirstOrDefault(p => sketchEval.Equals(p.SketchEval));

            if (sketchCurveProxy is null)
            {
                // The proxy kind follows the geometry of the trimmed curve. A curve type with no
                // case here leaves sketchCurveProxy null, so the solver step at the end is skipped
                // as well.
                switch (TrimmedCurve.GetCurveType(trimmedCurve))
                {
                    case CurveType.Line:
                        // A datum line evaluation becomes an axis proxy. Unlike the other creators
                        // in this switch, it is not given the isReferenceCurve flag.
                        if (sketchEval is IDatumLine)
                        {
                            sketchCurveProxy = SketchAxisProxy.Create(((IEvaluation)datumOcc).Context, datum, sketchEval);
                        }
                        else
                        {
                            sketchCurveProxy = SketchLineProxy.Create(((IEvaluation)datumOcc).Context, datum, sketchEval, isReferenceCurve);
                        }
                        break;

                    case CurveType.Circle:
                        sketchCurveProxy = SketchCircleProxy.Create(((IEvaluation)datumOcc).Context, datum, sketchEval, isReferenceCurve);
                        break;

                    case CurveType.Ellipse:
                        sketchCurveProxy = SketchEllipseProxy.Create(((IEvaluation)datumOcc).Context, datum, sketchEval, isReferenceCurve);
                        break;

                    case CurveType.Other:
                        // Handle a point being treated as an 'other'
                        if (trimmedCurve.Curve.GetType().Name == "PointGeometryCurve")
                        {
                            // Datum points become origin proxies, again without the reference
                            // flag. Every other point curve becomes a point proxy that carries
                            // isReferenceCurve.
                            if (sketchEval is IDatumPoint)
                            {
                                sketchCurveProxy = SketchOriginProxy.Create(((IEvaluation)datumOcc).Context, datum, sketchEval);
                            }
                            else
                            {
                                sketchCurveProxy = SketchPointProxy.Create(((IEvaluation)datumOcc).Context, datum, sketchEval, isReferenceCurve);
                            }
                        }
                        else if (trimmedCurve.Curve.GetType().Name != "Polygon")
                        {
                            sketchCurveProxy = SketchSplineProxy.Create(((IEvaluation)datumOcc).Context, datum, sketchEval, isReferenceCurve);
                        }
                        break;
                }
            }

            // Registration runs both for a newly created proxy and for a found proxy whose helper
            // is not enabled. AddToSolver is then called on the definition of the proxy's master
            // occurrence.
            if (sketchCurveProxy != null && !sketchCurveProxy.DCMHelper.IsEnabled)
            {
                var sketchCurveMaster = Occurrence.GetMaster(sketchCurveProxy);
                var proxyDefinition = (IGenericDCMProxyDef)sketchCurveMaster.Definition;
                proxyDefinition.AddToSolver(false);
            }
        }

        /// <summary>
        /// Initializes the sketch evaluation as reference geometry in DCM
        /// </summary>
        /// <param name="datum"></param>
        /// <param name="sketchEval"></param>
        public static void InitializeDCMReferenceGeometry(IDatum datum, IEvaluation sketchEval)
        {
            // Evaluations without a curve proxy are ignored, which keeps the IHasCurveProxy cast
            // in InitializeDCMGeometry from throwing. Otherwise the geometry is registered with
            // isReferenceCurve set to true.
            if (!(sketchEval is IHasCurveProxy))
            {
                return;
            }

            GetDCMProvider(datum);
            InitializeDCMGeometry(datum, sketchEval, true);

        }

        /// <summary>
        /// Verifies if the path of the sketchEvaluation is below the datum path
        /// Returns true if the path is valid (The datum is either empty or sketcheval is equal to the datum path)
        /// Returns false if this would lead to a invalid datum path (Datum: VM1: MASTER|1; sketchEvaluation: VM:MASTER|2)
        /// </summary>
        /// <param name="sketchEvaluation"></param>
        /// <param name="datum"></param>
        /// <param name="doWarning">Add a warning on the status bar if the evalution is not below the datum path</param>
        /// <returns></returns>
        public static bool VerifyEvalBelowDatumPath(IEvaluation sketchEvaluation, IDatum datum, bool doWarning = false)
        {
            // The datum path holds the instances that lead from the datum down to its master. An
            // empty path means the datum is a master itself, and every evaluation is accepted.
            var datumPath = datum.GetPathToMaster().ToList();
            if (!datumPath.Any())
            {
                return true;
            }

            var sketchEvalMaster = sketchEvaluation.GetMaster();
            var resultPath = new List<IInstance>();
            resultPath.AddRange(sketchEvaluation.GetPathToMaster());

            // Each datum instance must match the head of the evaluation's remaining path, in
            // order, compared with !=. Example: datum [A, B] with evaluation [A, B, C] passes and
            // leaves [C]; evaluation [A, D, C] fails at B; evaluation [A] fails at B because the
            // remaining list is already empty.
            foreach (var instance in datumPath)
            {
                if (!resultPath.Any() || resultPath[0] != instance)
                {
                    if (doWarning)
                    {
                        // The warning goes to the current session's status queue only when
                        // doWarning is set. The result is false either way.
                        Session.Current.StatusQueue.ReportStatus(Properties.Resources.ConstraintOutsideOfCurrentInstanceWarning, StatusMessageType.Warning);
                    }

                    return false;
                }

                resultPath.RemoveAt(0);
            }

            return true;
        }

        /// <summary>
        /// Gets an abridged path for the sketchEvaluation based on the given datum
        /// If the paths dont intersect an exception is thrown
        /// </summary>
        /// <param name="sketchEvaluation"></param>
        /// <param name="datum"></param>
        /// <returns></returns>
        /// <exception cref="CommandException"></exception>
        public static IList<IInstance> GetAbridgedPathForSketchEval(IEvaluation sketchEvaluation, IDatum datum)
        {
            var sketchEvalMaster = sketchEvaluation.GetMaster();
            var resultPath = new List<IInstance>();
            // The prefix walk is the same as in VerifyEvalBelowDatumPath, but it throws instead of
            // returning false and yields what is left of the evaluation's path. With an empty
            // datum path the loop never runs and the whole evaluation path is returned.
            var datumPath = datum.GetPathToMaster().ToList();
            resultPath.AddRange(sketchEvaluation.GetPathToMaster());

            // Example: datum [A, B] with evaluation [A, B, C] returns [C]. Identical paths return
            // an empty list, and evaluation [A, D] throws at B.
            foreach (var instance in datumPath)
            {
                if (!resultPath.Any() || resultPath[0] != instance)
                {
                    throw CommandException.Create("Cannot create constraint to entities outside the current instance");
                }

                resultPath.RemoveAt(0);
            }

            return resultPath.ToList();
        }

        /// <summary>
        /// Return a moniker that relatives to the given datum instead of the master
        /// </summary>
        /// <param name="evaluation"></param>
        /// <param name="datum"></param>
        /// <returns></returns>
        public static IMoniker<IEvaluation> GetDatumRelativeMoniker(IEvaluation evaluation, IDatum datum)
        {
            // Datums that are not ITransformOcc use the evaluation's own moniker unchanged. Only
            // for ITransformOcc datums is the path trimmed to the part below the datum.
            if (datum is not ITransformOcc)
            {
                return evaluation.Moniker;
            }

            // This throws CommandException when the evaluation is not under the datum's path.
            // Callers of this method and of GetMasterDatumRelativeEvaluation therefore see that
            // exception too.
            var resultPath = GetAbridgedPathForSketchEval(evaluation, datum);
            IEvaluation masterEval = evaluation.GetMaster();

            // The master evaluation is wrapped again as an occurrence along only the remaining
            // path. Example: datum path [A] and evaluation path [A, C] give the occurrence of the
            // master evaluation through [C].
            return Occurrence.GetEquivalentOccurrence(resultPath, masterEval).Moniker;
        }

        /// <summary>
        /// Turns an evaluation moniker into a moniker of the IHasCurveProxy behind it. A
        /// HasParentCurveProxyMoniker yields its stored curve moniker directly. An occurrence chain
        /// is unwrapped, its innermost moniker is swapped for the parent curve moniker when it has
        /// one, and the chain is rebuilt. Any other moniker is only converted to the typed form.
        /// </summary>
        public static IMoniker<IHasCurveProxy> GetCurveMoniker(IMoniker<IEvaluation> evalMoniker)
        {
            IMoniker<IHasCurveProxy> monikerToReturn = null;
            
            var hasParentCurveProxyMoniker = evalMoniker as HasParentCurveProxyMoniker<IEvaluation>;
            if (hasParentCurveProxyMoniker is not null)
            {
                monikerToReturn = hasParentCurveProxyMoniker.HasCurveProxyMoniker;
            }
            
            else if (evalMoniker is IOccurrenceMoniker<IEvaluation>)
            {
                var instanceMonikers = new List<IMoniker<IInstance>>();
                // Each pass peels off the outermost layer and inserts its instance moniker at the
                // front, so the list ends up ordered innermost first. Example: Occ(I1, Occ(I2, m))
                // gives [I2, I1], and the foreach below rebuilds Occ(I1, Occ(I2, m')) with the
                // same nesting.
                while (evalMoniker is IOccurrenceMoniker<IEvaluation> iOccurrenceMoniker)
                {
                    instanceMonikers.Insert(0, iOccurrenceMoniker.InstanceMoniker);
                    evalMoniker = iOccurrenceMoniker.OriginalMoniker;
                }

                // When the innermost moniker is not a HasParentCurveProxyMoniker it is kept
                // unchanged, and only the wrapping and the final conversion apply.
                if (evalMoniker is HasParentCurveProxyMoniker<IEvaluation> hcppMoniker)
                {
                    // We cannot m_OriginalMoniker.ConvertToTypedMoniker<IHasCurveProxy>() because of a problem with cast in Moniker' Reflection
                    // We cannot m_HasCurveProxyMoniker.PreCalculatedResult.Value directly because we need to ensure that hasCurveProxy exists
                    evalMoniker = ((IMoniker)hcppMoniker.HasCurveProxyMoniker).ConvertToTypedMoniker<IEvaluation>();
                }

                foreach (var instanceMoniker in instanceMonikers)
                {
                    evalMoniker = new OccurrenceMoniker<IEvaluation>(instanceMoniker, evalMoniker);
                }
                // The rebuilt chain is converted to IHasCurveProxy as a whole, not layer by layer.
                monikerToReturn = ((IMoniker)evalMoniker).ConvertToTypedMoniker<IHasCurveProxy>();
            }
            else
            {
                monikerToReturn = ((IMoniker)evalMoniker).ConvertToTypedMoniker<IHasCurveProxy>();
            }
            return monikerToReturn;
        }

        /// <summary>
        /// Resolves the IEvaluation on the master of the datum and the path of the datum
        /// </summary>
        /// <param name="sketchEvaluation"></param>
        /// <param name="datumOcc"></param>
        /// <returns></returns>
        public static IEvaluation GetMasterDatumRelativeEvaluation(IEvaluation sketchEvaluation, IDatum datumOcc)
        {
            // The datum-relative moniker is resolved in the context of the datum's master, so the
            // evaluation returned belongs to that context rather than to the occurrence. This can
            // throw CommandException when the evaluation lies outside the datum's path.
            var datumRelativeMoniker = GetDatumRelativeMoniker(sketchEvaluation, datumOcc);
            var datum = Occurrence.GetMaster(datumOcc);
            return datumRelativeMoniker.Resolve(datum.Context);
        }

        /// <summary>
        /// Returns a matrix that transforms a plane to the X and Y axes in the origin
        /// </summary>
        /// <param name="planeToTransform"></param>
        /// <returns></returns>
        public static Matrix TransformToPlaneXY(IPlane planeToTransform)
        {
            // The translation moves the world origin onto the plane origin. The rotation array is
            // laid out in row order with a last row of 0, 0, 0, 1, so the plane's unit X, Y and Z
            // directions sit in its first three columns.
            var translationMatrix = Matrix.CreateTranslation(planeToTransform.Origin - Point3D.Origin); 

            var vec0 = planeToTransform.DirX.UnitVector;
            var vec1 = planeToTransform.DirY.UnitVector;
            var vec2 = planeToTransform.DirZ.UnitVector;
            var rotationMatrix = Matrix.Create(new[] { vec0.X, vec1.X, vec2.X, 0, vec0.Y, vec1.Y, vec2.Y, 0, vec0.Z, vec1.Z, vec2.Z, 0, 0, 0, 0, 1 });

            var transform = translationMatrix * rotationMatrix;
            // The product places the standard frame onto the plane, and its inverse maps the plane
            // back to the XY frame at the origin. Example: a plane at (5, 0, 0) with world-aligned
            // axes has an identity rotation, so the result is a translation by -5 in X that takes
            // the plane origin to (0, 0, 0).
            return transform.Inverse;

        }

        /// <summary>
        /// Indicates whether the IEvaluation is a DCube-able SketchCurve
        /// </summary>
        /// <param name="selection"></param>
        /// <returns></returns>
        public static bool IsDCubedEntity(IEvaluation selection)
        {
            //If it is original or eval (roboscripting) selection
            if (selection is not null && !selection.IsDeleted)
            {
                // A live evaluation qualifies only when GetParent finds an
                // IDCMSketchCurveContainer for it. Null and deleted selections fall through to the
                // check below, where null fails the type test and returns false; a deleted
                // selection qualifies only as an IHasCurveProxy with at least one curve proxy.
                return selection?.GetParent<IDCMSketchCurveContainer>() != null;
            }

            //For Save As Skeleton, the selection is coming from the occ
            return selection is IHasCurveProxy occWithProxies
                   && occWithProxies.CurveProxies?.Any() == true;
        }

        /// <summary>
        /// Returns the Datum from the selection
        /// </summary>
        /// <param name="selection"></param>
        /// <returns></returns>
        public static IDatum GetParentDatum(SketchSelection selection)
        {
            // A null selection gives a null datum instead of throwing.
            return selection?.Datum;
        }

        /// <summary>
        /// Create the sketchSelection data for pair of IEvaluation / ISelectionPoint
        /// </summary>
        /// <param name="datum"></param>
        /// <param name="selectionInfo"></param>
        /// <param name="sketchSelection"></param>
        /// <returns></returns>
        public static bool GetSketchSelectionData(this IDatum datum, ISelectionPoint selectionInfo, out SketchSelection sketchSelection)
        {
            sketchSelection = null;
            // Only targets accepted by SketchHelper.IsDCubed produce a selection. A segment point
            // target is passed with no refined point, while any other target carries the refined
            // pick location. The return value tells whether a selection was made; otherwise the
            // out value stays null.
            if (SketchHelper.IsDCubed(selectionInfo.Target))
            {
                sketchSelection = (selectionInfo.Target is ISegmentPoint segmentPoint) ?
                    SketchSelection.Create(datum, segmentPoint, null) :
                    SketchSelection.Create(datum, selectionInfo.Target, selectionInfo.RefinedPoint);
            }

            return sketchSelection != null;
        }

        /// <summary>
        /// Resolves one evaluation to its solver geometry on the datum without initializing
        /// anything. A curve point becomes a point proxy of its curve, a control point becomes a
        /// spline control point proxy, and anything else becomes the curve proxy itself. If the
        /// curve has no proxy for this datum, the result is null.
        /// </summary>
        public static IDCMGeometry GetDCMGeometryFromSelection(
            IDatum datum,
            IEvaluation selection,
            DCMPointType pointTypeToGet = DCMPointType.DCMPointUnknown)
        {
            var selectionWithProxy = selection as IHasCurveProxy;
            // A segment point that is not itself an IHasCurveProxy is checked through its parent
            // curve instead.
            if (selectionWithProxy is null && selection is ISegmentPoint)
            {
                selectionWithProxy = selection.Parent as IHasCurveProxy;
            }

            if (selectionWithProxy?.CurveProxy(datum) is null)
            {
                return null;
            }

            IDCMGeometry dcmGeometry = null;
            if (selection is ICurvePoint curValidPoint)
            {
                var sketchCurveProxy = curValidPoint.Parent?.CurveProxy(datum) as ISketchCurveProxy;
                if (sketchCurveProxy == null)
                {
                    return null;
                }

                // The point is mapped into the proxy's DCM plane for the proxy lookup, but the
                // point type is inferred from the unmapped point against the proxy's trimmed
                // curve. The explicit ISCSketchCurveProxy cast runs only when the type is Unknown,
                // and it throws if the proxy does not implement that interface.
                Point3D pointOnProxy = sketchCurveProxy.GetPointInDCMPlane(curValidPoint.Point);
                pointTypeToGet = pointTypeToGet == DCMPointType.DCMPointUnknown
                                     ? FindDesiredPointTypeBasedOnLocationOnTrimmedCurve((ISCSketchCurveProxy)sketchCurveProxy, curValidPoint.Point)
                                     : pointTypeToGet;
                dcmGeometry = sketchCurveProxy.DCMHelper.GetCurvePointProxy(pointTypeToGet, pointOnProxy);
            }
            else if (selection is ICurveControlPoint curControlPoint)
            {
                // A control point resolves through its parent curve's helper taken as
                // IDCMSplineProxy. A non-spline parent yields null, and Index picks which control
                // point is returned.
                var splineProxy = (curControlPoint.Parent?.CurveProxy(datum) as ISketchCurveProxy)?.DCMHelper as IDCMSplineProxy;
                dcmGeometry = splineProxy?.GetSplineControlPointProxy(curControlPoint.Index);
            }
            else
            {
                // Any other selection, such as a whole curve, returns the curve geometry itself.
                dcmGeometry = (selectionWithProxy?.CurveProxy(datum) as ISketchCurveProxy)?.DCMHelper.GetCurveProxy;
            }

            return dcmGeometry;
        }

        /// <summary>
        /// Make sure all the selections exist in the Sketch DCM
        /// </summary>
        /// <param name="selections"></param>
        /// <returns></returns>
        public static bool EnsureInitialization(IList<SketchSelection> selections)
        {
            // Missing proxies are initialized as a side effect of this call. Nulls never enter the
            // returned list, so the result is true only when every selection produced geometry.
            // Example: three selections, one deleted and with no proxy, give two geometries, so 2
            // != 3 and the result is false. An empty list gives 0 == 0 and true.
            return GetDCMGeometryFromSelections(selections).Count(p => p != null) == selections.Count;
        }

        /// <summary>
        /// Gets all DCM Geometry from a list of IEvaluations
        /// </summary>
        /// <param name="selections"></param>
        /// <param name="optionalPointTypes"></param>
        /// <returns></returns>
        public static IList<IDCMGeometry> GetDCMGeometryFromSelections(IList<SketchSelection> selections, IList<DCMPointType> optionalPointTypes = null)
        {
            var dcmGeometryList = new List<IDCMGeometry>();
            IDatum datum = null;
            // The datum comes from the first selection whose curve has an IDatum grandparent. It
            // is then used to initialize every selection that lacks a proxy, and it stays null if
            // no selection qualifies.
            foreach (var selection in selections)
            {
                datum = selection.CurveEval.Parent.Parent as IDatum;
                if (datum is not null)
                {
                    break;
                }
            }

            var iter = 0;
            foreach (var selection in selections)
            {
                // Only selections whose proxy or curve geometry is missing are initialized. The
                // lines below read selection.SketchCurveProxy again after initialization.
                if (selection.SketchCurveProxy?.DCMHelper.GetCurveProxy is null)
                {
                    // A deleted evaluation without a proxy contributes nothing, so the returned
                    // list is shorter than selections.
                    if (selection.Evaluation.IsDeleted)
                    {
                        iter++;
                        continue;
                    }
                    // Sketch curves and their occurrences go through normal initialization.
                    // Anything else is registered as reference geometry, which silently skips
                    // evaluations without a curve proxy.
                    if (selection.CurveEval is SketchCurve || selection.CurveEval is SketchCurveOcc)
                    {
                        InitializeDCMGeometry(datum, selection.CurveEval);
                    }
                    else
                    {
                        InitializeDCMReferenceGeometry(datum, selection.CurveEval);
                    }
                }

                // Point types are taken in order only when the list has exactly one entry per
                // selection; otherwise each point type is inferred. A skipped deleted selection
                // still uses up its entry.
                int optionalPointTypeIndex = (optionalPointTypes != null && optionalPointTypes.Count == selections.Count) ? iter++ : -1;
                // Example: three selections with point types [start, unknown, end] map one to one,
                // and the unknown entry is then inferred. A list of two entries for three
                // selections is ignored, and every type is inferred from location.
                var pointTypeToGet = optionalPointTypeIndex >= 0 ? optionalPointTypes[optionalPointTypeIndex] : DCMPointType.DCMPointUnknown;

                // A curve selection yields the curve geometry, and a point selection yields the
                // point proxy of its type. A null result is dropped, so list positions do not
                // always line up with selections.
                var dcmGeometry = selection.CurvePoint is null
                                      ? selection.SketchCurveProxy.DCMHelper.GetCurveProxy
                                      : GetDCMGeomPoint(selection.SketchCurveProxy, selection.CurvePoint.Point, pointTypeToGet);
                if (dcmGeometry != null)
                {
                    dcmGeometryList.Add(dcmGeometry);
                }
            }
            return dcmGeometryList;
        }

        /// <summary>
        /// Gets all DCM Geometry from a list of IEvaluations, directly select the start and end points of sketch lines.
        /// This is for equal length constraints as a convenient workaround API for the <see cref="IGeometryDimsProxy"/> implementation
        /// of <see cref="SketchLineProxy"/> not currently making starting and extreme points available for selection.
        /// </summary>
        /// <param name="selections"></param>
        /// <returns></returns>
        public static IList<IDCMGeometry> GetDCMGeometryFromSelectionsForEqualLength(IList<SketchSelection> selections)
        {
            // No proxies are initialized here. For each selection whose solver geometry is a line,
            // its start and end points are added with the explicit line start and end types; other
            // selections add nothing. Example: two lines give start1, end1, start2, end2, minus
            // any that come back null.
            var dcmGeometryList = new List<IDCMGeometry>();
            foreach (var selection in selections)
            {
                if (selection.CurveEval.Parent.Parent is IDatum)
                {
                    break;
                }
            }

            foreach (var selection in selections)
            {
                if (selection.GetDcmGeometryType == DCMGeometryType.DCMLine)
                {
                    var dcmGeometryStartPoint = GetDCMGeomPoint(selection.SketchCurveProxy,
                                                                selection.TrimmedCurve.StartPoint,
                                                                DCMPointType.DCMLineStart);
                    var dcmGeometryEndPoint = GetDCMGeomPoint(selection.SketchCurveProxy,
                                                              selection.TrimmedCurve.EndPoint,
                                                              DCMPointType.DCMLineEnd);

                    if (dcmGeometryStartPoint != null)
                    {
                        dcmGeometryList.Add(dcmGeometryStartPoint);
                    }

                    if (dcmGeometryEndPoint != null)
                    {
                        dcmGeometryList.Add(dcmGeometryEndPoint);
                    }
                }
            }

            return dcmGeometryList;
        }

        /// <summary>
        /// Counterpart of <see cref="GetDCMGeometryFromSelections"/> for midpoint constraints,
        /// which also adds the end points of lines and open ellipses
        /// </summary>
        /// <param name="selections"></param>
        /// <param name="optionalPointTypes"></param>
        /// <returns></returns>
        public static IList<IDCMGeometry> GetDCMGeometryFromSelectionsForMidpoint(IList<SketchSelection> selections, IList<DCMPointType> optionalPointTypes = null)
        {
            // The datum lookup and lazy initialization match GetDCMGeometryFromSelections, but a
            // selection can add several entries here: the curve itself plus its end points.
            var dcmGeometryList = new List<IDCMGeometry>();
            IDatum datum = null;
            foreach (var selection in selections)
            {
                datum = selection.CurveEval.Parent.Parent as IDatum;
                if (datum is not null)
                {
                    break;
                }
            }

            var iter = 0;
            foreach (var selection in selections)
            {
                if (selection.SketchCurveProxy?.DCMHelper.GetCurveProxy is null)
                {
                    if (selection.Evaluation.IsDeleted)
                    {
                        continue;
                    }
                    if (selection.CurveEval is SketchCurve || selection.CurveEval is SketchCurveOcc)
                    {
                        InitializeDCMGeometry(datum, selection.CurveEval);
                    }
                    else
                    {
                        InitializeDCMReferenceGeometry(datum, selection.CurveEval);
                    }
                }

                int optionalDcmEndpointIndex = (optionalPointTypes != null && optionalPointTypes.Count == selections.Count) ? iter++ : -1;
                var validPointDcmConstraintType = optionalDcmEndpointIndex >= 0 ? optionalPointTypes[optionalDcmEndpointIndex] : DCMPointType.DCMPointUnknown;

                IDCMGeometry dcmGeometry;
                // A selection with a curve point adds only that point's proxy, whose type comes
                // from optionalPointTypes or is inferred. The curve itself is not added.
                if (selection.CurvePoint is not null)
                {
                    dcmGeometry = GetDCMGeomPoint(selection.SketchCurveProxy, selection.CurvePoint.Point, validPointDcmConstraintType);
                    if (dcmGeometry is not null)
                    {
                        dcmGeometryList.Add(dcmGeometry);
                    }

                    continue;
                }

                // A point curve adds a single point proxy at its start point, with an inferred
                // type, and then moves to the next selection.
                if (selection.CurveEval is not null && selection.TrimmedCurve.Curve.IsGeometry<PointGeometryCurve>())
                {
                    dcmGeometry = GetDCMGeomPoint(selection.SketchCurveProxy, selection.TrimmedCurve.StartPoint);
                    if (dcmGeometry is not null)
                    {
                        dcmGeometryList.Add(dcmGeometry);
                    }
                    continue;
                }

                IDCMGeometry dcmPointA;
                IDCMGeometry dcmPointB;
                // Whole-curve selections are handled by solver geometry type: a line adds the
                // curve and then both ends, and an ellipse adds the curve and both ends only when
                // open. Any other geometry type adds nothing. Example: a line and an open ellipse
                // arc give up to six entries in the order line, start, end, arc, start, end.
                var dcmGeometryType = selection.SketchCurveProxy.DCMHelper.GetCurveProxy.Identify();
                switch (dcmGeometryType)
                {
                    // A line is a two-segmented shape, we need to get constraints on either end.
                    case DCMGeometryType.DCMLine:
                        dcmGeometryList.Add(selection.SketchCurveProxy.DCMHelper.GetCurveProxy);
                        dcmPointA = GetDCMGeomPoint(selection.SketchCurveProxy, selection.TrimmedCurve.StartPoint, DCMPointType.DCMLineStart);
                        dcmPointB = GetDCMGeomPoint(selection.SketchCurveProxy, selection.TrimmedCurve.EndPoint, DCMPointType.DCMLineEnd);
                        if (dcmPointA != null)
                        {
                            dcmGeometryList.Add(dcmPointA);
                        }

                        if (dcmPointB != null)
                        {
                            dcmGeometryList.Add(dcmPointB);
                        }

                        break;

                    // Only an open ellipse arc has ends to constrain.
                    case DCMGeometryType.DCMEllipse:
                        // TrimmedCurve.IsClosed decides. A full ellipse adds neither its curve nor
                        // any points.
                        if (!TrimmedCurve.IsClosed(selection.TrimmedCurve))
                        {
                            dcmGeometryList.Add(selection.SketchCurveProxy.DCMHelper.GetCurveProxy);
                            dcmPointA = GetDCMGeomPoint(selection.SketchCurveProxy, selection.TrimmedCurve.StartPoint, DCMPointType.DCMCircleStartPoint);
                            dcmPointB = GetDCMGeomPoint(selection.SketchCurveProxy, selection.TrimmedCurve.EndPoint, DCMPointType.DCMCircleEndPoint);
                            if (dcmPointA != null)
                            {
                                dcmGeometryList.Add(dcmPointA);
                            }

                            if (dcmPointB != null)
                            {
                                dcmGeometryList.Add(dcmPointB);
                            }
                        }

                        break;
                }
            }
            return dcmGeometryList;
        }

        /// <summary>
        /// Classifies a point by comparing it with the characteristic points of the proxy's trimmed
        /// curve, in a fixed order, using Point3D == and Equals. The first match wins. No match, an
        /// unhandled curve kind or a null proxy all give DCMPointUnknown.
        /// </summary>
        public static DCMPointType FindDesiredPointTypeBasedOnLocationOnTrimmedCurve(ISCSketchCurveProxy curveToCheck, Point3D pointToCheck)
        {
            var sketchProxy = curveToCheck;
            if (sketchProxy is not null)
            {
                var trimmedCurve = curveToCheck.TrimmedCurve;
                if (trimmedCurve.Curve.IsGeometry<ILine>())
                {
                    // On a zero-length line, where start equals end, the start type wins.
                    if (pointToCheck == trimmedCurve.StartPoint)
                    {
                        return DCMPointType.DCMLineStart;
                    }

                    if (pointToCheck == trimmedCurve.EndPoint)
                    {
                        return DCMPointType.DCMLineEnd;
                    }
                }
                else if (trimmedCurve.Curve.IsGeometry<ICircle>())
                {
                    // The centre is tested first. When start equals end, as on a full circle, the
                    // start and end tests are both skipped, so a point on a full circle's seam
                    // returns Unknown.
                    var circle = trimmedCurve.GetGeometry<ICircle>();
                    if (circle.Origin == pointToCheck)
                    {
                        return DCMPointType.DCMCircleCenterPoint;
                    }

                    if (!trimmedCurve.StartPoint.Equals(trimmedCurve.EndPoint) && pointToCheck == trimmedCurve.StartPoint)
                    {
                        return DCMPointType.DCMCircleStartPoint;
                    }

                    if (!trimmedCurve.StartPoint.Equals(trimmedCurve.EndPoint) && pointToCheck == trimmedCurve.EndPoint)
                    {
                        return DCMPointType.DCMCircleEndPoint;
                    }
                }
                else if (trimmedCurve.Curve.IsGeometry<IEllipse>())
                {
                    // This uses the same order as for the circle, then the four axis points. A
                    // point that is both an arc end and an axis point returns the end type.
                    var ellipse = trimmedCurve.GetGeometry<IEllipse>();
                    if (ellipse.Origin == pointToCheck)
                    {
                        return DCMPointType.DCMEllipseCenterPoint;
                    }

                    if (!trimmedCurve.StartPoint.Equals(trimmedCurve.EndPoint) && pointToCheck == trimmedCurve.StartPoint)
                    {
                        return DCMPointType.DCMEllipseStartPoint;
                    }

                    if (!trimmedCurve.StartPoint.Equals(trimmedCurve.EndPoint) && pointToCheck == trimmedCurve.EndPoint)
                    {
                        return DCMPointType.DCMEllipseEndPoint;
                    }

                    // Quadrant subsegments determined from the ellipse direction and radii
                    if (pointToCheck == ellipse.Origin + (ellipse.DirX * ellipse.MajorRadius))
                    {
                        return DCMPointType.DCMQuadrant1Start;
                    }

                    if (pointToCheck == ellipse.Origin - ellipse.DirX * ellipse.MajorRadius)
                    {
                        return DCMPointType.DCMQuadrant2Start;
                    }

                    if (pointToCheck == ellipse.Origin + ellipse.DirY * ellipse.MinorRadius)
                    {
                        return DCMPointType.DCMQuadrant3Start;
                    }

                    if (pointToCheck == ellipse.Origin - ellipse.DirY * ellipse.MinorRadius)
                    {
                        return DCMPointType.DCMQuadrant4Start;
                    }
                }
                else if (trimmedCurve.Curve.IsGeometry<ISpline>())
                {
                    // Splines classify only their two ends. Interior points stay Unknown.
                    if (pointToCheck == trimmedCurve.StartPoint)
                    {
                        return DCMPointType.DCMSplineStart;
                    }

                    if (pointToCheck == trimmedCurve.EndPoint)
                    {
                        return DCMPointType.DCMSplineEnd;
                    }
                }
            }

            return DCMPointType.DCMPointUnknown;
        }

        /// <summary>
        /// Returns IDCMProxies for constraint creation
        /// </summary>
        /// <param name="sketchEval"></param>
        /// <returns></returns>
        public static IDCMProviderProxy GetDCMProvider(IEvaluation sketchEval)
        {
            IDCMProviderProxy dcmProvider = null;

            //Sets the datum to the datum or gets it from SuperSketch
            IDatum datum = sketchEval as IDatum ?? sketchEval?.GetParent<IDatum>() ?? Session.ApplicationContext.SuperSketchContext.GetActiveSketchContainer(null)?.Parent as IDatum;
            if (datum is not null)
            {
                // The provider is looked up per datum from the DCMProviderManager instance. With
                // no datum the result stays null.
                dcmProvider = DCMProviderManager.Instance.GetDcmProvider(datum);
            }

            return dcmProvider;
        }

        public static Matrix GetTransformToDCMPlane(IEvaluation selection)
        {
            // Non-DCM evaluations get the identity, so callers can apply the result without
            // checking.
            if (!SketchHelper.IsDCubed(selection))
            {
                return Matrix.Identity;
            }

            if (selection is ISketchCurve iSketchCurve)
            {
                // For a curve, the datum is its grandparent; for curve and control points below,
                // it is the grandparent of the parent curve. When the object is not a SketchCurve,
                // the null-conditional skips the whole call, hard casts in its argument included,
                // and identity is returned.
                var sketchCurveProxy = (iSketchCurve as SketchCurve)?.CurveProxy((IDatum)((IEvaluation)((SketchCurve)iSketchCurve).Parent).Parent) as ISCSketchCurveProxy;
                if (sketchCurveProxy is not null)
                {
                    return sketchCurveProxy.TransformToDCMPlane;
                }
            }
            else if (selection is ICurvePoint curvePoint)
            {
                var sketchCurveProxy = (curvePoint.Parent as SketchCurve)?.CurveProxy((IDatum)((IEvaluation)curvePoint.Parent.Parent).Parent) as ISCSketchCurveProxy;
                if (sketchCurveProxy is not null)
                {
                    return sketchCurveProxy.TransformToDCMPlane;
                }
            }
            else if (selection is ICurveControlPoint curveControlPoint)
            {
                var sketchCurveProxy = (curveControlPoint.Parent as SketchCurve)?.CurveProxy((IDatum)((IEvaluation)curveControlPoint.Parent.Parent).Parent) as ISCSketchCurveProxy;
                if (sketchCurveProxy is not null)
                {
                    return sketchCurveProxy.TransformToDCMPlane;
                }
            }

            return Matrix.Identity;
        }

        public static IDCMGeometry GetDCMGeomPoint(ISketchCurveProxy sketchCurveProxy, Point3D point, DCMPointType pointTypeToGet = DCMPointType.DCMPointUnknown)
        {
            // The DCM-plane point is used for the proxy lookup, while type inference uses the
            // original point. The ISCSketchCurveProxy cast runs only when the type is Unknown.
            var pointOnProxy = sketchCurveProxy.GetPointInDCMPlane(point);

            //Find the desired point if the pointTypeToGet wasn't provided
            pointTypeToGet = pointTypeToGet == DCMPointType.DCMPointUnknown
                                 ? FindDesiredPointTypeBasedOnLocationOnTrimmedCurve((ISCSketchCurveProxy)sketchCurveProxy, point)
                                 : pointTypeToGet;

            return sketchCurveProxy.DCMHelper.GetCurvePointProxy(pointTypeToGet, pointOnProxy);
        }

        /// <summary>
        /// This method is used to obtain the colors used to render overdefined, fully defined, and underdefined constraint icons.
        /// The color indicates the constrainedness of the object.
        /// </summary>
        /// <param name="datum">An IDatum provided by columns.</param>
        /// <param name="sketchCurve">An IEvaluation from which its constrainedness is checked.</param>
        /// <param name="order">If overdefined indicates whether it is the first, second etc constraint to cause overdefintion</param>
        /// <returns>The color indicating constrainedness</returns>
        public static Color GetConstraintColor(IDatum datum, IEvaluation sketchCurve, out int order)
        {
            // order must be assigned on every path, so it starts at 0 and keeps that value on the
            // Silver path.
            order = 0;

            // The geometry is looked up without initialization, so an entity that has not been
            // registered gets Silver.
            var sketchGeometry = GetDCMGeometryFromSelection(datum, sketchCurve);
            if (sketchGeometry != null)
            {
                return DCMSketchHelper.GetConstraintColor(sketchGeometry, out order);
            }
            else
            {
                return Color.Silver; // can't find node in DCM
            }
        }

        public static SketchEntityStatus GetEntityStatus(IDatum datum, IEvaluation sketchEval)
        {
            var sketchGeometry = GetDCMGeometryFromSelection(datum, sketchEval);
            if (sketchGeometry == null)
            {
                // can't find node in DCM, return default for unknown entity state
                return SketchEntityStatus.SketchEntityStatusUnknown;
            }
            // Each solver status maps one to one. Both an unrecognised status and a missing node
            // give SketchEntityStatusUnknown.
            switch (DCMSketchHelper.GetStatus(sketchGeometry))
            {
                case DCMNodeStatus.DCMStatusFixed:
                    return SketchEntityStatus.SketchEntityStatusFixed;

                case DCMNodeStatus.DCMStatusFrozen:
                    return SketchEntityStatus.SketchEntityStatusFrozen;

                case DCMNodeStatus.DCMStatusOverDefined:
                    return SketchEntityStatus.SketchEntityStatusOverDefined;

                case DCMNodeStatus.DCMStatusUnderDefined:
                    return SketchEntityStatus.SketchEntityStatusUnderDefined;

                case DCMNodeStatus.DCMStatusWellDefined:
                    return SketchEntityStatus.SketchEntityStatusWellDefined;

                default:
                    return SketchEntityStatus.SketchEntityStatusUnknown;
            }
        }



        public static ModifiedCurveTable GetModifiedCurveTable(IDCMProviderProxy dcmProvider, bool noApply = false, bool isDrag = false)
        {

            // A null provider returns null, not an empty table, so callers must check for it.
            if (dcmProvider is null)
            {
                return null;
            }

            var modifiedList = new ModifiedCurveTable();

            // noApply and isDrag are passed through to GetChangeCurves. Each entry maps a changed
            // proxy to its new trimmed curve.
            var dictionary = dcmProvider.GetChangeCurves(noApply, isDrag);
            foreach (var item in dictionary)
            {
                // A key that is not a sketch curve proxy is skipped.
                var proxy = item.Key as ISketchCurveProxy;
                // Only proxies whose SketchEval is a SketchCurve or a SketchCurveOcc enter the
                // table, keyed by that evaluation with the SketchCurve form taken first.
                ISketchCurve curveEval = proxy?.SketchEval as SketchCurve;
                ISketchCurve curveOcc = proxy?.SketchEval as SketchCurveOcc;
                var trimmedCurve = item.Value;

                if (proxy is null)
                {
                    continue;
                }

                if (curveEval is not null || curveOcc is not null)
                {
                    modifiedList.Add(curveEval ?? curveOcc, trimmedCurve);
                }
            }

            return modifiedList;

        }

        public static bool ReEvaluateDCMGeometry(IList<ISketchCurve> sketchCurves)
        {
            foreach (var curve in sketchCurves)
            {
                // Only curves in DCM sketches are processed. Occurrences resolve to their master
                // SketchCurve, whose grandparent must be a datum.
                if (curve.Parent.IsDCubedSketch)
                {
                    var sketchCurve = Occurrence.GetMaster(curve) as SketchCurve;
                    var datum = sketchCurve?.Parent.Parent as IDatum;
                    if (sketchCurve is not null && datum is not null)
                    {
                        // Each qualifying curve gets its own re-evaluation undo action, built from
                        // the master curve's proxy for that datum. The method returns true
                        // regardless of how many curves it processed.
                        DCMGeometryReEvaluateUndoAction.CreateAdvSketchReevaluateUndoAction((ISketchCurveProxy)sketchCurve.CurveProxy(datum), datum);
                    }
                }
            }
            return true;
        }

        public static bool GetSketchSelectionsForCoincidentConstraintAtCommonEnd(IDatum datum, ISketchCurve curve1, ISketchCurve curve2, out IList<Pair<SketchSelection, SketchSelection>> coincidentPairs)
        {
            coincidentPairs = new List<Pair<SketchSelection, SketchSelection>>();
            // Four end pairings are tested independently: start-start, start-end, end-start and
            // end-end. Each match whose curve points both exist adds one pair with curve1's point
            // first and no help point. Example: curve1 from A to B and curve2 from B to A give two
            // pairs. The result is true when at least one pair was added.
            if (curve1.StartPoint.Equals(curve2.StartPoint))
            {
                var curvePoint1 = curve1.GetCurvePoint(curve1.StartPoint);
                var curvePoint2 = curve2.GetCurvePoint(curve2.StartPoint);
                if (curvePoint1 is not null && curvePoint2 is not null)
                {
                    coincidentPairs.Add(new Pair<SketchSelection, SketchSelection>(
                                            SketchSelection.Create(datum, curvePoint1, null),
                                            SketchSelection.Create(datum, curvePoint2, null)));
                }
            }

            if (curve1.StartPoint.Equals(curve2.EndPoint))
            {
                var curvePoint1 = curve1.GetCurvePoint(curve1.StartPoint);
                var curvePoint2 = curve2.GetCurvePoint(curve2.EndPoint);
                if (curvePoint1 is not null && curvePoint2 is not null)
                {
                    coincidentPairs.Add(new Pair<SketchSelection, SketchSelection>(
                                            SketchSelection.Create(datum, curvePoint1, null),
                                            SketchSelection.Create(datum, curvePoint2, null)));
                }
            }

            if (curve1.EndPoint.Equals(curve2.StartPoint))
            {
                var curvePoint1 = curve1.GetCurvePoint(curve1.EndPoint);
                var curvePoint2 = curve2.GetCurvePoint(curve2.StartPoint);
                if (curvePoint1 is not null && curvePoint2 is not null)
                {
                    coincidentPairs.Add(new Pair<SketchSelection, SketchSelection>(
                                            SketchSelection.Create(datum, curvePoint1, null),
                                            SketchSelection.Create(datum, curvePoint2, null)));
                }
            }

            if (curve1.EndPoint.Equals(curve2.EndPoint))
            {
                var curvePoint1 = curve1.GetCurvePoint(curve1.EndPoint);
                var curvePoint2 = curve2.GetCurvePoint(curve2.EndPoint);
                if (curvePoint1 is not null && curvePoint2 is not null)
                {
                    coincidentPairs.Add(new Pair<SketchSelection, SketchSelection>(
                                            SketchSelection.Create(datum, curvePoint1, null),
                                            SketchSelection.Create(datum, curvePoint2, null)));
                }
            }

            return !coincidentPairs.IsEmpty();
        }

        /// <summary>
        /// Create SketchSelections from IHasCurveProxies and optional ISegmentPoint/s. If no point provided the curve will be used
        /// </summary>
        /// <param name="datum"></param>
        /// <param name="curve1"></param>
        /// <param name="curvePoint1"></param>
        /// <param name="curve2"></param>
        /// <param name="curvePoint2"></param>
        /// <param name="helpPoint1"></param>
        /// <param name="helpPoint2"></param>
        /// <returns></returns>
        public static IList<SketchSelection> CreateSketchSelections(IDatum datum, IHasCurveProxy curve1, ISegmentPoint curvePoint1, IHasCurveProxy curve2, ISegmentPoint curvePoint2, Point3D? helpPoint1 = null, Point3D? helpPoint2 = null)
        {
            IList<SketchSelection> sketchSelections = new List<SketchSelection>();
            // Both curves are required; otherwise an empty list, not null, is returned.
            if (curve1 is null || curve2 is null)
            {
                return sketchSelections;
            }

            // Each selection uses its segment point when one is given and falls back to the curve
            // itself, with the matching help point, in the order curve1 then curve2.
            sketchSelections.Add(new SketchSelection(datum, curvePoint1 ?? (IEvaluation)curve1, helpPoint1));
            sketchSelections.Add(new SketchSelection(datum, curvePoint2 ?? (IEvaluation)curve2, helpPoint2));
            return sketchSelections;
        }

        /// <summary>
        /// If needed cast an ISketchCurve to an IDCMSplineProxy and replace the trimmed curve with a new one
        /// </summary>
        /// <param name="sketchCurve"></param>
        /// <param name="newTrimmedCurve"></param>
        /// <param name="periodicityFlag"></param>
        public static void SetDCMSplinePeriodicity(ISketchCurve sketchCurve,
                                                   ITrimmedCurve newTrimmedCurve,
                                                   bool periodicityFlag)
        {
            // The proxy is the SketchCurve's proxy on its grandparent datum. A curve that is not a
            // SketchCurve skips the call, hard cast included, and returns without change.
            var dcmProxy = (ISketchCurveProxy)(sketchCurve as SketchCurve)?.CurveProxy((IDatum)sketchCurve.Parent.Parent);
            if (dcmProxy?.DCMHelper is not IDCMSplineProxy iDcmSplineProxy)
            {
                return;
            }

            if (newTrimmedCurve is null)
            {
                return;
            }

            // Only spline helpers with a non-null new curve reach this point, and the spline's
            // definition is replaced by the new trimmed curve.
            iDcmSplineProxy.ReplaceDefinition(newTrimmedCurve);
        }

        /// <summary>
        /// Get the HelpPoints for the sketchSelections and transform the points to the DCM plane
        /// </summary>
        /// <param name="sketchSelections"></param>
        /// <param name="helpPoints"></param>
        public static void GetHelpPointsOnDCMPlane(IList<SketchSelection> sketchSelections, out IList<Point3D> helpPoints)
        {
            // helpPoints is assigned first so the out value is set on every return.
            helpPoints = new List<Point3D>();
            if (sketchSelections.IsEmpty())
            {
                return;
            }

            // The DCM plane transform comes from the first selection whose curve's parent is an
            // IDCMSketchCurveContainer, and it is applied to every selection's point.
            var sketchContainer = (IDCMSketchCurveContainer)sketchSelections.FirstOrDefault(p => p.CurveEval.Parent is IDCMSketchCurveContainer)?.CurveEval.Parent;
            if (sketchContainer == null)
            {
                return;
            }

            foreach (var selection in sketchSelections)
            {
                if (selection.CurvePoint is null && selection.SelectionPoint is null)
                {
                    continue;
                }

                // The picked selection point is preferred over the curve point.
                var helpPoint = selection.SelectionPoint ?? selection.CurvePoint.Point;
                helpPoints.Add(sketchContainer.TransformToDCMPlane * helpPoint);
            }

            // The list is all or nothing, so indices stay aligned with selections. Example: three
            // selections, one without any point, give two points, and the count mismatch resets
            // the list to empty.
            if (sketchSelections.Count != helpPoints.Count)
            {
                helpPoints = new List<Point3D>();
            }
        }

        public static IList<ISketchCurve> GetPolygonCurvesOnDelete(IDatum datum, ISketchCurve curveToDelete)
        {

            // Non-DCM curves get the shared empty list.
            if (!SketchHelper.IsDCubed(curveToDelete))
            {
                return EmptyList<ISketchCurve>.Default;
            }

            var sketchCurvesInConstraints = new List<ISketchCurve>();
            var constraints = DCMConstraintHelper.GetSketchConstraints(datum, curveToDelete)
                                                 .OfType<ICircularPatternConstraintProxy>()
                                                 .ToList();
            // For each circular pattern constraint touching the curve, deleting a member pulls in
            // the constraint's centre, and deleting the centre pulls in every curve of the
            // constraint's dimension selections. The list is not deduplicated, so a curve shared
            // by several constraints appears once per constraint.
            foreach (var constraint in constraints)
            {
                if (constraint?.Center is not ISketchCurve constraintCenter)
                {
                    continue;
                }

                if (!Equals(constraintCenter, curveToDelete))
                {
                    sketchCurvesInConstraints.Add(constraintCenter);
                }
                else
                {
                    sketchCurvesInConstraints.AddRange(((ISketchConstraintProxy)constraint).DimensionSelections.Select(constraintSelection => constraintSelection.CurveEval).OfType<ISketchCurve>());
                }
            }
            return sketchCurvesInConstraints;
        }

        public static bool IsPolygonCenterProxy(IDatum datum, ISketchCurve sketchCurve)
        {
            // True only for a point curve that takes part in at least one circular pattern
            // constraint. The constraint query runs only after the point test passes.
            return sketchCurve.TrimmedCurve.Curve is PointGeometryCurve
                && !DCMConstraintHelper.GetSketchConstraints(datum, sketchCurve)
                                       .OfType<ICircularPatternConstraintProxy>()
                                       .ToList()
                                       .IsEmpty();
        }
    }
}
