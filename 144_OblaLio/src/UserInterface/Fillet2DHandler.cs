/*
 * Runs the interactive two-pick sketch tool that previews and creates a fillet arc or a chamfer
 * line between two curves. Clicks store the picked curves at keys 0 and 1 of AssociatedCurves, and
 * entering state 1 looks for a corner curve that shares an end point with the first pick.
 * GetFillet computes the live preview, which Render, GetCurves, the radius snap provider and both
 * dimension geometries all use. Ctrl-clicks in Solid section mode add the current corner to
 * cornerConnectedCurveList, and GetFillets turns those corners into same-radius arcs stored in
 * filletDictionary. Create then either converts the result into a body edge-treatment command or
 * builds a ModifiedCurveTable, and Cleanup resets all of this per-operation state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Properties;
using OblaLio.Sketch;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// The constructor passes 2 to the base handler, and the state numbers 0 and 1 used throughout
    /// match the first and second pick.
    /// </summary>
    internal class Fillet2DHandler : SketchHandler
    {
        /// <summary>
        /// Returns a constant true to the base hook; what the base does with it is not decided
        /// here.
        /// </summary>
        protected override bool AbortOnSectionChange
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// The snap provider keeps a back reference to this handler so it can ask for GetFillet and
        /// GetFilletForRadius, and SnapProviders exposes it next to the base providers.
        /// </summary>
        public Fillet2DHandler(IInteractionWindow window)
            : base(window, 2)
        {
            this.snapProvider = new Fillet2DSnapRadiusProvider(this);
        }

        /// <summary>
        /// On enabling, a preselected curve end point can seed the first pick. This happens only
        /// when another active sketch curve ends exactly at that point. The selection is then
        /// cleared, point 0 and associated curve 0 are set, and the state advances, so the tool
        /// starts already waiting for the second pick.
        /// </summary>
        public override bool IsEnabled
        {
            set
            {
                base.IsEnabled = value;
                if (value)
                {
                    ICurvePoint point = ((IHasSelection)this.CurrentContext).SingleSelection as ICurvePoint;
                    if (point != null)
                    {
                        // The ParamPoint is built on the parent's trimmed curve at the point's own
                        // parameter, so it has the same shape as a pair that TryGetAssociatedCurve
                        // produces from a click.
                        Pair<IEvaluation, ParamPoint> prevPair = new Pair<IEvaluation, ParamPoint>(point.Parent, new ParamPoint(point.Parent.TrimmedCurve, ((ICurveEvaluation)point).Param));
                        Pair<IEvaluation, ParamPoint> cornerPair = this.GetCornerPair(prevPair);
                        // GetCornerPair returns a default pair when no other curve shares the end
                        // point; in that case the selection is left alone and the tool stays in
                        // state 0.
                        if (cornerPair.First != null)
                        {
                            ((IHasSelection)this.CurrentContext).SingleSelection = null;
                            this.SetPoint(0, ((ICurveEvaluation)point).Point, null);
                            this.AssociatedCurves[0] = prevPair;
                            this.IncrementState(MouseOperation.None);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A Ctrl-click in state 1, in Solid section mode and not chamfering, re-snaps point 0 and
        /// records the currently previewed corner through GetConnectedCurves without advancing the
        /// state. This lets the user collect several corners for one multi-corner fillet. Every
        /// other click sets the point for the current state and advances.
        /// </summary>
        public override void Click(ILine cursorRay)
        {
            IHostWindow window = (IHostWindow)this.Window;
            // The && chain is evaluated left to right, so SetPointWithSnap(0, ...) already runs
            // before the chamfer test is reached; in chamfer mode the click then also goes through
            // the normal path below.
            if (ModifierKeyHelper.IsPressed(Keys.Control) && window.SectionMode == SectionMode.Solid && this.CurrentState == 1 && this.SetPointWithSnap(0, cursorRay, true) && !chamfer)
            {
                this.GetConnectedCurves();
                return;
            }
            if (this.SetPointWithSnap(this.CurrentState, cursorRay, true))
            {
                this.IncrementState(MouseOperation.Click);
            }
        }

        /// <summary>
        /// Changing the mode rebuilds the creation dimensions, because InitializeCreationDimensions
        /// picks a radius dimension for fillets and an along-curve dimension for chamfers.
        /// </summary>
        public bool Chamfer
        {
            get
            {
                return chamfer;
            }
            set
            {
                // Setting the same value again is ignored, so the dimensions are not removed and
                // recreated for nothing.
                if (chamfer == value)
                    return;
                chamfer = value;
                this.InitializeCreationDimensions();
            }
        }

        private bool chamfer;

        /// <summary>
        /// When true, Create passes trim = false to GetTable and to the command options, so the
        /// picked curves are left at full length and only the new curve is added.
        /// </summary>
        public bool NoTrim
        {
            get
            {
                return noTrim;
            }
            set
            {
                noTrim = value;
            }
        }

        private bool noTrim;

        /// <summary>
        /// Outside super-sketching, the base result is used only as a veto: if it is a DCubed
        /// curve, the pick fails with an empty pair. Otherwise candidates come from the preselected
        /// curves whose nearest point passes IsCurveValid and lies within the snap hit distance. A
        /// candidate related to the current pick wins first, then the preselection, then a curve
        /// whose master is a SketchCurve, then any ISketchCurve, then the last candidate. The
        /// method returns true only when the chosen pair carries a ParamPoint.
        /// </summary>
        protected override bool TryGetAssociatedCurve(Point3D vertex, Pair<IEvaluation, ParamPoint> currentPair, out Pair<IEvaluation, ParamPoint> resultPair)
        {
            if (!Session.ApplicationContext.SuperSketchContext.IsSuperSketching(null))
            {
                // The out value written by the base call is overwritten on every path below, so
                // only its DCubed test matters here.
                base.TryGetAssociatedCurve(vertex, currentPair, out resultPair);
                if (SketchHelper.IsDCubed(resultPair.First))
                {
                    resultPair = new Pair<IEvaluation, ParamPoint>();
                    return false;
                }
            }
            // Candidates are filtered by true distance from the vertex to their nearest curve
            // point, not just by having been preselected.
            double preselectionDistance = this.CurrentContext.SnapManager.HitDistance(vertex);
            List<Pair<IEvaluation, ParamPoint>> list = new List<Pair<IEvaluation, ParamPoint>>();
            foreach (var item in this.WalkPreselectedCurves(vertex))
            {
                ParamPoint param = FilletHelper.GetCurveParamPoint(item.Second, vertex);
                if (this.IsCurveValid(param))
                {
                    Vector vec = param.Point - vertex;
                    if (vec.Magnitude <= preselectionDistance)
                    {
                        list.Add(new Pair<IEvaluation, ParamPoint>(item.First, param));
                    }
                }
            }
            // A deleted evaluation from an earlier pick cannot keep the pick.
            if (currentPair.First != null && !((IDeleteStateProvider)currentPair.First).IsDeleted)
            {
                foreach (Pair<IEvaluation, ParamPoint> pair in list)
                {
                    // A candidate counts as the same pick when it is the current evaluation, its
                    // child or its parent, so moving the cursor along the same curve keeps the
                    // same association.
                    if (pair.First == currentPair.First || pair.First.Parent == currentPair.First || currentPair.First.Parent == pair.First)
                    {
                        resultPair = pair;
                        return true;
                    }
                }
            }
            // Each later candidate of a category overwrites the earlier one, so ties go to the
            // last candidate in walk order; a SketchCurve master also fills the ISketchCurve slot.
            Pair<IEvaluation, ParamPoint>? second = null;
            Pair<IEvaluation, ParamPoint>? otherEval = null;
            Pair<IEvaluation, ParamPoint> result = new Pair<IEvaluation, ParamPoint>();
            foreach (Pair<IEvaluation, ParamPoint> potentialCurve in list)
            {
                if (potentialCurve.First == ((IHasSelection)this.CurrentContext).Preselection)
                {
                    resultPair = potentialCurve;
                    return true;
                }
                if (Occurrence.GetMaster<IEvaluation>(potentialCurve.First) is SketchCurve)
                {
                    second = potentialCurve;
                    otherEval = potentialCurve;
                }
                else if (potentialCurve.First is ISketchCurve)
                {
                    otherEval = potentialCurve;
                }
                result = potentialCurve;
            }
            // For example, candidates [face F, curve S whose master is a SketchCurve, ISketchCurve
            // T]: second = S, otherEval = T and result = T, so S is chosen. With no candidates the
            // result is a default pair whose Second is null, and the method returns false.
            resultPair = second ?? otherEval ?? result;
            return resultPair.Second != null;
        }

        /// <summary>
        /// Looks up the section sketch of the face's body and returns the first section curve on
        /// that face that contains the point. It returns null when the face is null, the body has
        /// no section sketch, or no curve contains the point.
        /// </summary>
        private ISectionCurve GetSectionCurve(INominalFace face, Point3D point)
        {
            if (face != null)
            {
                ISectionSketch section = Commands.BodyUpdateHelper.GetSectionSketchForBody(face.Parent, this.CurrentContext);
                if (section != null)
                {
                    foreach (ISectionCurve curve in section.GetSectionCurves(face))
                    {
                        if (curve.ContainsPoint(point))
                        {
                            return curve;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Turns a sketch fillet between two section curves into a body edge-treatment command, and
        /// returns true when it has done so. It returns false, which sends Create down the
        /// sketch-modification path, when a pick is missing, when either pick does not resolve to a
        /// master ISectionCurve, or when the window is in Solid section mode.
        /// </summary>
        private bool TryCreate3DFillet(ITrimmedCurve filletCurve, bool complete)
        {
            if (!this.AssociatedCurves.ContainsKey(0) || !this.AssociatedCurves.ContainsKey(1))
            {
                return false;
            }
            // The sketch-curve ancestor is preferred. A picked face is resolved to its section
            // curve at the matching start or end vertex.
            ISketchCurve startCurve = this.AssociatedCurves[0].First.GetParentOrSelf<ISketchCurve>() ?? this.GetSectionCurve(this.AssociatedCurves[0].First as INominalFace, this.StartVertex);
            ISketchCurve endCurve = this.AssociatedCurves[1].First.GetParentOrSelf<ISketchCurve>() ?? this.GetSectionCurve(this.AssociatedCurves[1].First as INominalFace, this.EndVertex);
            ISectionCurve sectionCurve0 = Occurrence.GetMaster<ISketchCurve>(startCurve) as ISectionCurve;
            ISectionCurve sectionCurve1 = Occurrence.GetMaster<ISketchCurve>(endCurve) as ISectionCurve;
            if (sectionCurve0 == null || sectionCurve1 == null || ((IHostWindow)this.Window).SectionMode == SectionMode.Solid)
            {
                return false;
            }
            // toBeTreated collects edges that are equivalent to the start curve among its face's
            // edges and to the end curve among its face's edges, and that also exist in the
            // current context. Set keeps each edge only once.
            Set<IEvaluation> toBeTreated = new Set<IEvaluation>();
            ICollection<INominalEdge> startEdges = Occurrence.GetEquivalentOccurrences<INominalEdge>(startCurve, sectionCurve0.Face.Edges);
            ICollection<INominalEdge> endEdges = Occurrence.GetEquivalentOccurrences<INominalEdge>(endCurve, sectionCurve1.Face.Edges);
            foreach (INominalEdge edge in startEdges)
            {
                if (this.CurrentContext.ConvertToContext(edge) != null && endEdges.Contains(edge))
                {
                    toBeTreated.Add(edge);
                }
            }
            List<IEvaluation> selection = new List<IEvaluation>();
            ICreateEdgeTreatmentCommand command;
            // Chamfer uses the shared edges, which may be empty. A fillet with shared edges uses a
            // constant fillet on them, and a fillet without shared edges falls back to filleting
            // the two faces against each other.
            if (chamfer)
            {
                command = new ChamferCommand(this.Window);
                selection.AddRange(toBeTreated);
            }
            else if (toBeTreated.Count != 0)
            {
                command = new ConstantFilletCommand(this.Window);
                selection.AddRange(toBeTreated);
            }
            else
            {
                command = new EntityEntityFilletCommand(this.Window);
                selection.Add(SectionHelper.GetFace(startCurve));
                selection.Add(SectionHelper.GetFace(endCurve));
            }
            double rad;
            // The chamfer value is the parameter distance along a linear pick between the chamfer
            // end on that pick and the two curves' intersection. The second pick is tried first.
            // For example, if the intersection projects to parameter 5 and the chamfer end to 3,
            // rad is 2. With no intersection, or with neither pick linear, no 3D chamfer is made.
            if (chamfer)
            {
                ParamPoint param0 = GetAssociatedParamPoint(0);
                ParamPoint param1 = GetAssociatedParamPoint(1);
                ICurveCurveIntPoint intersect = TrimHelper.Intersect(param0, param1);
                if (intersect == null)
                {
                    return false;
                }
                ICurve curve;
                Point3D pt;
                if (param1.Curve.Parameterization.Type == ParamType.Linear)
                {
                    curve = param1.Curve;
                    pt = filletCurve.EndPoint;
                }
                else if (param0.Curve.Parameterization.Type == ParamType.Linear)
                {
                    curve = param0.Curve;
                    pt = filletCurve.StartPoint;
                }
                else
                {
                    return false;
                }
                rad = Math.Abs(curve.ProjectPoint(pt).Param - curve.ProjectPoint(intersect.Point).Param);
            }
            else
            {
                // The fillet path assumes that the preview curve's geometry is a circle and takes
                // its radius as the command value.
                rad = ((IHasRadius)(ICircle)((IHasCurve)filletCurve).Curve).Radius;
            }
            // The selection is reset before the value is applied, so Update always works on the
            // selection chosen above.
            command.Reset(this.Window, selection);
            command.Update(rad);
            // A complete run executes the command. For fillets it then adds a diameter dimension
            // to each new face that maps to exactly one section curve, so the result can be edited
            // right away. A preview only applies the command.
            if (complete)
            {
                Session.Current.ExecuteCommand(command);
                if (!chamfer)
                {
                    foreach (INominalFace nominalFace in Walk.Filter<INominalFace>(command.NewEvaluations))
                    {
                        ISectionSketch sec = Commands.BodyUpdateHelper.GetSectionSketchForBody(nominalFace.Parent, this.CurrentContext);
                        ISectionCurve item;
                        if (SectionHelper.GetSectionCurvesForFace(nominalFace, sec).TryGetSingleMember(out item))
                        {
                            SketchDragContext dragContext = new SketchDragContext(sec.SketchCurves, sec.Plane);
                            SketchCurveDiameterDimension.SetupDiameterDimension(this.Window, item, dragContext);
                        }
                    }
                }
            }
            else
            {
                Session.Current.ApplyCommand(command);
            }
            return true;
        }

        /// <summary>
        /// Builds the change set for one fillet. The null key adds the new curve, either the arc
        /// or, for chamfers, a line between its ends. With trim on, each picked curve whose master
        /// is a SketchCurve without sub-curves is replaced by its trimmed parts, or mapped to null
        /// when no part remains. The end curve is skipped when it is the start curve, so one curve
        /// is never entered twice. p1parts and p2parts are returned for later trimming in Create.
        /// </summary>
        public static Sketch.ModifiedCurveTable GetTable(bool trim, bool chamfer, ISegment startSketchCurve, ISegment endSketchCurve, ParamPoint p1, ParamPoint p2, IPlane plane, IList<ITrimmedCurve> allTrimmedCurves, ITrimmedCurve filletCurve, out IList<ITrimmedCurve> p1parts, out IList<ITrimmedCurve> p2parts)
        {
            Sketch.ModifiedCurveTable table = new Sketch.ModifiedCurveTable();
            // Trimming uses the arc before any chamfer conversion; the chamfer line has the same
            // end points, so the trim points are the same for both.
            FilletHelper.TrimCurvesForFillet(filletCurve, p1, p2, allTrimmedCurves, out p1parts, out p2parts);
            if (chamfer)
            {
                filletCurve = new LineSegment(filletCurve.StartPoint, filletCurve.EndPoint);
            }
            table.Add(null, filletCurve);
            if (trim)
            {
                Sketch.SketchCurve curve1 = Occurrence.GetMaster<ISegment>(startSketchCurve) as Sketch.SketchCurve;
                if (curve1 != null && curve1.TrimmedCurve.SubCurves.Count == 0)
                {
                    if (p1parts.Count > 0)
                    {
                        table.AddRange((ISketchCurve)startSketchCurve, p1parts);
                    }
                    else
                    {
                        table.Add((ISketchCurve)startSketchCurve, null);
                    }
                }
                Sketch.SketchCurve curve2 = Occurrence.GetMaster<ISegment>(endSketchCurve) as Sketch.SketchCurve;
                if (curve2 != null && endSketchCurve != startSketchCurve && curve2.TrimmedCurve.SubCurves.Count == 0)
                {
                    if (p2parts.Count > 0)
                    {
                        table.AddRange((ISketchCurve)endSketchCurve, p2parts);
                    }
                    else
                    {
                        table.Add((ISketchCurve)endSketchCurve, null);
                    }
                }
            }
            return table;
        }

        /// <summary>
        /// Resolves both picks, builds the main table through GetTable and first tries the 3D
        /// route. Stored multi-corner fillets are then added to the table, each one trimmed against
        /// the curves already changed. Finally the table is either committed through
        /// Create2DFilletCommand or applied as a preview modification. Every early exit returns an
        /// empty collection.
        /// </summary>
        protected override IEnumerable<ISketchCurve> Create(bool complete)
        {
            // A found corner curve replaces whatever was stored as the second pick.
            if (cornerConnectedCurve.First != null)
            {
                this.AssociatedCurves[1] = cornerConnectedCurve;
            }
            if (!this.AssociatedCurves.ContainsKey(0) || !this.AssociatedCurves.ContainsKey(1))
            {
                return EmptyCollection<ISketchCurve>.Default;
            }
            ISegment startPeek = this.AssociatedCurves[0].First.GetParentOrSelf<ISegment>();
            ISegment endPeek = this.AssociatedCurves[1].First.GetParentOrSelf<ISegment>();
            ParamPoint p1 = (ParamPoint)this.GetAssociatedParamPoint(0).Clone();
            ParamPoint p2 = (ParamPoint)this.GetAssociatedParamPoint(1).Clone();
            // The fillet plane comes from the section plane and both picked points; with no plane
            // there is nothing to build.
            IPlane plane = SketchHelper.GetPlane(this.SectionPlane, this.AssociatedCurves[0].First, p1, p2);
            if (plane == null)
            {
                return EmptyCollection<ISketchCurve>.Default;
            }
            // The list is taken from the active sketches once; allTrimmedCurves is a converting
            // view over it that supplies the trim boundaries.
            List<ISketchCurve> soonToBeCreatedCurves = new List<ISketchCurve>(this.CurrentContext.CurvesInActiveSketches);
            IList<ITrimmedCurve> allTrimmedCurves = new ConvertingList<ISketchCurve, ITrimmedCurve>(
                delegate (ISketchCurve c)
                {
                    return c.TrimmedCurve;
                }, null, soonToBeCreatedCurves);

            // The first curve returned by GetCurves is always the main fillet, because GetCurves
            // puts it ahead of the extra corner fillets.
            ITrimmedCurve filletCurve = this.GetCurves().FirstOrDefault();
            if (filletCurve == null)
            {
                return EmptyCollection<ISketchCurve>.Default;
            }
            IList<ITrimmedCurve> p1parts;
            IList<ITrimmedCurve> p2parts;
            Sketch.ModifiedCurveTable table = GetTable(!noTrim, chamfer, startPeek, endPeek, p1, p2, plane, allTrimmedCurves, filletCurve, out p1parts, out p2parts);
            // The table is built before this call, but it is only used when the 3D route declines.
            if (this.TryCreate3DFillet(filletCurve, complete))
            {
                return EmptyCollection<ISketchCurve>.Default;
            }
            // extendedTrimmedCurves starts as every sketch curve, plus the main fillet and its
            // trimmed parts, minus the two original picked curves that those parts replace. Each
            // extra fillet is then trimmed against this growing set.
            if (this.filletDictionary.Any())
            {
                IList<ITrimmedCurve> extendedTrimmedCurves = new List<ITrimmedCurve>(allTrimmedCurves);
                extendedTrimmedCurves.AddUnique(filletCurve);
                extendedTrimmedCurves.AddUnique(p1parts);
                extendedTrimmedCurves.AddUnique(p2parts);
                extendedTrimmedCurves.Remove(p1.TrimmedCurveOwner);
                extendedTrimmedCurves.Remove(p2.TrimmedCurveOwner);

                foreach (KeyValuePair<Pair<Pair<IEvaluation, ParamPoint>, Pair<IEvaluation, ParamPoint>>, ITrimmedCurve> item in this.filletDictionary)
                {
                    ISketchCurve startCurveTmp = item.Key.First.First.GetParentOrSelf<ISketchCurve>();
                    ISketchCurve endCurveTmp = item.Key.Second.First.GetParentOrSelf<ISketchCurve>();
                    ParamPoint curPoint0 = (ParamPoint)item.Key.First.Second.Clone();
                    ParamPoint curPoint1 = (ParamPoint)item.Key.Second.Second.Clone();
                    // activeFirstPair and activeSecondPair pair each evaluation with the point on
                    // the other curve, so this swap puts curPoint0 back on the start curve before
                    // the plane and trimming use it.
                    if (!curPoint0.TrimmedCurveOwner.Equals(startCurveTmp.TrimmedCurve))
                    {
                        var tmp = curPoint1;
                        curPoint1 = curPoint0;
                        curPoint0 = tmp;
                    }

                    IPlane tmpPlane = SketchHelper.GetPlane(this.SectionPlane, item.Key.First.First, curPoint0, curPoint1);
                    // Only stored fillets that lie on the same plane as the main fillet and have a
                    // curve are added.
                    if (tmpPlane != null && Plane.Coincident(plane, tmpPlane) && item.Value != null)
                    {
                        ParamPoint updatedPoint0 = null;
                        ParamPoint updatedPoint1 = null;
                        // Each stored point is moved onto the curve in the current set that
                        // contains it and overlaps its original owner, which is the trimmed
                        // remainder left by earlier fillets. The loop stops once both points are
                        // found.
                        foreach (ITrimmedCurve curve in extendedTrimmedCurves)
                        {
                            if (updatedPoint0 == null && curve.Curve.ContainsPoint(curPoint0.Point))
                            {
                                Interval overlappedInterval0;
                                Interval overlappedInterval1;
                                if (TrimHelper.CurvesOverlap(curve, curPoint0.TrimmedCurveOwner, out overlappedInterval0, out overlappedInterval1))
                                {
                                    updatedPoint0 = FilletHelper.GetCurveParamPoint(curve, curPoint0.Point);
                                }
                            }

                            if (updatedPoint1 == null && curve.Curve.ContainsPoint(curPoint1.Point))
                            {
                                Interval overlappedInterval0;
                                Interval overlappedInterval1;
                                if (TrimHelper.CurvesOverlap(curve, curPoint1.TrimmedCurveOwner, out overlappedInterval0, out overlappedInterval1))
                                {
                                    updatedPoint1 = FilletHelper.GetCurveParamPoint(curve, curPoint1.Point);
                                }
                            }
                            if (updatedPoint0 != null && updatedPoint1 != null)
                            {
                                break;
                            }
                        }
                        if (updatedPoint0 != null && updatedPoint1 != null)
                        {
                            // The set is rebuilt with AddUnique and then grows by this fillet and
                            // its trimmed parts, so the next stored fillet sees them as
                            // boundaries.
                            IList<ITrimmedCurve> previousCurves = new List<ITrimmedCurve>();
                            IList<ITrimmedCurve> updatedP1parts;
                            IList<ITrimmedCurve> updatedP2parts;

                            FilletHelper.TrimCurvesForFillet(item.Value, updatedPoint0, updatedPoint1, extendedTrimmedCurves, out updatedP1parts, out updatedP2parts);
                            previousCurves.AddUnique(extendedTrimmedCurves);
                            extendedTrimmedCurves.Clear();
                            extendedTrimmedCurves.AddUnique(previousCurves);
                            extendedTrimmedCurves.AddUnique(item.Value);
                            extendedTrimmedCurves.AddUnique(updatedP1parts);
                            extendedTrimmedCurves.AddUnique(updatedP2parts);

                            //each valid fillet needs to be trimmed by all the curves preceding from itself
                            extendedTrimmedCurves.Remove(curPoint0.TrimmedCurveOwner);
                            extendedTrimmedCurves.Remove(curPoint1.TrimmedCurveOwner);
                            extendedTrimmedCurves.Remove(updatedPoint0.TrimmedCurveOwner);
                            extendedTrimmedCurves.Remove(updatedPoint1.TrimmedCurveOwner);
                            // Each extra fillet enters the table as a new curve under the null
                            // key.
                            table.Add(null, item.Value);
                            if (!noTrim)
                            {
                                // Pieces recorded earlier that are exactly the curves this fillet
                                // trims again are dropped from their entries, and the new parts
                                // are added below.
                                foreach (KeyValuePair<ISketchCurve, ICollection<ITrimmedCurve>> sketchCurveItem in table)
                                {
                                    ISketchCurve curve = sketchCurveItem.Key;
                                    if (curve != null)
                                    {
                                        IEnumerable<ITrimmedCurve> updatedTrimmedCurves = sketchCurveItem.Value.Where(tc => !TrimmedCurve.AreEqual(tc, updatedPoint0.TrimmedCurveOwner) && !TrimmedCurve.AreEqual(tc, updatedPoint1.TrimmedCurveOwner));
                                        table.RemoveKey(curve);
                                        table.AddRange(curve, updatedTrimmedCurves);
                                    }
                                }
                                // Same rule as in GetTable, with generated curves also left out. A
                                // curve trimmed away completely is mapped to null, which removes
                                // it.
                                if (startCurveTmp != null && !startCurveTmp.IsGeneratedCurve && startCurveTmp.TrimmedCurve.SubCurves.Count == 0)
                                {
                                    if (updatedP1parts.Count > 0)
                                    {
                                        table.AddRange(startCurveTmp, updatedP1parts);
                                    }
                                    else
                                    {
                                        table.Add(startCurveTmp, null);
                                    }
                                }
                                if (endCurveTmp != null && endCurveTmp != startCurveTmp && !endCurveTmp.IsGeneratedCurve && endCurveTmp.TrimmedCurve.SubCurves.Count == 0)
                                {
                                    if (updatedP2parts.Count > 0)
                                    {
                                        table.AddRange(endCurveTmp, updatedP2parts);
                                    }
                                    else
                                    {
                                        table.Add(endCurveTmp, null);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // A complete run executes the fillet command. It then attaches one dimension to the
            // first created non-DCubed curve that coincides with the main fillet: a diameter
            // dimension for an arc, or an offset dimension for a chamfer line. The break stops
            // after that curve. A preview applies the table as a temporary modification under the
            // same command name and type.
            if (complete)
            {
                ICollection<ISketchCurve> createdCurves = Commands.Create2DFilletCommand.Execute(((IHasRootContext)this.Window).RootContext, this.CurrentContext, new Commands.Sketch2DRoundOptions(!noTrim, chamfer, this.AssociatedCurves), table, plane, startPeek, endPeek);
                foreach (ISketchCurve createdCurve in createdCurves)
                {
                    if (!SketchHelper.IsDCubed(createdCurve) && TrimmedCurve.AreCoincident(createdCurve.TrimmedCurve, filletCurve))
                    {
                        SketchDragContext dragContext = new SketchDragContext(createdCurve.Parent.SketchCurves, plane);
                        if (createdCurve.TrimmedCurve.IsGeometry<ICircle>())
                        {
                            SketchCurveDiameterDimension.SetupDiameterDimension(this.Window, createdCurve, dragContext);
                        }
                        else if (createdCurve.TrimmedCurve.IsGeometry<ILine>())
                        {
                            SketchCurveOffsetDimension.SetupOffsetDimension(this.Window, createdCurve, dragContext, false);
                        }
                        SketchHelper.SetSketchChamferInfo(createdCurve);
                        break;
                    }
                }
                return createdCurves;
            }
            else
            {
                return Commands.SketchCurveModificationCommand.ApplyModification(((IHasRootContext)this.Window).RootContext, this.CurrentContext, Resources.Fillet2DCommandName, Commands.SketchCommandType.FilletOrChamfer, table);
            }
        }

        protected override string CreationCommandName
        {
            get
            {
                return Resources.Fillet2DCommandName;
            }
        }

        protected override Commands.SketchCommandType CreationCommandType
        {
            get
            {
                return Commands.SketchCommandType.FilletOrChamfer;
            }
        }

        /// <summary>
        /// The first pick always needs a curve under the cursor. The second pick needs one only
        /// when no corner curve was found, because otherwise the corner supplies the second curve.
        /// </summary>
        protected override bool MustHaveCurve
        {
            get
            {
                if (this.CurrentState == 0)
                {
                    return true;
                }
                return this.cornerConnectedCurve.Second == null;
            }
        }

        /// <summary>
        /// Points with a zero tangent are rejected, since no tangent arc can start there. In state
        /// 1 the second curve must also exist together with the first pick in one plane, so that a
        /// planar fillet is possible.
        /// </summary>
        protected override bool IsCurveValid(ParamPoint point)
        {
            if (this.CurrentState == 0)
            {
                return !point.Tangent.IsZero;
            }
            else if (this.CurrentState == 1)
            {
                if (point.Tangent.IsZero)
                {
                    return false;
                }
                ParamPoint point2 = this.GetAssociatedParamPoint(0);
                if (point2 == null)
                {
                    return false;
                }
                return TrimmedCurve.IsPlanarSet(Walk.Over(point2.TrimmedCurveOwner, point.TrimmedCurveOwner));
            }
            else
                return true;
        }

        /// <summary>
        /// Resets every per-operation field, including the collected corners and stored fillets,
        /// before the base cleanup runs. A new operation therefore never reuses fillets from the
        /// previous one.
        /// </summary>
        protected override void Cleanup()
        {
            this.mouseOperation = MouseOperation.Click;
            this.cornerConnectedCurve = new Pair<IEvaluation, ParamPoint>();
            this.activeFirstPair = new Pair<IEvaluation, ParamPoint>();
            this.activeSecondPair = new Pair<IEvaluation, ParamPoint>();
            this.cornerConnectedCurveList = new List<Pair<Pair<IEvaluation, ParamPoint>, Pair<IEvaluation, ParamPoint>>>();
            this.filletDictionary = new Dictionary<Pair<Pair<IEvaluation, ParamPoint>, Pair<IEvaluation, ParamPoint>>, ITrimmedCurve>();
            base.Cleanup();
        }

        /// <summary>
        /// Puts the cursor ray into the plane of the current picks. Missing picks leave
        /// TryGetValue's default pair. The base fallback is used when no plane results or when the
        /// ray has no point in it.
        /// </summary>
        protected override Point3D? TryConvertCursorRayFallback(ILine ray)
        {
            Pair<IEvaluation, ParamPoint> lastPair;
            this.AssociatedCurves.TryGetValue(0, out lastPair);
            Pair<IEvaluation, ParamPoint> curPair;
            this.AssociatedCurves.TryGetValue(1, out curPair);
            IPlane plane = SketchHelper.GetPlane(this.SectionPlane, lastPair.First, lastPair.Second, curPair.Second);
            if (plane != null)
            {
                Point3D point;
                if (plane.TryGetPointInPlane(ray, out point))
                {
                    return point;
                }
            }
            return base.TryConvertCursorRayFallback(ray);
        }

        /// <summary>
        /// With Ctrl held in Solid section mode while filleting, nothing is drawn, which matches
        /// the empty list from GetCurves. Otherwise the snap manager is drawn. When the fillet
        /// starts beyond the end of the first curve, only the added extension of that curve is
        /// drawn as a snap extension line. The method returns false only when both picks exist but
        /// no fillet can be computed.
        /// </summary>
        public override bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            if (ModifierKeyHelper.IsPressed(Keys.Control))
            {
                if (((IHostWindow)this.Window).SectionMode == SectionMode.Solid && !this.chamfer)
                {
                    return true;
                }
            }
            render.DrawSnapManager();
            if (this.AssociatedCurves.ContainsKey(0) && this.AssociatedCurves.ContainsKey(1))
            {
                ITrimmedCurve fillet = GetFillet(this.EndVertex);
                if (fillet == null)
                {
                    return false;
                }
                ITrimmedCurve curvefirst = this.GetAssociatedParamPoint(0).TrimmedCurveOwner;
                ParamPoint corner = FilletHelper.ExtendCurveForFillet(curvefirst, fillet.StartPoint);
                // ExtendCurveForFillet returns a different owner only when the curve had to be
                // lengthened. The end shared with the original tells which side grew, and the
                // retrim at the opposite end keeps only that new part.
                if (corner.TrimmedCurveOwner != curvefirst)
                {
                    ITrimmedCurve curve;
                    if (corner.TrimmedCurveOwner.StartPoint == curvefirst.StartPoint)
                        curve = TrimmedCurve.Retrim(corner.TrimmedCurveOwner, curvefirst.EndPoint, true);
                    else
                        curve = TrimmedCurve.Retrim(corner.TrimmedCurveOwner, curvefirst.StartPoint, false);
                    render.DrawLine((IList<Point3D>)curve.GetPolyline(GraphicsSceneContext.TessellationQuality), LineAppearance.SnapExtensionLine);
                }
            }
            return true;
        }
        /// <summary>
        /// Needs at least two vertices and is empty during a Ctrl multi-corner pick. For an arc
        /// preview it adds the stored corners filleted at the same radius. The corner coincident
        /// with the main arc is dropped so it is not drawn twice, and the main arc stays first. A
        /// chamfer preview has no circle and so is returned alone.
        /// </summary>
        protected override IList<ITrimmedCurve> GetCurves()
        {
            if (this.Vertices.Count < 2 || (ModifierKeyHelper.IsPressed(Keys.Control) && ((IHostWindow)this.Window).SectionMode == SectionMode.Solid && !chamfer))
            {
                return EmptyList<ITrimmedCurve>.Default;
            }
            ITrimmedCurve fillet = GetFillet(this.EndVertex);
            List<ITrimmedCurve> result = new List<ITrimmedCurve>();
            if (fillet != null)
            {
                List<ITrimmedCurve> others = new List<ITrimmedCurve>();
                Circle circle = fillet.Curve.GetGeometry<Circle>();
                if (circle != null)
                {
                    others = this.GetFillets(circle.Radius);
                    bool isOver = false;
                    ITrimmedCurve areaOver = null;
                    foreach (var other in others)
                    {
                        if (TrimmedCurve.AreCoincident(other, fillet))
                        {
                            isOver = true;
                            areaOver = other;
                            break;
                        }
                    }
                    if (isOver)
                    {
                        others.Remove(areaOver);
                    }
                    if (others.Any())
                    {
                        result.Add(fillet);
                        result.AddRange(others);
                        return result;
                    }
                }
                return new ITrimmedCurve[] { fillet };
            }
            return EmptyList<ITrimmedCurve>.Default;
        }

        /// <summary>
        /// The radius snap provider is merged with the base providers on every read.
        /// </summary>
        public override ICollection<OblaLio.UserInterface.Snap.ISnapProvider> SnapProviders
        {
            get
            {
                return CompoundCollection<OblaLio.UserInterface.Snap.ISnapProvider>.Create(base.SnapProviders, this.snapProvider);
            }
        }

        /// <summary>
        /// Entering state 1 looks for a corner curve at the first pick. In other states the corner
        /// is left as it is.
        /// </summary>
        protected override void StateTransition()
        {
            base.StateTransition();
            if (this.CurrentState != 1)
            {
                return;
            }
            this.GetConnectedCurves();
        }

        /// <summary>
        /// Set by GetFillet on each corner preview. The first pair holds the corner curve's
        /// evaluation with the point on the first pick's curve, and the second pair the reverse.
        /// </summary>
        private Pair<IEvaluation, ParamPoint> activeFirstPair;
        private Pair<IEvaluation, ParamPoint> activeSecondPair;
        /// <summary>
        /// Another active sketch curve that ends where the first pick ends; it is a default pair
        /// when none exists.
        /// </summary>
        private Pair<IEvaluation, ParamPoint> cornerConnectedCurve;
        /// <summary>
        /// Corners added by Ctrl-clicks. It may hold repeated entries; GetFillets collapses
        /// coincident results.
        /// </summary>
        private List<Pair<Pair<IEvaluation, ParamPoint>, Pair<IEvaluation, ParamPoint>>> cornerConnectedCurveList = new List<Pair<Pair<IEvaluation, ParamPoint>, Pair<IEvaluation, ParamPoint>>>();
        /// <summary>
        /// Maps each collected corner to its arc at the current radius. GetFillets keeps at most
        /// one entry per distinct arc, and Create reads the entries.
        /// </summary>
        private Dictionary<Pair<Pair<IEvaluation, ParamPoint>, Pair<IEvaluation, ParamPoint>>, ITrimmedCurve> filletDictionary = new Dictionary<Pair<Pair<IEvaluation, ParamPoint>, Pair<IEvaluation, ParamPoint>>, ITrimmedCurve>();
        /// <summary>
        /// Adds the current corner to the list only while filleting and when both active pairs are
        /// fully set. It then recomputes the corner curve for the first pick; without a first pick
        /// the old corner is kept.
        /// </summary>
        private void GetConnectedCurves()
        {
            if (!chamfer && this.activeFirstPair.First != null && this.activeFirstPair.Second != null && this.activeSecondPair.First != null && this.activeSecondPair.Second != null)
            {
                cornerConnectedCurveList.Add(new Pair<Pair<IEvaluation, ParamPoint>, Pair<IEvaluation, ParamPoint>>(activeFirstPair, activeSecondPair));
            }
            Pair<IEvaluation, ParamPoint> firstPair;
            if (!this.AssociatedCurves.TryGetValue(0, out firstPair))
            {
                return;
            }
            cornerConnectedCurve = GetCornerPair(firstPair);
        }

        /// <summary>
        /// Returns a default pair unless the first pick's point is an end of its curve. It then
        /// scans the end points of every other active sketch curve for exact equality. Because of
        /// the early return, the first match found is always the one returned, even when further
        /// curves also end there.
        /// </summary>
        private Pair<IEvaluation, ParamPoint> GetCornerPair(Pair<IEvaluation, ParamPoint> firstPair)
        {
            EndPoint curPoint0 = EndPoint.GetCurvePoint(firstPair.Second.TrimmedCurveOwner, firstPair.Second.Point);
            Pair<IEvaluation, ParamPoint> cornerCurve = new Pair<IEvaluation, ParamPoint>();
            if (curPoint0 == null)
            {
                return cornerCurve;
            }
            foreach (ISketchCurve curve in this.CurrentContext.CurvesInActiveSketches)
            {
                if (curve != firstPair.First.GetParentOrSelf<ISketchCurve>())
                {
                    foreach (ITrimmedCurveEvaluation item in EndPoint.GetCurvePoints(curve.TrimmedCurve))
                    {
                        if (item.Point != curPoint0.Point)
                        {
                            continue;
                        }
                        if (cornerCurve.First != null)
                        {
                            return cornerCurve;
                        }
                        cornerCurve = new Pair<IEvaluation, ParamPoint>(curve, new ParamPoint(item.TrimmedCurveOwner, item.Param));
                    }
                }
            }
            return cornerCurve;
        }

        /// <summary>
        /// Builds the preview curve for a cursor position. With a corner curve, both curves are set
        /// back from the shared corner and a fillet is dragged toward the cursor. Without a second
        /// pick, a tangent arc or line runs from the first point to the cursor. Otherwise the
        /// fillet runs between the first pick and the cursor's projection on the second curve. It
        /// returns null when there is no first pick, no plane, or no fillet solution.
        /// </summary>
        public ITrimmedCurve GetFillet(Point3D cursorPoint)
        {
            Pair<IEvaluation, ParamPoint> eval0;
            if (!AssociatedCurves.TryGetValue(0, out eval0))
            {
                return null;
            }
            Pair<IEvaluation, ParamPoint> eval1;
            AssociatedCurves.TryGetValue(1, out eval1);

            IPlane plane;
            plane = SketchHelper.GetPlane(this.SectionPlane, eval0.First, eval0.Second, eval1.Second);
            if (plane == null)
            {
                return null;
            }
            ITrimmedCurve curveT;
            if (cornerConnectedCurve.First != null)
            {
                ParamPoint curPoint0 = FilletHelper.GetCurveParamPoint(eval0.Second.TrimmedCurveOwner, cursorPoint);
                ParamPoint curPoint1 = FilletHelper.GetCurveParamPoint(cornerConnectedCurve.Second.TrimmedCurveOwner, cursorPoint);

                // A point counts as moved when its projection differs from the stored corner point
                // and still lies inside the trimmed curve. Projections beyond the curve's trimmed
                // range do not count.
                bool isFirstPointMoved = curPoint0.Point != eval0.Second.Point && eval0.Second.TrimmedCurveOwner.ContainsPoint(curPoint0.Point);
                bool isSecondPointMoved = curPoint1.Point != cornerConnectedCurve.Second.Point && cornerConnectedCurve.Second.TrimmedCurveOwner.ContainsPoint(curPoint1.Point);

                // When only the first curve's point moved, the second point is moved the same arc
                // length along its curve away from the corner. For example, a cursor 3 units along
                // the first line from the corner sets the second point 3 units from the corner
                // along the second curve.
                if (!isSecondPointMoved && isFirstPointMoved)
                {
                    EndPoint firstEndPoint = EndPoint.GetCurvePoint(eval0.Second.TrimmedCurveOwner, eval0.Second.Point);
                    EndPoint secondEndPoint = EndPoint.GetCurvePoint(cornerConnectedCurve.Second.TrimmedCurveOwner, cornerConnectedCurve.Second.Point);
                    Interval sectionInterval;
                    // The interval is ordered from the corner's parameter when the corner is the
                    // start and reversed when it is the end, so the measured length is the setback
                    // between the corner and the cursor.
                    if (firstEndPoint.IsStart)
                    {
                        sectionInterval = new Interval(firstEndPoint.Param, curPoint0.Param);
                    }
                    else
                    {
                        sectionInterval = new Interval(curPoint0.Param, firstEndPoint.Param);
                    }
                    double length = eval0.Second.TrimmedCurveOwner.Curve.GetLength(sectionInterval);
                    double paramDelta;
                    // The length is signed: positive when the corner is the curve's start and
                    // negative when it is the end, so the step always runs from the corner into
                    // the curve.
                    if (cornerConnectedCurve.Second.TrimmedCurveOwner.Curve.TryGetLengthParam(secondEndPoint.Param, secondEndPoint.IsStart ? length : -length, out paramDelta))
                    {
                        curPoint1 = curPoint1.Clone(paramDelta);
                    }
                }
                // Mirror of the case above, used when only the second curve's point moved. If both
                // or neither moved, the projections are used unchanged.
                if (!isFirstPointMoved && isSecondPointMoved)
                {
                    EndPoint firstEndPoint = EndPoint.GetCurvePoint(eval0.Second.TrimmedCurveOwner, eval0.Second.Point);
                    EndPoint secondEndPoint = EndPoint.GetCurvePoint(cornerConnectedCurve.Second.TrimmedCurveOwner, cornerConnectedCurve.Second.Point);
                    Interval sectionInterval;
                    if (secondEndPoint.IsStart)
                    {
                        sectionInterval = new Interval(secondEndPoint.Param, curPoint1.Param);
                    }
                    else
                    {
                        sectionInterval = new Interval(curPoint1.Param, secondEndPoint.Param);
                    }
                    double length = cornerConnectedCurve.Second.TrimmedCurveOwner.Curve.GetLength(sectionInterval);
                    double paramDelta;
                    if (eval0.Second.TrimmedCurveOwner.Curve.TryGetLengthParam(firstEndPoint.Param, firstEndPoint.IsStart ? length : -length, out paramDelta))
                    {
                        curPoint0 = curPoint0.Clone(paramDelta);
                    }
                }
                // These pairs are what a Ctrl-click stores in cornerConnectedCurveList.
                this.activeFirstPair = new Pair<IEvaluation, ParamPoint>(this.cornerConnectedCurve.First, curPoint0);
                this.activeSecondPair = new Pair<IEvaluation, ParamPoint>(eval0.First, curPoint1);
                if (!FilletHelper.Fillet(plane, this.activeFirstPair.Second, this.activeSecondPair.Second, out curveT))
                {
                    return null;
                }
                // Fillet gives an initial solution between the set-back points, and DragFillet
                // adjusts it to the cursor. A failure at either step means no preview.
                if (!FilletHelper.DragFillet(plane, curveT, this.activeFirstPair.Second, this.activeSecondPair.Second, cursorPoint, out curveT))
                {
                    return null;
                }
            }
            else
            {
                // Without a second pick, TryGetValue left a default pair, so the preview follows
                // the cursor, projected into the plane.
                if (eval1.Second == null)
                {
                    cursorPoint = plane.ProjectPoint(cursorPoint).Point;
                    // A cursor exactly on the picked point would give a zero-length curve, so
                    // there is no preview.
                    if (cursorPoint == eval0.Second.Point)
                    {
                        return null;
                    }
                    if (chamfer)
                    {
                        return new LineSegment(eval0.Second.Point, cursorPoint);
                    }
                    return ArcFactory.CreateTangentArc(eval0.Second.Tangent, eval0.Second.Point, cursorPoint);
                }
                ParamPoint cursorParam = FilletHelper.GetCurveParamPoint(eval1.Second.TrimmedCurveOwner, cursorPoint);
                if (!FilletHelper.Fillet(plane, eval0.Second, cursorParam, out curveT))
                {
                    return null;
                }
            }
            // A chamfer is the straight chord between the fillet's ends. A zero-length chord
            // becomes null.
            if (this.chamfer && curveT != null)
            {
                if (curveT.StartPoint == curveT.EndPoint)
                {
                    curveT = null;
                }
                else
                {
                    curveT = new LineSegment(curveT.StartPoint, curveT.EndPoint);
                }
            }
            return curveT;
        }

        /// <summary>
        /// Fillets every collected corner at the given radius. For each corner, the shared end of
        /// the two curves is found, and their opposite ends seed the fillet. For example, first
        /// curve A→B and second curve A→C share A, so the seeds are B and C. Without a shared end,
        /// the stored points are used. Each arc replaces any stored arc coincident with it and the
        /// corner's own earlier entry, and coincident arcs are returned only once.
        /// </summary>
        private List<ITrimmedCurve> GetFillets(double radius)
        {
            List<ITrimmedCurve> resultList = new List<ITrimmedCurve>();
            foreach (Pair<Pair<IEvaluation, ParamPoint>, Pair<IEvaluation, ParamPoint>> pair in this.cornerConnectedCurveList)
            {
                ITrimmedCurve newCurve;
                Point3D tempPoint1, tempPoint2;
                Point3D point0 = pair.First.Second.TrimmedCurveOwner.StartPoint;
                Point3D point1 = pair.First.Second.TrimmedCurveOwner.EndPoint;
                Point3D point2 = pair.Second.Second.TrimmedCurveOwner.StartPoint;
                Point3D point3 = pair.Second.Second.TrimmedCurveOwner.EndPoint;
                if (point0 == point2)
                {
                    tempPoint1 = point1;
                    tempPoint2 = point3;
                }
                else if (point1 == point3)
                {
                    tempPoint1 = point0;
                    tempPoint2 = point2;
                }
                else if (point0 == point3)
                {
                    tempPoint1 = point1;
                    tempPoint2 = point2;
                }
                else if (point1 == point2)
                {
                    tempPoint1 = point0;
                    tempPoint2 = point3;
                }
                else
                {
                    tempPoint1 = pair.First.Second.Point;
                    tempPoint2 = pair.Second.Second.Point;
                }
                ParamPoint firstPoint = FilletHelper.GetCurveParamPoint(pair.First.Second.TrimmedCurveOwner, tempPoint1);
                ParamPoint secondPoint = FilletHelper.GetCurveParamPoint(pair.Second.Second.TrimmedCurveOwner, tempPoint2);
                if (FilletHelper.Fillet(SketchHelper.GetPlane(this.SectionPlane, pair.First.First, pair.First.Second, pair.Second.Second), firstPoint, secondPoint, radius, out newCurve, false))
                {
                    Pair<Pair<IEvaluation, ParamPoint>, Pair<IEvaluation, ParamPoint>> delKey = new Pair<Pair<IEvaluation, ParamPoint>, Pair<IEvaluation, ParamPoint>>();
                    bool isExistAlready = false;
                    foreach (KeyValuePair<Pair<Pair<IEvaluation, ParamPoint>, Pair<IEvaluation, ParamPoint>>, ITrimmedCurve> pairCurve in filletDictionary)
                    {
                        if (TrimmedCurve.AreCoincident(pairCurve.Value, newCurve))
                        {
                            delKey = pairCurve.Key;
                            isExistAlready = true;
                            break;
                        }
                    }
                    if (isExistAlready)
                    {
                        filletDictionary.Remove(delKey);
                    }
                    if (filletDictionary.ContainsKey(pair))
                    {
                        filletDictionary.Remove(pair);
                    }
                    filletDictionary.Add(pair, newCurve);
                    if (!resultList.Where(tc => TrimmedCurve.AreCoincident(tc, newCurve)).Any())
                    {
                        resultList.Add(newCurve);
                    }
                }
            }
            return resultList;
        }

        /// <summary>
        /// Gives the fillet of a fixed radius near the cursor, for radius snapping and typed
        /// dimension values. As a side effect, a found corner curve becomes associated curve 1.
        /// With a corner, the first point is also re-projected from the cursor so that both points
        /// follow it.
        /// </summary>
        private ITrimmedCurve GetFilletForRadius(double radius, Point3D cursorPoint)
        {
            if (cornerConnectedCurve.Second != null)
            {
                this.AssociatedCurves[1] = cornerConnectedCurve;
            }
            Pair<IEvaluation, ParamPoint> prevPair;
            Pair<IEvaluation, ParamPoint> curPair;
            if (!this.AssociatedCurves.TryGetValue(0, out prevPair) || !this.AssociatedCurves.TryGetValue(1, out curPair))
            {
                return null;
            }
            ParamPoint prevPoint = prevPair.Second;
            if (cornerConnectedCurve.Second != null)
            {
                prevPoint = FilletHelper.GetCurveParamPoint(prevPoint.TrimmedCurveOwner, cursorPoint);
            }
            ParamPoint cursorCurvePoint = FilletHelper.GetCurveParamPoint(curPair.Second.TrimmedCurveOwner, cursorPoint);
            ITrimmedCurve curveT;
            if (!FilletHelper.Fillet(SketchHelper.GetPlane(this.SectionPlane, prevPair.First, prevPair.Second, curPair.Second), prevPoint, cursorCurvePoint, radius, out curveT, false))
            {
                return null;
            }
            return curveT;
        }

        /// <summary>
        /// Existing creation dimensions are always removed. New ones are added only in state 1: a
        /// radius dimension for fillets, or an along-curve dimension for chamfers. Focus then moves
        /// on the root UI object.
        /// </summary>
        protected override void InitializeCreationDimensions()
        {
            this.RemoveSketchDimensions();
            if (this.CurrentState == 1)
            {
                SketchDimension dimension;
                if (!chamfer)
                {
                    dimension = new SketchDimension(this, this.Window.RootUIObject, Numeric.RadiusValueInfo.Instance, true);
                    dimension.Geometry = new Fillet2DDimensionGeometry(this);
                }
                else
                {
                    dimension = new SketchDimension(this, this.Window.RootUIObject);
                    dimension.Geometry = new Chamfer2DDimensionGeometry(this);
                }
                this.CreationDimensions.Add(dimension);
                this.Window.RootUIObject.AdvanceFocus();
            }
        }

        /// <summary>
        /// Returns None, so no shift-based dimension mode is offered for this tool.
        /// </summary>
        protected override ShiftDimensionModes ShiftDimensionMode
        {
            get
            {
                return ShiftDimensionModes.None;
            }
        }

        /// <summary>
        /// Adds a coincident constraint for each coincident selection pair, and one
        /// corner-connection constraint, for every pair of created or modified curves that share a
        /// common end. Removing the current curve from the set first means each unordered pair is
        /// checked once; curves A, B, C give (A,B), (A,C) and (B,C). A non-empty collection whose
        /// first curve is not DCubed makes the method return at once.
        /// </summary>
        private void DetermineNewConstraints(ICollection<ISketchCurve> createdOrModifiedCurves, Commands.ConstraintPropagationHandler constraintPropagationHandler)
        {
            if (createdOrModifiedCurves != null)
            {
                if (createdOrModifiedCurves.IsEmpty() || !SketchHelper.IsDCubed(createdOrModifiedCurves.GetFirstMember()))
                {
                    return;
                }
            }

            Sketch.DCMSketchCurveProxyHelper.ReEvaluateDCMGeometry(CollectionHelper.ToList(createdOrModifiedCurves));
            HashSet<ISketchCurve> curvesToCheckCoincidence = new HashSet<ISketchCurve>();
            curvesToCheckCoincidence.AddRange(createdOrModifiedCurves);
            foreach (ISketchCurve curWithCornerConnectivity in createdOrModifiedCurves)
            {
                curvesToCheckCoincidence.Remove(curWithCornerConnectivity);
                foreach (ISketchCurve curCurve in curvesToCheckCoincidence)
                {
                    IList<Pair<Sketch.SketchSelection, Sketch.SketchSelection>> coincidentSelections;
                    if (Sketch.DCMSketchCurveProxyHelper.GetSketchSelectionsForCoincidentConstraintAtCommonEnd(constraintPropagationHandler.Datum, curWithCornerConnectivity, curCurve, out coincidentSelections))
                    {
                        foreach (Pair<Sketch.SketchSelection, Sketch.SketchSelection> coincident in coincidentSelections)
                        {
                            Sketch.DCMConstraintCreationData data = Sketch.DCMConstraintCreationData.CreateConstraintCreationData(coincident.First,
                                new List<Sketch.SketchSelection>() { coincident.Second }, ConstraintType.Coincident, null, true, false);
                            constraintPropagationHandler.AddConstraintCreationData(data);
                        }
                        Sketch.SketchSelection sketchSelection0 = Sketch.SketchSelection.Create(constraintPropagationHandler.Datum, curWithCornerConnectivity, default(Point3D?));
                        Sketch.SketchSelection sketchSelection1 = Sketch.SketchSelection.Create(constraintPropagationHandler.Datum, curCurve, default(Point3D?));
                        if (sketchSelection0 != null && sketchSelection1 != null)
                        {
                            Sketch.DCMConstraintCreationData data = Sketch.DCMConstraintCreationData.CreateConstraintCreationData(sketchSelection0,
                                new List<Sketch.SketchSelection>() { sketchSelection1 }, ConstraintType.CornerConnection, null, true, false);
                            constraintPropagationHandler.AddConstraintCreationData(data);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only in DCubed sketches, and only when a picked curve was trimmed down to exactly one
        /// piece, it looks for that curve's end point touching neither the fillet nor the remaining
        /// piece. It returns true when at least one such end was found.
        /// </summary>
        private bool GetEndsToBeDeleted(ISketchCurve startSketchCurve, ISketchCurve endSketchCurve, ITrimmedCurve filletCurve,
            IList<ITrimmedCurve> startCurves, IList<ITrimmedCurve> endCurves, out IList<ICurvePoint> endsToBeDeleted)
        {
            endsToBeDeleted = new List<ICurvePoint>();
            if (startSketchCurve != null && startSketchCurve.Parent.IsDCubedSketch && startCurves.Count == 1)
            {
                ICurvePoint curvePoint = GetEndToBeDeleted(startSketchCurve, filletCurve, startCurves.GetFirstMember());
                if (curvePoint != null)
                {
                    endsToBeDeleted.Add(curvePoint);
                }
            }
            if (endSketchCurve != null && endSketchCurve.Parent.IsDCubedSketch && endCurves.Count == 1)
            {
                ICurvePoint curvePoint = GetEndToBeDeleted(endSketchCurve, filletCurve, endCurves.GetFirstMember());
                if (curvePoint != null)
                {
                    endsToBeDeleted.Add(curvePoint);
                }
            }
            return !endsToBeDeleted.IsEmpty();
        }

        /// <summary>
        /// When several end points touch neither curve, the last one checked is returned. Null
        /// inputs give null.
        /// </summary>
        private ICurvePoint GetEndToBeDeleted(ISketchCurve sketchCurve, ITrimmedCurve filletCurve, ITrimmedCurve modifiedCurve)
        {
            ICurvePoint endToDelete = null;
            if (sketchCurve == null || filletCurve == null || modifiedCurve == null)
            {
                return null;
            }
            foreach (ICurvePoint curvePoint in sketchCurve.GetEndPoints())
            {
                Point3D point = curvePoint.Point;
                if (!point.Equals(filletCurve.StartPoint) && !point.Equals(filletCurve.EndPoint)
                    && !point.Equals(modifiedCurve.StartPoint) && !point.Equals(modifiedCurve.EndPoint))
                {
                    endToDelete = curvePoint;
                }
            }
            return endToDelete;
        }

        /// <summary>
        /// Supplies the circle that radius snapping works from, and builds the arc again at a
        /// snapped radius. It offers nothing while Ctrl is held, and nothing before a second pick
        /// or corner curve exists. The snapped position is the new arc's end point, tracked as a
        /// point curve.
        /// </summary>
        private class Fillet2DSnapRadiusProvider : CircularCreationSnapRadiusProvider
        {
            public Fillet2DSnapRadiusProvider(Fillet2DHandler handler)
                : base(handler)
            {
                this.handler = handler;
            }
            protected override ICircle GetCurve(Point3D cursorPoint)
            {
                if (ModifierKeyHelper.IsPressed(Keys.Control))
                {
                    return null;
                }
                if (!this.handler.AssociatedCurves.ContainsKey(1) && this.handler.cornerConnectedCurve.First == null)
                {
                    return null;
                }
                ITrimmedCurve filletCurve = handler.GetFillet(cursorPoint);
                if (filletCurve == null || !filletCurve.IsGeometry<ICircle>())
                {
                    return null;
                }
                return ((ICircle)filletCurve.Curve);
            }

            protected override ITrimmedCurve GetRadiusCurve(Point3D cursorPoint, double radius)
            {
                return this.handler.GetFilletForRadius(radius, cursorPoint);
            }

            protected override Point3D GetSnapPoint(Point3D cursorPoint, ITrimmedCurve newCurve)
            {
                return newCurve.EndPoint;
            }

            protected override ITrimmedCurve GetTrackCurve(Point3D snapPoint, ITrimmedCurve newCurve)
            {
                return TrimmedCurve.Create(new PointGeometryCurve(snapPoint));
            }

            private readonly Fillet2DHandler handler;
        }

        private readonly Fillet2DSnapRadiusProvider snapProvider;

        /// <summary>
        /// Radius dimension for fillet previews. It caches the last circle for the last target
        /// point, so repeated queries for the same point do not call GetFillet again, which also
        /// updates the handler's active pairs. The cache is cleared whenever no circle results.
        /// </summary>
        private class Fillet2DDimensionGeometry : IUIDimensionGeometry
        {
            private readonly Fillet2DHandler handler;

            public Fillet2DDimensionGeometry(Fillet2DHandler handler)
            {
                this.handler = handler;
            }

            private ICircle GetFillet(Point3D targetPoint)
            {
                if (ModifierKeyHelper.IsPressed(Keys.Control))
                {
                    return null;
                }
                if (this.lastFillet.HasValue)
                {
                    if (this.lastFillet.Value.First == targetPoint)
                    {
                        return this.lastFillet.Value.Second;
                    }
                }
                ITrimmedCurve fillet = this.handler.GetFillet(targetPoint);
                if (fillet == null)
                {
                    this.lastFillet = null;
                    return null;
                }
                ICircle circle = fillet.GetGeometry<ICircle>();
                if (circle == null)
                {
                    this.lastFillet = null;
                }
                else
                {
                    this.lastFillet = new Pair<Point3D, ICircle>(targetPoint, circle);
                }
                return circle;
            }

            private Pair<Point3D, ICircle>? lastFillet;

            #region IUIDimensionGeometry Implementation

            /// <summary>
            /// A target at the circle's centre is rejected, since the radial anchor direction would
            /// be undefined there.
            /// </summary>
            public bool IsValidFor(Point3D targetPoint)
            {
                ICircle arc = this.GetFillet(targetPoint);
                return (arc != null) && (targetPoint != arc.Origin);
            }

            public bool EqualValues(double a, double b)
            {
                return Geometry.Accuracy.EqualLengths(a, b);
            }

            public IUIDimensionGeometryEvaluation Evaluate(Point3D targetPoint)
            {
                return new Evaluation(this, this.GetFillet(targetPoint), targetPoint);
            }

            public Numeric.ValueInfo ValueInfo
            {
                get
                {
                    return Numeric.LengthValueInfo.Instance;
                }
            }

            /// <summary>
            /// Any other fillet radius dimension counts as coincident, whatever its state.
            /// </summary>
            public bool CoincidentWith(IUIDimensionGeometry other)
            {
                return other is Fillet2DDimensionGeometry;
            }

            /// <summary>
            /// A typed radius is turned into the end point of the fillet at that radius near the
            /// current end vertex, as a single point solution. Without a solution the set is empty.
            /// </summary>
            public ICollection<IHasGeometry> GetSolutionSet(IPlane sketchPlane, double value)
            {
                ITrimmedCurve curveT = handler.GetFilletForRadius(value, handler.EndVertex);
                if (curveT == null)
                {
                    return EmptyCollection<IHasGeometry>.Default;
                }
                return CollectionHelper.Create<IHasGeometry>(new IHasGeometry[] { new PointGeometryCurve(curveT.EndPoint) });
            }

            #endregion

            /// <summary>
            /// Reports the fillet's radius as the value and draws the anchors along the line from
            /// the centre through the target. Without a fillet the value is NaN and the anchors and
            /// plane are null.
            /// </summary>
            private class Evaluation : IUIDimensionGeometryEvaluation
            {
                private readonly Fillet2DDimensionGeometry geometry;
                private readonly ICircle fillet;
                private readonly Point3D targetPoint;

                public Evaluation(Fillet2DDimensionGeometry geometry, ICircle fillet, Point3D targetPoint)
                {
                    this.geometry = geometry;
                    this.fillet = fillet;
                    this.targetPoint = targetPoint;
                }

                public double Value
                {
                    get
                    {
                        if (this.fillet == null)
                        {
                            return double.NaN;
                        }
                        return this.fillet.Radius;
                    }
                }

                public ILine GetEndAnchorLine(Direction dirZ)
                {
                    if (this.fillet == null || this.targetPoint == this.fillet.Origin)
                    {
                        return null;
                    }
                    return new Line(this.targetPoint, (this.targetPoint - this.fillet.Origin).Direction);
                }

                public ILine GetStartAnchorLine(Direction dirZ)
                {
                    if (this.fillet == null || this.targetPoint == this.fillet.Origin)
                    {
                        return null;
                    }
                    return new Line(this.fillet.Origin, (this.targetPoint - this.fillet.Origin).Direction);
                }

                public Point3D StartPoint
                {
                    get { return this.fillet.Origin; }
                }

                public Point3D? BasePoint
                {
                    get { return null; }
                }

                public Point3D TargePoint
                {
                    get { return this.targetPoint; }
                }

                public IPlane GetPlane(Direction preferredDirZ)
                {
                    if (this.fillet == null || this.targetPoint == this.fillet.Origin)
                    {
                        return null;
                    }
                    return this.fillet.Plane;
                }

                public ITrimmedCurve GetBaseCurve(double modelSpaceOffset, IPlane dimensionPlane, ILine startAnchorLine, ILine endAnchorLine)
                {
                    return UIDimensionHelper.GetOffsetCurveLinear(modelSpaceOffset, startAnchorLine, endAnchorLine);
                }
            }
        }

        /// <summary>
        /// Chamfer distance dimension measured along the second pick's curve. The start is at its
        /// intersection with the first curve, or at the start of its trimmed interval when they do
        /// not intersect. The geometry is cached while the second point's owner and parameter stay
        /// the same.
        /// </summary>
        private class Chamfer2DDimensionGeometry : IUIDimensionGeometry
        {
            private readonly Fillet2DHandler handler;

            public Chamfer2DDimensionGeometry(Fillet2DHandler handler)
            {
                this.handler = handler;
            }

            private CurveParameterGeometry GetGeometry()
            {
                ParamPoint firstPoint = this.handler.GetAssociatedParamPoint(0);
                ParamPoint secondPoint = this.handler.GetAssociatedParamPoint(1);
                if (firstPoint == null || secondPoint == null)
                {
                    return null;
                }
                if (this.lastGeometry.HasValue)
                {
                    ParamPoint lastPoint = this.lastGeometry.Value.First;
                    // Parameters are compared with the geometry tolerance, so tiny cursor jitter
                    // reuses the cached geometry.
                    if (lastPoint.TrimmedCurveOwner == secondPoint.TrimmedCurveOwner && Geometry.Accuracy.EqualDoubles(secondPoint.Param, lastPoint.Param))
                    {
                        return this.lastGeometry.Value.Second;
                    }
                }
                ICurveCurveIntPoint intPoint = TrimHelper.Intersect(firstPoint, secondPoint);
                double param;
                if (intPoint != null)
                {
                    param = intPoint.Second.Param;
                }
                else
                {
                    param = secondPoint.TrimmedCurveOwner.Interval.Start;
                }
                this.lastGeometry = new Pair<ParamPoint, CurveParameterGeometry>(secondPoint, new CurveParameterGeometry(secondPoint.TrimmedCurveOwner, param));
                return this.lastGeometry.Value.Second;
            }

            private Pair<ParamPoint, CurveParameterGeometry>? lastGeometry;

            #region IUIDimensionGeometry Implementation

            public IUIDimensionGeometryEvaluation Evaluate(Point3D targetPoint)
            {
                CurveParameterGeometry geometry = this.GetGeometry();
                if (geometry == null)
                {
                    return new Evaluation(null, targetPoint);
                }
                return new Evaluation(((AlongCurveGeometry)geometry).Evaluate(targetPoint), targetPoint);
            }

            public bool IsValidFor(Point3D targetPoint)
            {
                CurveParameterGeometry geometry = this.GetGeometry();
                if (geometry == null)
                {
                    return false;
                }
                return ((AlongCurveGeometry)geometry).IsValidFor(targetPoint);
            }

            /// <summary>
            /// With no geometry any two values count as equal, so no change is reported.
            /// </summary>
            public bool EqualValues(double a, double b)
            {
                CurveParameterGeometry geometry = this.GetGeometry();
                if (geometry == null)
                {
                    return true;
                }
                return ((AlongCurveGeometry)geometry).EqualValues(a, b);
            }

            public Numeric.ValueInfo ValueInfo
            {
                get
                {
                    CurveParameterGeometry geometry = this.GetGeometry();
                    if (geometry == null)
                    {
                        return Numeric.LengthValueInfo.Instance;
                    }
                    return ((AlongCurveGeometry)geometry).ValueInfo;
                }
            }

            public bool CoincidentWith(IUIDimensionGeometry other)
            {
                return other is Chamfer2DDimensionGeometry;
            }

            public ICollection<IHasGeometry> GetSolutionSet(IPlane sketchPlane, double value)
            {
                CurveParameterGeometry geometry = this.GetGeometry();
                if (geometry == null)
                {
                    return EmptyCollection<IHasGeometry>.Default;
                }
                return ((AlongCurveGeometry)geometry).GetSolutionSet(sketchPlane, value);
            }

            #endregion

            /// <summary>
            /// Wraps the along-curve evaluation and stays usable without one: the value is 0, the
            /// start point falls back to the target, and the lines, plane and base curve are null.
            /// </summary>
            private class Evaluation : IUIDimensionGeometryEvaluation
            {
                private readonly IUIDimensionGeometryEvaluation inner;
                private readonly Point3D targetPoint;

                public Evaluation(IUIDimensionGeometryEvaluation inner, Point3D targetPoint)
                {
                    this.inner = inner;
                    this.targetPoint = targetPoint;
                }

                public double Value
                {
                    get
                    {
                        if (this.inner == null)
                        {
                            return 0;
                        }
                        return this.inner.Value;
                    }
                }

                public ILine GetEndAnchorLine(Direction dirZ)
                {
                    if (this.inner == null)
                    {
                        return null;
                    }
                    return this.inner.GetEndAnchorLine(dirZ);
                }

                public ILine GetStartAnchorLine(Direction dirZ)
                {
                    if (this.inner == null)
                    {
                        return null;
                    }
                    return this.inner.GetStartAnchorLine(dirZ);
                }

                public Point3D StartPoint
                {
                    get
                    {
                        if (this.inner == null)
                        {
                            return this.targetPoint;
                        }
                        return this.inner.StartPoint;
                    }
                }

                public Point3D? BasePoint
                {
                    get
                    {
                        if (this.inner == null)
                        {
                            return null;
                        }
                        return this.inner.BasePoint;
                    }
                }

                public Point3D TargePoint
                {
                    get { return this.targetPoint; }
                }

                public IPlane GetPlane(Direction preferredDirZ)
                {
                    if (this.inner == null)
                    {
                        return null;
                    }
                    return this.inner.GetPlane(preferredDirZ);
                }

                public ITrimmedCurve GetBaseCurve(double modelSpaceOffset, IPlane dimensionPlane, ILine startAnchorLine, ILine endAnchorLine)
                {
                    if (this.inner == null)
                    {
                        return null;
                    }
                    return this.inner.GetBaseCurve(modelSpaceOffset, dimensionPlane, startAnchorLine, endAnchorLine);
                }
            }
        }
    }
}
