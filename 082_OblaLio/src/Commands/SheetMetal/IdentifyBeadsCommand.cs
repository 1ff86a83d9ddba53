using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.SheetMetal;
using OblaLio.UserInterface;

namespace OblaLio.Commands.SheetMetal
{
    /// <summary>
    /// Identifies each given group of faces as a circular bead of its sheet metal part. A circular
    /// bead is a half-round ridge: its top is made of cylinders (tori and spheres where it turns and
    /// ends) whose axes lie on the sheet. The bead's radius is the largest radius of the group's
    /// cylinders, its path their axes (each trimmed to its face's edges), and its height equals its
    /// radius (half round); no round radius is set.
    /// </summary>
    public class IdentifyBeadsCommand : ICommand
    {
        private readonly IInteractionWindow window;
        private readonly ICollection<ICollection<INominalFace>> faceGroups;

        public IdentifyBeadsCommand(IInteractionWindow window, ICollection<ICollection<INominalFace>> faceGroups)
        {
            Argument.IsNotNull("faceGroups", faceGroups);
            this.window = window;
            this.faceGroups = faceGroups;
        }

        /// <summary>
        /// Whether a face of this surface type can be a face of a circular bead: a cylinder, torus or
        /// sphere.
        /// </summary>
        public static bool CanBeBeadFace(SurfaceType surfaceType)
        {
            return surfaceType == SurfaceType.Cylinder || surfaceType == SurfaceType.Torus || surfaceType == SurfaceType.Sphere;
        }

        public string Name
        {
            get { return Properties.NameResources.SheetMetalBeads; }
        }

        public void Prepare()
        {
        }

        /// <summary>
        /// Each group with at least one cylinder becomes a circular bead. A group that is empty, has
        /// a face that is gone, or has no cylinder is left out.
        /// </summary>
        public void Apply()
        {
            foreach (ICollection<INominalFace> group in faceGroups)
            {
                if (group == null || group.Count == 0 || !group.AreAlive())
                    continue;
                IPart parent = CollectionHelper.GetFirstMember(group).GetParent<IPart>();
                if (parent == null)
                    continue;

                var cylinders = new List<KeyValuePair<INominalFace, ICylinder>>();
                foreach (INominalFace face in group)
                {
                    ICylinder cylinder = face.ModelerFace.Surface as ICylinder;
                    if (cylinder != null)
                        cylinders.Add(new KeyValuePair<INominalFace, ICylinder>(face, cylinder));
                }
                if (cylinders.Count == 0)
                    continue;

                double radius = cylinders.Max(c => c.Value.Radius);
                var path = new List<ITrimmedCurve>();
                foreach (KeyValuePair<INominalFace, ICylinder> pair in cylinders)
                {
                    if (!Accuracy.EqualLengths(pair.Value.Radius, radius))
                        continue;
                    ITrimmedCurve axisSegment = GetAxisSegment(pair.Key, pair.Value.Axis);
                    if (axisSegment != null)
                        path.Add(axisSegment);
                }
                if (path.Count == 0)
                    continue;

                SheetMetalBead.CreateCircular(parent, path, group, radius, radius, null);
            }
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

        /// <summary>
        /// The part of the axis the face spans: between the projections of its edges' end points
        /// onto the axis; null when the face spans no length of it.
        /// </summary>
        private static ITrimmedCurve GetAxisSegment(INominalFace face, ILine axis)
        {
            Vector unit = axis.Direction.UnitVector;
            double min = double.MaxValue;
            double max = double.MinValue;
            foreach (INominalEdge edge in face.Edges)
            {
                foreach (Point3D point in new[] { edge.ModelerEdge.StartPoint, edge.ModelerEdge.EndPoint })
                {
                    double param = Vector.Dot(point - axis.Origin, unit);
                    if (param < min)
                        min = param;
                    if (param > max)
                        max = param;
                }
            }
            if (min > max || Accuracy.LengthIsZero(max - min))
                return null;
            return new LineSegment(axis.Origin + min * unit, axis.Origin + max * unit);
        }
    }
}
