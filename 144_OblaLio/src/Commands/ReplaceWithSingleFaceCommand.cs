using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Replaces faces of a body with one face: the faces are taken out and a single patch over
    /// their outer boundary takes their place, tangent to the faces around where asked. A closed
    /// loop of laminar edges or sketch curves gets one patch face too (joined to the edges' body,
    /// or a new surface body for sketch curves). As a preview (noStitch) the patches are only
    /// made and handed back in previewBodyList; the next run over the same faces reuses them.
    /// </summary>
    public sealed class ReplaceWithSingleFaceCommand : WindowCommand, ICommand
    {
        /// <summary>Whether a chain of edges and curves is open, and its two open ends.</summary>
        public struct OpenLoopStruct
        {
            public bool open;
            public Point3D start;
            public Point3D end;
        }

        private readonly List<INominalFace> faces;
        private readonly List<IEvaluation> loopItems;
        private readonly ICollection<IEvaluation> tangentFaces;
        private readonly TangencyType tangencyType;
        private IList<Tuple<ISolidBody, IList<object>, Matrix>> previousPreviews;
        private ITrimmedCurve closingCurve;

        /// <summary>
        /// The patches made by a preview run: the patch sheet, the master faces or edges it was made
        /// for and the transform of their occurrence. Handed in, a matching patch is used again.
        /// </summary>
        public IList<Tuple<ISolidBody, IList<object>, Matrix>> previewBodyList;

        /// <summary>With noStitch the patches are made but the bodies are left as they are.</summary>
        public bool noStitch;

        /// <summary>The new face and the body as it was, once faces have been replaced.</summary>
        public ReplaceFaceAccuracyInfo replaceFaceAccuracyInfo;

        private ReplaceWithSingleFaceCommand(IInteractionWindow window, List<INominalFace> faces, List<IEvaluation> loopItems,
            ICollection<IEvaluation> tangentFaces, TangencyType tangencyType)
            : base(window)
        {
            this.faces = faces;
            this.loopItems = loopItems;
            this.tangentFaces = tangentFaces;
            this.tangencyType = tangencyType;
        }

        /// <summary>What the status bar says when the selection cannot be replaced with one face.</summary>
        public static string ErrorMessage
        {
            get { return "The selection cannot be replaced with a single face."; }
        }

        /// <summary>Whether the command is left out of the journal and the script record.</summary>
        public bool IgnoreRecord { get; set; }

        /// <summary>The bodies changed or made, once the command has run.</summary>
        public ICollection<INominalBody> ResultBodies { get; private set; }

        public string Name
        {
            get { return "Replace With Single Face"; }
        }

        /// <summary>
        /// The command for the selection (faces of a body, or a closed loop of laminar edges or
        /// sketch curves), the secondary selection holding faces the patch keeps tangent to. Null
        /// when the selection cannot be replaced: faces of several bodies (unless allowMultiPatch),
        /// fewer than two faces of a body, or, with failIfCanFill, a selection a fill heals by itself.
        /// An open chain of edges and curves is closed by a line between its two open ends, unless
        /// enforceClosedLoopCheck asks for a closed loop (then null).
        /// </summary>
        public static ReplaceWithSingleFaceCommand TryCreate(IRootContext rootContext, ICollection<IEvaluation> selection,
            ICollection<IEvaluation> secondarySelection, bool failIfCanFill = false, bool allowMultiPatch = false, bool enforceClosedLoopCheck = false,
            TangencyType tangencyType = TangencyType.Auto)
        {
            if (rootContext == null || selection == null)
                return null;
            IInteractionWindow window = InteractionWindow.AllWindows.FirstOrDefault(w => w.RootContext == rootContext) ?? InteractionWindow.ActiveWindow;
            if (window == null)
                return null;

            List<IEvaluation> items = selection.Where(e => e != null && !e.IsDeleted).ToList();
            if (items.Count == 0)
                return null;
            ICollection<IEvaluation> tangents = (secondarySelection ?? new List<IEvaluation>())
                .Where(e => !e.IsDeleted && e is INominalFace).Select(e => Occurrence.GetMaster(e)).ToList();

            if (items.All(e => e is INominalFace))
            {
                List<INominalFace> faces = items.Cast<INominalFace>().ToList();
                List<IGrouping<INominalBody, INominalFace>> groups = faces.GroupBy(f => f.Parent).ToList();
                if (groups.Count > 1 && !allowMultiPatch)
                    return null;
                if (groups.Any(g => g.Count() < 2))
                    return null;
                if (failIfCanFill && groups.All(g => CanHeal(g.Key, g.ToList())))
                    return null;
                return new ReplaceWithSingleFaceCommand(window, faces, null, tangents, tangencyType);
            }

            if (items.All(e => e is INominalEdge || e is ISketchCurve))
            {
                if (items.OfType<INominalEdge>().Any(e => e.Faces.Count != 1))
                    return null;
                List<INominalEdge> edges = items.OfType<INominalEdge>().Select(e => (INominalEdge)Occurrence.GetMaster(e)).ToList();
                var curves = new List<ITrimmedCurve>(FillHelper.GetCurves(items.OfType<ISketchCurve>().Cast<IEvaluation>()));
                OpenLoopStruct loop = CloseLoopCheck(edges, curves);
                ITrimmedCurve closing = null;
                if (loop.open)
                {
                    if (enforceClosedLoopCheck || (loop.end - loop.start).Magnitude <= Accuracy.LengthAccuracy)
                        return null;
                    closing = new LineSegment(loop.start, loop.end);
                }
                if (failIfCanFill && FillHelper.DecideFillAction(items, secondarySelection, FillOptions.Default) != FillAction.None)
                    return null;
                var command = new ReplaceWithSingleFaceCommand(window, null, items, tangents, tangencyType);
                command.closingCurve = closing;
                return command;
            }
            return null;
        }

        /// <summary>
        /// Whether the edges and curves close: each end meets another end. Open, start and end
        /// are the first two ends that meet none (both the same if only one does); closed, they
        /// are undefined. The points stand where the edges' masters are.
        /// </summary>
        public static OpenLoopStruct CloseLoopCheck(ICollection<INominalEdge> edges, ICollection<ITrimmedCurve> curves)
        {
            var all = new List<ITrimmedCurve>();
            if (edges != null)
                all.AddRange(edges.Where(e => !e.IsDeleted).Select(e => (ITrimmedCurve)((IDesignEdge)Occurrence.GetMaster(e)).ModelerEdge));
            if (curves != null)
                all.AddRange(curves.Where(c => c != null));

            var ends = new List<Point3D>();
            foreach (ITrimmedCurve curve in all)
            {
                ends.Add(curve.StartPoint);
                ends.Add(curve.EndPoint);
            }
            List<Point3D> open = ends.Where(p => ends.Count(q => (q - p).Magnitude <= Accuracy.LengthAccuracy) < 2).ToList();
            if (open.Count == 0)
                return new OpenLoopStruct { open = false, start = Point3D.UnDefined, end = Point3D.UnDefined };
            return new OpenLoopStruct { open = true, start = open[0], end = open.Count > 1 ? open[1] : open[0] };
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            ResultBodies = new List<INominalBody>();
            // A preview starts a new list: the patches of the last preview that are made again
            // move over, the rest are disposed at the end.
            IList<Tuple<ISolidBody, IList<object>, Matrix>> lastPreviews = previewBodyList;
            previousPreviews = lastPreviews;
            if (noStitch)
                previewBodyList = new List<Tuple<ISolidBody, IList<object>, Matrix>>();
            try
            {
                ApplyCore();
            }
            finally
            {
                if (noStitch && lastPreviews != null)
                {
                    foreach (Tuple<ISolidBody, IList<object>, Matrix> stale in lastPreviews)
                    {
                        if (stale.Item1 != null && !stale.Item1.IsDeleted)
                            stale.Item1.Dispose();
                    }
                    lastPreviews.Clear();
                }
            }
        }

        private void ApplyCore()
        {
            if (faces != null)
            {
                foreach (IGrouping<INominalBody, INominalFace> group in faces.Where(f => !f.IsDeleted).GroupBy(f => f.Parent))
                    ReplaceFaces(group.Key, group.ToList());
            }
            else
            {
                foreach (IGrouping<INominalBody, INominalEdge> group in loopItems.OfType<INominalEdge>().Where(e => !e.IsDeleted).GroupBy(e => e.Parent))
                    PatchLoop(group.Key, group.ToList());
                List<ISketchCurve> sketchCurves = loopItems.OfType<ISketchCurve>().Where(c => !c.IsDeleted).ToList();
                if (sketchCurves.Count > 0)
                    PatchCurves(sketchCurves);
            }
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        /// <summary>
        /// Whether the faces, taken out, heal over: tried in a modeler transaction that is not
        /// committed, so the body is left as it was.
        /// </summary>
        private static bool CanHeal(INominalBody nomBody, IList<INominalFace> nomFaces)
        {
            INominalBody master = (INominalBody)Occurrence.GetMaster(nomBody);
            ICollection<INominalFace> masterFaces = nomFaces.Select(f => (INominalFace)Occurrence.GetMaster(f)).ToList();
            using (new ModelerTransaction())
            {
                return master.Form.Body.DeleteFaces(masterFaces.GetModelerFaces(), HealAction.Heal, null, new ModelerStatus(false));
            }
        }

        private void ReplaceFaces(INominalBody nomBody, IList<INominalFace> nomFaces)
        {
            INominalBody master = (INominalBody)Occurrence.GetMaster(nomBody);
            Matrix transform = TransformOcc.GetTransformFromMaster(nomBody);
            List<INominalFace> masterFaces = nomFaces.Select(f => (INominalFace)Occurrence.GetMaster(f)).ToList();
            IList<object> key = masterFaces.Cast<object>().ToList();

            // The outer boundary: edges of the faces with a face on the other side that is not
            // replaced (or none).
            var constraints = new List<BoundaryConstraint>();
            var boundary = new List<IEdge>();
            foreach (INominalEdge edge in masterFaces.SelectMany(f => f.Edges).Distinct())
            {
                List<INominalFace> outside = edge.Faces.Where(f => !masterFaces.Contains(f)).ToList();
                if (outside.Count == 0 && edge.Faces.Count > 1)
                    continue;
                IEdge modelerEdge = ((IDesignEdge)edge).ModelerEdge;
                boundary.Add(modelerEdge);
                bool tangent = outside.Count > 0 && (tangencyType == TangencyType.All || outside.Any(f => tangentFaces.Contains(f)));
                constraints.Add(new BoundaryConstraint(modelerEdge, tangent));
            }

            ISolidBody sheet = TakePreview(key, transform) ?? CreatePatch(constraints, boundary, null);
            if (sheet == null)
                throw CommandException.Create(ErrorMessage, nomBody);
            if (noStitch)
            {
                AddPreview(sheet, key, transform);
                return;
            }

            ISolidBody body = master.Form.Body;
            ISolidBody oldBody = body.Copy();
            var before = new HashSet<IFace>(body.Faces);
            var tracker = new BodyTracker(master);
            if (!body.ReplaceFacesWithSheet(masterFaces.GetModelerFaces(), sheet, tracker))
            {
                oldBody.Dispose();
                throw CommandException.Create(ErrorMessage, nomBody);
            }
            IFace[] newFaces = body.Faces.Where(f => !before.Contains(f)).ToArray();
            replaceFaceAccuracyInfo = new ReplaceFaceAccuracyInfo(nomBody, transform, newFaces, new[] { oldBody });
            ResultBodies.Add(nomBody);
            foreach (INominalBody separated in tracker.SeparateBodies())
                ResultBodies.Add(separated);
        }

        private void PatchLoop(INominalBody nomBody, IList<INominalEdge> nomEdges)
        {
            INominalBody master = (INominalBody)Occurrence.GetMaster(nomBody);
            Matrix transform = TransformOcc.GetTransformFromMaster(nomBody);
            List<INominalEdge> masterEdges = nomEdges.Select(e => (INominalEdge)Occurrence.GetMaster(e)).ToList();
            IList<object> key = masterEdges.Cast<object>().ToList();

            List<IEdge> boundary = masterEdges.Select(e => ((IDesignEdge)e).ModelerEdge).ToList();
            List<BoundaryConstraint> constraints = masterEdges.Select(e => new BoundaryConstraint(((IDesignEdge)e).ModelerEdge,
                tangencyType == TangencyType.All || e.Faces.Any(f => tangentFaces.Contains(f)))).ToList();
            if (closingCurve != null && !loopItems.OfType<ISketchCurve>().Any())
                constraints.Add(new BoundaryConstraint(closingCurve, false));

            ICollection<ITrimmedCurve> closing = closingCurve != null && !loopItems.OfType<ISketchCurve>().Any() ? new List<ITrimmedCurve> { closingCurve } : null;
            ISolidBody sheet = TakePreview(key, transform) ?? CreatePatch(constraints, boundary, closing);
            if (sheet == null)
                throw CommandException.Create(ErrorMessage, nomBody);
            if (noStitch)
            {
                AddPreview(sheet, key, transform);
                return;
            }

            INominalBody patch = NominalBody.Create(master.Parent, sheet);
            if (!PullHelper.MergeNomBody(Window.RootContext, patch, ExtrudeType.ForceAdd, null))
                throw CommandException.Create(ErrorMessage, nomBody);
            ResultBodies.Add(patch.IsDeleted ? master : patch);
        }

        /// <summary>A patch over a closed chain of sketch curves, a new surface body in their part.</summary>
        private void PatchCurves(IList<ISketchCurve> sketchCurves)
        {
            IList<object> key = sketchCurves.Cast<object>().ToList();
            IList<ITrimmedCurve> curves = FillHelper.GetCurves(sketchCurves.Cast<IEvaluation>());
            if (closingCurve != null)
                curves.Add(closingCurve);
            List<BoundaryConstraint> constraints = curves.Select(c => new BoundaryConstraint(c, false)).ToList();

            ISolidBody sheet = TakePreview(key, Matrix.Identity)
                ?? DefaultModeler.Modeler.CoverCurves(constraints, EmptyCollection<GuideConstraint>.Default, null)
                ?? PatchHelper.CreatePatchSheet(null, null, curves);
            if (sheet == null)
                throw CommandException.Create(ErrorMessage);
            if (noStitch)
            {
                AddPreview(sheet, key, Matrix.Identity);
                return;
            }
            IPart part = sketchCurves[0].GetParentOrSelf<IPart>() ?? CurrentPartHelper.GetRootPart(Window);
            ResultBodies.Add(NominalBody.Create(part, sheet));
        }

        /// <summary>
        /// A patch covering the boundary, tangent where the constraints say; without tangency a
        /// trimmed sheet over the boundary chain is tried when covering fails.
        /// </summary>
        private static ISolidBody CreatePatch(ICollection<BoundaryConstraint> constraints, ICollection<IEdge> boundary, ICollection<ITrimmedCurve> closing)
        {
            if (constraints.Count == 0)
                return null;
            ISolidBody sheet = DefaultModeler.Modeler.CoverCurves(constraints, EmptyCollection<GuideConstraint>.Default, null);
            if (sheet == null)
                sheet = PatchHelper.CreatePatchSheet(null, boundary, closing);
            return sheet;
        }

        /// <summary>The preview patch made for the same objects and placement, taken out of the list.</summary>
        private ISolidBody TakePreview(IList<object> key, Matrix transform)
        {
            if (previousPreviews == null)
                return null;
            Tuple<ISolidBody, IList<object>, Matrix> match = previousPreviews.FirstOrDefault(t => t.Item1 != null && !t.Item1.IsDeleted
                && t.Item3 == transform && t.Item2.Count == key.Count && !t.Item2.Except(key).Any());
            if (match == null)
                return null;
            if (noStitch)
            {
                previousPreviews.Remove(match);
                return match.Item1;
            }
            return match.Item1.Copy();
        }

        private void AddPreview(ISolidBody sheet, IList<object> key, Matrix transform)
        {
            if (previewBodyList == null)
                previewBodyList = new List<Tuple<ISolidBody, IList<object>, Matrix>>();
            previewBodyList.Add(Tuple.Create(sheet, key, transform));
        }
    }
}
