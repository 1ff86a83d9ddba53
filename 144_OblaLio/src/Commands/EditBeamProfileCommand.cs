/*
 * Command that opens a part for section editing: Apply restores the part's design window and does
 * the rest only when that succeeds. If the part's beam profile aspect yields section data, the
 * view is turned onto the section frame's plane, and a section plane there becomes the window's
 * section site in Plane mode. Prepare, Complete and Finally do nothing, and IsAborted is always
 * false.
 */
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{

    public sealed class EditBeamProfileCommand : ICommand
    {

        private readonly IPart part;
        public EditBeamProfileCommand(IPart part)
        {
            this.part = part;
        }
        public string Name => Properties.Resources.EditBeamProfileCommandName;

        public void Prepare()
        {
        }

        public void Apply()
        {
            if (ApplicationHelper.Instance.IMainForm.RestoreDesignWindow(part))
            {
                var window = InteractionWindow.ActiveWindow;
                // Orient the view onto the beam's section plane
                var beamprofileaspect = BeamProfileAspect.GetBeamProfileAspect(part);
                if (beamprofileaspect != null && beamprofileaspect.TryGetSectionData(out INominalFace face, out ICoordinateSystem coordinatesystem, out IFrame frame))
                {
                    // The plane uses the frame origin with its X and Y axes; the face and
                    // coordinate system returned alongside it are not used.
                    IPlane refplane = new Plane(frame.Origin, frame.DirX, frame.DirY);
                    window.ActiveView.SetViewOntoPlane(refplane, true, null, true, false);

                    var section = SectionPlane.Create(part, refplane);
                    window.SetSectionSite(section);
                    window.SectionMode = SectionMode.Plane;

                }
                MainForm.ActivateGroupTab();
            }
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        public bool IsAborted => false;
    }
}
