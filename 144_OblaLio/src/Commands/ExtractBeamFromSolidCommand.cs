using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Extracts beams from solids. Its profile step makes a beam profile part of a planar
    /// section, as <see cref="BeamProfileAspect"/> reads one: one body (a copy of the section),
    /// its one face marked by a colour override, and one coordinate system whose frame lies at the
    /// section's centroid in the section's plane.
    /// </summary>
    public sealed class ExtractBeamFromSolidCommand : ICommand
    {
        /// <summary>
        /// The colour that marks the section face of a profile part.
        /// </summary>
        static readonly Color SectionFaceColor = Color.Orange;

        private readonly IRootContext context;
        private readonly ICollection<INominalBody> bodies;

        private ExtractBeamFromSolidCommand(IRootContext context, ICollection<INominalBody> bodies)
        {
            this.context = context;
            this.bodies = bodies;
        }

        /// <summary>
        /// The command for the bodies the selection points name; null when they name none.
        /// </summary>
        public static ExtractBeamFromSolidCommand Create(IRootContext context, ICollection<SelectionPoint> selectionPoints)
        {
            if (context == null || selectionPoints == null)
                return null;
            List<INominalBody> bodies = selectionPoints.Select(point => point.Target).OfType<INominalBody>().Distinct().ToList();
            if (bodies.Count == 0)
                return null;
            return new ExtractBeamFromSolidCommand(context, bodies);
        }

        /// <summary>The beams extracted, once the command has run.</summary>
        public ICollection<IBeam> CreatedBeams { get; private set; }

        public string Name
        {
            get { return "Extract Beam"; }
        }

        public void Prepare()
        {
        }

        /// <summary>
        /// Each body that is a straight prism gives a beam: its section is one of its two
        /// planar end faces (two planar faces facing opposite ways with the same area, the pair
        /// farthest apart), made into a beam profile part under the root part, and its path a
        /// line from the section's centroid through the body to the other end face. The bodies
        /// stay as they are.
        /// </summary>
        public void Apply()
        {
            var created = new List<IBeam>();
            foreach (INominalBody nomBody in bodies)
            {
                if (nomBody.IsDeleted)
                    continue;
                IBeam beam = ExtractBeam(Occurrence.GetMaster(nomBody));
                if (beam != null)
                    created.Add(beam);
            }
            if (created.Count == 0)
                throw CommandException.Create(Name);
            CreatedBeams = created;
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        public bool IsAborted
        {
            get { return false; }
        }

        private IBeam ExtractBeam(INominalBody nomBody)
        {
            IFace section, otherEnd;
            double length;
            if (!TryGetPrismEnds(nomBody, out section, out otherEnd, out length))
                return null;

            IPart parent = nomBody.Parent;
            IDesignContext designContext = context.GetActiveContext<IDesignContext>();
            if (designContext == null)
                return null;
            IPart rootPart = Occurrence.GetMaster(designContext.RootPart);
            ISolidBody sectionBody = ((ISolidBodyInternal)nomBody.Form.Body).CopyFacesIntoNewBody(new List<IFace> { section });
            if (sectionBody == null)
                return null;

            IPart profileMaster = Part.Create(rootPart.Parent, null, PartType.BeamProfile);
            IPart profilePart = Component.Create(rootPart, profileMaster).SourceOccurrence;
            IFrame frame;
            if (CreateProfile(designContext, profilePart, sectionBody, out frame) == null)
                return null;

            Point3D start = frame.Origin;
            Point3D end = start - length * frame.DirZ;
            ISketchCurveContainer sketch = SketchHelper.DemandSketchCurveContainer(parent, null, SketchCurveContainerType.Document, new Plane(start, frame.DirZ, frame.DirX));
            ISketchCurve pathCurve = SketchCurve.CreateComplete(new SketchCurveCreationInfo(sketch, nomBody.Layer), new LineSegment(start, end));
            if (pathCurve == null)
                return null;
            IBeam beam = Beam.Create(parent, new CurveOfSegment(pathCurve, null));
            if (beam == null)
                return null;
            beam.SectionSource = profilePart;
            return beam;
        }

        /// <summary>
        /// The two planar faces of the body that face opposite ways and have the same area, the
        /// pair farthest apart; length is the distance between their planes.
        /// </summary>
        private static bool TryGetPrismEnds(INominalBody nomBody, out IFace section, out IFace otherEnd, out double length)
        {
            section = null;
            otherEnd = null;
            length = 0;
            List<IFace> planarFaces = nomBody.Faces.Select(face => face.ModelerFace).Where(face => face.GetGeometry<IPlane>() != null).ToList();
            for (int i = 0; i < planarFaces.Count; i++)
            {
                IPlane first = planarFaces[i].GetGeometry<IPlane>();
                Direction firstNormal = FaceGeometry.Normal(planarFaces[i]);
                for (int j = i + 1; j < planarFaces.Count; j++)
                {
                    Direction secondNormal = FaceGeometry.Normal(planarFaces[j]);
                    if (!firstNormal.IsOppositeTo(secondNormal))
                        continue;
                    if (!Accuracy.EqualLengths(planarFaces[i].Area, planarFaces[j].Area))
                        continue;
                    IPlane second = planarFaces[j].GetGeometry<IPlane>();
                    double distance = Vector.Dot(first.Frame.Origin - second.Frame.Origin, firstNormal);
                    if (distance > length)
                    {
                        length = distance;
                        section = planarFaces[i];
                        otherEnd = planarFaces[j];
                    }
                }
            }
            return section != null && Accuracy.LengthIsPositive(length);
        }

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
