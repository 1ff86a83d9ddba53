using System.Drawing;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Extracts beams from solids. Its profile step makes a beam profile part of a planar
    /// section, as <see cref="BeamProfileAspect"/> reads one: one body (a copy of the section),
    /// its one face marked by a colour override, and one coordinate system whose frame lies at the
    /// section's centroid in the section's plane.
    /// </summary>
    public sealed class ExtractBeamFromSolidCommand
    {
        /// <summary>
        /// The colour that marks the section face of a profile part.
        /// </summary>
        static readonly Color SectionFaceColor = Color.Orange;

        /// <summary>
        /// Makes profilePart the beam profile of the planar one-face section body (which is
        /// copied; the caller keeps it). frame is the profile's frame: at the centroid of the
        /// section, its X and Y in the section's plane, its Z along the face's outward normal.
        /// Returns profilePart, or null when the section is not one planar face.
        /// </summary>
        public static IPart CreateProfile(IDesignContext context, IPart profilePart, ISolidBody body, out IFrame frame)
        {
            frame = null;
            if (body == null || profilePart == null)
                return null;

            IFace face;
            if (!((IBodyWithFacesInternal)body).Faces.TryGetSingleMember(out face))
                return null;
            IPlane plane = face.GetGeometry<IPlane>();
            if (plane == null)
                return null;

            // The outward normal of a reversed face runs against the plane's Z, so its Y is
            // turned over to keep the frame right-handed about that normal.
            IFrame planeFrame = face.IsReversed
                ? new Frame(plane.Frame.Origin, plane.Frame.DirX, -plane.Frame.DirY)
                : plane.Frame;
            Point3D origin = planeFrame.Origin;
            BeamProperties properties = BeamProperties.TryGetBeamProperties(face, planeFrame);
            if (properties != null)
                origin = origin + properties.CentroidX * planeFrame.DirX + properties.CentroidY * planeFrame.DirY;
            frame = new Frame(origin, planeFrame.DirX, planeFrame.DirY);

            IPart master = Occurrence.GetMaster(profilePart);
            INominalBody sectionBody = NominalBody.Create(master, body.Copy());
            AppearanceHelper.SetColor(sectionBody.Faces.First(), SectionFaceColor);
            ImplicitCoordinateSystem.Create(master, frame);
            return profilePart;
        }
    }
}
