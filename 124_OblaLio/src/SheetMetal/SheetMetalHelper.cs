using System.Collections.Generic;
using System;
using System.Diagnostics;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
namespace OblaLio.SheetMetal
{
    /// <summary>
    /// Contains helper methods used when checking function or properties of various sheet metal related objects.
    /// </summary>
    public static class SheetMetalHelper
    {
        /// <summary>
        /// Is the type of bend relief radius type?
        /// </summary>
        /// <param name="reliefType">The type of bend relief.</param>
        /// <returns>True if the type of the <paramref name="reliefType"/> is radius type.</returns>
        public static bool IsRadiusBendRelief(SheetMetalBendReliefType? reliefType)
        {
            if (!reliefType.HasValue)
                return false;
            if (reliefType.Value == SheetMetalBendReliefType.Smooth || reliefType.Value == SheetMetalBendReliefType.Circle)
                return true;
            return false;
        }
        /// <summary>
        /// Gets the sheet metal bend junctions.
        /// </summary>
        /// <param name="relief">The <see cref="ISheetMetalBendRelief"/> object.</param>
        /// <param name="junctions">Returns the sheet metal bend junctions in it.</param>
        /// <returns>True if any junction is found.</returns>
        public static bool GetBendJunctions(ISheetMetalBendRelief relief, out ICollection<ISheetMetalJunction> junctions)
        {
            junctions = new List<ISheetMetalJunction>();
            if (relief == null || relief.IsDeleted)
                return false;
            var master = relief.GetMaster();
            foreach (var junction in master.GetParent<IPart>().GetChildren<ISheetMetalJunction>())
            {
                // Junctions store master reliefs, so the match is made on the master. Each match
                // is then mapped back to the caller's occurrence, and duplicates are skipped.
                if (junction.BendReliefs.Contains(master))
                {
                    var occJunction = relief.Parent.GetEquivalentOccurrence<ISheetMetalJunction>(junction);
                    if (occJunction != null && !junctions.Contains(occJunction))
                        junctions.Add(occJunction);
                }
            }
            // The out list is always allocated, so callers get an empty list rather than null when
            // nothing is found.
            return !junctions.IsEmpty();
        }

        /// <summary>
        /// Gets the bend reliefs on a sheet metal bend junction.
        /// </summary>
        /// <param name="nomFace">The given faces.</param>
        /// <returns>The instances of the bend relief related faces, or null if they are not sheet related.</returns>
        public static ICollection<ISheetMetalBendRelief> GetBendReliefs(INominalFace nomFace)
        {
            // Returns null, not an empty collection, for deleted or non-folded faces. Callers must
            // handle both.
            if (nomFace == null || nomFace.IsDeleted)
                return null; 

            if (!IsFoldedSheetMetal(nomFace))
                return null;

            return SheetMetalBendRelief.GetBendReliefs(nomFace);
        }
        /// <summary>
        /// Gets the width of the sheet metal bend relief.
        /// </summary>
        /// <param name="junction">The sheet metal bend junction.</param>
        /// <returns>The width if <paramref name="junction"/> has bend reliefs, or null.</returns>
        public static double? GetBendReliefWidth(ISheetMetalJunction junction)
        {
            var bendReliefs = junction.BendReliefs;
            if (bendReliefs == null || bendReliefs.Count == 0)
                return null;
            // Only the first relief is read, so the value is taken as shared by every relief on
            // the junction.
            return bendReliefs.GetFirstMember().Width;
        }
        /// <summary>
        /// Gets the depth of the sheet metal bend relief.
        /// </summary>
        /// <param name="junction">The sheet metal bend junction.</param>
        /// <returns>The depth if <paramref name="junction"/> has bend reliefs, or null.</returns>
        public static double? GetBendReliefDepth(ISheetMetalJunction junction)
        {
            var bendReliefs = junction.BendReliefs;
            if (bendReliefs == null || bendReliefs.Count == 0)
                return null;
            return bendReliefs.GetFirstMember().ReliefDepth;
        }
        /// <summary>
        /// Gets the radius of the sheet metal bend relief.
        /// </summary>
        /// <param name="junction">The sheet metal bend junction.</param>
        /// <returns>The radius if bend reliefs is of the radius type, or null.</returns>
        public static double? GetBendReliefRadius(ISheetMetalJunction junction)
        {
            var bendReliefs = junction.BendReliefs;
            if (bendReliefs == null || bendReliefs.Count == 0)
                return null;
            return bendReliefs.GetFirstMember().Radius;
        }
        /// <summary>
        /// Converts the bend relief type from SheetMetalSettings to <see cref="SheetMetalBendReliefType"/>.
        /// </summary>
        /// <param name="bendReliefType">The input <see cref="SheetMetalSettings.BendReliefType"/> value.</param>
        /// <returns>The corresponding <see cref="SheetMetalBendReliefType"/> value.</returns>
        public static SheetMetalBendReliefType ConvertBendReliefEnumFromSettings(this SheetMetalSettings.BendReliefType bendReliefType)
        {
            switch (bendReliefType)
            {
                case SheetMetalSettings.BendReliefType.SquareNotch:
                    return SheetMetalBendReliefType.SquareNotch;
                case SheetMetalSettings.BendReliefType.RoundedNotch:
                    return SheetMetalBendReliefType.RoundedNotch;
                case SheetMetalSettings.BendReliefType.Rip:
                    return SheetMetalBendReliefType.Rip;
                case SheetMetalSettings.BendReliefType.NoBendRelief:
                default:
                    return SheetMetalBendReliefType.None;
            }
        }

        /// <summary>
        /// Converts the corner relife type from SheetMetalSettings.
        /// </summary>
        /// <param name="cornerReliefType">The input <see cref="SheetMetalSettings.CornerReliefType"/> value.</param>
        /// <returns>The corresponding <see cref="SheetMetalCornerReliefType"/> value.</returns>
        public static SheetMetalCornerReliefType ConvertCornerReliefEnumFromSettings(this SheetMetalSettings.CornerReliefType cornerReliefType)
        {
            switch (cornerReliefType)
            {
                case SheetMetalSettings.CornerReliefType.Default:
                    return SheetMetalCornerReliefType.Default;
                case SheetMetalSettings.CornerReliefType.Filled:
                    return SheetMetalCornerReliefType.Filled;
                case SheetMetalSettings.CornerReliefType.Smooth:
                    return SheetMetalCornerReliefType.Smooth;
                case SheetMetalSettings.CornerReliefType.Square:
                    return SheetMetalCornerReliefType.Square;
                case SheetMetalSettings.CornerReliefType.Circular:
                    return SheetMetalCornerReliefType.Circular;
                case SheetMetalSettings.CornerReliefType.Triangular:
                    return SheetMetalCornerReliefType.Triangular;
                case SheetMetalSettings.CornerReliefType.Rectangular:
                    return SheetMetalCornerReliefType.Rectangular;
                case SheetMetalSettings.CornerReliefType.Oblong:
                    return SheetMetalCornerReliefType.Oblong;
                case SheetMetalSettings.CornerReliefType.Diagonal:
                    return SheetMetalCornerReliefType.Diagonal;
                case SheetMetalSettings.CornerReliefType.LaserEdge:
                    return SheetMetalCornerReliefType.LaserEdge;
                case SheetMetalSettings.CornerReliefType.LaserSymmetric:
                    return SheetMetalCornerReliefType.LaserSymmetric;
                case SheetMetalSettings.CornerReliefType.Watertight:
                    return SheetMetalCornerReliefType.Watertight;
                case SheetMetalSettings.CornerReliefType.Punch:
                    return SheetMetalCornerReliefType.Punch;
                default:
                    return SheetMetalCornerReliefType.Default;
            }
        }
        /// <summary>
        /// Gets all objects of the specified sheet metal feature on the owner body.
        /// </summary>
        /// <typeparam name="TSheetMetalObject">The type of the sheet metal feature.</typeparam>
        /// <param name="sampleObj">The sample sheet metal feature which can help to get the owner body.</param>
        /// <returns>All sheet metal features in it.</returns>
        public static ICollection<TSheetMetalObject> GetAllObjectsOnBody<TSheetMetalObject>(TSheetMetalObject sampleObj)
            where TSheetMetalObject : class, ISheetMetalObject
        {
            INominalBody nomBody = sampleObj.ParentBody;
            if (nomBody == null || nomBody.IsDeleted)
                return EmptyCollection<TSheetMetalObject>.Default;
            LazyList<TSheetMetalObject> sheetMetalObjects = new LazyList<TSheetMetalObject>();
            INominalBody masterBody = nomBody.GetMaster();
            foreach (var obj in masterBody.GetParent<IPart>().GetChildren<TSheetMetalObject>())
            {
                // Children of the master part are filtered to those on the master body, then each
                // is mapped to the occurrence in the caller's body.
                if (obj.ParentBody == masterBody)
                    sheetMetalObjects.Add(nomBody.GetEquivalentOccurrence<TSheetMetalObject>(obj));
            }
            return sheetMetalObjects.List;
        }
        /// <summary>
        /// Gets all sheet metal bend junctions on the owner body.
        /// </summary>
        /// <param name="sampleObj">The sample bend junction which can help to get the owner body.</param>
        /// <returns>All sheet metal bend junctions in it.</returns>
        public static ICollection<ISheetMetalJunction> GetAllObjectsOnBody(ISheetMetalJunction sampleObj)
        {
            INominalBody nomBody = sampleObj.ParentBody;
            if (nomBody == null || nomBody.IsDeleted)
                return EmptyCollection<ISheetMetalJunction>.Default;
            LazyList<ISheetMetalJunction> sheetMetalObjects = new LazyList<ISheetMetalJunction>();
            INominalBody masterBody = nomBody.GetMaster();
            foreach (var obj in masterBody.GetParent<IPart>().GetChildren<ISheetMetalJunction>())
            {
                if (obj.ParentBody == masterBody)
                    sheetMetalObjects.Add(nomBody.GetEquivalentOccurrence<ISheetMetalJunction>(obj));
            }
            return sheetMetalObjects.List;
        }

        /// <summary>
        /// Gets a sheet metal junction feature from the specified topology entity.
        /// </summary>
        /// <param name="eval">The topology entity.</param>
        /// <param name="junctionOcc">An occurrence of the sheet metal junction feature.</param>
        /// <param name="searchLatestFirst">When <c>true</c>, the junctions are search from the latest to the oldest (bottom-up) in the feature tree,
        /// Otherwise, the junctions are search from the oldest to latest (top-down) in the feature tree.</param>
        /// <returns>True if a juncton feature is found.</returns>
        public static bool TryGetJunction(this IEvaluation eval, out ISheetMetalJunction junctionOcc, bool searchLatestFirst = true)
        {
            junctionOcc = null;
            if (eval == null)
                return false;
            // A deleted evaluation found during the lookup is treated as no junction, not as an
            // error.
            try
            {
                var masterEval = eval.GetMaster();
                IPart part = masterEval.GetParent<IPart>();
                // Junction lookup runs only on folded sheet metal parts.
                if (part != null && part.Type == PartType.SheetMetalFolded)
                    junctionOcc = eval.GetEquivalentOccurrence<ISheetMetalJunction>(GetJunction(part, masterEval, searchLatestFirst));
            }
            catch (EvaluationDeletedException)
            {
            }
            return junctionOcc != null;
        }

        /// <summary>
        /// Gets a junction from the specified edge or face.
        /// </summary>
        /// <param name="part">The <see cref="IPart"/> which contains all sheet metal features.</param>
        /// <param name="eval">The given edge or face.</param>
        /// <param name="searchLatestFirst">When <c>true</c>, the junctions are search from the latest to the oldest (bottom-up) in the feature tree,
        /// Otherwise, the junctions are search from the oldest to latest (top-down) in the feature tree.</param>
        /// <returns>The junction feature if any. Otherwise <c>null</c>.</returns>
        public static ISheetMetalJunction GetJunction(IPart part, IEvaluation eval, bool searchLatestFirst = true)
        {
            INominalEdge nomEdge = eval as INominalEdge;
            INominalFace nomFace = eval as INominalFace;
            if (nomEdge == null && nomFace == null)
                return null;
            // Searching latest-first returns the newest junction that holds the edge or face when
            // several do.
            IEnumerable<ISheetMetalJunction> junctions = searchLatestFirst ? part.GetChildren<ISheetMetalJunction>().InReverse() : part.GetChildren<ISheetMetalJunction>();
            foreach (var junction in junctions)
            {
                if ((nomEdge != null && junction.ContainsEdge(nomEdge)) || (nomFace != null && junction.ContainsFace(nomFace)))
                    return junction;
            }
            return null;
        }

        /// <summary>
        /// Checks if a junction feature can be found on the given edge or the other edge of the sheet metal junction.
        /// </summary>
        /// <param name="nomEdge">The specified edge on the junction feature.</param>
        /// <returns>The junction feature if any. Otherwise <c>null</c>.</returns>
        public static ISheetMetalJunction GetJunctionFromGivenOrOtherEndEdge(INominalEdge nomEdge)
        {
            if (nomEdge == null || nomEdge.IsDeleted)
                return null;
            if (!IsFoldedSheetMetal(nomEdge))
                return null;

            ISheetMetalJunction junction;
            if (TryGetJunction(nomEdge, out junction))
                return junction;
            // An edge that is not part of a junction may still be the other end of one, so its
            // opposite end edge is tried next.
            var otherEdge = SheetMetalGeometry.GetOtherEndEdge(nomEdge);
            if (otherEdge == null)
                return null;
            if (TryGetJunction(otherEdge, out junction))
                return junction;
            return null;
        }

        /// <summary>
        /// The sheet metal behavior of the part (SheetMetalBehavior.GetBehavior): null when the part
        /// is not a folded sheet metal part or sheet metal is not licensed.
        /// </summary>
        public static ISheetMetalBehavior Behavior(this IPart part)
        {
            return SheetMetalBehavior.GetBehavior(part);
        }

        /// <summary>
        /// Gets the sheet metal junction of type of "Bend".
        /// </summary>
        /// <param name="eval"></param>
        /// <param name="junction"></param>
        /// <returns></returns>
        public static bool TryGetBendJunction(this IEvaluation eval, out ISheetMetalJunction junction)
        {
            if (TryGetJunction(eval, out junction))
            {
                if (junction.Type == SheetMetalJunctionType.Bend)
                    return true;
            }
            junction = null;
            return false;
        }

        /// <summary>
        /// Checks if all given <paramref name="selection"/> are the edges on the sheet metal bend junctions or the end edges.
        /// </summary>
        /// <param name="selection">The selection to check.</param>
        /// <returns>True if all selection is made up of edges; otherwise, false.</returns>
        public static bool IsAllEdgesOnSheetMetalendJunctions(ICollection<IEvaluation> selection)
        {
            if (selection.IsEmpty())
                return false;
            foreach (IEvaluation sel in selection)
            {
                INominalEdge nomEdge = sel as INominalEdge;
                if (nomEdge == null || nomEdge.IsDeleted)
                    return false;
                ISheetMetalJunction junction;
                if (!TryGetBendJunction(sel, out junction))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Checks if all given <paramref name="selection"/> are the edges on the sheet metal objects.
        /// </summary>
        /// <param name="selection">The selection to check.</param>
        /// <returns>True if all selection is made up of edges; otherwise, false.</returns>
        public static bool IsAllEdgesOnSheetMetalObjectsOrJunctions(ICollection<IEvaluation> selection)
        {
            if (selection.IsEmpty())
                return false;
            foreach (IEvaluation sel in selection)
            {
                INominalEdge nomEdge = sel as INominalEdge;
                if (nomEdge == null || nomEdge.IsDeleted)
                    return false;
                ISheetMetalObject symbol;
                ISheetMetalJunction junction;
                if (!SheetMetalObject.TryGetOneSheetMetalObject(nomEdge, out symbol) && !TryGetJunction(sel, out junction))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Gets all faces that contain the given edge point.
        /// </summary>
        /// <param name="edgePoint">The specified edge point.</param>
        /// <returns>A collection of faces.</returns>
        public static ICollection<IFace> GetFaces(IEdgePoint edgePoint)
        {
            Set<IFace> faces = new Set<IFace>();
            if (edgePoint.IsDeleted)
                return faces;
            Point3D point = edgePoint.Point;
            IDesignEdge designEdge = edgePoint.Parent;
            if (designEdge.IsDeleted)
                return faces;
            IEdge modelerEdge = designEdge.ModelerEdge;
            // Any point other than the start vertex is treated as the end vertex, so an edge point
            // that is not a vertex maps to the end.
            EdgeVertex vertex = modelerEdge.StartVertexPoint == point ? EdgeVertex.StartVertex : EdgeVertex.EndVertex;
            foreach (IEdge neighbor in modelerEdge.GetEdgesAtVertex(vertex))
                faces.AddRange(neighbor.Faces);
            return faces;
        }

        /// <summary>
        /// Check if the given evaluation belongs to any sheet metal part or component.
        /// </summary>
        /// <param name="eval"></param>
        /// <returns></returns>
        public static bool IsFoldedSheetMetal(this IEvaluation eval)
        {
            IPart part;
            // For a component, the source occurrence's part is checked instead of the component's
            // parent.
            IComponent component = eval as IComponent;
            if (component != null)
                part = component.SourceOccurrence;
            else
                part = eval.GetParentOrSelf<IPart>();
            return SheetMetalBehavior.GetBehavior(part) != null;
        }
        /// <summary>
        /// Check if the given evaluation belongs to any unfolded sheet metal part or component.
        /// </summary>
        /// <param name="eval"></param>
        /// <returns></returns>
        public static bool IsUnfoldedSheetMetal(this IEvaluation eval)
        {
            IPart part;
            IComponent component = eval as IComponent;
            if (component != null)
                part = component.SourceOccurrence;
            else
                part = eval.GetParentOrSelf<IPart>();
            if (part == null)
                return false;
            return SheetMetalUnfoldInfo.GetUnfoldInfo(part) != null;
        }

        /// <summary>
        /// Check if the given evaluation belongs to any sheet metal part or component.
        /// </summary>
        /// <param name="evals"></param>
        /// <returns></returns>
        public static bool IsFoldedSheetMetal(ICollection<IEvaluation> evals)
        {
            if (evals.Count == 0)
                return false;
            // Only the first element is checked, so a mixed selection is judged by its first
            // member.
            return IsFoldedSheetMetal(evals.GetFirstMember());
        }

        /// <summary>
        /// Check if the given evaluation belongs to any unfolded sheet metal part or component.
        /// </summary>
        /// <param name="evals"></param>
        /// <returns></returns>
        public static bool IsUnfoldedSheetMetal(ICollection<IEvaluation> evals)
        {
            if (evals.Count == 0)
                return false;
            return IsUnfoldedSheetMetal(evals.GetFirstMember());
        }

        /// <summary>
        /// Gets the common bend relief type of the specified sheet metal junction.
        /// </summary>
        /// <remarks>A sheet metal junction may contains many bend reliefs.</remarks>
        /// <param name="junction">The specified sheet metal junction.</param>
        /// <returns><see cref="SheetMetalBendReliefType"/>.</returns>
        public static SheetMetalBendReliefType GetBendReliefType(ISheetMetalJunction junction)
        {
            if (junction.Type != SheetMetalJunctionType.Bend)
                return SheetMetalBendReliefType.None;
            return GetCommonBendReliefType(junction.BendReliefs);
        }

        /// <summary>
        /// Gets the common bend relief type on the a collection of bend reliefs.
        /// </summary>
        /// <param name="bendReliefs">The bend reliefs to check.</param>
        /// <returns>The common bend relief type or <see cref="SheetMetalBendReliefType.None"/>.</returns>
        public static SheetMetalBendReliefType GetCommonBendReliefType(ICollection<ISheetMetalBendRelief> bendReliefs)
        {
            if (bendReliefs.Count == 0)
                return SheetMetalBendReliefType.None;
            SheetMetalBendReliefType commonType;
            // If the reliefs have different types there is no common value, and None is returned.
            if (bendReliefs.TryGetCommonValue(delegate(ISheetMetalBendRelief relief) { return relief.Type; }, out commonType))
                return commonType;
            return SheetMetalBendReliefType.None;
        }

        /// <summary>
        /// Checks whether the given nominal face is sheet face.
        /// </summary>
        /// <param name="nomFace"></param>
        /// <returns></returns>
        public static bool IsSheetFace(this INominalFace nomFace)
        {
            return IsSheetFace(nomFace, null);
        }

        /// <summary>
        /// Checks whether the given nominal face is sheet face.
        /// </summary>
        /// <param name="nomFace"></param>
        /// <param name="part"></param>
        /// <returns></returns>
        public static bool IsSheetFace(INominalFace nomFace, IPart part)
        {
            if (nomFace == null || nomFace.IsDeleted)
                return false;
            var masterFace = nomFace.GetMaster();
            SurfaceType surfaceType = masterFace.ModelerFace.SurfaceType;
            // Sweep and blend surfaces are never sheet faces, even if they have an offset partner.
            if (surfaceType == SurfaceType.Sweep || surfaceType == SurfaceType.Blend)
                return false;
            IPart masterPart = part != null ? part.GetMaster() : masterFace.GetParent<IPart>();
            if (masterPart != null && masterPart.Type == PartType.SheetMetalFolded)
            {
                ISheetMetalBehavior behavior = SheetMetalBehavior.GetBehavior(masterPart);
                if (behavior != null)
                {
                    // A face counts as a sheet face only if it has a partner face at the part's
                    // thickness distance, within the folded sheet metal part.
                    if (OffsetRelationshipHelper.FindNearestThicknessRelationshipFace(masterFace, behavior.Thickness, part: masterPart) != null)
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Gets the common/shared sheet metal thickness between the first and second given faces, or between the first face and specified reference point.
        /// </summary>
        /// <param name="eval">The evaluation object.</param>
        /// <param name="thickness">Returned sheet metal thickness.</param>
        /// <returns>True if the thickness of the given evaluation is found.</returns>
        public static bool TryGetSheetMetalThickness(IEvaluation eval, out double thickness)
        {
            // thickness stays at -1 when no sheet metal behavior is found.
            thickness = -1;
            var masterEval = eval.GetMaster();
            IPart masterPart = masterEval.GetParentOrSelf<IPart>();
            if (masterPart != null)
            {
                ISheetMetalBehavior behavior = SheetMetalBehavior.GetBehavior(masterPart);
                if (behavior != null)
                {
                    thickness = behavior.Thickness;
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Checks whether the specified nominal face belongs to any sheet metal feature.
        /// </summary>
        /// <param name="nomFace"></param>
        /// <param name="smtFeature"></param>
        /// <param name="part"></param>
        /// <returns></returns>
        public static bool TryGetSheetMetalFeature(INominalFace nomFace, out ISheetMetalBase smtFeature, IPart part = null)
        {
            smtFeature = null;
            var masterNomFace = nomFace.GetMaster();
            // Only sheet metal objects and junctions are matched. Other sheet metal base children
            // are ignored.
            foreach (var feature in (part != null ? part.GetMaster() : masterNomFace.GetParent<IPart>()).GetChildren<ISheetMetalBase>())
            {
                if (feature is ISheetMetalObject || feature is ISheetMetalJunction)
                {
                    if (feature.Faces.Contains(masterNomFace))
                    {
                        smtFeature = nomFace.GetEquivalentOccurrence<ISheetMetalBase>(feature);
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Checks whether the specified nominal faces belongs to any sheet metal feature.
        /// </summary>
        /// <param name="nomFace"></param>
        /// <param name="part"></param>
        /// <returns></returns>
        public static bool IsSheetMetalFeatureFace(this INominalFace nomFace, IPart part = null)
        {
            ISheetMetalBase smtFeature;
            return TryGetSheetMetalFeature(nomFace, out smtFeature, part);
        }

        /// <summary>
        /// Checks whether the specified nominal face belongs to any sheet metal feature.
        /// </summary>
        /// <param name="nomFace"></param>
        /// <param name="part"></param>
        /// <returns></returns>
        public static bool IsSheetMetalObjectFace(this INominalFace nomFace, IPart part = null)
        {
            var masterNomFace = nomFace.GetMaster();
            foreach (var feature in (part != null ? part.GetMaster() : masterNomFace.GetParent<IPart>()).GetChildren<ISheetMetalObject>())
            {
                if (feature.Faces.Contains(masterNomFace))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Checks whether the specified nominal face is a common planar wall without forming any other sheet metal feature.
        /// </summary>
        /// <param name="nomFace">The nominal face.</param>
        /// <param name="part">The given part containing the nominal face.</param>
        /// <param name="mustBePlanarWall">True for only planar face; otherwise could be cylindrical faces.</param>
        /// <returns>True if it is a planar wall.</returns>
        public static bool IsWallFace(this INominalFace nomFace, IPart part = null, bool mustBePlanarWall = true)
        {
            if (!IsSheetFace(nomFace, part))
                return false;
            if (mustBePlanarWall && nomFace.ModelerFace.GetSurface<IPlane>() == null)
                return false;
            // Faces that belong to any sheet metal object are excluded, so only plain walls pass.
            return !IsSheetMetalObjectFace(nomFace, part);
        }

        /// <summary>
        /// Checks whether the specified nominal face is a common side face of a planar wall.
        /// </summary>
        /// <param name="nomFace">The nominal face.</param>
        /// <param name="part">The given part containing the nominal face.</param>
        /// <param name="mustBePlanarWall">True for only planar face; otherwise could be cylindrical faces.</param>
        /// <returns>True if it is a side face of planar wall.</returns>
        public static bool IsWallSideFace(INominalFace nomFace, IPart part, bool mustBePlanarWall = true)
        {
            if (nomFace == null || nomFace.IsDeleted)
                return false;
            var masterNomFace = nomFace.GetMaster();
            IPart masterPart = part != null ? part.GetMaster() : masterNomFace.GetParent<IPart>();
            // A face that has a thickness partner of its own is a wall face, not a side face.
            if (OffsetRelationshipHelper.FindNearestThicknessRelationshipFace(masterNomFace, part: masterPart) != null)
                return false;
            List<INominalFace> wallFaces = new List<INominalFace>(2);
            foreach (var adjFace in masterNomFace.AdjacentFaces)
            {
                if (IsWallFace(adjFace, part, mustBePlanarWall))
                    wallFaces.Add(adjFace);
            }
            // At least two neighbouring wall faces are needed. The pair-wise check below then
            // requires two of them to be related to each other by an offset, so the face spans
            // across the sheet thickness.
            if (wallFaces.Count < 2)
                return false;
            //Check for more robust result
            for (int i = 0; i < wallFaces.Count - 1; ++i)
            {
                for (int j = i + 1; j < wallFaces.Count; ++j)
                {
                    if (OffsetRelationshipHelper.FindRelationshipBetweenFaces(wallFaces[i], wallFaces[j]) != null)
                        return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Checks whether the selected faces are sheet faces.
        /// </summary>
        /// <param name="nomFaces">The selected faces.</param>
        /// <returns>True if all selection is made up of sheet faces; otherwise, false.</returns>
        public static bool AreSheetFaces(ICollection<INominalFace> nomFaces)
        {
            if (!nomFaces.AreAlive())
                return false;
            foreach (INominalFace nomFace in nomFaces)
            {
                if (!IsSheetFace(nomFace))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Checks whether the given component feature is a sheet metal foded model.
        /// </summary>
        /// <param name="part">The given component.</param>
        /// <returns></returns>
        public static bool IsFoldedSheetMetalPart(this IPart part)
        {
            return SheetMetalBehavior.GetBehavior(part) != null;
        }
        /// <summary>
        /// Checks whether the given component occurrence is a sheet metal unfolded model.
        /// </summary>
        /// <param name="part">The given component.</param>
        /// <returns></returns>
        public static bool IsUnfoldedSheetMetalPart(this IPart part)
        {
            return SheetMetalUnfoldInfo.GetUnfoldInfo(part) != null;
        }

        /// <summary>
        /// Gets the associated 2D datum.
        /// </summary>
        /// <param name="part"></param>
        /// <returns>The associated 2D datum or null.</returns>
        public static IDatum GetDimensionDatum(IPart part)
        {
            var unfold = SheetMetalUnfoldInfo.GetUnfoldInfo(part);
            if (unfold == null)
                return null;
            // An anchor datum on the unfold wins. Otherwise the first sketch-type datum in the
            // part is used.
            if (unfold.AnchorDatum != null)
                return unfold.AnchorDatum;
            foreach (IDatum datum in part.Datums)
            {
                if (datum.Type == DatumType.Sketch)
                    return datum;
            }
            return null;
        }

        /// <summary>
        /// Searches all sharp off edges (inside and outside) on the specified body. 
        /// </summary>
        /// <param name="nomBody">The body to check.</param>
        /// <param name="hardEdges">Returned list of sharp edges.</param>
        /// <param name="sharpCornerEdges">Returned list of sharp corner edges.</param>
        /// <returns>True if it is a sheet metal body.</returns>
        public static bool SearchSharpOuterEdges(INominalBody nomBody, out ICollection<INominalEdge> hardEdges, out ICollection<INominalEdge> sharpCornerEdges)
        {
            return TryGetSharpOuterEdges(nomBody, true, out hardEdges, out sharpCornerEdges);
        }
        /// <summary>
        /// Gets all sharp outer edges on the specified body. 
        /// </summary>
        /// <param name="nomBody">The body to check.</param>
        /// <returns>A collection of outer edges.</returns>
        public static ICollection<INominalEdge> GetHardEdges(INominalBody nomBody)
        {
            ICollection<INominalEdge> hardEdges, sharpCornerEdges;
            if (!TryGetSharpOuterEdges(nomBody, false, out hardEdges, out sharpCornerEdges))
                return EmptyCollection<INominalEdge>.Default;
            return hardEdges;
        }
        //This method assumes that non-walls are sheet metal features of thickness faces.
        private static bool TryGetSharpOuterEdges(INominalBody nomBody, bool convexHardEdgesOnly, out ICollection<INominalEdge> hardEdges, out ICollection<INominalEdge> sharpCornerEdges)
        {
            if (nomBody == null || nomBody.IsDeleted)
            {
                hardEdges = EmptyCollection<INominalEdge>.Default;
                sharpCornerEdges = EmptyCollection<INominalEdge>.Default;
                return false;
            }
            // The behavior and the form children are read from the master part, and the thickness
            // checks use master edges and faces. The sets returned still hold the occurrence edges
            // of nomBody.
            IPart part = nomBody.GetParent<IPart>().GetMaster();
            ISheetMetalBehavior behavior = SheetMetalBehavior.GetBehavior(part);
            if (behavior == null)
            {
                hardEdges = EmptyCollection<INominalEdge>.Default;
                sharpCornerEdges = EmptyCollection<INominalEdge>.Default;
                return false;
            }
            hardEdges = new Set<INominalEdge>();
            sharpCornerEdges = new Set<INominalEdge>();
            //This method verify normal/double wall face and cache them.
            IDictionary<INominalFace, INominalFace> nonWallFaces = new Dictionary<INominalFace, INominalFace>();
            Set<INominalFace> notNonWallFaces = new Set<INominalFace>();
            // Faces that belong to sheet metal forms are placed in the negative cache up front, so
            // they never count as offset faces.
            foreach (ISheetMetalForm sm in part.GetChildren<ISheetMetalForm>())
            {
                notNonWallFaces.AddRange(sm.Faces);
            }
            foreach (INominalEdge nomEdge in nomBody.Edges)
            {
                var masterNomEdge = nomEdge.GetMaster();
                IEdge modelerEdge = masterNomEdge.ModelerEdge;
                // Only sharp, linear, non-degenerate edges are candidates. Smooth or curved edges
                // are skipped.
                if (modelerEdge == null || modelerEdge.IsDeleted || modelerEdge.IsDegenerate || modelerEdge.Type != EdgeType.Linear || modelerEdge.IsSmooth)
                    continue;
                int offsetCount = 0;
                Point3D midPt = modelerEdge.MidPoint;
                Set<INominalFace> normalWallFaces = new Set<INominalFace>();
                foreach (INominalFace face in masterNomEdge.Faces)
                {
                    //Check for non-wall faces.
                    if (nonWallFaces.Keys.Contains(face))
                    {
                        normalWallFaces.Add(face);
                        ++offsetCount;
                    }
                    else if (!notNonWallFaces.Contains(face))
                    {
                        INominalFace nonWall = OffsetRelationshipHelper.FindNearestThicknessRelationshipFace(face, behavior.Thickness, midPt, part);
                        if (nonWall != null)
                        {
                            ++offsetCount;
                            normalWallFaces.Add(face);
                            nonWallFaces.Add(face, nonWall);
                        }
                        else
                            notNonWallFaces.Add(face);
                    }
                }
                // An edge with no thickness-paired face that is one thickness long, within the
                // length tolerance, is reported as a sharp corner edge.
                if (offsetCount == 0)
                {
                    if (Math.Abs(modelerEdge.Length - behavior.Thickness) <= Accuracy.LengthAccuracy)
                        sharpCornerEdges.Add(nomEdge);
                }
                //2 non-adjacent wall faces sharing one edge or one wall face with another non-wall face.
                else if (offsetCount >= 2)
                {
                    INominalFace wallFace1, wallFace2;
                    // When exactly two offset faces meet at the edge, their thickness partners
                    // must share an edge, and every shared edge must be concave unless this edge
                    // itself is concave. Otherwise the edge is not counted as hard.
                    if (offsetCount == 2 && normalWallFaces.TryGetMembers(out wallFace1, out wallFace2))
                    {
                        INominalFace dblWallFace1 = nonWallFaces[wallFace1];
                        INominalFace dblWallFace2 = nonWallFaces[wallFace2];
                        ICollection<INominalEdge> commonEdges = dblWallFace1.GetCommonEdges(dblWallFace2);
                        if (commonEdges.IsEmpty())
                            continue;
                        bool isConcave = true;
                        foreach (INominalEdge pEdge in commonEdges)
                        {
                            // isConcave is overwritten on each pass and the loop stops at the
                            // first convex pair, so a single convex pair rejects the edge.
                            isConcave = pEdge.ModelerEdge.IsConcave | modelerEdge.IsConcave;
                            if (!isConcave)
                                break;
                        }
                        if (!isConcave)
                            continue;
                    }
                    // When convexHardEdgesOnly is true, concave edges are left out. GetHardEdges
                    // passes false, which keeps both kinds.
                    if (!convexHardEdgesOnly || !modelerEdge.IsConcave)
                        hardEdges.Add(nomEdge);
                }
            }
            // True when either set is non-empty. A sheet metal body with no sharp edges therefore
            // also returns false.
            return hardEdges.Count > 0 || sharpCornerEdges.Count > 0;
        }
        /// <summary>
        /// Is the given faces forming a sheet metal hole?.
        /// </summary>
        /// <param name="nomFaces">The faces to check.</param>
        /// <returns></returns>
        public static bool IsSheetMetalHole(ICollection<INominalFace> nomFaces)
        {
            if (nomFaces.Count == 0)
                return false;
            MultiValueDictionary<INominalBody, INominalFace> multiValues = new MultiValueDictionary<INominalBody, INominalFace>();
            foreach (INominalFace nomFace in nomFaces)
                multiValues.Add(nomFace.Parent, nomFace);
            foreach (INominalBody nomBody in multiValues.Keys)
            {
                // Faces are grouped by body and tested one manifold patch at a time. Every patch
                // in every body must pass for the result to be true.
                ICollection<IFace> faces = multiValues.GetValues(nomBody).ConvertAll(delegate(INominalFace nomFace) {
                    return nomFace.GetMaster().ModelerFace;
                });
                ICollection<IEdge> boundaryEdges = CombineHelper.FindBoundaryEdges(faces);
                foreach (ICollection<IFace> manifoldFaces in CombineHelper.FindManifoldConnectedFacesWithSplitEdges(faces, boundaryEdges))
                {
                    ICollection<INominalFace> connectedFaces = manifoldFaces.ConvertAll(delegate(IFace face) {
                        return nomBody.Form.GetDesignFace(face);
                    });
                    Set<INominalFace> islandFaces = new Set<INominalFace>();
                    Set<INominalEdge> outerEdges = new Set<INominalEdge>();
                    foreach (INominalFace face in connectedFaces)
                    {
                        foreach (INominalEdge edge in face.Edges)
                        {
                            INominalFace adjFace = face.GetAdjacentFace(edge);
                            // A face edge with no adjacent face is an open boundary, and the whole
                            // test fails.
                            if (adjFace == null)
                                return false;
                            if (!connectedFaces.Contains(adjFace))
                            {
                                islandFaces.Add(adjFace);
                                outerEdges.Add(edge);
                            }
                        }
                    }
                    IList<NominalEdgeChain> loops = NominalEdgeChain.CreateChains(outerEdges, false);
                    // Check to see if there are two planar faces from different bodies that have the same
                    // set of boundary edges.  Needs to have two of these faces and two loops.
                    if (islandFaces.Count != 2 || loops.Count != 2)
                        return false;

                    // The two faces must be planar and have inner loops.
                    foreach (INominalFace islandFace in islandFaces)
                    {
                        IFace modelerIslandFace = islandFace.ModelerFace;
                        if (modelerIslandFace.SurfaceType != SurfaceType.Plane)
                            return false;
                        bool hasInnerLoop = false;
                        foreach (ILoop loop in modelerIslandFace.Loops)
                        {
                            if (!loop.IsOuter)
                            {
                                hasInnerLoop = true;
                                break;
                            }
                        }
                        if (!hasInnerLoop)
                            return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Checks whether the nominal faces have curved cylindrical faces or skin faces/face and the the edge is slanted
        /// </summary>
        /// <param name="nomFaceA">First nominal face</param>
        /// <param name="nomFaceB">Second nominal face</param>
        /// <param name="nomEdge">Common nominal edge between the faces.</param>
        /// <returns></returns>
        public static bool HasCylindricalOrSkinFaceAndSlanted(INominalFace nomFaceA, INominalFace nomFaceB, INominalEdge nomEdge)
        {
            IFace modelerFaceA = nomFaceA.ModelerFace;
            IFace modelerFaceB = nomFaceB.ModelerFace;
            if (nomEdge.ModelerEdge.IsSmooth)
                return false;
            IPlane planeA = modelerFaceA.GetGeometry<IPlane>(); //preventing use of skin face: as of now skin faces are identifeid by creation of planar surface attached with them
            IPlane planeB = modelerFaceB.GetGeometry<IPlane>(); //preventing use of skin face
            // At least one face must be planar. When both are non-planar the check does not apply.
            if (planeA == null && planeB == null)
                return false;
            if (planeA != null)
            {
                //Parallel cylindrical face and the plane face?
                ICylinder cylinderB = modelerFaceB.GetGeometry<ICylinder>();
                if (cylinderB != null)
                {
                    if (planeA.Direction.IsParallelTo(cylinderB.Axis.Direction))
                        return false;
                }
                else
                {
                    Direction dirB;
                    if (!SheetMetalGeometry.IsSkinFace(modelerFaceB, out dirB))
                        return false;
                    if (planeA.Direction.IsParallelTo(dirB))
                        return false;
                }
            }
            else
            {
                //Parallel cylindrical face and the plane face?
                ICylinder cylinderA = modelerFaceA.GetGeometry<ICylinder>();
                if (cylinderA != null)
                {
                    if (planeB.Direction.IsParallelTo(cylinderA.Axis.Direction))
                        return false;
                }
                else
                {
                    Direction dirA;
                    if (!SheetMetalGeometry.IsSkinFace(modelerFaceA, out dirA))
                        return false;
                    if (planeB.Direction.IsParallelTo(dirA))
                        return false;
                }
            }
            //Make sure to return false if it appears that the curved lines are "ends".
            //Example, a sheet formed into a cylindrical wrapper, would return true if
            //we didnt' check for this.
            if (planeA != null)
            {
                // A curved edge on a wrapped sheet is an end edge. Only an end edge next to a
                // plain wall face returns true, which filters out cylinder ends.
                return IsWallFace(nomFaceA) && SheetMetalGeometry.IsEndEdge(nomEdge);
            }
            else
            {
                return IsWallFace(nomFaceB) && SheetMetalGeometry.IsEndEdge(nomEdge);
            }
        }

        /// <summary>
        /// Finds the nearest gap/thickness offset face.
        /// </summary>
        /// <param name="nomFace"></param>
        /// <returns></returns>
        public static INominalFace FindInnerDoubleWallFace(INominalFace nomFace)
        {
            INominalFace innerFace = null;
            var masterFace = nomFace.GetMaster();
            // From an outer face the walk goes thickness then gap, and from a gap face it goes
            // straight across. Either path ends on the inner face of the double wall. Any other
            // nearest relationship yields null.
            IOffsetRelationship relation = OffsetRelationshipHelper.FindNearestOffsetFaceRelationship(masterFace);
            if (relation != null)
            {
                switch (relation.Type)
                {
                    case OffsetRelationshipType.Thickness:
                        var firstFace = relation.GetOtherFace(masterFace);
                        var gapRelation = OffsetRelationshipHelper.FindNearestOffsetFaceRelationship(firstFace);
                        if (gapRelation != null && gapRelation.Type == OffsetRelationshipType.Gap)
                            innerFace = gapRelation.GetOtherFace(firstFace);
                        break;
                    case OffsetRelationshipType.Gap:
                        innerFace = relation.GetOtherFace(masterFace);
                        break;
                    default:
                        break;
                }
            }
            if (innerFace != null)
                return nomFace.GetEquivalentOccurrence<INominalFace>(innerFace);
            return null;
        }

        /// <summary>
        /// Checks whether the input face is an inner or outer face of the double wall faces.
        /// </summary>
        /// <param name="nomFace"></param>
        /// <returns></returns>
        public static bool IsInnerOrOuterDoubleWallFace(INominalFace nomFace)
        {
            if (nomFace == null || nomFace.IsDeleted)
                return false;
            return FindInnerDoubleWallFace(nomFace) != null;
        }

        /// <summary>
        /// Checks whether the input face is an inner face of the double wall faces.
        /// </summary>
        /// <param name="nomFace"></param>
        /// <returns></returns>
        public static bool IsInnerDoubleWallFace(INominalFace nomFace)
        {
            INominalFace output;
            return IsInnerDoubleWallFace(nomFace, out output);
        }

        /// <summary>
        /// Checks whether the input face is an inner face of the double wall faces.
        /// </summary>
        /// <param name="nomFace">The input face to check.</param>
        /// <param name="offsetGapFace">Returns the offet gap face if found.</param>
        /// <returns></returns>
        public static bool IsInnerDoubleWallFace(INominalFace nomFace, out INominalFace offsetGapFace)
        {
            offsetGapFace = null;
            if (nomFace == null || nomFace.IsDeleted)
                return false;
            var masterFace = nomFace.GetMaster();
            IOffsetRelationship relation = OffsetRelationshipHelper.FindNearestOffsetFaceRelationship(masterFace);
            if (relation == null)
                return false;
            // Only a gap relationship marks an inner double-wall face. A thickness relationship as
            // nearest returns false.
            if (relation.Type == OffsetRelationshipType.Gap)
            {
                var otherSideFace = relation.FirstFace == masterFace ? relation.SecondFace : relation.FirstFace;
                if (otherSideFace == null || otherSideFace.IsDeleted)
                    return false;
                offsetGapFace = nomFace.GetEquivalentOccurrence<INominalFace>(otherSideFace);
                return offsetGapFace != null && !offsetGapFace.IsDeleted;
            }
            return false;
        }
        /// <summary>
        /// Gets the body from the specified faces. If their parent bodies are dead, find from their survivors.
        /// </summary>
        /// <param name="nomFaces"></param>
        /// <returns></returns>
        public static INominalBody TryGetBodyFromFaces(ICollection<INominalFace> nomFaces)
        {
            if (nomFaces == null)
                return null;
            foreach (INominalFace nomFace in nomFaces)
            {
                // Live faces come first. Only when every face is deleted are their survivors
                // searched.
                if (nomFace != null && !nomFace.IsDeleted)
                    return nomFace.Parent;
            }
            foreach (INominalFace nomFace in nomFaces)
            {
                foreach (IEvaluation survivor in nomFace.Survivors)
                {
                    if (survivor is INominalFace)
                        return (survivor as INominalFace).Parent;
                }
            }
            return null;
        }

        //Checks for the real adjacent sheet metal bend junction(s).
        private static bool IsRealAdjacentBendJunction(ISheetMetalBendRelief bendRelief, ISheetMetalJunction bendJuction)
        {
            Set<INominalFace> sideFaces = new Set<INominalFace>();
            foreach (INominalFace nomFace in bendRelief.GetFaces(SheetMetalBendReliefFaceType.Width))
            {
                foreach (INominalFace adjFace in nomFace.AdjacentFaces)
                {
                    // The side faces are planar sheet faces next to the width faces of the relief.
                    // A junction counts as adjacent only if one of their linear edges is a bend
                    // edge of it.
                    if (adjFace.ModelerFace.SurfaceType == SurfaceType.Plane && IsSheetFace(adjFace))
                        sideFaces.Add(adjFace);
                }
            }
            foreach (INominalFace nomFace in sideFaces)
            {
                foreach (INominalEdge nomEdge in nomFace.Edges)
                {
                    ILine line;
                    ISheetMetalJunction junction;
                    if (nomEdge.ModelerEdge.IsLinearEdge(out line) && TryGetBendJunction(nomEdge, out junction) && junction == bendJuction)
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Computes the extra sheet metal bend reliefs that need to be removed.
        /// </summary>
        /// <param name="bendReliefs">All current bend reliefs.</param>
        /// <param name="junction">The bend junction to check.</param>
        /// <param name="adjJunctions"></param>
        /// <returns></returns>
        public static ICollection<ISheetMetalBendRelief> NeedToRemoveReliefs(ICollection<ISheetMetalBendRelief> bendReliefs, ISheetMetalJunction junction, ICollection<ISheetMetalJunction> adjJunctions)
        {
            Set<ISheetMetalBendRelief> relifsToRemove = new Set<ISheetMetalBendRelief>();
            foreach (ISheetMetalBendRelief bendRelief in bendReliefs)
            {
                bool adjJunctionsFound = false;
                foreach (INominalFace nomFace in bendRelief.GetFaces(SheetMetalBendReliefFaceType.Depth))
                {
                    foreach (INominalFace adjFace in nomFace.AdjacentFaces)
                    {
                        ISheetMetalJunction adjBendJunction;
                        // A relief is kept if any depth face touches a bend junction that is not
                        // the given one or a listed neighbour, and that junction really sits next
                        // to the relief. Every other relief is returned for removal.
                        if (TryGetBendJunction(adjFace, out adjBendJunction) && adjBendJunction != junction && !adjJunctions.Contains(adjBendJunction) &&
                            IsRealAdjacentBendJunction(bendRelief, adjBendJunction))
                        {
                            adjJunctionsFound = true;
                            break;
                        }
                    }
                    if (adjJunctionsFound)
                        break;
                }
                if (!adjJunctionsFound)
                    relifsToRemove.Add(bendRelief);
            }
            return relifsToRemove;
        }

        /// <summary>
        /// Gets the wall clearance defined in the user settings.
        /// </summary>
        /// <param name="thickness"></param>
        /// <returns></returns>
        public static double GetUserDefinedWallClearance(double thickness)
        {
            SheetMetalSettings settingsObj = UserSettings.Default.SheetMetalSettings;
            switch (settingsObj.DefaultWallClearanceValueType)
            {
                case SheetMetalSettings.ValueType.Ratio:
                    // In ratio mode the clearance scales with thickness. For example, a ratio of
                    // 1.5 with a thickness of 2 gives 3.
                    return settingsObj.DefaultWallClearanceRatio * thickness;
                case SheetMetalSettings.ValueType.AbsoluteValue:
                    return settingsObj.DefaultWallClearanceAbsolute;
                default:
                    Debug.Assert(false);
                    // An unknown value type falls back to the absolute clearance in release
                    // builds.
                    return settingsObj.DefaultWallClearanceAbsolute;
            }
        }
        /// <summary>
        /// Gets the default bend radius used by the sheet metal bends submitted by the UI.
        /// </summary>
        /// <param name="thickness"></param>
        /// <returns></returns>
        public static double GetDefaultUBendRadius(double thickness)
        {
            //Based on the international Sheet Metal Manufacturer's Association Technical standard,
            //0.5 × Wall-to-Wall Clearance is the normal tooling.
            return 0.5 * GetUserDefinedWallClearance(thickness);
        }

        /// <summary>
        /// Gets the manufacturable minimum internal bend radius of sheet metal parts.
        /// </summary>
        /// <param name="thickness">The thickness of the sheet metal.</param>
        /// <returns></returns>
        public static double GetMinBendRadius(double thickness)
        {
            //Based on the international Sheet Metal Manufacturer's Association Technical standard,
            //0.5 × Wall-to-Wall Clearance is the normal tooling. In case the default tooling is larger than the ideal,
            //as many tools have different values for their bend radii, this is the minimum internal bend radius.
            return GetDefaultUBendRadius(thickness);
        }

        /// <summary>
        /// Creates a cutting sheet.
        /// </summary>
        /// <param name="edge">The clean cutting edge.</param>
        /// <param name="thickness">The thickness to create a zero-volume planar solid body.</param>
        /// <param name="refFace">Identify the edge direction to extrude.</param>
        /// <param name="refEdge">The reference edge.</param>
        /// <param name="junctionEdges">A collection of sketching edges of junction re.</param>
        /// <returns></returns>
        public static ISolidBody CreateCuttingSheet(IEdge edge, double thickness, IFace refFace, IEdge refEdge, ICollection<IEdge> junctionEdges)
        {
            IFace extrudeFace = null;
            // A sharp edge is extruded from the reference face. A smooth edge is extruded from the
            // first other face on that edge, so the sheet follows the face across the tangent
            // join.
            if (!edge.IsSmooth)
                extrudeFace = refFace;
            else
            {
                foreach (IFace face in edge.Faces)
                {
                    if (face != refFace)
                    {
                        extrudeFace = face;
                        break;
                    }
                }
            }
            if (extrudeFace == null)
                return null;
            //Geometry data
            ILine normalLine = FaceGeometry.NormalLine(extrudeFace, edge.MidPoint);
            if (normalLine == null)
                return null;
            //Linear measure edge.
            ILine toExtrudeEdge = null;
            edge.IsLinearEdge(out toExtrudeEdge);
            if (!edge.IsSmooth)
            {
                // A non-smooth edge next to a smooth one is moved to that neighbour's normal so
                // the sheet reaches past the bend. The next edge is tried before the previous one.
                bool extended = false;
                IEdge nextEdge = edge.GetNextEdge(extrudeFace);
                // When junctionEdges is null, or the edge is not linear, any smooth neighbour
                // qualifies. Otherwise the neighbour must be one of the given junction edges.
                if (nextEdge.IsSmooth && (toExtrudeEdge == null || junctionEdges == null || junctionEdges.Contains(nextEdge)))
                {
                    //Now we can use current toExtrudeEdge as sketchline to extend the cutting sheet
                    extended = true;
                    normalLine = FaceGeometry.NormalLine(extrudeFace, nextEdge.MidPoint);
                }
                else
                {
                    IEdge prevEdge = edge.GetPreviousEdge(extrudeFace);
                    if (prevEdge.IsSmooth)
                    {
                        if (toExtrudeEdge == null || junctionEdges == null || junctionEdges.Contains(prevEdge))
                        {
                            extended = true;
                            normalLine = FaceGeometry.NormalLine(extrudeFace, prevEdge.MidPoint);
                        }
                    }
                }
                //To remove/retrim the portion of edge that belongs to the wall face
                if (toExtrudeEdge == null || extended)
                    thickness *= 2;
            }
            //Trimmed segment of the edge line covering both the edge and the reference edge
            ITrimmedCurve refCurve = null;
            //Check for refCurve, if applicable
            if (refEdge != null)
            {
                ILine refELine = null;
                refEdge.IsLinearEdge(out refELine);
                if (toExtrudeEdge != null && refELine != null)
                {
                    //Find max intersection, for creation of trim.
                    double eP1 = toExtrudeEdge.ProjectPoint(edge.StartPoint).Param;
                    double eP2 = toExtrudeEdge.ProjectPoint(edge.EndPoint).Param;
                    double rEP1 = toExtrudeEdge.ProjectPoint(refEdge.StartPoint).Param;
                    double rEP2 = toExtrudeEdge.ProjectPoint(refEdge.EndPoint).Param;
                    double min = Math.Min(Math.Min(eP1, eP2), Math.Min(rEP1, rEP2));
                    double max = Math.Max(Math.Max(eP1, eP2), Math.Max(rEP1, rEP2));
                    refCurve = TrimmedCurve.Create(toExtrudeEdge, new Interval(min, max));
                }
            }
            //Create line to form the segment of a sketch profile
            Direction extCrossDir = EdgeHelper.OutwardNormal(extrudeFace, edge, 0.5);
            if (!edge.IsSmooth)
                extCrossDir = -extCrossDir;
            List<ITrimmedCurve> sketchEdges = new List<ITrimmedCurve>();
            if (refCurve == null)
            {
                // The sketch curve is reversed when the tangent crossed with the normal points
                // along the expected side. This sets which way the ruled sheet faces.
                if (Vector.Cross(edge.EvalProportion(0.5).Tangent, normalLine.Direction).Direction == extCrossDir)
                {
                    sketchEdges.Add(TrimmedCurve.ReverseTrimmedCurve(edge));
                }
                else
                {
                    sketchEdges.Add(TrimmedCurve.Copy(edge));
                }
            }
            else
            {
                if (Vector.Cross(refCurve.EvalProportion(0.5).Tangent, normalLine.Direction).Direction == extCrossDir)
                {
                    sketchEdges.Add(TrimmedCurve.ReverseTrimmedCurve(refCurve));
                }
                else
                {
                    sketchEdges.Add(refCurve);
                }
            }
            //Create sketch profile
            ICollection<ITrimmedCurve> profile = CollectionHelper.Create<ITrimmedCurve>(new LineSegment(normalLine.Origin, (normalLine.Origin) - Math.Abs(thickness) * normalLine.Direction));
            CopyTracker copyTracker = new CopyTracker(TrackerOptions.BodyTopologyMap);
            bool createTrimmedSheet = false;

            // The modeler extrudes a single open profile along the sketch curves.
            ISolidBody retBody = DefaultModeler.Modeler.CreateModel().ExtrudeSketch(profile, sketchEdges, copyTracker, createTrimmedSheet, true);
            return retBody;
        }
        /// <summary>
        /// Creates an inflated cutting sheet.
        /// </summary>
        /// <param name="edge">The clean cutting edge.</param>
        /// <param name="thickness">The thickness to create a zero-volume planar solid body.</param>
        /// <param name="refFace">Identify the edge direction to extrude.</param>
        /// <param name="refEdge">The reference edge.</param>
        /// <param name="junctionEdges">A collection of sketching edges of junction re.</param>
        /// <returns></returns>
        public static ISolidBody CreatebInflatedCuttingSheet(IEdge edge, double thickness, IFace refFace, IEdge refEdge, ICollection<IEdge> junctionEdges)
        {
            IFace extrudeFace = null;
            if (!edge.IsSmooth)
                extrudeFace = refFace;
            else
            {
                foreach (IFace face in edge.Faces)
                {
                    if (face != refFace)
                    {
                        extrudeFace = face;
                        break;
                    }
                }
            }
            if (extrudeFace == null)
                return null;
            //Geometry data
            ILine normalLine = FaceGeometry.NormalLine(extrudeFace, edge.MidPoint);
            if (normalLine == null)
                return null;
            //Linear measure edge.
            ILine toExtrudeEdge = null;
            edge.IsLinearEdge(out toExtrudeEdge);
            if (!edge.IsSmooth)
            {
                bool extended = false;
                IEdge nextEdge = edge.GetNextEdge(extrudeFace);
                if (nextEdge.IsSmooth && (toExtrudeEdge == null || junctionEdges == null || junctionEdges.Contains(nextEdge)))
                {
                    //Now we can use current toExtrudeEdge as sketchline to extend the cutting sheet
                    extended = true;
                    normalLine = FaceGeometry.NormalLine(extrudeFace, nextEdge.MidPoint);
                }
                else
                {
                    IEdge prevEdge = edge.GetPreviousEdge(extrudeFace);
                    if (prevEdge.IsSmooth)
                    {
                        if (toExtrudeEdge == null || junctionEdges == null || junctionEdges.Contains(prevEdge))
                        {
                            extended = true;
                            normalLine = FaceGeometry.NormalLine(extrudeFace, prevEdge.MidPoint);
                        }
                    }
                }
                //To remove/retrim the portion of edge that belongs to the wall face
                if (toExtrudeEdge == null || extended)
                    thickness *= 2;
            }
            //Trimmed segment of the edge line covering both the edge and the reference edge
            ITrimmedCurve refCurve = null;
            //Check for refCurve, if applicable
            if (refEdge != null)
            {
                ILine refELine = null;
                refEdge.IsLinearEdge(out refELine);
                if (toExtrudeEdge != null && refELine != null)
                {
                    //Find max intersection, for creation of trim.
                    double eP1 = toExtrudeEdge.ProjectPoint(edge.StartPoint).Param;
                    double eP2 = toExtrudeEdge.ProjectPoint(edge.EndPoint).Param;
                    double rEP1 = toExtrudeEdge.ProjectPoint(refEdge.StartPoint).Param;
                    double rEP2 = toExtrudeEdge.ProjectPoint(refEdge.EndPoint).Param;
                    double min = Math.Min(Math.Min(eP1, eP2), Math.Min(rEP1, rEP2));
                    double max = Math.Max(Math.Max(eP1, eP2), Math.Max(rEP1, rEP2));
                    refCurve = TrimmedCurve.Create(toExtrudeEdge, new Interval(min, max));

                    // The inflated sheet is built only when the edge line and the reference line
                    // are parallel; for any other pair, or when either edge is not linear or
                    // refEdge is null, the method returns null.
                    if (toExtrudeEdge.Direction.IsParallelTo(refELine.Direction))
                    {
                        // p1, p2 and mp are the ends and midpoint of the combined span on the edge
                        // line. mp projected onto the reference line gives the direction across
                        // the gap between the two lines.
                        Point3D p1 = toExtrudeEdge.Evaluate(min).Point, p2 = toExtrudeEdge.Evaluate(max).Point,
                            mp = toExtrudeEdge.Evaluate((min + max) / 2).Point;
                        Direction toExtrudeDir = (p2 - p1).Direction;

                        //Set up surface 
                        eP1 = refELine.ProjectPoint(edge.StartPoint).Param;
                        eP2 = refELine.ProjectPoint(edge.EndPoint).Param;
                        rEP1 = refELine.ProjectPoint(refEdge.StartPoint).Param;
                        rEP2 = refELine.ProjectPoint(refEdge.EndPoint).Param;
                        min = Math.Min(Math.Min(eP1, eP2), Math.Min(rEP1, rEP2));
                        max = Math.Max(Math.Max(eP1, eP2), Math.Max(rEP1, rEP2));
                        //Set direction accordingly
                        if (Vector.Dot(toExtrudeEdge.Direction.UnitVector, refELine.Direction.UnitVector) > 0)
                        {
                            double temp = max;
                            max = min;
                            min = temp;
                        }
                        Point3D p3 = refELine.Evaluate(min).Point, p4 = refELine.Evaluate(max).Point,
                            mp2 = refELine.ProjectPoint(mp).Point;
                        Direction a1 = (p4 - p3).Direction, a2 = (mp2 - mp).Direction;
                        //Deal with precision errors on taking dot product
                        double extrude1 = 200 * Accuracy.LengthAccuracy, extrude2 = 200 * Accuracy.LengthAccuracy;
                        //Inflate surface (avoid redundancy and self-intersection of trimmed surface)
                        p1 = p1 - extrude1 * toExtrudeDir - extrude2 * a2;
                        p2 = p2 + extrude1 * toExtrudeDir - extrude2 * a2;
                        p3 = p3 - extrude1 * a1 + extrude2 * a2;
                        p4 = p4 + extrude1 * a1 + extrude2 * a2;
                        //Create segment
                        ITrimmedCurve side1 = null, side2 = null, side3 = null, side4 = null;
                        IList<ICollection<ITrimmedCurve>> loops = new List<ICollection<ITrimmedCurve>>();
                        CompositeCurve path = new CompositeCurve();
                        //Determine orientation of trimmed sheet
                        Direction extCrossDir = EdgeHelper.OutwardNormal(extrudeFace, edge, 0.5);
                        if (!edge.IsSmooth)
                            extCrossDir = -extCrossDir;
                        // The winding of the boundary loop follows the same tangent-cross-normal
                        // test that CreateCuttingSheet uses to orient its sketch edge, so both
                        // kinds of cutting sheet face the same side.
                        bool isCounterClockwise = Vector.Cross(refCurve.EvalProportion(0.5).Tangent, normalLine.Direction).Direction == extCrossDir;
                        Direction orient1 = Direction.Zero, orient2 = Direction.Zero;
                        if (isCounterClockwise)
                        {
                            // trimmedSheet of param from (0, 1]
                            side1 = new LineSegment(p2, p1);
                            side2 = new LineSegment(p1, p4);
                            side3 = new LineSegment(p4, p3);
                            side4 = new LineSegment(p3, p2);

                            orient1 = ((side3 as LineSegment)).Direction;
                            orient2 = ((side4 as LineSegment)).Direction;
                        }
                        else
                        {
                            // trimmedSheet of param from (0, 1]
                            side1 = new LineSegment(p1, p2);
                            side2 = new LineSegment(p2, p3);
                            side3 = new LineSegment(p3, p4);
                            side4 = new LineSegment(p4, p1);

                            orient1 = ((side1 as LineSegment)).Direction;
                            orient2 = ((side2 as LineSegment)).Direction;
                        }

                        path.Add(side1);
                        path.Add(side2);
                        path.Add(side3);
                        path.Add(side4);

                        loops.Add((ICollection<ITrimmedCurve>)path.TrimmedCurves);

                        // The plane normal is the cross product of two consecutive sides of the
                        // loop, so its sign follows the winding chosen above.
                        Direction dir = Vector.Cross(orient1, orient2).Direction;
                        Plane surface = new Plane(toExtrudeEdge.Origin, dir);
                        // extrude1 is also passed as the modeler tolerance for the trimmed sheet.
                        return DefaultModeler.Modeler.CreateModel().CreateTrimmedSheet(surface, extrude1, loops, true);
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Sets all cross breaks as modified, if any, so that they could be re-updated.
        /// </summary>
        /// <param name="part">The sheet metal part model.</param>
        public static void SetModified(IPart part)
        {
            if (!IsFoldedSheetMetalPart(part))
                return;
            foreach (ISheetMetalCrossBreak crossBreak in part.GetChildren<ISheetMetalCrossBreak>())
            {
                var masterCrossBreak = crossBreak.GetMaster();
                INominalFace nomFace = masterCrossBreak.Face;
                // A cross break with a deleted face is skipped. For a live one, its face, its live
                // offset face and its body are all marked modified so they are rebuilt.
                if (nomFace.IsAlive())
                {
                    nomFace.SetModified();
                    INominalFace offsetFace = masterCrossBreak.OffsetFace;
                    if (offsetFace.IsAlive())
                        offsetFace.SetModified();
                    nomFace.Parent.SetModified();
                }
            }
        }
    }
}
