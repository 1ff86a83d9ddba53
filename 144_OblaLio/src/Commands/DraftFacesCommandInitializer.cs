using System.Collections.Generic;
using System.Linq;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a draft of faces: the faces (as picked) with the curves they meet the
    /// parting plane at, the reference faces, the parting plane, the angle, the modification
    /// options, the side and the extrude type.
    /// </summary>
    public class DraftFacesCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;

        public DraftFacesCommandInitializer(IInteractionWindow window, IDictionary<SelectionPoint, ITrimmedCurve> referenceCurves, ICollection<SelectionPoint> facesToDraft,
            ICollection<SelectionPoint> refNomFaces, IPlane plane, double draftAngle, ModificationOptions options, DraftSide draftSide, ExtrudeType extrudeOpType,
            ICommandInfo info = null)
            : base(true, info)
        {
            Argument.IsNotNull("facesToDraft", facesToDraft);
            this.window = window;
            ReferenceCurves = referenceCurves ?? new Dictionary<SelectionPoint, ITrimmedCurve>();
            FacesToDraft = facesToDraft;
            RefNomFaces = refNomFaces ?? new List<SelectionPoint>();
            Plane = plane;
            DraftAngle = draftAngle;
            Options = options;
            DraftSide = draftSide;
            ExtrudeOpType = extrudeOpType;
            Name = "Draft";
        }

        /// <summary>The curve each face meets the parting plane at.</summary>
        public IDictionary<SelectionPoint, ITrimmedCurve> ReferenceCurves { get; private set; }

        public ICollection<SelectionPoint> FacesToDraft { get; private set; }

        public ICollection<SelectionPoint> RefNomFaces { get; private set; }

        public IPlane Plane { get; private set; }

        public double DraftAngle { get; private set; }

        public ModificationOptions Options { get; private set; }

        public DraftSide DraftSide { get; private set; }

        public ExtrudeType ExtrudeOpType { get; private set; }

        public override ICommand GetCommand()
        {
            return new DraftFacesCommand(InteractionWindow.ActiveWindow ?? window, FacesToDraft.Select(p => p.Target).OfType<INominalFace>().ToList(),
                RefNomFaces.Select(p => p.Target).OfType<INominalFace>().ToList(), Plane, DraftAngle, Options, DraftSide, ExtrudeOpType);
        }
    }
}
