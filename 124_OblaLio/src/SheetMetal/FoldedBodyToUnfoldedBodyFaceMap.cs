/*
 * Translates faces between a folded sheet-metal body and its unfolded counterpart. It can hold an
 * explicit two-way dictionary of folded-to-copied faces, or an unfold info, or both. Lookups try
 * the dictionary first and fall back to the unfold info, returning an empty collection when
 * neither applies. DeleteCopiedBendBody removes a copied body and prunes its faces from the
 * dictionary. UpdateUnfoldInfo copies every dictionary entry into the unfold info, so it needs a
 * map that was built with unfold info.
 */
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;


namespace OblaLio.SheetMetal
{
    // Class that can Map a folded face to its corresponding unfolded face.
    // It can handle both tracked and untracked flows.
    public class FoldedBodyToUnfoldedBodyFaceMap
    {
        private readonly ISheetMetalUnfoldInfo unfoldInfo;
        private TwoWayDictionary<INominalFace, INominalFace> foldedToCopiedFaces;

        public FoldedBodyToUnfoldedBodyFaceMap(ISheetMetalUnfoldInfo unfoldInfo)
        {
            this.unfoldInfo = unfoldInfo;
            foldedToCopiedFaces = null;
        }

        public FoldedBodyToUnfoldedBodyFaceMap(TwoWayDictionary<INominalFace, INominalFace> foldedToCopiedFaces)
        {
            this.foldedToCopiedFaces = foldedToCopiedFaces;
            unfoldInfo = null;
        }

        /// <summary>
        /// The dictionary is created on first use, so a map built from unfold info can also collect
        /// explicit entries, which then take precedence in both lookups.
        /// </summary>
        public void Add(INominalFace folded, INominalFace copied)
        {
            if (foldedToCopiedFaces == null)
            {
                foldedToCopiedFaces = new TwoWayDictionary<INominalFace, INominalFace>();
            }
            foldedToCopiedFaces.Add(folded, copied);
        }

        /// <summary>
        /// Deletes the whole body that owns the given copied face. Returns false without deleting
        /// anything when there is no dictionary or the face is already deleted.
        /// </summary>
        public bool DeleteCopiedBendBody(INominalFace copiedBendFace)
        {
            if (foldedToCopiedFaces == null)
            {
                return false;
            }
            if (copiedBendFace.IsDeleted)
            {
                return false;
            }

            INominalBody target = copiedBendFace.Parent;

            // Values are gathered into a set first so the dictionary is not changed while its
            // values are being enumerated; entries whose face is already deleted are dropped as
            // well as those of the target body.
            Set<INominalFace> toRemove = new Set<INominalFace>();
            foreach (INominalFace copied in foldedToCopiedFaces.UniqueValues)
            {
                if (copied != null)
                {
                    if (copied.IsDeleted || copied.Parent == target)
                    {
                        toRemove.Add(copied);
                    }
                }
            }
            foreach (var remove in toRemove)
            {
                foldedToCopiedFaces.RemoveValue(remove);
            }

            target.Delete();
            return true;
        }

        public ICollection<INominalFace> GetUnfoldedFaces(INominalFace foldedFace)
        {
            if (foldedToCopiedFaces != null)
            {
                Set<INominalFace> result = new Set<INominalFace>();
                if (foldedToCopiedFaces.TryGetValue(foldedFace, out INominalFace copiedFace))
                {
                    result.Add(copiedFace);
                }
                if (result.Count > 0)
                {
                    return result;
                }
            }
            return unfoldInfo != null ? unfoldInfo.GetUnfoldedNominalFaces(foldedFace) : EmptyCollection<INominalFace>.Default;
        }

        public ICollection<INominalFace> GetFoldedFaces(INominalFace unfoldedFace)
        {
            // Only faces recorded as copied values are answered from the dictionary, possibly with
            // several folded keys; any other face goes to the unfold info.
            if (foldedToCopiedFaces != null && foldedToCopiedFaces.UniqueValues.Contains(unfoldedFace))
            {
                return foldedToCopiedFaces.GetKeys(unfoldedFace);
            }
            return unfoldInfo != null ? unfoldInfo.GetFoldedNominalFaces(unfoldedFace) : EmptyCollection<INominalFace>.Default;
        }

        public void UpdateUnfoldInfo() 
        {
            if (foldedToCopiedFaces != null)
            {
                // AddMapping receives the copied face first and the folded face second, the same
                // unfolded-then-folded order that CreateBendNomBody uses.
                foreach (KeyValuePair<INominalFace, INominalFace> mapEntry in foldedToCopiedFaces)
                {
                    unfoldInfo.AddMapping(mapEntry.Value, mapEntry.Key);
                }
            }
        }
    }
}
