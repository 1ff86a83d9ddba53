using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Rounds between two faces or edges of one body that need not meet (a face-face blend): a
    /// round of the radius tangent to both supports, on the side of the guide arc when one is
    /// given. The supports are the ones given to Reset, else the first two faces or edges of the
    /// selection. The pull tool keeps one command and drives it with Reset and Update.
    /// </summary>
    public sealed class EntityEntityFilletCommand : ICommand, ICreateEdgeTreatmentCommand
    {
        private ICollection<IEvaluation> selection = new List<IEvaluation>();
        private IEvaluation firstSupport;
        private IEvaluation secondSupport;
        private Arc guideArc;
        private double radius;

        /// <summary>A command the pull tool sets up with Reset and Update.</summary>
        public EntityEntityFilletCommand()
        {
            NewEvaluations = new List<IEvaluation>();
        }

        /// <summary>A command set up with Reset and Update before it runs.</summary>
        public EntityEntityFilletCommand(IInteractionWindow window)
            : this()
        {
            Window = window;
        }

        /// <summary>The window the command works in.</summary>
        public IInteractionWindow Window { get; set; }

        /// <summary>The round is made as a new surface, not extending the faces around it.</summary>
        public bool ForceNewSurface { get; set; }

        /// <summary>The round faces made by the last run.</summary>
        public ICollection<IEvaluation> NewEvaluations { get; private set; }

        public bool IsAborted
        {
            get { return false; }
        }

        public string Name
        {
            get { return "Face-Face Round"; }
        }

        /// <summary>The window and the two faces or edges rounded between.</summary>
        public void Reset(IInteractionWindow window, ICollection<IEvaluation> selection)
        {
            Reset(window, selection, null, null, null);
        }

        /// <summary>
        /// The window, the selection, the two supports (null: the first two faces or edges of the
        /// selection) and the guide arc whose middle the round passes near (null for none).
        /// </summary>
        public void Reset(IInteractionWindow window, ICollection<IEvaluation> selection, IEvaluation firstSupport, IEvaluation secondSupport, Arc guideArc)
        {
            Window = window;
            this.selection = selection != null ? selection.ToList() : new List<IEvaluation>();
            this.firstSupport = firstSupport;
            this.secondSupport = secondSupport;
            this.guideArc = guideArc;
        }

        /// <summary>The radius.</summary>
        public void Update(double radius)
        {
            this.radius = radius;
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            NewEvaluations = new List<IEvaluation>();
            List<IEvaluation> supports = (firstSupport != null && secondSupport != null)
                ? new List<IEvaluation> { firstSupport, secondSupport }
                : selection.Where(e => e != null && !e.IsDeleted && (e is INominalFace || e is INominalEdge)).Take(2).ToList();
            if (supports.Count != 2 || !Accuracy.LengthIsPositive(radius))
                throw CommandException.Create(Name);

            ITopology first = GetTopology(supports[0]);
            ITopology second = GetTopology(supports[1]);
            INominalBody body = GetBody(supports[0]);
            if (first == null || second == null || body == null || body != GetBody(supports[1]))
                throw CommandException.Create(Name);

            Point3D? helpPoint = guideArc == null ? (Point3D?)null : ((ITrimmedCurve)guideArc).MidPoint;
            ICollection<IFace> faces = body.Form.Body.ApplyEntityEntityBlend(first, second, radius, helpPoint, new BodyTracker(body));
            if (faces == null || faces.Count == 0)
                throw CommandException.Create(Name, body);
            foreach (IFace face in faces)
            {
                INominalFace nomFace = body.Form.GetDesignFace(face);
                if (nomFace != null)
                    NewEvaluations.Add(nomFace);
            }
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        private static ITopology GetTopology(IEvaluation support)
        {
            IEvaluation master = Occurrence.GetMaster(support);
            if (master is INominalFace)
                return ((INominalFace)master).ModelerFace;
            if (master is INominalEdge)
                return ((INominalEdge)master).ModelerEdge;
            return null;
        }

        private static INominalBody GetBody(IEvaluation support)
        {
            IEvaluation master = Occurrence.GetMaster(support);
            if (master is INominalFace)
                return ((INominalFace)master).Parent;
            if (master is INominalEdge)
                return ((INominalEdge)master).Parent;
            return null;
        }
    }
}
