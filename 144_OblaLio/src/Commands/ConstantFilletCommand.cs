using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Rounds edges with one constant radius. Each target edge is rounded; a target fillet or
    /// chamfer face is taken off and its edges are rounded again with the radius (so the radius
    /// of rounds is changed and chamfers become rounds); any other target face has its edges
    /// rounded. The pull tool keeps one command and drives it with Reset (window and targets)
    /// and Update (the radius) on each drag step; FlipMode instead reapplies the selected rounds
    /// in the reverse order.
    /// </summary>
    public sealed class ConstantFilletCommand : ICommand, ICommandReplayable, ICreateEdgeTreatmentCommand
    {
        private ICollection<SelectionPoint> selectionPoints;
        private ICollection<IEvaluation> evaluations;
        private double radius;
        private double startRadius;
        private ModificationOptions options;
        private bool select;
        private bool copy;
        private ConstantFilletCommandInitializer initializer;

        /// <summary>A command the pull tool sets up with Reset and Update.</summary>
        public ConstantFilletCommand()
        {
            NewEvaluations = new List<IEvaluation>();
        }

        /// <summary>A command set up with Reset (and Update) before it runs.</summary>
        public ConstantFilletCommand(IInteractionWindow window)
            : this()
        {
            Window = window;
        }

        /// <summary>
        /// Rounds the picked items (the window's selection when null) with the radius. select
        /// makes the new round faces the selection; copy keeps a copy of each body as it was.
        /// </summary>
        public ConstantFilletCommand(IInteractionWindow window, ICollection<SelectionPoint> selectionPoints, double radius, ModificationOptions options, bool select, bool copy)
            : this(window)
        {
            this.selectionPoints = selectionPoints;
            this.radius = radius;
            this.startRadius = radius;
            this.options = options;
            this.select = select;
            this.copy = copy;
        }

        /// <summary>Rounds the picked items with the radius; select makes the new faces the selection.</summary>
        public ConstantFilletCommand(IInteractionWindow window, double radius, ICollection<SelectionPoint> selectionPoints, bool select)
            : this(window, selectionPoints ?? new List<SelectionPoint>(), radius, window.RootContext.ModificationOptions, select, false)
        {
        }

        /// <summary>
        /// Rounds the edges and faces with the radius (fillet and chamfer faces are rounded anew);
        /// select makes the new faces the selection.
        /// </summary>
        public ConstantFilletCommand(IInteractionWindow window, double radius, IEvaluation[] evaluations, bool select = false)
            : this(window)
        {
            this.evaluations = evaluations;
            this.radius = radius;
            this.startRadius = radius;
            this.options = window.RootContext.ModificationOptions;
            this.select = select;
        }

        /// <summary>The window the command works in.</summary>
        public IInteractionWindow Window { get; set; }

        /// <summary>Reapply the selected rounds in the reverse order, instead of rounding.</summary>
        public bool FlipMode { get; set; }

        /// <summary>The rounds are made as new surfaces, not extending the faces around them.</summary>
        public bool ForceNewSurface { get; set; }

        /// <summary>The largest radius the last run applied (0 when it applied none).</summary>
        public double AppliedMaxRadius { get; private set; }

        /// <summary>The round faces made by the last run.</summary>
        public ICollection<IEvaluation> NewEvaluations { get; private set; }

        /// <summary>The radius applied.</summary>
        public double Radius
        {
            get { return radius; }
        }

        /// <summary>The radius at the start of the drag.</summary>
        public double StartRadius
        {
            get { return startRadius; }
        }

        public bool IsAborted
        {
            get { return false; }
        }

        public string Name
        {
            get { return "Round"; }
        }

        /// <summary>The window and the picked items treated next.</summary>
        public void Reset(IInteractionWindow window, ICollection<SelectionPoint> selectionPoints)
        {
            Window = window;
            this.selectionPoints = selectionPoints != null ? selectionPoints.ToList() : new List<SelectionPoint>();
            this.evaluations = null;
            this.options = window.RootContext.ModificationOptions;
        }

        /// <summary>The window and the edges or faces treated next.</summary>
        public void Reset(IInteractionWindow window, ICollection<IEvaluation> selection)
        {
            Window = window;
            this.selectionPoints = null;
            this.evaluations = selection != null ? selection.ToList() : new List<IEvaluation>();
            this.options = window.RootContext.ModificationOptions;
        }

        /// <summary>The radius.</summary>
        public void Update(double radius)
        {
            this.radius = radius;
        }

        /// <summary>The radius the drag started from and the new radius.</summary>
        public void Update(double startRadius, double radius)
        {
            this.startRadius = startRadius;
            this.radius = radius;
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            AppliedMaxRadius = 0;
            NewEvaluations = new List<IEvaluation>();
            ICollection<IEvaluation> targets = GetTargets();
            if (targets.Count == 0)
                throw CommandException.Create(Name);

            if (FlipMode)
            {
                FlipRounds(targets);
                return;
            }
            if (!Accuracy.LengthIsPositive(radius))
                throw CommandException.Create(Name);

            foreach (KeyValuePair<INominalBody, ICollection<IEvaluation>> bodyTargets in GroupByBody(targets))
            {
                INominalBody body = bodyTargets.Key;
                if (copy)
                    NominalBody.Create(body.Parent, body.Form.Body.Copy());
                using (ReusableLabelTracker tracker = new ReusableLabelTracker(body))
                {
                    ICollection<IEdge> edges = TakeOffTreatments(body, bodyTargets.Value, tracker);
                    var details = new List<IBlendDetails> { new BlendDetails(edges, radius) };
                    ICollection<IBlendedEdge> blended = edges.Count == 0 ? null : body.Form.Body.BlendEdges(details, tracker);
                    if (blended == null || blended.Count == 0)
                        throw CommandException.Create(Name, body);
                    AddNewFaces(body, blended, NewEvaluations);
                }
            }
            AppliedMaxRadius = radius;
            if (select)
                ((IHasSelection)Window.RootContext).Selection = NewEvaluations.ToList();
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        public IHasExecutableCommand StartExecutableCommand()
        {
            ICollection<SelectionPoint> points = selectionPoints ?? SelectionPoint.CreateCollection(evaluations ?? new List<IEvaluation>());
            initializer = new ConstantFilletCommandInitializer(Window, points, options, copy);
            initializer.Update(radius);
            return initializer;
        }

        public IHasExecutableCommand GetExecutableCommand()
        {
            return initializer;
        }

        /// <summary>The items treated: the evaluations given, else the picked items, else the window's selection.</summary>
        private ICollection<IEvaluation> GetTargets()
        {
            IEnumerable<IEvaluation> targets = evaluations
                ?? (selectionPoints ?? Window.RootContext.SelectionPoints).Select(p => p.Target);
            return targets.Where(e => e != null && !e.IsDeleted).ToList();
        }

        /// <summary>Takes the selected rounds off and puts them on again in the reverse order.</summary>
        private void FlipRounds(ICollection<IEvaluation> targets)
        {
            foreach (KeyValuePair<INominalBody, ICollection<IEvaluation>> bodyTargets in GroupByBody(targets))
            {
                INominalBody body = bodyTargets.Key;
                var faces = bodyTargets.Value.OfType<INominalFace>().Where(f => Fillet3DHelper.IsFilletFace(f)).ToList();
                if (faces.Count == 0)
                    continue;
                using (ReusableLabelTracker tracker = new ReusableLabelTracker(body))
                {
                    IList<NominalFilletChain> removeOrder = Fillet3DHelper.RemoveAdjacentFillets(faces, FilletSearchHelper.DefaultAsIsFillet, tracker);
                    var reversed = removeOrder.Reverse().ToList();
                    if (!Fillet3DHelper.ReapplyFillets(reversed, body, tracker))
                        throw CommandException.Create(Name, body);
                }
            }
        }

        /// <summary>The targets of each body (masters), edges and faces only.</summary>
        internal static IDictionary<INominalBody, ICollection<IEvaluation>> GroupByBody(IEnumerable<IEvaluation> targets)
        {
            var result = new Dictionary<INominalBody, ICollection<IEvaluation>>();
            foreach (IEvaluation target in targets)
            {
                INominalBody body;
                IEvaluation master = Occurrence.GetMaster(target);
                if (master is INominalEdge)
                    body = ((INominalEdge)master).Parent;
                else if (master is INominalFace)
                    body = ((INominalFace)master).Parent;
                else
                    continue;
                ICollection<IEvaluation> bodyTargets;
                if (!result.TryGetValue(body, out bodyTargets))
                    result[body] = bodyTargets = new List<IEvaluation>();
                if (!bodyTargets.Contains(master))
                    bodyTargets.Add(master);
            }
            return result;
        }

        /// <summary>
        /// The modeler edges to treat in the body: the target edges; the edges left where target
        /// round and chamfer faces were taken off; the edges of other target faces.
        /// </summary>
        internal static ICollection<IEdge> TakeOffTreatments(INominalBody body, ICollection<IEvaluation> targets, ReusableLabelTracker tracker)
        {
            var faces = targets.OfType<INominalFace>().ToList();
            var fillets = faces.Where(f => Fillet3DHelper.IsFilletFace(f)).ToList();
            var chamfers = faces.Where(f => !fillets.Contains(f) && Chamfer3DHelper.IsChamferFace(f)).ToList();
            var edges = new Set<IEdge>();
            foreach (INominalEdge edge in targets.OfType<INominalEdge>())
                edges.Add(edge.ModelerEdge);
            foreach (INominalFace face in faces.Except(fillets).Except(chamfers))
                edges.AddRange(face.ModelerFace.Edges);

            if (fillets.Count > 0)
            {
                MultiValueDictionary<INominalEdge, INominalFace> resultingEdges;
                if (!Fillet3DHelper.DeleteFillets(fillets, tracker, out resultingEdges, null))
                    throw CommandException.Create("Round", body);
                foreach (INominalEdge edge in resultingEdges.Keys.Where(e => !e.IsDeleted))
                    edges.Add(edge.ModelerEdge);
            }
            if (chamfers.Count > 0)
            {
                Dictionary<INominalFace, INominalEdge> faceToEdge;
                if (!Chamfer3DHelper.DeleteFaces(body, tracker, chamfers, out faceToEdge, null))
                    throw CommandException.Create("Round", body);
                foreach (INominalEdge edge in faceToEdge.Values.Where(e => e != null && !e.IsDeleted))
                    edges.Add(edge.ModelerEdge);
            }
            return edges.Where(e => e != null).ToList();
        }

        /// <summary>Adds the body's faces the blend made to the list.</summary>
        internal static void AddNewFaces(INominalBody body, IEnumerable<IBlendedEdge> blended, ICollection<IEvaluation> newFaces)
        {
            foreach (IBlendedEdge blendedEdge in blended)
            {
                INominalFace face = blendedEdge.Face == null ? null : body.Form.GetDesignFace(blendedEdge.Face);
                if (face != null && !newFaces.Contains(face))
                    newFaces.Add(face);
            }
        }
    }
}
