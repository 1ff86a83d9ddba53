using System.Collections.Generic;
using OblaLio.Commands.SheetMetal;
using OblaLio.Geometry;
using OblaLio.SheetMetal;

namespace OblaLio.Commands
{
    /// <summary>
    /// Converts bodies of sheet metal parts to sheet metal: the bend faces of each body that are
    /// no bend yet become bend junctions, and where two or more bends meet at a corner a corner
    /// relief of the user's default type is made (2D when asked). Also finds the bend faces a
    /// conversion cannot take, for the tools that show them.
    /// </summary>
    public static class ConvertBodiesToSheetMetalCommand
    {
        /// <summary>
        /// Converts the bodies the evaluations are (or lie on). With <paramref name="repairBends"/>
        /// the body's bend faces become bend junctions (CreateSheetMetalJunctionCommand.RepairBends);
        /// with <paramref name="createCornerReliefs"/> the corners where two or more bends meet get a
        /// corner relief. A body whose part has no sheet metal behavior is left. Returns the bends made.
        /// </summary>
        public static ICollection<ISheetMetalJunction> Convert(ICollection<IEvaluation> evals, bool repairBends, bool create2DCorners, bool createCornerReliefs)
        {
            List<ISheetMetalJunction> bends = new List<ISheetMetalJunction>();
            if (evals == null)
                return bends;
            foreach (INominalBody body in GetBodies(evals))
            {
                ISheetMetalBehavior behavior = SheetMetalBehavior.GetBehavior(body);
                if (behavior == null)
                    continue;
                List<ISheetMetalJunction> bodyBends = new List<ISheetMetalJunction>();
                if (repairBends)
                {
                    List<INominalFace> bendFaces = new List<INominalFace>();
                    foreach (INominalFace face in body.Faces)
                    {
                        if (face.IsBendFace())
                            bendFaces.Add(face);
                    }
                    bodyBends.AddRange(CreateSheetMetalJunctionCommand.RepairBends(behavior, bendFaces));
                }
                if (createCornerReliefs)
                    CreateCornerReliefs(behavior, bodyBends, create2DCorners);
                bends.AddRange(bodyBends);
            }
            return bends;
        }

        /// <summary>
        /// The bend faces among the faces that cannot make a bend of the sheet (no bend geometry of
        /// the part's thickness is found for them) and are no bend yet, each with its other bend face
        /// (null when it has none). Each pair is given once.
        /// </summary>
        public static ICollection<KeyValuePair<INominalFace, INominalFace>> FindBendFacePairsToRepair(ISheetMetalBehavior behavior, ICollection<INominalFace> faces)
        {
            List<KeyValuePair<INominalFace, INominalFace>> pairs = new List<KeyValuePair<INominalFace, INominalFace>>();
            if (behavior == null || faces == null)
                return pairs;
            List<INominalFace> handled = new List<INominalFace>();
            foreach (INominalFace face in faces)
            {
                ISheetMetalJunction junction;
                if (handled.Contains(face) || !face.IsBendFace() || SheetMetalHelper.TryGetBendJunction(face, out junction))
                    continue;
                if (SheetMetalBendGeometry.Find(face, behavior) != null)
                    continue;
                INominalFace other = SheetMetalGeometry.GetOtherBendFace(face);
                handled.Add(face);
                if (other != null)
                    handled.Add(other);
                pairs.Add(new KeyValuePair<INominalFace, INominalFace>(face, other));
            }
            return pairs;
        }

        /// <summary>
        /// The bend faces of the body that do make a bend of the sheet but are no bend junction
        /// yet: each bend as the group of its face and the face at the thickness from it.
        /// </summary>
        public static ICollection<ICollection<INominalFace>> FindUnidentifiedBendSubMastrFaces(ISheetMetalBehavior behavior, INominalBody body)
        {
            List<ICollection<INominalFace>> groups = new List<ICollection<INominalFace>>();
            if (behavior == null || body == null || body.IsDeleted)
                return groups;
            List<INominalFace> handled = new List<INominalFace>();
            foreach (INominalFace face in body.Faces)
            {
                ISheetMetalJunction junction;
                if (handled.Contains(face) || !face.IsBendFace() || SheetMetalHelper.TryGetBendJunction(face, out junction))
                    continue;
                if (SheetMetalBendGeometry.Find(face, behavior) == null)
                    continue;
                List<INominalFace> group = new List<INominalFace> { face };
                handled.Add(face);
                INominalFace offset = SheetMetalGeometry.SearchOffsetFace(body, face, behavior.Thickness);
                if (offset != null && !offset.IsDeleted && !handled.Contains(offset))
                {
                    group.Add(offset);
                    handled.Add(offset);
                }
                groups.Add(group);
            }
            return groups;
        }

        /// <summary>
        /// The bodies the evaluations are, or whose faces, edges or points they are; once each.
        /// </summary>
        internal static ICollection<INominalBody> GetBodies(IEnumerable<IEvaluation> evals)
        {
            List<INominalBody> bodies = new List<INominalBody>();
            foreach (IEvaluation eval in evals)
            {
                INominalBody body = eval as INominalBody;
                if (body == null && eval != null)
                    body = eval.GetParent<INominalBody>();
                if (body != null && !body.IsDeleted && !bodies.Contains(body))
                    bodies.Add(body);
            }
            return bodies;
        }

        /// <summary>
        /// A corner relief of the default type at each end of the bends' edges where two or more
        /// bends meet; each corner once.
        /// </summary>
        private static void CreateCornerReliefs(ISheetMetalBehavior behavior, ICollection<ISheetMetalJunction> bends, bool create2DCorners)
        {
            IPart parent = behavior.Parent as IPart;
            if (parent == null || bends.Count < 2)
                return;
            SheetMetalCornerReliefType reliefType = SheetMetalHelper.ConvertCornerReliefEnumFromSettings(UserSettings.Default.SheetMetalSettings.DefaultCornerReliefType);
            List<Point3D> doneCorners = new List<Point3D>();
            foreach (ISheetMetalJunction bend in bends)
            {
                if (bend.IsDeleted)
                    continue;
                foreach (INominalFace face in bend.Faces)
                {
                    foreach (INominalEdge edge in face.Edges)
                    {
                        foreach (IEdgePoint point in edge.GetEndPoints())
                        {
                            if (point == null || point.IsDeleted)
                                continue;
                            ICollection<INominalFace> cornerFaces = SheetMetalCornerGeometry.GetCornerFaces(point);
                            if (SheetMetalCornerGeometry.GetCornerBends(cornerFaces).Count < 2)
                                continue;
                            Point3D corner = point.Point;
                            if (doneCorners.Exists(p => (p - corner).Magnitude < Accuracy.LengthAccuracy))
                                continue;
                            doneCorners.Add(corner);
                            SheetMetalCornerReliefInfo info = new SheetMetalCornerReliefInfo(reliefType, SheetMetalReliefReferenceType.Corner);
                            SheetMetalCornerRelief.Create(parent, SheetMetalScalingOptions.None, info, cornerFaces, create2DCorners);
                        }
                    }
                }
            }
        }
    }
}
