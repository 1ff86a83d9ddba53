using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// What the share topology tools share between the tools and the problem areas: which entity
    /// took the place of one a command replaced, box tests, the instanced bodies of a design and the
    /// state of legacy share topology (from releases before 17.2's share topology fixup).
    /// </summary>
    public static class ShareTopologyHelper
    {
        /// <summary>
        /// The entity that stands for eval now: itself while it lives, else the first living one of
        /// those that replaced it, found in the map by the old entity's hash code; itself when
        /// nothing replaced it.
        /// </summary>
        public static IEvaluation GetModifiedEntity(IEvaluation eval, Dictionary<int, List<IEvaluation>> idToEvalsInfo)
        {
            if (eval == null || !eval.IsDeleted || idToEvalsInfo == null)
            {
                return eval;
            }
            List<IEvaluation> replacements;
            if (idToEvalsInfo.TryGetValue(eval.GetHashCode(), out replacements) && replacements != null)
            {
                foreach (IEvaluation replacement in replacements)
                {
                    if (replacement != null && !replacement.IsDeleted)
                    {
                        return replacement;
                    }
                }
            }
            return eval;
        }

        /// <summary>
        /// True when any of the bodies is hidden.
        /// </summary>
        public static bool CheckHiddenEntities(IEnumerable<INominalBody> bodies)
        {
            if (bodies == null)
            {
                return false;
            }
            foreach (INominalBody body in bodies)
            {
                if (body != null && !body.IsDeleted && !AppearanceHelper.IsVisible(body))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// True when the boxes stay apart by more than the tolerance along some axis.
        /// </summary>
        public static bool BoxDoesnotOverlap(Box first, Box second, double tolerance)
        {
            if (first.IsEmpty || second.IsEmpty)
            {
                return true;
            }
            return first.Min.X > second.Max.X + tolerance || second.Min.X > first.Max.X + tolerance
                || first.Min.Y > second.Max.Y + tolerance || second.Min.Y > first.Max.Y + tolerance
                || first.Min.Z > second.Max.Z + tolerance || second.Min.Z > first.Max.Z + tolerance;
        }

        /// <summary>
        /// True when the boxes overlap along each of X, Y and Z, within the fit tolerance.
        /// </summary>
        public static bool BoxOverlapInXYZ(Box first, Box second)
        {
            return !BoxDoesnotOverlap(first, second, Accuracy.FitTolerance);
        }

        /// <summary>
        /// True when legacy share topology is forced, or the part of the active design holds legacy
        /// share topology.
        /// </summary>
        public static bool IsLegacyShareTopology()
        {
            if (IncubatorOptions.ForceLegacyShareTopo)
            {
                return true;
            }
            IInteractionWindow window = InteractionWindow.ActiveWindow;
            IDesignContext context = window != null ? window.GetActiveContext<IDesignContext>() : null;
            IPart rootPart = context != null ? context.RootPart : null;
            return rootPart != null && rootPart.HasLegacyShareTopology;
        }

        /// <summary>
        /// After a document is read: a part saved before 17.2 that shares topology holds legacy share
        /// topology.
        /// </summary>
        public static void SetLegacyShareTopology(IDictionary<Guid, int> highestSavedFromReleaseVersionTableOriginal, IDocument doc, DocumentObsoleteFields obsoleteFields, IDocPackage docPackage, bool isLightweight, BuildVersion.MajorReleaseVersions lastSavedVersion)
        {
            if (doc == null || lastSavedVersion >= BuildVersion.MajorReleaseVersions.Release172Dev)
            {
                return;
            }
            foreach (IPartDef partDef in doc.Definitions.OfType<IPartDef>().ToList())
            {
                if (partDef.ShareTopology != ShareTopologyType.None)
                {
                    partDef.HasLegacyShareTopology = true;
                }
            }
        }

        /// <summary>
        /// After a command updated the document: a part that no longer shares topology holds no
        /// legacy share topology either.
        /// </summary>
        public static void UpdateShareTopologyData(IDocument doc)
        {
            if (doc == null)
            {
                return;
            }
            foreach (IPartDef partDef in doc.Definitions.OfType<IPartDef>().ToList())
            {
                if (partDef.HasLegacyShareTopology && partDef.ShareTopology == ShareTopologyType.None)
                {
                    partDef.HasLegacyShareTopology = false;
                }
            }
        }

        /// <summary>
        /// The tolerance the share tools start from: a ten-thousandth of the size of the active
        /// design's bodies, at least the fit tolerance.
        /// </summary>
        public static double SuggestMaxTol()
        {
            IInteractionWindow window = InteractionWindow.ActiveWindow;
            IDesignContext context = window != null ? window.GetActiveContext<IDesignContext>() : null;
            IPart rootPart = context != null ? context.RootPart : null;
            Box box = Box.Empty;
            if (rootPart != null)
            {
                foreach (INominalBody body in rootPart.WalkAllBodies)
                {
                    if (!body.IsDeleted)
                    {
                        box = Box.Unite(box, body.GetBoundingBox(Matrix.Identity));
                    }
                }
            }
            if (box.IsEmpty)
            {
                return Accuracy.FitTolerance;
            }
            return Math.Max(box.Size.Magnitude * 1e-4, Accuracy.FitTolerance);
        }

        /// <summary>
        /// True for a target the unshare command can take: a living edge, face or beam.
        /// </summary>
        public static bool IsValidTargetForUnShare(IEvaluation target)
        {
            return target != null && !target.IsDeleted
                && (target is INominalEdge || target is INominalFace || target is IBeam);
        }

        /// <summary>
        /// The bodies under the root part whose master stands in it more than once (instanced
        /// components).
        /// </summary>
        public static ICollection<INominalBody> GetInstancedBodies(IInteractionWindow window, IPart rootPart)
        {
            var result = new HashSet<INominalBody>();
            if (rootPart == null)
            {
                return result;
            }
            var byMaster = new Dictionary<INominalBody, List<INominalBody>>();
            foreach (INominalBody body in rootPart.WalkAllBodies)
            {
                if (body.IsDeleted)
                {
                    continue;
                }
                INominalBody master = Occurrence.GetMaster(body);
                List<INominalBody> instances;
                if (!byMaster.TryGetValue(master, out instances))
                {
                    instances = new List<INominalBody>();
                    byMaster.Add(master, instances);
                }
                instances.Add(body);
            }
            foreach (List<INominalBody> instances in byMaster.Values)
            {
                if (instances.Count > 1)
                {
                    result.UnionWith(instances);
                }
            }
            return result;
        }

        /// <summary>
        /// The contacts the bodies miss: each group of faces of two or more bodies that lie on top
        /// of each other within the tolerance and are not all in one shared topology face group of
        /// the root part, made into a problem area by the factory. Unless instances are supported,
        /// a group of faces of two occurrences of one master body is left out (instances are not
        /// matched against each other). A factory that is an interruptible handler may interrupt
        /// the search; interrupted then turns true, and the areas found so far are returned.
        /// </summary>
        public static ICollection<ICoincidentProblemArea> FindMissedContactAreas(IPart rootPart, ICollection<INominalBody> nomBodies,
            ISTContactProblemAreaFactory factory, double tolerance, bool supportInstances, ref bool interrupted)
        {
            var areas = new List<ICoincidentProblemArea>();
            if (nomBodies == null || factory == null || interrupted)
            {
                return areas;
            }
            var interruptor = new OblaLio.Modeler.FindInterruptor(factory as OblaLio.Modeler.IInterruptibleHandler);
            List<INominalBody> bodies = nomBodies.Where(b => b != null && !b.IsDeleted).Distinct().ToList();
            foreach (IList<INominalFace> group in FindFixHelper.FindDuplicateFaces(InteractionWindow.ActiveWindow, bodies, tolerance, interruptor))
            {
                if (interruptor.Check())
                {
                    break;
                }
                List<INominalBody> groupBodies = group.Select(f => f.Parent).Distinct().ToList();
                if (groupBodies.Count < 2)
                {
                    continue;
                }
                if (!supportInstances && groupBodies.Select(b => Occurrence.GetMaster(b)).Distinct().Count() < groupBodies.Count)
                {
                    continue;
                }
                if (rootPart != null)
                {
                    List<ISharedTopologyFaceGroup> controls = group.Select(f => SharedTopologyFaceGroup.GetControl(rootPart, f)).Distinct().ToList();
                    if (controls.Count == 1 && controls[0] != null)
                    {
                        continue;
                    }
                }
                ICoincidentProblemArea area = factory.CreateCoincidentContactProblemArea(group.Cast<IEvaluation>().ToList(), tolerance);
                if (area != null)
                {
                    areas.Add(area);
                }
            }
            interrupted = interruptor.Interrupted;
            return areas;
        }

        /// <summary>
        /// The bodies and beams of the part and the components below it that the share tools
        /// work on: living ones, and unless allEntities, only those visible in the window.
        /// </summary>
        public static OblaLio.Collections.Pair<ICollection<INominalBody>, ICollection<IBeam>> PopulateBodiesAndBeamsFromPart(IInteractionWindow window, IPart part, bool allEntities)
        {
            var bodies = new List<INominalBody>();
            var beams = new List<IBeam>();
            if (part != null)
            {
                IHasVisualOverride overrides = window != null ? window.VisualOverrides : null;
                foreach (INominalBody body in part.WalkAllBodies)
                {
                    if (!body.IsDeleted && (allEntities || AppearanceHelper.IsVisible(body, overrides)) && !bodies.Contains(body))
                    {
                        bodies.Add(body);
                    }
                }
                var parts = new List<IPart> { part };
                parts.AddRange(part.WalkParts);
                foreach (IPart subPart in parts.Distinct())
                {
                    foreach (IBeam beam in subPart.GetChildren<IBeam>())
                    {
                        if (!beam.IsDeleted && (allEntities || AppearanceHelper.IsVisible(beam, overrides)) && !beams.Contains(beam))
                        {
                            beams.Add(beam);
                        }
                    }
                }
            }
            return new OblaLio.Collections.Pair<ICollection<INominalBody>, ICollection<IBeam>>(bodies, beams);
        }

        /// <summary>
        /// The places where the bodies touch and are to be shared, as problem areas made by the
        /// factory (<see cref="FindMissedContactAreas"/>, instances matched too), and the places
        /// where beam ends meet within the tolerance, one area a group of beams. The topology is
        /// imprinted when the share command runs on the areas; the kind of share (topological or
        /// geometric) is the command's, so both find the same places. foundBadShare turns true
        /// when a place holds faces of which some already stand in a shared topology face group
        /// of the root part and others not (a share that no longer holds).
        /// </summary>
        public static ICollection<ICoincidentProblemArea> PerformImprintAndPopulateCoincidentLocations(IPart rootPart, ICollection<INominalBody> bodies,
            ICollection<IBeam> beams, ISTContactProblemAreaFactory factory, double tolerance, bool topological, ref bool foundBadShare)
        {
            bool interrupted = false;
            var areas = new List<ICoincidentProblemArea>(FindMissedContactAreas(rootPart, bodies, factory, tolerance, true, ref interrupted));
            if (rootPart != null)
            {
                foreach (ICoincidentProblemArea area in areas)
                {
                    List<INominalFace> faces = area.Evals.OfType<INominalFace>().ToList();
                    if (faces.Any(f => SharedTopologyFaceGroup.GetControl(rootPart, f) != null) && faces.Any(f => SharedTopologyFaceGroup.GetControl(rootPart, f) == null))
                    {
                        foundBadShare = true;
                    }
                }
            }
            if (factory == null || beams == null)
            {
                return areas;
            }

            var ends = new List<KeyValuePair<IBeam, Point3D>>();
            foreach (IBeam beam in beams)
            {
                ITrimmedCurve path;
                if (beam != null && !beam.IsDeleted && beam.TryGetPath(out path) && path != null)
                {
                    ends.Add(new KeyValuePair<IBeam, Point3D>(beam, path.StartPoint));
                    ends.Add(new KeyValuePair<IBeam, Point3D>(beam, path.EndPoint));
                }
            }
            var done = new HashSet<int>();
            for (int i = 0; i < ends.Count; i++)
            {
                if (done.Contains(i))
                {
                    continue;
                }
                var group = new List<IBeam> { ends[i].Key };
                for (int j = i + 1; j < ends.Count; j++)
                {
                    if (!done.Contains(j) && ends[j].Key != ends[i].Key && (ends[j].Value - ends[i].Value).Magnitude <= tolerance)
                    {
                        done.Add(j);
                        if (!group.Contains(ends[j].Key))
                        {
                            group.Add(ends[j].Key);
                        }
                    }
                }
                if (group.Count > 1)
                {
                    ICoincidentProblemArea area = factory.CreateCoincidentContactProblemArea(group.Cast<IEvaluation>().ToList(), tolerance);
                    if (area != null)
                    {
                        areas.Add(area);
                    }
                }
            }
            return areas;
        }

        /// <summary>
        /// What the bodies and sketch curves of each instance give to imprint among themselves
        /// (<see cref="PopulateCurvesAndPointsToBeImprinted"/>), an instance at a time. A factory
        /// that is an interruptible handler may interrupt the search; interrupted then turns true,
        /// and the areas found so far are returned.
        /// </summary>
        public static ICollection<IImprintProblemArea> PerformImprintOnInstances(IInteractionWindow window, ICollection<IPartComponent> components,
            bool imprintEdges, bool imprintFaces, bool imprintCurves, IImprintProblemAreaFactory factory, double tolerance, out bool interrupted)
        {
            interrupted = false;
            var areas = new List<IImprintProblemArea>();
            if (components == null)
            {
                return areas;
            }
            foreach (IPartComponent component in components)
            {
                IPartOcc instance = component != null ? component.SourceOccurrence : null;
                if (instance == null)
                {
                    continue;
                }
                areas.AddRange(PopulateCurvesAndPointsToBeImprinted(window, instance.GetChildren<OblaLio.Sketch.ISketchCurveContainer>(), instance.WalkAllBodies.ToList(),
                    imprintEdges, imprintFaces, imprintCurves, factory, tolerance, out interrupted));
                if (interrupted)
                {
                    break;
                }
            }
            return areas;
        }

        /// <summary>
        /// What is to be imprinted among the bodies and onto them, as problem areas made by the
        /// factory, within the tolerance: with imprintFaces, each edge of a body that lies on a
        /// face of another body where that body has no edge (a curve area onto the face); with
        /// imprintEdges, each end of an edge of a body that lies inside an edge of another body
        /// (a point area onto the edge); with imprintCurves, the same for the visible sketch curves
        /// of the sketches onto the bodies. A curve lies on a face when its start, middle and end
        /// do. A factory that is an interruptible handler may interrupt the search; interrupted then
        /// turns true, and the areas found so far are returned.
        /// </summary>
        public static ICollection<IImprintProblemArea> PopulateCurvesAndPointsToBeImprinted(IInteractionWindow window, ICollection<OblaLio.Sketch.ISketchCurveContainer> sketches,
            ICollection<INominalBody> bodies, bool imprintEdges, bool imprintFaces, bool imprintCurves, IImprintProblemAreaFactory factory, double tolerance, out bool interrupted)
        {
            var areas = new List<IImprintProblemArea>();
            interrupted = false;
            if (factory == null || bodies == null)
            {
                return areas;
            }
            var interruptor = new OblaLio.Modeler.FindInterruptor(factory as OblaLio.Modeler.IInterruptibleHandler);
            List<INominalBody> targets = bodies.Where(b => b != null && !b.IsDeleted).Distinct().ToList();
            var boxes = targets.ToDictionary(b => b, b => b.GetBoundingBox(Matrix.Identity));

            // The curves to imprint, each with what it belongs to: the edges of the bodies, then
            // the sketch curves.
            var sources = new List<KeyValuePair<IEvaluation, ITrimmedCurve>>();
            if (imprintFaces || imprintEdges)
            {
                foreach (INominalBody body in targets)
                {
                    foreach (INominalEdge edge in body.Edges)
                    {
                        ITrimmedCurve curve;
                        if (edge.TryGetTrimmedCurve(out curve) && curve != null)
                        {
                            sources.Add(new KeyValuePair<IEvaluation, ITrimmedCurve>(edge, curve));
                        }
                    }
                }
            }
            if (imprintCurves && sketches != null)
            {
                IHasVisualOverride overrides = window != null ? window.VisualOverrides : null;
                foreach (OblaLio.Sketch.ISketchCurveContainer sketch in sketches)
                {
                    foreach (OblaLio.Sketch.ISketchCurve sketchCurve in sketch.GetChildren<OblaLio.Sketch.ISketchCurve>())
                    {
                        if (!sketchCurve.IsDeleted && AppearanceHelper.IsVisible(sketchCurve, overrides) && sketchCurve.TrimmedCurve != null)
                        {
                            sources.Add(new KeyValuePair<IEvaluation, ITrimmedCurve>(sketchCurve, sketchCurve.TrimmedCurve));
                        }
                    }
                }
            }

            var pointsFound = new List<KeyValuePair<INominalEdge, Point3D>>();
            foreach (KeyValuePair<IEvaluation, ITrimmedCurve> source in sources)
            {
                if (interruptor.Check())
                {
                    break;
                }
                var sourceEdge = source.Key as INominalEdge;
                INominalBody sourceBody = sourceEdge != null ? sourceEdge.Parent : null;
                bool isCurve = sourceEdge == null;
                ITrimmedCurve curve = source.Value;
                Box curveBox = Box.Create(new[] { curve }, Matrix.Identity);
                var owner = new List<IEvaluation> { (IEvaluation)sourceBody ?? source.Key };

                foreach (INominalBody target in targets)
                {
                    if (target == sourceBody || BoxDoesnotOverlap(curveBox, boxes[target], tolerance))
                    {
                        continue;
                    }

                    if (isCurve ? imprintCurves : imprintFaces)
                    {
                        INominalFace face = target.Faces.FirstOrDefault(f => LiesOn(f, curve, tolerance));
                        if (face != null && !target.Edges.Any(e => LiesOn(e, curve, tolerance)))
                        {
                            IImprintProblemArea area = factory.CreateImprintCurveProblemArea(owner, curve, new List<IEvaluation> { face }, tolerance);
                            if (area != null)
                            {
                                areas.Add(area);
                            }
                        }
                    }

                    if (isCurve ? imprintCurves : imprintEdges)
                    {
                        foreach (Point3D point in new[] { curve.StartPoint, curve.EndPoint })
                        {
                            foreach (INominalEdge edge in target.Edges)
                            {
                                ITrimmedCurve edgeCurve;
                                if (!edge.TryGetTrimmedCurve(out edgeCurve) || edgeCurve == null ||
                                    edgeCurve.StartPoint.IsInVicinity(point, tolerance) || edgeCurve.EndPoint.IsInVicinity(point, tolerance) ||
                                    !edge.ProjectPoint(point).IsInVicinity(point, tolerance) ||
                                    pointsFound.Any(p => p.Key == edge && p.Value.IsInVicinity(point, tolerance)))
                                {
                                    continue;
                                }
                                pointsFound.Add(new KeyValuePair<INominalEdge, Point3D>(edge, point));
                                IImprintProblemArea area = factory.CreateImprintPointProblemArea(owner, point, new List<IEvaluation> { edge }, tolerance);
                                if (area != null)
                                {
                                    areas.Add(area);
                                }
                            }
                        }
                    }
                }
            }
            interrupted = interruptor.Interrupted;
            return areas;
        }

        /// <summary>
        /// True when the start, middle and end of the curve lie on the object within the tolerance.
        /// </summary>
        private static bool LiesOn(ISpatial spatial, ITrimmedCurve curve, double tolerance)
        {
            return spatial.ProjectPoint(curve.StartPoint).IsInVicinity(curve.StartPoint, tolerance)
                && spatial.ProjectPoint(curve.MidPoint).IsInVicinity(curve.MidPoint, tolerance)
                && spatial.ProjectPoint(curve.EndPoint).IsInVicinity(curve.EndPoint, tolerance);
        }

        /// <summary>
        /// The shared topology the bodies and beams take part in, as problem areas made by the
        /// factory: each shared topology face group of the root part with a face of one of the
        /// bodies gives a shared face area of all the group's faces, and each edge group with an
        /// edge of one of the bodies or one of the beams gives a shared edge area of its edges and
        /// beams. Faces and edges are matched through their masters too, so occurrences and
        /// masters both count. No named selection of the part is marked as forced to share, so
        /// includeGroups adds no area of its own. A factory that is an interruptible handler may
        /// interrupt the search; interrupted then turns true, and the areas found so far are
        /// returned.
        /// </summary>
        public static ICollection<ISharedProblemArea> PopulateSharedProblemAreas(IPart rootPart, ICollection<INominalBody> nomBodies,
            ICollection<IBeam> beams, IUSProblemAreaFactory factory, bool includeGroups, ref bool interrupted)
        {
            var areas = new List<ISharedProblemArea>();
            if (rootPart == null || factory == null || interrupted)
            {
                return areas;
            }
            var interruptor = new OblaLio.Modeler.FindInterruptor(factory as OblaLio.Modeler.IInterruptibleHandler);
            var bodies = new HashSet<INominalBody>();
            foreach (INominalBody body in nomBodies ?? new List<INominalBody>())
            {
                if (body == null || body.IsDeleted)
                {
                    continue;
                }
                bodies.Add(body);
                bodies.Add(Occurrence.GetMaster(body));
            }
            var beamSet = new HashSet<IBeam>((beams ?? new List<IBeam>()).Where(b => b != null));

            foreach (ISharedTopologyFaceGroup group in rootPart.GetChildren<ISharedTopologyFaceGroup>())
            {
                if (interruptor.Check())
                {
                    break;
                }
                List<INominalFace> faces = group.Faces.Where(f => f != null && !f.IsDeleted).ToList();
                if (!faces.Any(f => bodies.Contains(f.Parent) || bodies.Contains(Occurrence.GetMaster(f).Parent)))
                {
                    continue;
                }
                ISharedFaceProblemArea area = factory.CreateSharedFaceProblemArea(faces.Cast<IEvaluation>().ToList(), group.Tolerance);
                if (area != null)
                {
                    areas.Add(area);
                }
            }

            foreach (ISharedTopologyEdgeGroup group in rootPart.GetChildren<ISharedTopologyEdgeGroup>())
            {
                if (interruptor.Check())
                {
                    break;
                }
                List<INominalEdge> edges = group.Edges.Where(e => e != null && !e.IsDeleted).ToList();
                List<IBeam> groupBeams = group.Beams.Where(b => b != null && !b.IsDeleted).ToList();
                if (!edges.Any(e => bodies.Contains(e.Parent) || bodies.Contains(Occurrence.GetMaster(e).Parent)) &&
                    !groupBeams.Any(b => beamSet.Contains(b)))
                {
                    continue;
                }
                var evals = new List<IEvaluation>();
                evals.AddRange(edges.Cast<IEvaluation>());
                evals.AddRange(groupBeams.Cast<IEvaluation>());
                ISharedEdgeProblemArea area = factory.CreateSharedEdgeProblemArea(evals, group.Tolerance);
                if (area != null)
                {
                    areas.Add(area);
                }
            }
            interrupted = interruptor.Interrupted;
            return areas;
        }
    }
}
