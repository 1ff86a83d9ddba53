using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Forces the objects of each contact to share their topology: for each coincident problem
    /// area not excluded (or, without areas, for each list of selection points) the faces of the
    /// contact - the faces among its objects, else all faces of its bodies - are imprinted on each
    /// other within the tolerance (the modeler's overlapping-face imprint), and the faces they
    /// became are put in one shared topology face group of the active window's root part. The areas
    /// shared are marked fixed.
    /// </summary>
    public sealed class AdvancedForceShareTopologyCommand : WindowCommand, ICommand
    {
        /// <summary>The command for the problem areas found within the tolerance.</summary>
        public AdvancedForceShareTopologyCommand(IInteractionWindow window, ICollection<ICoincidentProblemArea> problemAreas, double tolerance)
            : this(window, problemAreas, null, tolerance, false)
        {
        }

        private AdvancedForceShareTopologyCommand(IInteractionWindow window, ICollection<ICoincidentProblemArea> problemAreas,
            ICollection<ICollection<SelectionPoint>> selections, double tolerance, bool fromSelection)
            : base(window)
        {
            ProblemAreas = problemAreas == null ? new List<ICoincidentProblemArea>() : problemAreas.Where(p => p != null).ToList();
            Selections = selections ?? new List<ICollection<SelectionPoint>>();
            Tolerance = tolerance;
            FromSelection = fromSelection;
            CreatedGroups = new List<ISharedTopologyFaceGroup>();
        }

        /// <summary>
        /// The command for the problem areas found within the tolerance; selections are the
        /// selection points of the contacts, shared when there are no areas.
        /// </summary>
        public static AdvancedForceShareTopologyCommand Create(IInteractionWindow window, ICollection<ICoincidentProblemArea> problemAreas,
            ICollection<ICollection<SelectionPoint>> selections, double tolerance, bool fromSelection)
        {
            return new AdvancedForceShareTopologyCommand(window, problemAreas, selections, tolerance, fromSelection);
        }

        /// <summary>The contacts shared.</summary>
        public ICollection<ICoincidentProblemArea> ProblemAreas { get; private set; }

        /// <summary>The selection points of each contact.</summary>
        public ICollection<ICollection<SelectionPoint>> Selections { get; private set; }

        /// <summary>The distance within which the contacts were found.</summary>
        public double Tolerance { get; private set; }

        /// <summary>Whether the contacts come from the selection rather than from a search.</summary>
        public bool FromSelection { get; private set; }

        /// <summary>The shared topology face groups made.</summary>
        public ICollection<ISharedTopologyFaceGroup> CreatedGroups { get; private set; }

        public string Name
        {
            get { return "Force Share Topology"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            var contacts = new List<ICollection<IEvaluation>>();
            var areasShared = new List<ICoincidentProblemArea>();
            foreach (ICoincidentProblemArea area in ProblemAreas)
            {
                if (area.IsExcluded || area.IsFixed)
                    continue;
                var evals = new List<IEvaluation>();
                if (area.Evals != null)
                    evals.AddRange(area.Evals);
                if (area.Bodies != null)
                    evals.AddRange(area.Bodies);
                contacts.Add(evals);
                areasShared.Add(area);
            }
            if (ProblemAreas.Count == 0)
            {
                foreach (ICollection<SelectionPoint> points in Selections)
                    contacts.Add(SelectionPoint.Evaluations(points).ToList());
            }

            IPart part = CurrentPartHelper.GetRootPart(Window);
            foreach (ICollection<IEvaluation> contact in contacts)
            {
                List<INominalFace> faces = GetContactFaces(contact);
                if (faces.Count < 2)
                    continue;
                using (var progress = new ProgressTrackerTask(1, false))
                    DefaultModeler.Modeler.ImprintOverlappingFaces(faces.Select(f => f.ModelerFace).ToList(), progress, Tolerance);

                var shared = new List<INominalFace>();
                foreach (INominalFace face in faces)
                    shared.AddRange(face.WalkSelfOrSurvivors.OfType<INominalFace>().Where(f => !f.IsDeleted));
                shared = shared.Distinct().ToList();
                if (part != null && shared.Count > 1)
                {
                    ISharedTopologyFaceGroup group = SharedTopologyFaceGroup.Create(part, shared, Tolerance);
                    if (group != null)
                        CreatedGroups.Add(group);
                }
            }
            foreach (ICoincidentProblemArea area in areasShared)
                area.IsFixed = true;
        }

        /// <summary>
        /// The master faces of a contact: the faces among its objects, else all faces of the
        /// bodies among them (or of the bodies of its other objects).
        /// </summary>
        private static List<INominalFace> GetContactFaces(ICollection<IEvaluation> contact)
        {
            var live = contact.Where(e => e != null && !e.IsDeleted).ToList();
            List<INominalFace> faces = live.OfType<INominalFace>().Select(f => Occurrence.GetMaster(f)).Distinct().ToList();
            if (faces.Count > 1)
                return faces;
            var bodies = new List<INominalBody>();
            foreach (IEvaluation eval in live)
            {
                INominalBody body = BodyCombineHelper.GetNominalBody(eval);
                if (body != null && !body.IsDeleted)
                    bodies.Add(Occurrence.GetMaster(body));
            }
            return bodies.Distinct().SelectMany(b => b.Faces).Distinct().ToList();
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
