using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.SheetMetal;
using OblaLio.UserInterface;

namespace OblaLio.Commands.SheetMetal
{
    /// <summary>
    /// Identifies each given group of faces as a single tab of its sheet metal part, between the
    /// two walls the group joins: the walls next to the group's faces, the first two that are not
    /// parallel. The faces next to the second wall are the tab's second group, the others its
    /// first; each group is framed at the middle of the faces with its wall's normal. The tab's
    /// length is the faces' extent along the line where the walls meet, its height the sheet's
    /// thickness; it overlaps fully, with no spacing, clearance, round, chamfer or depth clearance.
    /// </summary>
    public class IdentifyTabsCommand : ICommand
    {
        private readonly IInteractionWindow window;
        private readonly ICollection<ICollection<INominalFace>> faceGroups;

        public IdentifyTabsCommand(IInteractionWindow window, ICollection<ICollection<INominalFace>> faceGroups)
        {
            Argument.IsNotNull("faceGroups", faceGroups);
            this.window = window;
            this.faceGroups = faceGroups;
        }

        /// <summary>
        /// The tabs the command made; empty until it has run.
        /// </summary>
        public ICollection<ISheetMetalTab> CreatedTabs { get; private set; } = new List<ISheetMetalTab>();

        public string Name
        {
            get { return Properties.NameResources.SheetMetalTabs; }
        }

        public void Prepare()
        {
        }

        /// <summary>
        /// A group that is empty, has a face that is gone, lies in no sheet metal part or does not
        /// join two walls that are not parallel is left out.
        /// </summary>
        public void Apply()
        {
            List<ISheetMetalTab> tabs = new List<ISheetMetalTab>();
            foreach (ICollection<INominalFace> group in faceGroups)
            {
                ISheetMetalTab tab = IdentifyTab(group);
                if (tab != null)
                    tabs.Add(tab);
            }
            CreatedTabs = tabs;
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

        private static ISheetMetalTab IdentifyTab(ICollection<INominalFace> group)
        {
            if (group == null || group.Count == 0 || !group.AreAlive())
                return null;
            IPart part = CollectionHelper.GetFirstMember(group).GetParent<IPart>();
            ISheetMetalBehavior behavior = part == null ? null : SheetMetalBehavior.GetBehavior(part);
            if (behavior == null)
                return null;

            // The two walls the group joins, and their normals at the group.
            Point3D center = GetCenter(group);
            INominalFace wall1 = null, wall2 = null;
            Direction normal1 = Direction.DirZ, normal2 = Direction.DirZ;
            foreach (INominalFace face in group)
            {
                foreach (INominalFace adjacent in face.AdjacentFaces)
                {
                    if (group.Contains(adjacent) || adjacent == wall1 || !SheetMetalHelper.IsWallFace(adjacent, part))
                        continue;
                    Direction normal = FaceGeometry.Normal(Occurrence.GetMaster<INominalFace>(adjacent).ModelerFace, TransformOcc.GetTransformFromMaster(adjacent).Inverse * center);
                    if (wall1 == null)
                    {
                        wall1 = adjacent;
                        normal1 = normal;
                    }
                    else if (wall2 == null && Vector.Cross(normal1, normal).Magnitude > Accuracy.AngleAccuracy)
                    {
                        wall2 = adjacent;
                        normal2 = normal;
                    }
                }
            }
            if (wall1 == null || wall2 == null)
                return null;

            List<INominalFace> faceGroup1 = new List<INominalFace>();
            List<INominalFace> faceGroup2 = new List<INominalFace>();
            foreach (INominalFace face in group)
            {
                if (face.AdjacentFaces.Contains(wall2) && !face.AdjacentFaces.Contains(wall1))
                    faceGroup2.Add(face);
                else
                    faceGroup1.Add(face);
            }
            if (faceGroup2.Count == 0)
                return null;

            // The extent of the faces along the line where the walls meet.
            Direction along = Vector.Cross(normal1, normal2).Direction;
            double min = double.MaxValue, max = double.MinValue;
            foreach (INominalFace face in group)
            {
                foreach (INominalEdge edge in face.Edges)
                {
                    Matrix transform = TransformOcc.GetTransformFromMaster(edge);
                    foreach (Point3D point in new[] { transform * edge.GetMaster<INominalEdge>().ModelerEdge.StartPoint, transform * edge.GetMaster<INominalEdge>().ModelerEdge.EndPoint })
                    {
                        double param = Vector.Dot(point - center, along);
                        if (param < min)
                            min = param;
                        if (param > max)
                            max = param;
                    }
                }
            }
            if (min > max || Accuracy.LengthIsZero(max - min))
                return null;

            IFrame frame1 = new Frame(center, normal1);
            IFrame frame2 = new Frame(center, normal2);
            return SheetMetalTab.Create(part, SheetMetalTabType.Single, SheetMetalTabOverlap.Full, faceGroup1, faceGroup2, frame1, frame2,
                                        max - min, 0, 0, behavior.Thickness, null, null, null);
        }

        /// <summary>
        /// The middle of the faces' box.
        /// </summary>
        private static Point3D GetCenter(ICollection<INominalFace> faces)
        {
            Box box = Box.Empty;
            foreach (INominalFace face in faces)
                box = Box.Unite(box, ((IBounded)face).GetBoundingBox(Matrix.Identity));
            return box.Center;
        }
    }
}
