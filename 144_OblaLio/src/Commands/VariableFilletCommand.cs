using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Makes variable radius rounds: the rounds picked (or the edges picked) are rounded again
    /// through fillet points (a place along the round, its proportion along the track and the
    /// radius there), linearly or smoothly between them. The pull tool keeps one command, Resets
    /// it when a pull starts and Updates it: with the points of each round face, or with an offset
    /// that changes every radius of the rounds picked. Edges picked with a radius get a round of
    /// that radius at both ends. The rounds are taken off first (ConstantFilletCommand's
    /// TakeOffTreatments) and each point goes to the edge left nearest to it.
    /// </summary>
    public sealed class VariableFilletCommand : ICommand
    {
        private readonly MultiValueDictionary<INominalFace, IFilletPoint> facePoints = new MultiValueDictionary<INominalFace, IFilletPoint>();
        private ICollection<IEvaluation> selection = new List<IEvaluation>();
        private double? radius;
        private double offset;
        private bool select;

        /// <summary>A command the pull tool sets up with Reset and Update.</summary>
        public VariableFilletCommand()
        {
            IsLinear = true;
            NewEvaluations = new List<IEvaluation>();
        }

        /// <summary>A command set up with Reset and Update; select makes the new round faces the selection.</summary>
        public VariableFilletCommand(IInteractionWindow window, bool select)
            : this()
        {
            Window = window;
            this.select = select;
        }

        /// <summary>Rounds the window's selection with the radius at both ends.</summary>
        public VariableFilletCommand(IInteractionWindow window, double radius, bool select)
            : this(window, select)
        {
            this.radius = radius;
            this.selection = window.RootContext.Selection.ToList();
        }

        public IInteractionWindow Window { get; set; }

        /// <summary>Whether the radius varies linearly between the points (else smoothly).</summary>
        public bool IsLinear { get; set; }

        /// <summary>Whether the last update of a face added a control point to its round.</summary>
        public bool IsAddControl { get; private set; }

        /// <summary>The round faces made, once the command has run.</summary>
        public ICollection<IEvaluation> NewEvaluations { get; private set; }

        public string Name
        {
            get { return "Variable Round"; }
        }

        public bool IsAborted
        {
            get { return false; }
        }

        /// <summary>
        /// Whether the selection makes a new variable round: live edges only, each between two
        /// faces none of which is a round. vertexEdges holds the edges at each of their ends.
        /// </summary>
        public static bool CheckIsCreateNew(ICollection<IEvaluation> selection, out IMultiValueDictionary<IVertex, INominalEdge> vertexEdges)
        {
            vertexEdges = new MultiValueDictionary<IVertex, INominalEdge>();
            if (selection == null || selection.Count == 0 || !selection.All(e => e is INominalEdge && !e.IsDeleted))
                return false;
            foreach (INominalEdge edge in selection.Cast<INominalEdge>())
            {
                if (edge.Faces.Count != 2 || edge.Faces.Any(f => Fillet3DHelper.IsFilletFace(f)))
                    return false;
                IEdge modelerEdge = Occurrence.GetMaster(edge).ModelerEdge;
                if (modelerEdge.Start != null)
                    vertexEdges.Add(modelerEdge.Start, edge);
                if (modelerEdge.End != null)
                    vertexEdges.Add(modelerEdge.End, edge);
            }
            return true;
        }

        public void Reset(IInteractionWindow window, ICollection<IEvaluation> selection)
        {
            Window = window;
            this.selection = selection == null ? new List<IEvaluation>() : selection.ToList();
            facePoints.Clear();
            offset = 0;
            IsAddControl = false;
            NewEvaluations = new List<IEvaluation>();
        }

        /// <summary>Every radius of the rounds picked changes by the offset.</summary>
        public void Update(double offset)
        {
            this.offset = offset;
        }

        /// <summary>The points of each round face; replace drops the points given before.</summary>
        public void Update(IMultiValueDictionary<INominalFace, FilletPoint> points, bool replace)
        {
            if (replace)
                facePoints.Clear();
            if (points == null)
                return;
            foreach (INominalFace face in points.Keys)
            {
                facePoints.RemoveKey(face);
                foreach (KeyValuePair<INominalFace, ICollection<FilletPoint>> pair in points.Where(p => p.Key == face))
                    foreach (FilletPoint point in pair.Value)
                        facePoints.Add(face, point);
            }
        }

        /// <summary>The points of one round face.</summary>
        public void Update(INominalFace face, IList<IFilletPoint> points)
        {
            if (face == null || points == null)
                return;
            ICollection<FilletPoint> existing;
            int before = Fillet3DHelper.GetFilletPoints(face, out existing) ? existing.Count : 2;
            IsAddControl = points.Count > before;
            facePoints.RemoveKey(face);
            foreach (IFilletPoint point in points)
                facePoints.Add(face, point);
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            NewEvaluations = new List<IEvaluation>();
            List<IEvaluation> targets = selection.Where(e => e != null && !e.IsDeleted).ToList();
            foreach (INominalFace face in facePoints.Keys.Where(f => !f.IsDeleted && !targets.Contains(f)))
                targets.Add(face);
            if (targets.Count == 0)
                throw CommandException.Create(Name);

            foreach (KeyValuePair<INominalBody, ICollection<IEvaluation>> bodyTargets in ConstantFilletCommand.GroupByBody(targets))
            {
                INominalBody body = bodyTargets.Key;
                List<IFilletPoint> points = GetPoints(bodyTargets.Value);
                using (ReusableLabelTracker tracker = new ReusableLabelTracker(body))
                {
                    ICollection<IEdge> edges = ConstantFilletCommand.TakeOffTreatments(body, bodyTargets.Value, tracker);
                    if (edges.Count == 0 || points.Count == 0)
                        throw CommandException.Create(Name, body);
                    var edgePoints = new MultiValueDictionary<IEdge, IFilletPoint>();
                    foreach (IFilletPoint point in points)
                    {
                        IEdge nearest = edges.OrderBy(e => (e.ProjectPoint(point.RefPoint).Point - point.RefPoint).Magnitude).First();
                        edgePoints.Add(nearest, point);
                    }
                    var details = new List<IBlendDetails> { new BlendDetails(edgePoints, IsLinear) };
                    ICollection<IBlendedEdge> blended = body.Form.Body.BlendEdges(details, tracker);
                    if (blended == null || blended.Count == 0)
                        throw CommandException.Create(Name, body);
                    ConstantFilletCommand.AddNewFaces(body, blended, NewEvaluations);
                }
            }
            if (select && Window != null)
                ((IHasSelection)Window.RootContext).Selection = NewEvaluations.ToList();
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        /// <summary>
        /// The points of the body's targets: those given for each round face, else its own points
        /// (a constant round's ends), each radius changed by the offset; the ends of edges with the
        /// radius given.
        /// </summary>
        private List<IFilletPoint> GetPoints(ICollection<IEvaluation> targets)
        {
            var points = new List<IFilletPoint>();
            foreach (INominalFace face in targets.OfType<INominalFace>())
            {
                ICollection<IFilletPoint> given;
                if (facePoints.TryGetValues(face, out given) && given.Count > 0)
                {
                    points.AddRange(given.Select(p => Offset(p)));
                    continue;
                }
                ICollection<FilletPoint> own;
                if (Fillet3DHelper.GetFilletPoints(face, out own) && own.Count > 0)
                {
                    points.AddRange(own.Select(p => Offset(p)));
                    continue;
                }
                FilletFace filletFace;
                ITrimmedCurve track = Fillet3DHelper.GetFilletTrack(face);
                if (track != null && FilletFace.GetFilletFace(face.ModelerFace, out filletFace) && filletFace.IsConstant)
                {
                    Point3D start, end;
                    Fillet3DHelper.GetEndPoints(face, track, out start, out end);
                    points.Add(new FilletPoint(start, 0, filletFace.Radius + offset));
                    points.Add(new FilletPoint(end, 1, filletFace.Radius + offset));
                }
            }
            double edgeRadius = (radius ?? 0) + offset;
            if (Accuracy.LengthIsPositive(edgeRadius))
            {
                foreach (INominalEdge edge in targets.OfType<INominalEdge>())
                {
                    IEdge modelerEdge = edge.ModelerEdge;
                    points.Add(new FilletPoint(modelerEdge.StartPoint, 0, edgeRadius));
                    points.Add(new FilletPoint(modelerEdge.EndPoint, 1, edgeRadius));
                }
            }
            return points;
        }

        private IFilletPoint Offset(IFilletPoint point)
        {
            if (Accuracy.LengthIsZero(offset))
                return point;
            return new FilletPoint(point.RefPoint, point.Proportion, point.SignedRadius + (point.SignedRadius < 0 ? -offset : offset));
        }
    }
}
