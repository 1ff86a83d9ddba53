using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Extracts what the window's clip volume keeps as new bodies: each shown body of the window's
    /// root part is copied into world space and cut to the inside of the clip shape, and each
    /// piece left becomes a body of the root part. The source bodies stay. The clip shapes are the
    /// ones the window draws: a sphere of the radius about the center, a cube of edge twice the
    /// radius on the frame, and a cylinder of the radius about the frame's Z axis, as tall as the
    /// cube and centred on it.
    /// </summary>
    public sealed class ExtractGeometryWithClipVolumeCommand : WindowCommand, ICommand
    {
        private readonly List<INominalBody> createdBodies = new List<INominalBody>();
        private readonly Point3D center;
        private readonly double radius;
        private readonly ClipViewShape shape;
        private readonly IFrame frame;

        public ExtractGeometryWithClipVolumeCommand(IInteractionWindow window, Point3D center, double radius, ClipViewShape shape, IFrame frame)
            : base(window)
        {
            Argument.IsNotNull("frame", frame);
            this.center = center;
            this.radius = radius;
            this.shape = shape;
            this.frame = frame;
        }

        /// <summary>Runs the command in the window.</summary>
        public static bool Execute(IInteractionWindow window, Point3D center, double radius, ClipViewShape shape, IFrame frame)
        {
            if (window == null || frame == null)
                return false;
            return Session.Current.ExecuteCommand(new ExtractGeometryWithClipVolumeCommand(window, center, radius, shape, frame));
        }

        /// <summary>The bodies made, once the command has run.</summary>
        public ICollection<INominalBody> CreatedBodies
        {
            get { return createdBodies; }
        }

        public string Name
        {
            get { return "Extract Geometry with Clip Volume"; }
        }

        public void Prepare()
        {
            if (shape == ClipViewShape.None || !Accuracy.LengthIsPositive(radius) || Window.RootPart == null)
                throw CommandException.Create(Name);
        }

        public void Apply()
        {
            createdBodies.Clear();
            IPart root = Window.RootPart;

            foreach (INominalBody nomBody in root.WalkAllBodies.ToList())
            {
                var visibility = nomBody as IHasVisibility;
                if (nomBody.IsDeleted || (visibility != null && !AppearanceHelper.IsVisible(visibility, Window.VisualOverrides)))
                    continue;

                ISolidBody piece = Occurrence.GetMaster(nomBody).Form.Body.Copy();
                if (nomBody is IOccurrence)
                    piece.Transform(TransformOcc.GetTransformFromMaster(nomBody));
                ISolidBody volume = CreateVolume();
                if (volume == null)
                    throw CommandException.Create(Name);
                if (!piece.Boolean(volume, BooleanOperation.Intersect, new BooleanOptions(), null, null) || piece.Faces.Count == 0)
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

        /// <summary>A solid of the clip shape; a new one for each body, as the boolean uses it up.</summary>
        private ISolidBody CreateVolume()
        {
            Vector dirX = frame.DirX.UnitVector;
            Vector dirY = frame.DirY.UnitVector;
            Vector dirZ = frame.DirZ.UnitVector;
            switch (shape)
            {
                case ClipViewShape.Sphere:
                    // A half disc in the XZ plane of the center revolved a full turn about the Z axis.
                    Point3D bottom = center - radius * Direction.DirZ;
                    var halfCircle = TrimmedCurve.Create(new Circle(center, Direction.DirX, Direction.DirZ, radius), new Interval(-Math.PI / 2, Math.PI / 2));
                    var diameter = TrimmedCurve.Create(new Line(bottom, Direction.DirZ), new Interval(0, 2 * radius));
                    return DefaultModeler.Modeler.RevolveProfileCurves(CollectionHelper.Create<ITrimmedCurve>(halfCircle, diameter), center, Direction.DirZ, 360) as ISolidBody;
                case ClipViewShape.Box:
                    Point3D corner = frame.Origin - radius * dirX - radius * dirY - radius * dirZ;
                    return DefaultModeler.Modeler.CreateBlock(corner, dirX, dirY, 2 * radius, 2 * radius, 2 * radius);
                case ClipViewShape.Cylinder:
                    return ModelerHelper.CreateSolidCylinder(new Cylinder(frame.Origin, frame.DirZ, radius), frame.Origin + radius * dirZ, frame.Origin - radius * dirZ);
                default:
                    return null;
            }
        }
    }
}
