using System.Collections.Generic;
using OblaLio.Modeler;
using OblaLio.Properties;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Makes Icepak openings at a face with the modeler's opening operation (the cut-outs at the
    /// face, taken as valid): each is a new body marked as an Icepak opening. When none is made,
    /// the status says so.
    /// </summary>
    public sealed class IcepakOpeningCommand : WindowCommand, ICommand
    {
        private readonly INominalFace face;

        public IcepakOpeningCommand(IInteractionWindow window, INominalFace face)
            : base(window)
        {
            Argument.IsNotNull("face", face);
            this.face = face;
            CreatedBodies = new List<INominalBody>();
        }

        /// <summary>The openings made.</summary>
        public ICollection<INominalBody> CreatedBodies { get; private set; }

        public string Name
        {
            get { return "Icepak Opening"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            IList<ISolidBody> openings = null;
            INominalFace master = null;
            if (!face.IsDeleted)
            {
                master = Occurrence.GetMaster(face);
                openings = ((ISolidBodyInternal)master.Parent.Form.Body).IcepakOpening(new CopyTracker(TrackerOptions.None), master.ModelerFace, true);
            }
            if (openings != null)
            {
                foreach (ISolidBody opening in openings)
                {
                    if (opening == null)
                        continue;
                    INominalBody nomBody = NominalBody.Create(master.Parent.Parent, opening);
                    IcepakBodyAspect.Create(nomBody, IcepakObjectType.IcepakOpening, IcepakGeometryType.UnknownGeometry);
                    CreatedBodies.Add(nomBody);
                }
            }
            if (CreatedBodies.Count == 0)
                Session.Current.StatusQueue.ReportStatus(Resources.IcepakOpeningNoBodiesCreated, StatusMessageType.Warning);
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
