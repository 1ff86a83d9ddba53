using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Chamfers edges with a left and a right distance (equal unless both are given). Each target
    /// edge is chamfered; a target round or chamfer face is taken off and its edges are chamfered
    /// again (so rounds become chamfers and chamfers change size); any other target face has its
    /// edges chamfered. Stops added for an edge end its chamfer there. The pull tool keeps one
    /// command and drives it with Reset, Update and AddStop on each drag step.
    /// </summary>
    public sealed class ChamferCommand : ICommand, ICommandReplayable, ICreateEdgeTreatmentCommand
    {
        private ICollection<SelectionPoint> selectionPoints;
        private ICollection<IEvaluation> evaluations;
        private double leftDistance;
        private double rightDistance;
        private bool select;
        private readonly MultiValueDictionary<INominalEdge, IChamferStop> stops = new MultiValueDictionary<INominalEdge, IChamferStop>();
        private readonly Dictionary<IEdge, INominalFace> edgeToChamferFace = new Dictionary<IEdge, INominalFace>();
        private ChamferCommandInitializer initializer;

        /// <summary>A command the pull tool sets up with Reset and Update.</summary>
        public ChamferCommand()
        {
            NewEvaluations = new List<IEvaluation>();
            HandleEditBoxVisible = new Flag();
        }

        /// <summary>A command set up with Reset and Update before it runs.</summary>
        public ChamferCommand(IInteractionWindow window)
            : this()
        {
            Window = window;
        }

        /// <summary>
        /// Chamfers the window's selection with the distance on both sides; select makes the new
        /// chamfer faces the selection.
        /// </summary>
        public ChamferCommand(IInteractionWindow window, double distance, bool select)
            : this(window)
        {
            this.leftDistance = distance;
            this.rightDistance = distance;
            this.select = select;
        }

        /// <summary>
        /// Chamfers the edges and faces (round and chamfer faces are chamfered anew) with the
        /// distance on both sides; select makes the new faces the selection.
        /// </summary>
        public ChamferCommand(IInteractionWindow window, double distance, ICollection<INominalEdge> edges, INominalFace[] faces, bool select = false)
            : this(window, distance, select)
        {
            var targets = new List<IEvaluation>();
            if (edges != null)
                targets.AddRange(edges.Cast<IEvaluation>());
            if (faces != null)
                targets.AddRange(faces.Cast<IEvaluation>());
            this.evaluations = targets;
        }

        /// <summary>The window the command works in.</summary>
        public IInteractionWindow Window { get; set; }

        /// <summary>The chamfers are made as new surfaces, not extending the faces around them.</summary>
        public bool ForceNewSurface { get; set; }

        /// <summary>Stops added from now on go on the other side of their edge.</summary>
        public bool ReverseChamferStop { get; set; }

        /// <summary>Whether the pull handle's edit box shows while the command runs.</summary>
        public Flag HandleEditBoxVisible { get; private set; }

        /// <summary>A copy of each body is kept as it was before the chamfer.</summary>
        public bool Copy { get; set; }

        /// <summary>Whether the distances were given by a drag still going on.</summary>
        public bool IsDragging { get; private set; }

        /// <summary>The distance on the left of the edges.</summary>
        public double LeftDistance
        {
            get { return leftDistance; }
        }

        /// <summary>The distance on the right of the edges.</summary>
        public double RightDistance
        {
            get { return rightDistance; }
        }

        /// <summary>The chamfer faces made by the last run.</summary>
        public ICollection<IEvaluation> NewEvaluations { get; private set; }

        public bool IsAborted
        {
            get { return false; }
        }

        public string Name
        {
            get { return "Chamfer"; }
        }

        /// <summary>The window and the picked items treated next; the stops are cleared.</summary>
        public void Reset(IInteractionWindow window, ICollection<SelectionPoint> selectionPoints)
        {
            Window = window;
            this.selectionPoints = selectionPoints != null ? selectionPoints.ToList() : new List<SelectionPoint>();
            this.evaluations = null;
            stops.Clear();
        }

        /// <summary>The window and the edges or faces treated next; the stops are cleared.</summary>
        public void Reset(IInteractionWindow window, ICollection<IEvaluation> selection)
        {
            Window = window;
            this.selectionPoints = null;
            this.evaluations = selection != null ? selection.ToList() : new List<IEvaluation>();
            stops.Clear();
        }

        /// <summary>The distance on both sides.</summary>
        public void Update(double distance)
        {
            Update(distance, distance, false);
        }

        /// <summary>The distance on both sides, from a drag; the stops are cleared.</summary>
        public void Update(double distance, bool isDragging)
        {
            Update(distance, distance, isDragging);
        }

        /// <summary>The left and right distances, from a drag; the stops are cleared.</summary>
        public void Update(double leftDistance, double rightDistance, bool isDragging)
        {
            this.leftDistance = leftDistance;
            this.rightDistance = rightDistance;
            IsDragging = isDragging;
            stops.Clear();
        }

        /// <summary>The left and right distances, the stops kept; isDragging, when given, too.</summary>
        public void UpdateDistances(double leftDistance, double rightDistance, bool? isDragging)
        {
            this.leftDistance = leftDistance;
            this.rightDistance = rightDistance;
            if (isDragging.HasValue)
                IsDragging = isDragging.Value;
        }

        /// <summary>Ends the chamfer of the edge at the stop (on the other side with ReverseChamferStop).</summary>
        public void AddStop(INominalEdge edge, IChamferStop stop)
        {
            if (edge == null || stop == null)
                return;
            if (ReverseChamferStop)
                stop.IsLeft = !stop.IsLeft;
            stops.Add(edge, stop);
        }

        /// <summary>The chamfer face the last run made from the edge, or null.</summary>
        public INominalFace TryFindChamferFace(INominalEdge edge)
        {
            if (edge == null)
                return null;
            INominalFace face;
            if (edgeToChamferFace.TryGetValue(Occurrence.GetMaster(edge).ModelerEdge, out face) && !face.IsDeleted)
                return face;
            return null;
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            NewEvaluations = new List<IEvaluation>();
            edgeToChamferFace.Clear();
            IEnumerable<IEvaluation> given = evaluations ?? (selectionPoints ?? Window.RootContext.SelectionPoints).Select(p => p.Target);
            List<IEvaluation> targets = given.Where(e => e != null && !e.IsDeleted).ToList();
            if (targets.Count == 0 || !Accuracy.LengthIsPositive(leftDistance) && !Accuracy.LengthIsPositive(rightDistance))
                throw CommandException.Create(Name);

            foreach (KeyValuePair<INominalBody, ICollection<IEvaluation>> bodyTargets in ConstantFilletCommand.GroupByBody(targets))
            {
                INominalBody body = bodyTargets.Key;
                var edgeStops = new MultiValueDictionary<IEdge, IChamferStop>();
                foreach (INominalEdge edge in stops.Keys.Where(e => !e.IsDeleted && Occurrence.GetMaster(e).Parent == body))
                    edgeStops.AddRange(Occurrence.GetMaster(edge).ModelerEdge, stops.GetValues(edge));
                if (Copy)
                    NominalBody.Create(body.Parent, body.Form.Body.Copy());

                using (ReusableLabelTracker tracker = new ReusableLabelTracker(body))
                {
                    ICollection<IEdge> edges = ConstantFilletCommand.TakeOffTreatments(body, bodyTargets.Value, tracker);
                    var details = new List<IBlendDetails> { new BlendDetails(edges, leftDistance, rightDistance, edgeStops) };
                    ICollection<IBlendedEdge> blended = edges.Count == 0 ? null : body.Form.Body.ChamferEdges(details, tracker);
                    if (blended == null || blended.Count == 0)
                        throw CommandException.Create(Name, body);
                    ConstantFilletCommand.AddNewFaces(body, blended, NewEvaluations);
                    foreach (IBlendedEdge blendedEdge in blended.Where(b => b.Edge != null && b.Face != null))
                    {
                        INominalFace face = body.Form.GetDesignFace(blendedEdge.Face);
                        if (face != null)
                            edgeToChamferFace[blendedEdge.Edge] = face;
                    }
                }
            }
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
            initializer = new ChamferCommandInitializer(Window, points, leftDistance, rightDistance, Copy);
            initializer.ChamferStops = stops.Keys.SelectMany(edge => stops.GetValues(edge).Select(stop => new ChamferStopRecorder(edge, stop))).ToList();
            return initializer;
        }

        public IHasExecutableCommand GetExecutableCommand()
        {
            return initializer;
        }
    }
}
