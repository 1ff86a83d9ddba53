using System.Collections.Generic;
using System.Linq;
using OblaLio.Modeler;
using OblaLio.Properties;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Makes an Icepak grille with the modeler's grille operations: from a polygonal sheet body
    /// and a face of it; from the picked opening bodies; or from the openings the modeler finds
    /// at a picked face. The grille is a new body, named as grilles are, marked as an Icepak
    /// grille with its free area ratio; openings picked are deleted unless they are preserved.
    /// </summary>
    public sealed class IcepakGrilleCommand : WindowCommand, ICommand
    {
        /// <summary>The modeler's grille type for a grille made from openings.</summary>
        private const int GrilleFromOpenings = 3;

        private readonly bool selectOpenings;
        private readonly bool selectFace;
        private readonly bool polygonalSelected;
        private readonly int grilleType;
        private readonly ICollection<INominalBody> openings;
        private readonly INominalFace face;
        private readonly INominalBody customBody;
        private readonly bool preserveOpenings;

        /// <summary>
        /// grilleType is the tool's: 0 rectangular, 1 circular, 2 polygonal, 3 inclined
        /// rectangle, 4 automatic.
        /// </summary>
        public IcepakGrilleCommand(IInteractionWindow window, bool selectOpenings, bool selectFace, bool polygonalSelected, int grilleType,
            ICollection<INominalBody> openings, INominalFace face, INominalBody customBody, bool preserveOpenings)
            : base(window)
        {
            this.selectOpenings = selectOpenings;
            this.selectFace = selectFace;
            this.polygonalSelected = polygonalSelected;
            this.grilleType = grilleType;
            this.openings = openings == null ? new List<INominalBody>() : openings.Where(b => b != null).ToList();
            this.face = face;
            this.customBody = customBody;
            this.preserveOpenings = preserveOpenings;
            CreatedBodies = new List<INominalBody>();
        }

        /// <summary>The grille made, if any.</summary>
        public ICollection<INominalBody> CreatedBodies { get; private set; }

        public string Name
        {
            get { return Resources.IcepakGrilleCommandName; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            var tracker = new CopyTracker(TrackerOptions.None);
            ISolidBody grille = null;
            double freeAreaRatio = 0;
            IPart part = null;
            var openingsUsed = new List<INominalBody>();

            if (polygonalSelected && customBody != null && !customBody.IsDeleted && face != null && !face.IsDeleted)
            {
                INominalBody master = Occurrence.GetMaster(customBody);
                part = master.Parent;
                grille = ((ISolidBodyInternal)master.Form.Body).IcepakGrilleFromPolygonalSheet(tracker, Occurrence.GetMaster(face).ModelerFace, out freeAreaRatio);
            }
            else if (selectOpenings)
            {
                openingsUsed = openings.Where(b => !b.IsDeleted).Select(b => Occurrence.GetMaster(b)).Distinct().ToList();
                if (openingsUsed.Count > 0)
                {
                    part = openingsUsed[0].Parent;
                    grille = ((ISolidBodyInternal)openingsUsed[0].Form.Body).IcepakGrilleFromOpenings(tracker, openingsUsed.Select(b => b.Form.Body).ToList(), GrilleFromOpenings, out freeAreaRatio);
                }
            }
            else if (selectFace && face != null && !face.IsDeleted)
            {
                INominalFace masterFace = Occurrence.GetMaster(face);
                part = masterFace.Parent.Parent;
                var bodyInternal = (ISolidBodyInternal)masterFace.Parent.Form.Body;
                IList<ISolidBody> found = bodyInternal.IcepakOpening(tracker, masterFace.ModelerFace, true);
                if (found != null && found.Count > 0)
                    grille = bodyInternal.IcepakGrilleFromOpenings(tracker, found, GrilleFromOpenings, out freeAreaRatio);
            }

            if (grille == null || part == null)
            {
                Session.Current.StatusQueue.ReportStatus(Resources.IcepakGrilleFailureError, StatusMessageType.Error);
                return;
            }

            INominalBody nomBody = NominalBody.Create(part, grille);
            CaptionHelper.SetName(nomBody, Resources.IcepakGrilleBodyName, false, true);
            IcepakBodyAspect.Create(nomBody, IcepakObjectType.IcepakGrille, GetGeometryType(grilleType), freeAreaRatio);
            CreatedBodies.Add(nomBody);

            if (!preserveOpenings)
            {
                foreach (INominalBody opening in openingsUsed)
                    opening.Delete();
            }
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        /// <summary>The shape of a grille of the tool's grille type; unknown for automatic.</summary>
        private static IcepakGeometryType GetGeometryType(int grilleType)
        {
            switch (grilleType)
            {
                case 0:
                    return IcepakGeometryType.AxisAlignedRectangle;
                case 1:
                    return IcepakGeometryType.Circle;
                case 2:
                    return IcepakGeometryType.TwoDimensionalPolygon;
                case 3:
                    return IcepakGeometryType.InclinedRectangle;
                default:
                    return IcepakGeometryType.UnknownGeometry;
            }
        }
    }
}
