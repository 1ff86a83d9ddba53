using System.Collections.Generic;
using System.Linq;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays an Icepak grille (<see cref="IcepakGrilleCommand"/>): how it was picked
    /// (openings, a face, or a polygonal sheet), the grille type, the openings, the face and the
    /// sheet body as picked, and whether the openings are kept.
    /// </summary>
    public class IcepakGrilleCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;

        public IcepakGrilleCommandInitializer(IInteractionWindow window, bool selectOpenings, bool selectFace, bool polygonalGrilleSelected, int grilleType,
            ICollection<SelectionPoint> openingSelPoints, SelectionPoint faceSelPoint, SelectionPoint customBodySelPoint, bool preserveOpenings, ICommandInfo info = null)
            : base(true, info)
        {
            this.window = window;
            SelectOpenings = selectOpenings;
            SelectFace = selectFace;
            PolygonalGrilleSelected = polygonalGrilleSelected;
            GrilleType = grilleType;
            OpeningSelPoints = openingSelPoints ?? new List<SelectionPoint>();
            FaceSelPoint = faceSelPoint;
            CustomBodySelPoint = customBodySelPoint;
            PreserveOpenings = preserveOpenings;
        }

        /// <summary>Whether the grille is made from picked openings.</summary>
        public bool SelectOpenings { get; private set; }

        /// <summary>Whether the grille is made from the openings at a picked face.</summary>
        public bool SelectFace { get; private set; }

        /// <summary>Whether the grille is made from a polygonal sheet.</summary>
        public bool PolygonalGrilleSelected { get; private set; }

        /// <summary>The tool's grille type: 0 rectangular, 1 circular, 2 polygonal, 3 inclined rectangle, 4 automatic.</summary>
        public int GrilleType { get; private set; }

        /// <summary>The openings, as picked.</summary>
        public ICollection<SelectionPoint> OpeningSelPoints { get; private set; }

        /// <summary>The face, as picked.</summary>
        public SelectionPoint FaceSelPoint { get; private set; }

        /// <summary>The polygonal sheet body, as picked.</summary>
        public SelectionPoint CustomBodySelPoint { get; private set; }

        /// <summary>Whether the openings are kept.</summary>
        public bool PreserveOpenings { get; private set; }

        public override ICommand GetCommand()
        {
            List<INominalBody> openings = SelectionPoint.Evaluations(OpeningSelPoints).OfType<INominalBody>().ToList();
            return new IcepakGrilleCommand(window ?? InteractionWindow.ActiveWindow, SelectOpenings, SelectFace, PolygonalGrilleSelected, GrilleType, openings,
                FaceSelPoint.Target as INominalFace, CustomBodySelPoint.Target as INominalBody, PreserveOpenings);
        }
    }
}
