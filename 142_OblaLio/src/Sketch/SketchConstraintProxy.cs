/*
 * Creates sketch constraint proxies and links the user's selections on 2D sketch curves to the DCM
 * geometry that the solver side consumes. Create chooses a path by constraint type: it finds the
 * owning datum from the selections, builds the proxy on the master, and maps it back to an
 * occurrence when the datum is one. DimensionSelections rebuilds the selections from the
 * definition's stored monikers and help points on every read, and on its first read it fills the
 * cached point-type list that DCMGeomSelections hands to the helper. Help points pass through a
 * shadow store held by DCMDataManagerBase. SyncTempHelpPointsToDef fills that store, SetHelpPoint
 * edits it, and FlushTempHelpPoints writes it back into the definition and clears it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using Point = OblaLio.Geometry.Point3D;
using OblaLio.Collections;
using OblaLio.DCMSketch;
using Matrix = OblaLio.Geometry.Matrix;
namespace OblaLio.Sketch
{
    /// <summary>
    /// Internal class. Constraints that are specifically performed on 2d sketch geometry.
    /// </summary>
    public class SketchConstraintProxy : Evaluation, ISketchConstraintProxy, ISCSketchConstraintProxy
    {
        /// <summary>
        /// Holds one point type per selection, in selection order, with DCMPointType.None for
        /// selections that have no curve point. It is filled lazily by the DimensionSelections
        /// getter. DCMGeomSelections passes this.DimensionSelections before this._pointTypes, and
        /// C# evaluates arguments left to right, so the list is already built when the helper
        /// receives it.
        /// </summary>
        IList<DCMPointType> _pointTypes;
        /// <summary>
        /// Creates a constraint proxy for the given definition
        /// </summary>
        /// <param name="context"></param>
        /// <param name="def"></param>
        internal SketchConstraintProxy(IEvalContext context, IDefinition def)
            : base(context, def)
        { }
        /// <summary>
        /// Creates a constraint based on the selection type
        /// </summary>
        /// <param name="selections"></param>
        /// <param name="inputConstraintType"></param>
        /// <returns></returns>
        public static ISketchConstraintProxy Create(IList<SketchSelection> selections, ConstraintType inputConstraintType)
        {
            ISketchConstraintProxy constraintProxy;
            // Equal-length constraints come from their own factory. Every other type goes through
            // a definition built below.
            if (inputConstraintType == ConstraintType.constraintEqualLength)
            {
                constraintProxy = EqualLengthConstraintProxy.Create(selections);
            }
            else
            {
                IDatum parent = null;
                // The parent datum comes from the first selection whose curve container yields
                // one. The null-conditional skips selections whose container cast gives null.
                foreach (SketchSelection item in selections)
                {
                    parent = ((IEvaluation)item.CurveContainer)?.GetParent<IDatum>();
                    if (parent != null) break;
                }
                // Create returns null when no selection yields a parent datum.
                if (parent == null) return null;
                // This is non-null only when the parent is a transformed occurrence. It is kept so
                // the master-level result can be mapped back under the same transform.
                ITransformOcc occ = parent as ITransformOcc;
                IDatum master = Occurrence.GetMaster<IDatum>(parent);

                // The definition is built from the master datum's definition and evaluated in the
                // master's context, so the proxy itself lives on the master. The original parent
                // and the selections are still stored in the definition.
                constraintProxy = (new SketchConstraintProxyDef(master.Definition, parent, selections, inputConstraintType)).
                    GetEvaluation(master.Context) as ISketchConstraintProxy;

                // Replaces the master-level proxy with its equivalent occurrence under the
                // selected parent's transform.
                if (occ != null)
                    constraintProxy = occ.GetEquivalentOccurrence<ISketchConstraintProxy>(constraintProxy);
            }
            return constraintProxy;
        }

        /// <summary>
        /// Gets this constraint proxy's definition
        /// </summary>
        public new ISketchConstraintProxyDef Definition => (ISketchConstraintProxyDef)base.Definition;
        /// <summary>
        /// The explicit interface member returns the same underlying definition, cast to the
        /// generic DCM definition type.
        /// </summary>
        IGenericDCMProxyDef IGenericSCProxy.Definition => (IGenericDCMProxyDef)base.Definition;
        /// <summary>
        /// Gets this constraint proxy's geometric data
        /// </summary>
        public IDCMConstraintProxy DCMHelper => (IDCMConstraintProxy)DCMDataManagerBase.Instance.GetDCMProxy(this);
        /// <summary>
        /// Runs the same DCMDataManagerBase lookup as DCMHelper, but without the cast to
        /// IDCMConstraintProxy.
        /// </summary>
        IGenericDCMProxy IGenericSCProxy.DCMHelper => DCMDataManagerBase.Instance.GetDCMProxy(this);
        /// <summary>
        /// Creates a new occurrence representing this constraint proxy
        /// </summary>
        /// <param name="instance">instance that owns the new occurrence</param>
        /// <returns>new occurrence</returns>
        public override IOccurrence CreateOccurrence(IInstance instance)
        {
            // The cast requires the owning instance to be an ITransformInstance. Any other
            // instance type throws InvalidCastException here.
            return new SketchConstraintProxyOcc((ITransformInstance)instance, this);
        }


        /// <summary>
        /// The moniker is resolved in this proxy's own context.
        /// </summary>
        IMoniker<IGenericConstraintProxy> IGenericConstraintProxy.Moniker => this.GetMoniker<IGenericConstraintProxy>(Context);

        /// <summary>
        /// All the selections that define this constraint
        /// </summary>
        public virtual IList<SketchSelection> DimensionSelections
        {
            get
            {
                // Each stored pair holds a moniker to an evaluation and an optional help point. A
                // fresh list is built on every read, so changes to the returned list are not
                // stored anywhere.
                IList<Pair<IMoniker<IEvaluation>, Point3D?>> selectionObjects = Definition.SelectionObjects;
                List<SketchSelection> selections = new List<SketchSelection>();
                foreach (Pair<IMoniker<IEvaluation>, Point3D?> item in selectionObjects)
                {
                    // Each moniker is resolved in this proxy's context, then wrapped with the
                    // shared parent datum and the stored help point.
                    IEvaluation evalParameter = item.First.Resolve(Context);
                    selections.Add(new SketchSelection((IDatum)Parent, evalParameter, item.Second));
                }

                // Point types are computed only on the first read. Later reads reuse that first
                // result without recomputing it.
                if (_pointTypes == null)
                {
                    this._pointTypes = new List<DCMPointType>();

                    foreach (var item in selections)
                    {
                        if (item.CurvePoint != null)
                        {
                            // For a selection that has a curve point, the helper picks the point
                            // type from where that point lies on the trimmed curve. It uses the
                            // curve proxy that belongs to this proxy's parent datum.
                            var type = DCMSketchCurveProxyHelper.FindDesiredPointTypeBasedOnLocationOnTrimmedCurve(
                                (ISCSketchCurveProxy)((IHasCurveProxy)item.CurveEval).CurveProxy((IDatum)this.Parent), item.CurvePoint.Point);
                            this._pointTypes.Add(type);
                        }
                        else
                            _pointTypes.Add(DCMPointType.None);
                    }
                }
                return selections;
            }
        }
        /// <summary>
        /// Gets or Sets ConstraintType
        /// </summary>
        public ConstraintType ConstraintType => this.Definition.ConstraintType;
        
        bool isHighlighted;
        /// <summary>
        /// Gets or Sets IsHighlighted
        /// </summary>
        public bool IsHighlighted { get => isHighlighted; set => isHighlighted = value; }
       
        /// <summary>
        /// Recomputed on every access from the master datum's plane. FlushTempHelpPoints uses its
        /// inverse to bring DCM-plane points back into the frame stored in the definition.
        /// </summary>
        private Matrix TransformToDCM
        {
            get
            {
                return DCMSketchCurveProxyHelper.TransformToPlaneXY(((IDatum)Occurrence.GetMaster<IEvaluation>(Parent)).Plane);
            }
        }
        /// <summary>
        /// Gets or Sets DCMGeomSelections
        /// </summary>
        public virtual IList<IDCMGeometry> DCMGeomSelections
        {
            get
            {
                // Midpoint constraints use a dedicated helper. Both helpers receive the point
                // types that DimensionSelections has just ensured.
                if (this.ConstraintType == ConstraintType.constraintMidpoint)
                    return DCMSketchCurveProxyHelper.GetDCMGeometryFromSelectionsForMidpoint(this.DimensionSelections, this._pointTypes);
                else
                    return DCMSketchCurveProxyHelper.GetDCMGeometryFromSelections(this.DimensionSelections, this._pointTypes);
            }
        }
        /// <summary>
        /// Stored outside this object in DCMDataManagerBase, keyed by this proxy. Null means no
        /// pending edits, and HelpPoints then recomputes from the definition.
        /// </summary>
        private IList<Point3D?> ShadowHelpPoints
        {
            get => DCMDataManagerBase.Instance.GetShadowHelpPoints(this);
            set => DCMDataManagerBase.Instance.SetShadowHelpPoints(this, value);
        }
        /// <summary>
        /// Transform help point to dcm plane, and store updated points into ShadowHelpPoints
        /// </summary>
        public virtual void SyncTempHelpPointsToDef()
        {
            IList<Point3D> tempHelpPoints;
            // Help points are computed on the DCM plane from the current selections, then widened
            // to nullable so they share the shadow list's element type.
            DCMSketchCurveProxyHelper.GetHelpPointsOnDCMPlane(DimensionSelections, out tempHelpPoints);
            ShadowHelpPoints = tempHelpPoints.Select((nullabPoint3D) => (Point3D?)nullabPoint3D).ToList();
        }
        /// <summary>
        /// Flush the ShadowHelpPoints to definition
        /// </summary>
        public virtual void FlushTempHelpPoints()
        {
            var tempHelpPoints = ShadowHelpPoints;
            // Writes back only when a non-empty shadow list exists and the undo manager is not
            // rolling. Otherwise the shadow list is left untouched.
            if (tempHelpPoints != null && tempHelpPoints.Any() && !UndoManagerBase.Instance.IsRolling)
            {
                List<Pair<IMoniker<IEvaluation>, Point3D?>> selections = new List<Pair<IMoniker<IEvaluation>, Point3D?>>();
                int index = 0;
                foreach (var item in Definition.SelectionObjects)
                {
                    // The shadow list is index-aligned with SelectionObjects and must be at least
                    // as long. Each non-null point is mapped by the inverse of TransformToDCM, and
                    // a null stays null. For example, with two selection objects and shadow [p,
                    // null], the result is (m0, inverse*p) and (m1, null).
                    var helpPointInScreenNullable = tempHelpPoints[index] == null ? null : (Point3D?)(TransformToDCM.Inverse * tempHelpPoints[index].Value);
                    selections.Add(new Pair<IMoniker<IEvaluation>, Point3D?>(item.First, helpPointInScreenNullable));
                    index++;
                }
                // The whole list is replaced rather than edited in place. Clearing the shadow
                // afterwards makes later HelpPoints reads fall back to the definition.
                this.Definition.SelectionObjects = selections;
                ShadowHelpPoints = null;
            }
        }
        /// <summary>
        /// Gets the Nullable(listTempHelpPoints) which need to be projected to dcmPlane
        /// </summary>
        public virtual IList<Point3D?> HelpPoints
        {
            get
            {
                // Pending shadow points take precedence. Without them, the points are computed
                // fresh from the current selections.
                var tempHelpPoints = ShadowHelpPoints;
                if (tempHelpPoints != null)
                    return tempHelpPoints;
                IList<Point3D> selectionHelpPoints;
                DCMSketchCurveProxyHelper.GetHelpPointsOnDCMPlane(DimensionSelections, out selectionHelpPoints);
                return selectionHelpPoints.Select((nullabPoint3D) => (Point3D?)nullabPoint3D).ToList();
            }
        }
        /// <summary>
        /// Index the selectedobject which is equal to sketchCurveProxy, maps to the index of the help points
        /// Set the location of the helppoint to ShadowHelpPoints
        /// </summary>
        /// <param name="newHelpPointOnDCMPlane"></param>
        /// <param name="sketchCurveProxy"></param>
        /// <returns></returns>
        public virtual bool SetHelpPoint(Point3D newHelpPointOnDCMPlane, ISCSketchCurveProxy sketchCurveProxy)
        {
            ISketchCurveProxy curveProxy2 = sketchCurveProxy as ISketchCurveProxy;
            // Only an ISketchCurveProxy with a sketch evaluation can be matched. Any other curve
            // proxy returns false and changes nothing.
            if (curveProxy2 == null) return false;
            IEvaluation curve = curveProxy2.SketchEval;
            if (curve == null) return false;
            int index = 0;
            // Finds the position of the first selection whose curve evaluation equals the given
            // curve, or, for mesh section curves, whose moniker matches. For example, with
            // selections [A, B] and curve B, the loop stops with index 1.
            foreach (SketchSelection item in DimensionSelections)
            {
                if (item.CurveEval.Equals(curve)) break;
                if (item.CurveEval is IHasMoniker<IMeshSectionCurve> curMeshCurve
                    && curve is IHasMoniker<IMeshSectionCurve> curve1)
                {
                    if (curMeshCurve.Moniker.Equals(curve1.Moniker))
                        break;
                }
                index++;
            }
            // When no selection matches, the loop runs to the end, index equals the count, and the
            // method returns false.
            if (index >= DimensionSelections.Count) return false;
            var tempHelpPoints = this.ShadowHelpPoints;
            // With a pending shadow list, the point is written to its slot still in DCM-plane
            // coordinates.
            if (tempHelpPoints != null)
                tempHelpPoints[index] = newHelpPointOnDCMPlane;
            else
            {
                // Without a shadow list and outside undo rolling, the point is converted back
                // through the inverse of the curve proxy's DCM transform. Only the matching slot
                // of the definition's selection list is replaced.
                if (!UndoManagerBase.Instance.IsRolling)
                {
                    Point3D helpPointOnScreen = curveProxy2.TransformToDCMPlane.Inverse * newHelpPointOnDCMPlane;
                    List<Pair<IMoniker<IEvaluation>, Point3D?>> args = new List<Pair<IMoniker<IEvaluation>, Point3D?>>();
                    //update the DCM Selection object
                    for (int i = 0; i < this.Definition.SelectionObjects.Count; i++)
                    {
                        if (i == index)
                            args.Add(new Pair<IMoniker<IEvaluation>, Point3D?>(this.Definition.SelectionObjects[index].First, helpPointOnScreen));
                        else
                            args.Add(this.Definition.SelectionObjects[i]);
                    }
                    this.Definition.SelectionObjects = args;
                }
            }
            // Returns true whenever a selection matched, even when undo rolling prevented any
            // write.
            return true;
        }

        /// <summary>
        /// Gets the soft geometry references
        /// </summary>
        public IList<IDCMGeometry> DCMSoftGeomReferences
        {
            get
            {
                // Selections are read once, so their list is rebuilt only once for this getter.
                IList<SketchSelection> selections = this.DimensionSelections;
                IList<IDCMGeometry> softGeomRef = new List<IDCMGeometry>();
                ConstraintType constraintType = this.ConstraintType;
                // Chooses which solver geometry counts as a soft reference for each constraint
                // type. Any helper result that is null is skipped.
                switch (constraintType)
                {
                    case ConstraintType.constraintCoincident:
                    case ConstraintType.constraintMidpoint:
                        {
                            // When the first selection has no curve point, the soft references are
                            // its curve and both trimmed endpoints. When it has one, only that
                            // point's geometry is added.
                            if (selections[0].CurvePoint == null)
                            {
                                IHasCurveProxy curveEval = (IHasCurveProxy)selections[0].CurveEval;
                                IDCMGeometry curveDCMGeom = ((ISketchCurveProxy)curveEval.CurveProxy((IDatum)Parent)).DCMHelper.GetCurveProxy;
                                if (curveDCMGeom != null)
                                    softGeomRef.Add(curveDCMGeom);
                                IDCMGeometry startPointGeom = DCMSketchCurveProxyHelper.GetDCMGeomPoint((ISketchCurveProxy)curveEval.CurveProxy((IDatum)Parent),
                                            curveEval.ProxyTrimmedCurve.StartPoint, DCMPointType.None);
                                if (startPointGeom != null)
                                    softGeomRef.Add(startPointGeom);
                                IDCMGeometry endPointGeom = DCMSketchCurveProxyHelper.GetDCMGeomPoint((ISketchCurveProxy)curveEval.CurveProxy((IDatum)Parent),
                                    curveEval.ProxyTrimmedCurve.EndPoint, DCMPointType.None);
                                if (endPointGeom != null)
                                    softGeomRef.Add(endPointGeom);
                            }
                            else
                            {
                                IDCMGeometry coincidentPoint = DCMSketchCurveProxyHelper.GetDCMGeometryFromSelection((IDatum)Parent, selections[0].Evaluation, DCMPointType.None);
                                if (coincidentPoint != null)
                                    softGeomRef.Add(coincidentPoint);
                            }
                        }
                        break;
                    // These types take the first curve with its endpoints, plus one endpoint of
                    // the second curve when that selection has a point. They index selections[1],
                    // so they need at least two selections.
                    case ConstraintType.constraintPerpendicular:
                    case ConstraintType.constraintParallel:
                    case ConstraintType.constraintEqualRadius:
                        {
                            //Get the curve proxy geometry and the end points of the first curve
                            IHasCurveProxy curveEval = selections[0].CurveEval as IHasCurveProxy;
                            IDCMGeometry curveDCMGeom = ((ISketchCurveProxy)curveEval.CurveProxy((IDatum)Parent)).DCMHelper.GetCurveProxy;
                            if (curveDCMGeom != null)
                                softGeomRef.Add(curveDCMGeom);
                            IDCMGeometry startPointGeom = DCMSketchCurveProxyHelper.GetDCMGeomPoint((ISketchCurveProxy)curveEval.CurveProxy((IDatum)Parent),
                                        curveEval.ProxyTrimmedCurve.StartPoint, DCMPointType.None);
                            if (startPointGeom != null)
                                softGeomRef.Add(startPointGeom);
                            IDCMGeometry endPointGeom = DCMSketchCurveProxyHelper.GetDCMGeomPoint((ISketchCurveProxy)curveEval.CurveProxy((IDatum)Parent),
                                curveEval.ProxyTrimmedCurve.EndPoint, DCMPointType.None);
                            if (endPointGeom != null)
                                softGeomRef.Add(endPointGeom);
                            //Get the end point of the second curve that is farther from its selection point
                            if (selections[1].SelectionPoint.HasValue)
                            {
                                IHasCurveProxy otherCurveEval = selections[1].CurveEval as IHasCurveProxy;
                                Point3D selectionPoint = selections[1].SelectionPoint.Value;
                                // Squared distances compare the same way as distances without
                                // taking a square root. The start point is chosen only when it is
                                // farther by more than DoubleAccuracySquared, so near-ties go to
                                // the end point. For example, with selection (0,0), start (3,0)
                                // and end (1,0), 9 - 1 = 8 exceeds the tolerance, so the start is
                                // chosen.
                                double startDistanceSquared = (selectionPoint - otherCurveEval.ProxyTrimmedCurve.StartPoint).MagnitudeSquared;
                                double endDistanceSquared = (selectionPoint - otherCurveEval.ProxyTrimmedCurve.EndPoint).MagnitudeSquared;
                                IDCMGeometry farPointGeom = DCMSketchCurveProxyHelper.GetDCMGeomPoint(selections[1].SketchCurveProxy,
                                    startDistanceSquared - endDistanceSquared > Accuracy.DoubleAccuracySquared ? otherCurveEval.ProxyTrimmedCurve.StartPoint : otherCurveEval.ProxyTrimmedCurve.EndPoint,
                                    DCMPointType.None);
                                if (farPointGeom != null)
                                    softGeomRef.Add(farPointGeom);
                            }
                        }
                        break;
                    // Angle constraints take only the first curve and its two endpoints.
                    case ConstraintType.constraintAngle:
                        {
                            IHasCurveProxy curveEval = selections[0].CurveEval as IHasCurveProxy;
                            IDCMGeometry curveDCMGeom = ((ISketchCurveProxy)curveEval.CurveProxy((IDatum)Parent)).DCMHelper.GetCurveProxy;
                            if (curveDCMGeom != null)
                                softGeomRef.Add(curveDCMGeom);
                            IDCMGeometry startPointGeom = DCMSketchCurveProxyHelper.GetDCMGeomPoint((ISketchCurveProxy)curveEval.CurveProxy((IDatum)Parent),
                                        curveEval.ProxyTrimmedCurve.StartPoint, DCMPointType.None);
                            if (startPointGeom != null)
                                softGeomRef.Add(startPointGeom);
                            IDCMGeometry endPointGeom = DCMSketchCurveProxyHelper.GetDCMGeomPoint((ISketchCurveProxy)curveEval.CurveProxy((IDatum)Parent),
                                curveEval.ProxyTrimmedCurve.EndPoint, DCMPointType.None);
                            if (endPointGeom != null)
                                softGeomRef.Add(endPointGeom);
                        }
                        break;
                    case ConstraintType.constraintEqualLength:
                        {
                            // Adds the endpoints of the first selection's curve as curve points.
                            // Nothing is added when the first selection is not an IHasCurveProxy,
                            // and the ISketchCurve cast is dereferenced without a null check.
                            if (selections[0].Evaluation is IHasCurveProxy curveHasProxy)
                            {
                                ISketchCurve curve = curveHasProxy as ISketchCurve;
                                //Get the start point of the curve
                                IDCMGeometry lineDCMGeomProxy = DCMSketchCurveProxyHelper.GetDCMGeometryFromSelection((IDatum)Parent, curve.GetCurvePoint(curve.StartPoint), DCMPointType.None);
                                if (lineDCMGeomProxy != null)
                                    softGeomRef.Add(lineDCMGeomProxy);
                                //Get the end point of the curve
                                lineDCMGeomProxy = DCMSketchCurveProxyHelper.GetDCMGeometryFromSelection((IDatum)Parent, curve.GetCurvePoint(curve.EndPoint), DCMPointType.None);
                                if (lineDCMGeomProxy != null)
                                    softGeomRef.Add(lineDCMGeomProxy);
                            }
                        }
                        break;
                    case ConstraintType.constraintEqualDistance:
                        {
                            //Get the start point geometry
                            IDCMGeometry coincidentPoint = DCMSketchCurveProxyHelper.GetDCMGeometryFromSelection((IDatum)Parent, selections[2].Evaluation, DCMPointType.None);
                            if (coincidentPoint != null)
                                softGeomRef.Add(coincidentPoint);
                            //Get the end point geometry
                            coincidentPoint = DCMSketchCurveProxyHelper.GetDCMGeometryFromSelection((IDatum)Parent, selections[3].Evaluation, DCMPointType.None);
                            if (coincidentPoint != null)
                                softGeomRef.Add(coincidentPoint);
                        }
                        break;
                    case ConstraintType.constraintRadius:
                    case ConstraintType.constraintConcentric:
                    // Radius, concentric and all unlisted types add the geometry of every
                    // selection, in selection order.
                    default:
                        {
                            foreach (var item in selections)
                            {
                                IDCMGeometry currentDCMGeom = DCMSketchCurveProxyHelper.GetDCMGeometryFromSelection((IDatum)Parent, item.Evaluation, DCMPointType.None);
                                if (currentDCMGeom != null)
                                    softGeomRef.Add(currentDCMGeom);
                            }
                        }
                        break;
                }
                // A new list is built on every read.
                return softGeomRef;
            }
        }

        /// <summary>
        /// Gets whether this constraint is satisfied (and not overconstrained.)
        /// <para>
        /// Note: each component (entity, constraint, dimension) in the Sketch has a Satisfied property.
        /// </para>
        /// </summary>
        public bool Satisfied => DCMHelper?.Satisfied ?? false;
    }
}
