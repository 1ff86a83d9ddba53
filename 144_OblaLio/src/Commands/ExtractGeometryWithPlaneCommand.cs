using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Extracts what the window's clip planes keep as new bodies: each shown body of the window's
    /// root part is copied into world space and cut to the kept side of the clip planes (the side
    /// behind a plane, or in front of it for an inverse clip; united clips keep what any of them
    /// keeps), and each piece left becomes a body of the root part. The source bodies stay.
    /// </summary>
    public sealed class ExtractGeometryWithPlaneCommand : WindowCommand, ICommand
    {
        private readonly List<INominalBody> createdBodies = new List<INominalBody>();

        public ExtractGeometryWithPlaneCommand(IInteractionWindow window)
            : base(window)
        {
        }

        /// <summary>Runs the command in the window.</summary>
        public static bool Execute(IInteractionWindow window)
        {
            if (window == null)
                return false;
            return Session.Current.ExecuteCommand(new ExtractGeometryWithPlaneCommand(window));
        }

        /// <summary>The bodies made, once the command has run.</summary>
        public ICollection<INominalBody> CreatedBodies
        {
            get { return createdBodies; }
        }

        public string Name
        {
            get { return "Extract Geometry with Plane"; }
        }

        public void Prepare()
        {
            if (Window.ClipDatums.Count == 0 || Window.RootPart == null)
                throw CommandException.Create(Name);
        }

        public void Apply()
        {
            createdBodies.Clear();
            IList<ClipDatumPlane> planes;
            if (!Window.GetCutPlanes(false, out planes))
                throw CommandException.Create(Name);
            IPart root = Window.RootPart;

            foreach (INominalBody nomBody in root.WalkAllBodies.ToList())
            {
                var visibility = nomBody as IHasVisibility;
                if (nomBody.IsDeleted || (visibility != null && !AppearanceHelper.IsVisible(visibility, Window.VisualOverrides)))
                    continue;

                ISolidBody piece = Occurrence.GetMaster(nomBody).Form.Body.Copy();
                if (nomBody is IOccurrence)
                    piece.Transform(TransformOcc.GetTransformFromMaster(nomBody));
                if (!CutToKeptSide(piece, planes) || piece.Faces.Count == 0)
                    continue;

                INominalBody created = NominalBody.Create(root, piece);
                createdBodies.Add(created);
                createdBodies.AddRange(new BodyTracker(created).SeparateBodies());
            }
            createdBodies.RemoveAll(b => b.IsDeleted || b.Faces.Count == 0);
            if (createdBodies.Count == 0)
                throw CommandException.Create(Name);
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        /// <summary>
        /// Cuts the body to what the planes keep: the kept half spaces of the planes that are not
        /// united in turn, and the union of the kept half spaces of the united ones.
        /// </summary>
        private static bool CutToKeptSide(ISolidBody body, IList<ClipDatumPlane> planes)
        {
            ISolidBody unitedSpace = null;
            foreach (ClipDatumPlane clip in planes)
            {
                ISolidBody halfSpace = CreateKeptHalfSpace(body, clip);
                if (!clip.Union)
                {
                    if (!body.Boolean(halfSpace, BooleanOperation.Intersect, new BooleanOptions(), null, null))
                        return false;
                }
                else if (unitedSpace == null)
                    unitedSpace = halfSpace;
                else if (!unitedSpace.Boolean(halfSpace, BooleanOperation.Unite, new BooleanOptions(), null, null))
                    return false;
            }
            return unitedSpace == null || body.Boolean(unitedSpace, BooleanOperation.Intersect, new BooleanOptions(), null, null);
        }

        /// <summary>
        /// A block standing on the clip plane, larger than the body, on the side the clip keeps.
        /// </summary>
        private static ISolidBody CreateKeptHalfSpace(ISolidBody body, ClipDatumPlane clip)
        {
            IPlane plane = clip.Plane;
            Box box = body.GetBoundingBox(Matrix.Identity);
            double size = 2 * (box.Size.Magnitude + (box.Center - plane.Origin).Magnitude);
            Vector dirU = plane.DirX.UnitVector;
            Vector dirV = plane.DirY.UnitVector;
            if (!clip.Inverse)
                dirV = -dirV;
            Point3D corner = plane.Origin - 0.5 * size * plane.DirX.UnitVector - 0.5 * size * plane.DirY.UnitVector;
            if (!clip.Inverse)
                corner = corner + size * plane.DirY.UnitVector;
            return DefaultModeler.Modeler.CreateBlock(corner, dirU, dirV, size, size, size);
        }
    }
}
