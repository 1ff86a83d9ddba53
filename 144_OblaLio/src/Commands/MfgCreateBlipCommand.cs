using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Cuts a relief (blip) at inside corners for manufacturing: along each straight edge between
    /// two faces a cylinder of the radius is taken out of the body, its axis set into the material
    /// (against the two faces' normals) so that the cut passes the corner line by the clearance.
    /// </summary>
    public sealed class MfgCreateBlipCommand : FixCommand
    {
        private readonly ICollection<INominalEdge> edges;
        private readonly double radius;
        private readonly double clearance;

        public MfgCreateBlipCommand(IInteractionWindow window, ICollection<INominalEdge> edges, double radius, double clearance)
            : base(window)
        {
            Argument.IsNotNull("edges", edges);
            this.edges = edges.Where(e => e != null).ToList();
            this.radius = radius;
            this.clearance = clearance;
        }

        public override string NameSingular
        {
            get { return "Create Blip"; }
        }

        public override string NamePlural
        {
            get { return "Create Blips"; }
        }

        public override string ProgressMessage
        {
            get { return "Creating blips"; }
        }

        public override void Apply()
        {
            if (!Accuracy.LengthIsPositive(radius))
                throw CommandException.Create(Name);

            // The cuts of a body are made from its edges as they are before any cut.
            var cuts = new List<KeyValuePair<INominalBody, ISolidBody>>();
            foreach (INominalEdge edge in edges.Where(e => !e.IsDeleted))
            {
                INominalEdge master = Occurrence.GetMaster(edge);
                ISolidBody tool = CreateTool(master.ModelerEdge);
                if (tool != null)
                    cuts.Add(new KeyValuePair<INominalBody, ISolidBody>(master.Parent, tool));
            }

            foreach (KeyValuePair<INominalBody, ISolidBody> cut in cuts)
            {
                INominalBody body = cut.Key;
                if (body == null || body.IsDeleted)
                    continue;
                body.Form.Body.Boolean(cut.Value, BooleanOperation.Subtract, new BooleanOptions(), new BodyTracker(body), null);
            }
        }

        /// <summary>The relief cylinder of a straight edge between two faces; null for any other edge.</summary>
        private ISolidBody CreateTool(IEdge edge)
        {
            if (edge == null || edge.Faces.Count != 2)
                return null;
            Point3D start = edge.StartVertexPoint;
            Point3D end = edge.EndVertexPoint;
            Vector along = end - start;
            if (!Accuracy.LengthIsPositive(along.Magnitude))
                return null;
            Point3D middle = start + along / 2.0;
            Vector outward = Vector.Zero;
            foreach (IFace face in edge.Faces)
                outward += face.ProjectPoint(middle).Normal.UnitVector;
            if (!Accuracy.LengthIsPositive(outward.Magnitude))
                return null;
            // The axis goes into the material (the faces' normals face out of it) by the radius less
            // the clearance, so the cylinder reaches the clearance past the corner.
            Vector shift = -(radius - clearance) * outward.Direction.UnitVector;
            Point3D axisStart = start + shift;
            Point3D axisEnd = end + shift;
            return ModelerHelper.CreateSolidCylinder(new Cylinder(axisStart, along.Direction, radius), axisStart, axisEnd);
        }
    }
}
