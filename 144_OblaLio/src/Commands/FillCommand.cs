using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Fills what the selection leaves open, as FillHelper decides: selected faces are removed and
    /// the faces around heal over the gap (or a patch caps it, with patch blend); a closed set of
    /// sketch curves gets a planar face (a new surface body); an opening of laminar edges is
    /// patched (a sheet over the opening joined to its body); edges between two faces are deleted.
    /// </summary>
    public sealed class FillCommand : WindowCommand, ICommand
    {
        private readonly ICollection<IEvaluation> selection;
        private readonly ICollection<IEvaluation> secondarySelection;
        private readonly FillOptions options;

        public FillCommand(IInteractionWindow window, ICollection<IEvaluation> selection, ICollection<IEvaluation> secondarySelection, FillOptions options)
            : base(window)
        {
            Argument.IsNotNull("selection", selection);
            this.selection = selection;
            this.secondarySelection = secondarySelection ?? new List<IEvaluation>();
            this.options = options ?? FillOptions.Default;
        }

        /// <summary>The fill of the objects the selection points name.</summary>
        public FillCommand(IInteractionWindow window, ICollection<SelectionPoint> selection, ICollection<SelectionPoint> secondarySelection, FillOptions options)
            : this(window, Targets(selection), Targets(secondarySelection), options)
        {
        }

        /// <summary>What the fill did, once it has run.</summary>
        public FillAction Action { get; private set; }

        /// <summary>The bodies the fill made or changed, once it has run.</summary>
        public ICollection<INominalBody> ResultBodies { get; private set; }

        /// <summary>What the modeler said of what it could not do (no message: the fill succeeded).</summary>
        public ModificationResult ModificationResult { get; private set; }

        public string Name
        {
            get { return "Fill"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            ResultBodies = new List<INominalBody>();
            ModificationResult = new ModificationResult(true);
            Action = FillHelper.DecideFillAction(selection, secondarySelection, options);
            List<IEvaluation> items = selection.Where(e => !e.IsDeleted).Select(e => Occurrence.GetMaster(e)).ToList();
            switch (Action)
            {
                case FillAction.None:
                    return;
                case FillAction.RemoveAndPatch:
                    RemoveFaces(items.Cast<INominalFace>());
                    return;
                case FillAction.DeleteEdge:
                    DeleteEdges(items.Cast<INominalEdge>());
                    return;
                case FillAction.CreatePlanarFace:
                    CreateFace(items);
                    return;
                default:
                    PatchOpening(items.Cast<INominalEdge>());
                    return;
            }
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        /// <summary>
        /// The fill's objects in the context's selection (faces, edges, sketch curves) and its
        /// guides in the secondary selection. False when there is no context or the selection holds
        /// something a fill cannot take.
        /// </summary>
        public static bool TryGetArguments(IInteractionWindow window, IInteractionContext context, out ICollection<IEvaluation> selection,
            out ICollection<IEvaluation> secondarySelection)
        {
            selection = null;
            secondarySelection = null;
            if (window == null || context == null)
                return false;
            List<IEvaluation> primary = context.Selection.Where(e => !e.IsDeleted).ToList();
            if (!primary.All(IsFillable))
                return false;
            selection = primary;
            secondarySelection = context.SecondarySelection.Where(e => !e.IsDeleted && IsFillable(e)).ToList();
            return true;
        }

        /// <summary>The same, as the selection points of the context's selections.</summary>
        public static bool TryGetArguments(IInteractionWindow window, IInteractionContext context, out ICollection<SelectionPoint> selection,
            out ICollection<SelectionPoint> secondarySelection)
        {
            ICollection<IEvaluation> primary, secondary;
            selection = null;
            secondarySelection = null;
            if (!TryGetArguments(window, context, out primary, out secondary))
                return false;
            selection = context.SelectionPoints.Where(p => primary.Contains(p.Target)).ToList();
            secondarySelection = context.SecondarySelectionPoints.Where(p => secondary.Contains(p.Target)).ToList();
            return true;
        }

        /// <summary>Whether a fill of the context's selection would do something.</summary>
        public static bool ValidateArguments(IInteractionWindow window, IInteractionContext context)
        {
            ICollection<IEvaluation> primary, secondary;
            return TryGetArguments(window, context, out primary, out secondary)
                && FillHelper.DecideFillAction(primary, secondary, FillOptions.Default) != FillAction.None;
        }

        private static bool IsFillable(IEvaluation eval)
        {
            return eval is INominalFace || eval is INominalEdge || eval is ISketchCurve;
        }

        private static ICollection<IEvaluation> Targets(ICollection<SelectionPoint> points)
        {
            return points == null ? null : points.Select(p => p.Target).ToList();
        }

        private void RemoveFaces(IEnumerable<INominalFace> faces)
        {
            HealAction heal = options.PatchBlend ? HealAction.Cap : HealAction.Heal;
            foreach (IGrouping<INominalBody, INominalFace> group in faces.GroupBy(f => f.Parent))
            {
                INominalBody nomBody = group.Key;
                var tracker = new BodyTracker(nomBody);
                var status = new ModelerStatus(false);
                if (!nomBody.Form.Body.DeleteFaces(group.ToList().GetModelerFaces(), heal, tracker, status))
                {
                    ModificationResult.AddMessage(nomBody, status);
                    throw CommandException.Create(Name, nomBody);
                }
                AddResults(nomBody, tracker);
            }
        }

        private void DeleteEdges(IEnumerable<INominalEdge> edges)
        {
            foreach (IGrouping<INominalBody, INominalEdge> group in edges.GroupBy(e => e.Parent))
            {
                INominalBody nomBody = group.Key;
                var tracker = new BodyTracker(nomBody);
                ICollection<IEdge> modelerEdges = group.Select(e => ((IDesignEdge)e).ModelerEdge).ToList();
                if (!((IBodyWithFacesInternal)nomBody.Form.Body).DeleteEdges(modelerEdges, tracker))
                {
                    ModificationResult.AddMessage(Name, new List<IEvaluation> { nomBody });
                    throw CommandException.Create(Name, nomBody);
                }
                AddResults(nomBody, tracker);
            }
        }

        /// <summary>A planar face bounded by the curves, a new surface body in the curves' part.</summary>
        private void CreateFace(IList<IEvaluation> curves)
        {
            IPart part = curves[0].GetParentOrSelf<IPart>() ?? CurrentPartHelper.GetRootPart(Window);
            ISolidBody sheet = DefaultModeler.Modeler.CreateModel().CreateTrimmedSheet(null, FillHelper.GetCurves(curves), Accuracy.LengthAccuracy);
            if (sheet == null)
            {
                ModificationResult.AddMessage(Name, curves);
                throw CommandException.Create(Name);
            }
            ResultBodies.Add(NominalBody.Create(part, sheet));
        }

        /// <summary>A sheet over the opening the laminar edges bound, joined to the edges' body.</summary>
        private void PatchOpening(IEnumerable<INominalEdge> edges)
        {
            foreach (IGrouping<INominalBody, INominalEdge> group in edges.GroupBy(e => e.Parent))
            {
                INominalBody nomBody = group.Key;
                ISolidBody sheet = DefaultModeler.Modeler.CreateModel().CreateTrimmedSheet(null, FillHelper.GetCurves(group.Cast<IEvaluation>()), Accuracy.LengthAccuracy);
                if (sheet == null)
                {
                    ModificationResult.AddMessage(Name, new List<IEvaluation> { nomBody });
                    throw CommandException.Create(Name, nomBody);
                }
                INominalBody patch = NominalBody.Create(nomBody.Parent, sheet);
                if (!PullHelper.MergeNomBody(Window.RootContext, patch, ExtrudeType.ForceAdd, null))
                {
                    ModificationResult.AddMessage(Name, new List<IEvaluation> { nomBody });
                    throw CommandException.Create(Name, nomBody);
                }
                ResultBodies.Add(patch.IsDeleted ? nomBody : patch);
            }
        }

        private void AddResults(INominalBody nomBody, BodyTracker tracker)
        {
            if (!nomBody.IsDeleted)
                ResultBodies.Add(nomBody);
            foreach (INominalBody body in tracker.SeparateBodies())
                ResultBodies.Add(body);
        }
    }
}
