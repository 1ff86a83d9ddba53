using System;
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Modeler;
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

        /// <summary>
        /// The groups of adjacent faces, as for forms (neither walls, nor the side faces of walls,
        /// nor faces of a sheet metal object or junction), of which a face meets a face of a bend
        /// junction: each is a gusset across that bend.
        /// </summary>
        public static ICollection<ICollection<INominalFace>> FindUnidentifiedSheetMetalGussets(IPart part)
        {
            List<ICollection<INominalFace>> groups = new List<ICollection<INominalFace>>();
            foreach (ICollection<INominalFace> group in FindUnidentifiedSheetMetalForms(part, false))
            {
                bool atBend = false;
                foreach (INominalFace face in group)
                {
                    foreach (INominalFace adjacent in face.AdjacentFaces)
                    {
                        ISheetMetalJunction junction;
                        if (!group.Contains(adjacent) && adjacent.TryGetBendJunction(out junction))
                            atBend = true;
                    }
                }
                if (atBend)
                    groups.Add(group);
            }
            return groups;
        }

        /// <summary>
        /// The faces of two joggle junctions of the part whose offset, measured along the normal of
        /// a wall next to the first, is at most maxHeight: each pair is a joggle not yet identified
        /// as one. Each junction goes with the nearest such other junction not yet paired.
        /// </summary>
        public static ICollection<ICollection<INominalFace>> FindUnidentifiedSheetMetalJoggles(IInteractionWindow window, IPart part, double maxHeight)
        {
            List<ICollection<INominalFace>> groups = new List<ICollection<INominalFace>>();
            if (part == null || !part.IsFoldedSheetMetalPart())
                return groups;
            List<ISheetMetalJunction> junctions = new List<ISheetMetalJunction>();
            foreach (ISheetMetalJunction junction in part.GetMaster().GetChildren<ISheetMetalJunction>())
            {
                if (!junction.IsDeleted && junction.Type == SheetMetalJunctionType.Joggle)
                    junctions.Add(junction);
            }

            HashSet<ISheetMetalJunction> paired = new HashSet<ISheetMetalJunction>();
            foreach (ISheetMetalJunction first in junctions)
            {
                if (paired.Contains(first))
                    continue;
                List<INominalFace> firstFaces = new List<INominalFace>();
                foreach (INominalFace face in first.Faces)
                    firstFaces.Add(Occurrence.GetEquivalentOccurrence(part, face));
                if (firstFaces.Count == 0)
                    continue;
                Point3D firstCenter = GetCenter(firstFaces);
                Direction? normal = GetWallNormal(firstFaces, part, firstCenter);
                if (normal == null)
                    continue;

                ISheetMetalJunction nearest = null;
                List<INominalFace> nearestFaces = null;
                double nearestDistance = double.MaxValue;
                foreach (ISheetMetalJunction second in junctions)
                {
                    if (second == first || paired.Contains(second))
                        continue;
                    List<INominalFace> secondFaces = new List<INominalFace>();
                    foreach (INominalFace face in second.Faces)
                        secondFaces.Add(Occurrence.GetEquivalentOccurrence(part, face));
                    Vector offset = GetCenter(secondFaces) - firstCenter;
                    if (Math.Abs(Vector.Dot(offset, normal.Value)) > maxHeight + Accuracy.LengthAccuracy || offset.Magnitude >= nearestDistance)
                        continue;
                    nearest = second;
                    nearestFaces = secondFaces;
                    nearestDistance = offset.Magnitude;
                }
                if (nearest == null)
                    continue;

                paired.Add(first);
                paired.Add(nearest);
                foreach (INominalFace face in nearestFaces)
                {
                    if (!firstFaces.Contains(face))
                        firstFaces.Add(face);
                }
                groups.Add(firstFaces);
            }
            return groups;
        }

        /// <summary>
        /// The faces that are not sheet faces (so side faces, through the sheet's thickness), nor
        /// faces of a sheet metal object or junction, and of which no extent (the largest side of
        /// the box) is more than maxSize, grouped by adjacency: each group of two or more faces
        /// whose box is within maxSize is a notch.
        /// </summary>
        public static ICollection<ICollection<INominalFace>> FindUnidentifiedSheetMetalNotches(IInteractionWindow window, IPart part, double maxSize)
        {
            List<ICollection<INominalFace>> groups = new List<ICollection<INominalFace>>();
            if (part == null || !part.IsFoldedSheetMetalPart())
                return groups;

            foreach (INominalBody body in part.Bodies)
            {
                HashSet<INominalFace> candidates = new HashSet<INominalFace>();
                foreach (INominalFace face in body.Faces)
                {
                    if (face == null || face.IsDeleted || SheetMetalHelper.IsSheetFace(face, part))
                        continue;
                    if (SheetMetalHelper.IsSheetMetalFeatureFace(face, part))
                        continue;
                    if (GetLargestExtent(new[] { face }) > maxSize + Accuracy.LengthAccuracy)
                        continue;
                    candidates.Add(face);
                }

                foreach (List<INominalFace> group in GroupByAdjacency(candidates))
                {
                    if (group.Count >= 2 && GetLargestExtent(group) <= maxSize + Accuracy.LengthAccuracy)
                        groups.Add(group);
                }
            }
            return groups;
        }

        /// <summary>
        /// The groups of adjacent faces, as for forms, that meet two different wall faces: each
        /// joins two walls, as a tab does (IdentifyTabsCommand leaves out a group whose walls are
        /// parallel).
        /// </summary>
        public static ICollection<ICollection<INominalFace>> FindUnidentifiedSheetMetalTabs(IInteractionWindow window, IPart part)
        {
            List<ICollection<INominalFace>> groups = new List<ICollection<INominalFace>>();
            foreach (ICollection<INominalFace> group in FindUnidentifiedSheetMetalForms(part, false))
            {
                HashSet<INominalFace> walls = new HashSet<INominalFace>();
                foreach (INominalFace face in group)
                {
                    foreach (INominalFace adjacent in face.AdjacentFaces)
                    {
                        if (!group.Contains(adjacent) && SheetMetalHelper.IsWallFace(adjacent, part))
                            walls.Add(adjacent);
                    }
                }
                if (walls.Count >= 2)
                    groups.Add(group);
            }
            return groups;
        }

        private static List<List<INominalFace>> GroupByAdjacency(HashSet<INominalFace> candidates)
        {
            List<List<INominalFace>> groups = new List<List<INominalFace>>();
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
                groups.Add(group);
            }
            return groups;
        }

        private static Box GetBox(IEnumerable<INominalFace> faces)
        {
            Box box = Box.Empty;
            foreach (INominalFace face in faces)
                box = Box.Unite(box, ((IBounded)face).GetBoundingBox(Matrix.Identity));
            return box;
        }

        private static Point3D GetCenter(IEnumerable<INominalFace> faces)
        {
            return GetBox(faces).Center;
        }

        private static double GetLargestExtent(IEnumerable<INominalFace> faces)
        {
            Box box = GetBox(faces);
            if (box.IsEmpty)
                return 0;
            Vector size = box.Size;
            return Math.Max(size.X, Math.Max(size.Y, size.Z));
        }

        /// <summary>
        /// The normal, at the point, of the first wall face next to the faces; null when none is.
        /// </summary>
        private static Direction? GetWallNormal(ICollection<INominalFace> faces, IPart part, Point3D point)
        {
            foreach (INominalFace face in faces)
            {
                foreach (INominalFace adjacent in face.AdjacentFaces)
                {
                    if (!faces.Contains(adjacent) && SheetMetalHelper.IsWallFace(adjacent, part))
                        return FaceGeometry.Normal(Occurrence.GetMaster<INominalFace>(adjacent).ModelerFace, TransformOcc.GetTransformFromMaster(adjacent).Inverse * point);
                }
            }
            return null;
        }
    }
}
