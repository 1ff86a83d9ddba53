using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Finds the face pairs of a body that a midsurface is made between, through the modeler's
    /// face-offset search, and looks pairs up by face.
    /// </summary>
    public static class CreateMidsurfaceHelper
    {
        /// <summary>
        /// The distance between two faces that stand at an offset from each other, within the
        /// tolerance; false when they do not.
        /// </summary>
        public static bool TryGetOffset(INominalFace face1, INominalFace face2, double offsetTolerance, out double offset)
        {
            offset = 0.0;
            if (face1 == null || face2 == null || face1 == face2)
            {
                return false;
            }
            return FaceOffsets.TryGetOffsetValue(face1.ModelerFace, face2.ModelerFace, offsetTolerance, out offset);
        }

        /// <summary>
        /// Every pair of the body's faces at the given offset (within the tolerance); the picked
        /// pair comes first, as an explicit pair, and the others follow as offset pairs.
        /// </summary>
        public static IEnumerable<MidsurfaceFaceItem> DiscoverMidsurfaceItems(IEvaluation body, SelectionPoint faceA, SelectionPoint faceB, double offsetTolerance, double offset)
        {
            INominalBody nomBody = body as INominalBody;
            INominalFace nomFaceA = faceA.Target as INominalFace;
            INominalFace nomFaceB = faceB.Target as INominalFace;
            if (nomBody == null)
            {
                yield break;
            }
            if (nomFaceA != null && nomFaceB != null)
            {
                yield return new MidsurfaceFaceItem(MidsurfaceFaceItem.PairType.Explicit, nomFaceA, nomFaceB, new OffsetSearchResult(offset));
            }

            var modelerToNominal = new Dictionary<IFace, INominalFace>();
            foreach (INominalFace face in nomBody.Faces)
            {
                modelerToNominal[face.ModelerFace] = face;
            }
            var criteria = new FacePairSearchCriteria(FaceOffsetSide.Any, offset);
            criteria.OffsetDistanceTolerance = offsetTolerance;
            ICollection<IFace> holeFaces;
            IList<IFace> unPairedFaces;
            foreach (KeyValuePair<IFace, IFace> pair in FaceOffsets.FindFacePairs(modelerToNominal.Keys.ToList(), criteria, false, out holeFaces, out unPairedFaces))
            {
                INominalFace first;
                INominalFace second;
                if (!modelerToNominal.TryGetValue(pair.Key, out first) || !modelerToNominal.TryGetValue(pair.Value, out second))
                {
                    continue;
                }
                if ((first == nomFaceA && second == nomFaceB) || (first == nomFaceB && second == nomFaceA))
                {
                    continue;
                }
                yield return new MidsurfaceFaceItem(MidsurfaceFaceItem.PairType.Offset, first, second, new OffsetSearchResult(offset));
            }
        }

        public static ICollection<MidsurfaceFaceItem> DiscoverMidsurfaceItemsAsCollection(IEvaluation body, SelectionPoint faceA, SelectionPoint faceB, double offsetTolerance, double offset)
        {
            return DiscoverMidsurfaceItems(body, faceA, faceB, offsetTolerance, offset).ToList();
        }

        /// <summary>
        /// Every pair of the body's faces whose offset lies between min and max; the pairs of the
        /// seed face come first.
        /// </summary>
        public static IEnumerable<MidsurfaceFaceItem> DiscoverMidsurfaceItemsByRange(IEvaluation body, INominalFace seedFace, double min, double max)
        {
            INominalBody nomBody = body as INominalBody;
            if (nomBody == null)
            {
                yield break;
            }
            List<INominalFace> faces = new List<INominalFace>(nomBody.Faces);
            if (seedFace != null && faces.Remove(seedFace))
            {
                faces.Insert(0, seedFace);
            }
            for (int i = 0; i < faces.Count; i++)
            {
                for (int j = i + 1; j < faces.Count; j++)
                {
                    double offset;
                    if (TryGetOffset(faces[i], faces[j], FaceOffsets.OffsetTolerance, out offset) && offset >= min && offset <= max)
                    {
                        yield return new MidsurfaceFaceItem(MidsurfaceFaceItem.PairType.Offset, faces[i], faces[j], new OffsetSearchResult(offset));
                    }
                }
            }
        }

        public static ICollection<MidsurfaceFaceItem> DiscoverMidsurfaceItemsByRangeAsCollection(IEvaluation body, INominalFace seedFace, double min, double max)
        {
            return DiscoverMidsurfaceItemsByRange(body, seedFace, min, max).ToList();
        }

        /// <summary>
        /// The faces that join a paired face smoothly and belong to no pair yet, each as a
        /// wall-contact item on the side of the face it joins, at that pair's offset.
        /// </summary>
        public static IList<MidsurfaceFaceItem> AddTangentialFaces(IEnumerable<MidsurfaceFaceItem> items)
        {
            var result = new List<MidsurfaceFaceItem>();
            var pairedFaces = new Set<INominalFace>();
            foreach (MidsurfaceFaceItem item in items)
            {
                if (item.FirstFace != null)
                {
                    pairedFaces.Add(item.FirstFace);
                }
                if (item.SecondFace != null)
                {
                    pairedFaces.Add(item.SecondFace);
                }
            }
            foreach (MidsurfaceFaceItem item in items)
            {
                foreach (INominalFace face in new[] { item.FirstFace, item.SecondFace })
                {
                    if (face == null)
                    {
                        continue;
                    }
                    foreach (INominalEdge edge in face.Edges)
                    {
                        if (!edge.ModelerEdge.IsSmooth)
                        {
                            continue;
                        }
                        foreach (INominalFace tangentFace in edge.Faces)
                        {
                            if (tangentFace == face || pairedFaces.Contains(tangentFace))
                            {
                                continue;
                            }
                            pairedFaces.Add(tangentFace);
                            result.Add(face == item.FirstFace
                                ? new MidsurfaceFaceItem(MidsurfaceFaceItem.PairType.WallContact, tangentFace, null, item.SearchResult)
                                : new MidsurfaceFaceItem(MidsurfaceFaceItem.PairType.WallContact, null, tangentFace, item.SearchResult));
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// The first pair of any body item that holds the face; null when none does.
        /// </summary>
        public static MidsurfaceFaceItem FindMidsurfaceItem(IEnumerable<MidsurfaceBodyItem> bodyItems, INominalFace face)
        {
            return FindMidsurfaceItems(bodyItems, face).FirstOrDefault();
        }

        public static IEnumerable<MidsurfaceFaceItem> FindMidsurfaceItems(IEnumerable<MidsurfaceBodyItem> bodyItems, INominalFace face)
        {
            if (face == null)
            {
                yield break;
            }
            foreach (MidsurfaceBodyItem bodyItem in bodyItems)
            {
                foreach (MidsurfaceFaceItem item in bodyItem.FaceItems)
                {
                    if (item.FirstFace == face || item.SecondFace == face)
                    {
                        yield return item;
                    }
                }
            }
        }

        /// <summary>
        /// Puts every pair's baseline on the seed face's side: starting from the seed, a pair that
        /// touches a baseline face takes its face on that side as baseline, and so on outwards.
        /// </summary>
        public static void SetBaselines(ICollection<MidsurfaceFaceItem> items, INominalFace seedFace)
        {
            if (seedFace == null)
            {
                return;
            }
            var baselineFaces = new Set<INominalFace> { seedFace };
            var open = new List<MidsurfaceFaceItem>(items);
            bool changed = true;
            while (changed && open.Count > 0)
            {
                changed = false;
                foreach (MidsurfaceFaceItem item in open.ToList())
                {
                    INominalFace baseline = null;
                    foreach (INominalFace face in new[] { item.FirstFace, item.SecondFace })
                    {
                        if (face != null && (baselineFaces.Contains(face) || face.AdjacentFaces.Any(baselineFaces.Contains)))
                        {
                            baseline = face;
                            break;
                        }
                    }
                    if (baseline == null)
                    {
                        continue;
                    }
                    item.BaselineFace = baseline;
                    baselineFaces.Add(baseline);
                    open.Remove(item);
                    changed = true;
                }
            }
        }
    }
}
