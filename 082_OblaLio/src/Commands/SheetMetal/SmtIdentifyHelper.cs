using System;
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.SheetMetal;
using OblaLio.UserInterface;

namespace OblaLio.Commands.SheetMetal
{
    /// <summary>
    /// Finds the groups of faces of a folded sheet metal part that no sheet metal object yet holds.
    /// </summary>
    public static class SmtIdentifyHelper
    {
        /// <summary>
        /// The faces of the part's bodies that are neither walls, nor the side faces of walls, nor
        /// faces of a sheet metal object or junction, grouped by adjacency: each group is one form.
        /// With ignoreCutouts, groups that only cut through the sheet are left out.
        /// </summary>
        public static ICollection<ICollection<INominalFace>> FindUnidentifiedSheetMetalForms(IPart part, bool ignoreCutouts)
        {
            List<ICollection<INominalFace>> groups = new List<ICollection<INominalFace>>();
            if (part == null || !part.IsFoldedSheetMetalPart())
                return groups;

            foreach (INominalBody body in part.Bodies)
            {
                HashSet<INominalFace> candidates = new HashSet<INominalFace>();
                foreach (INominalFace face in body.Faces)
                {
                    if (face == null || face.IsDeleted)
                        continue;
                    if (SheetMetalHelper.IsWallFace(face, part) || SheetMetalHelper.IsWallSideFace(face, part))
                        continue;
                    if (SheetMetalHelper.IsSheetMetalFeatureFace(face, part))
                        continue;
                    candidates.Add(face);
                }

                HashSet<INominalFace> visited = new HashSet<INominalFace>();
                foreach (INominalFace seed in candidates)
                {
                    if (!visited.Add(seed))
                        continue;
                    List<INominalFace> group = new List<INominalFace>();
                    Stack<INominalFace> stack = new Stack<INominalFace>();
                    stack.Push(seed);
                    while (stack.Count > 0)
                    {
                        INominalFace face = stack.Pop();
                        group.Add(face);
                        foreach (INominalFace adjacent in face.AdjacentFaces)
                        {
                            if (candidates.Contains(adjacent) && visited.Add(adjacent))
                                stack.Push(adjacent);
                        }
                    }
                    if (ignoreCutouts && SheetMetalFormHelper.IsCutout(group))
                        continue;
                    groups.Add(group);
                }
            }
            return groups;
        }

        /// <summary>
        /// The faces of each bend junction of the part that turns the sheet back on itself (a bend
        /// of half a turn, within the angle accuracy): each is a hem not yet identified as one.
        /// </summary>
        public static ICollection<ICollection<INominalFace>> FindUnidentifiedSheetMetalHems(IInteractionWindow window, IPart part)
        {
            List<ICollection<INominalFace>> groups = new List<ICollection<INominalFace>>();
            if (part == null || !part.IsFoldedSheetMetalPart())
                return groups;
            foreach (ISheetMetalJunction junction in part.GetMaster().GetChildren<ISheetMetalJunction>())
            {
                if (junction.IsDeleted || junction.Type != SheetMetalJunctionType.Bend)
                    continue;
                BendProperties properties = junction.GetBendProperties();
                if (properties == null || Math.Abs(Math.Abs(properties.Angle) - Math.PI) > Accuracy.AngleAccuracy)
                    continue;
                List<INominalFace> faces = new List<INominalFace>();
                foreach (INominalFace face in junction.Faces)
                    faces.Add(Occurrence.GetEquivalentOccurrence(part, face));
                if (faces.Count > 0)
                    groups.Add(faces);
            }
            return groups;
        }

        /// <summary>
        /// The faces of the part's bodies that could be faces of a circular bead (cylinders, tori and
        /// spheres: IdentifyBeadsCommand.CanBeBeadFace) and are neither walls, nor the side faces of
        /// walls, nor faces of a sheet metal object or junction, grouped by adjacency: each group
        /// with a cylinder is one bead.
        /// </summary>
        public static ICollection<ICollection<INominalFace>> FindUnidentifiedSheetMetalBeads(IInteractionWindow window, IPart part)
        {
            List<ICollection<INominalFace>> groups = new List<ICollection<INominalFace>>();
            if (part == null || !part.IsFoldedSheetMetalPart())
                return groups;

            foreach (INominalBody body in part.Bodies)
            {
                HashSet<INominalFace> candidates = new HashSet<INominalFace>();
                foreach (INominalFace face in body.Faces)
                {
                    if (face == null || face.IsDeleted || !IdentifyBeadsCommand.CanBeBeadFace(face.ModelerFace.SurfaceType))
                        continue;
                    if (SheetMetalHelper.IsWallFace(face, part) || SheetMetalHelper.IsWallSideFace(face, part))
                        continue;
                    if (SheetMetalHelper.IsSheetMetalFeatureFace(face, part))
                        continue;
                    candidates.Add(face);
                }

                HashSet<INominalFace> visited = new HashSet<INominalFace>();
                foreach (INominalFace seed in candidates)
                {
                    if (!visited.Add(seed))
                        continue;
                    List<INominalFace> group = new List<INominalFace>();
                    Stack<INominalFace> stack = new Stack<INominalFace>();
                    stack.Push(seed);
                    while (stack.Count > 0)
                    {
                        INominalFace face = stack.Pop();
                        group.Add(face);
                        foreach (INominalFace adjacent in face.AdjacentFaces)
                        {
                            if (candidates.Contains(adjacent) && visited.Add(adjacent))
                                stack.Push(adjacent);
                        }
                    }
                    if (group.Exists(f => f.ModelerFace.SurfaceType == SurfaceType.Cylinder))
                        groups.Add(group);
                }
            }
            return groups;
        }
    }
}
