/*
 * Keeps face relationships consistent around an edit, run when the object is built and again when
 * it is disposed, so it is meant to wrap the change in a using block. The constructor gathers the
 * affected parts, updates their face relationships and then their composite relationships, drops
 * mirror relationships that no longer hold, and records offset sibling faces that are not
 * coincident. Dispose hands the remaining relationships, the changed faces, the flags and those
 * recorded pairs to FaceRelationship.UpdateRelationships, then updates each part's composite
 * relationships again.
 */
using System;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio
{
    /// <summary>
    /// The class that watches relationship evaluation
    /// </summary>
    public class WatchFaceRelationships : Disposable
    {
        /// <summary>
        /// A set, so a master part reached from several changed faces is gathered and processed
        /// once.
        /// </summary>
        private readonly Set<IPart> parts = new Set<IPart>();
        private readonly List<IFaceRelationship> relationships = new List<IFaceRelationship>();
        /// <summary>
        /// Reassigned per part in the constructor, so it ends up holding only the last part's
        /// composite relationships.
        /// </summary>
        private readonly ICollection<ICompositeRelationship> compositeRelationships;
        private readonly bool keepMirror;
        private readonly ICollection<INominalFace> changedNomFaces;
        /// <summary>
        /// Maps each offset baseline face to siblings whose modeler faces were not coincident when
        /// this object was built.
        /// </summary>
        private MultiValueDictionary<INominalFace, INominalFace> unCoincidentSiblingFacePairs = new MultiValueDictionary<INominalFace, INominalFace>();
        private readonly bool tryUpdateOffsetFaces;

        /// <summary>
        /// Initializes an instance of WatchFaceRelationships
        /// </summary>
        /// <param name="changedNomFaces"></param>
        /// <param name="part"></param>
        /// <param name="keepMirror"></param>
        public WatchFaceRelationships(IPart part, ICollection<INominalFace> changedNomFaces, bool keepMirror)
            : this(part, changedNomFaces, keepMirror, false)
        {
        }

        /// <summary>
        /// Initializes an instance of WatchFaceRelationships
        /// </summary>
        /// <param name="changedNomFaces"></param>
        /// <param name="part"></param>
        /// <param name="keepMirror"></param>
        /// <param name="tryUpdateOffsetFaces">The value indicating whether offset faces might be updated.</param>
        public WatchFaceRelationships(IPart part, ICollection<INominalFace> changedNomFaces, bool keepMirror, bool tryUpdateOffsetFaces)
        {
            this.keepMirror = keepMirror;
            this.changedNomFaces = new Set<INominalFace>(changedNomFaces);
            this.tryUpdateOffsetFaces = tryUpdateOffsetFaces;

            if (part != null)
                parts.Add(part);

            Set<INominalFace> nomFace = new Set<INominalFace>();
            foreach (var oldFace in changedNomFaces)
            {
                // Deleted faces are skipped, so neither their parent part nor their master is
                // gathered.
                if (oldFace.IsDeleted) continue;
                IPart parent = oldFace.GetParent<IPart>();
                parts.Add(parent.GetMaster());
                // Masters are stored because the mirror check below compares them with
                // relationship faces.
                nomFace.Add(oldFace.GetMaster());
            }
            foreach (IPart part1 in parts)
                relationships.AddRange(part1.GetChildren<IFaceRelationship>());
            // Each relationship is visited once, even if it is listed more than once.
            Set<IFaceRelationship> visitedRelationships = new Set<IFaceRelationship>();
            // Removals go through the modifier, not the list itself, because the list is being
            // enumerated at the same time.
            using (CollectionModifier<IFaceRelationship> relsModifier = relationships.GetModifier())
                foreach (IFaceRelationship r in relationships)
                    if (r.FirstFace != null && !r.FirstFace.IsDeleted && r.SecondFace != null && !r.SecondFace.IsDeleted)
                    {
                        // Relationships with a missing or deleted face are skipped above and are
                        // never updated here.
                        if (visitedRelationships.Contains(r))
                            continue;
                        visitedRelationships.Add(r);
                        IOffsetRelationship offsetRelationship = r as IOffsetRelationship;
                        if (offsetRelationship != null)
                        {
                            INominalFace offsetFace = offsetRelationship.BaselineFace;
                            if (offsetFace != null)
                            {
                                IEnumerable<INominalFace> siblingFaces = OffsetRelationshipHelper.FindSiblingOffsetFaces(offsetFace, offsetRelationship);
                                foreach (INominalFace siblingFace in siblingFaces)
                                {
                                    // The baseline face is skipped if it appears among its own
                                    // siblings, and coincident siblings are not recorded.
                                    if (offsetFace == siblingFace)
                                        continue;
                                    if (GeometryComparisonHelper.CoincidentForms(offsetFace.ModelerFace, siblingFace.ModelerFace))
                                        continue;
                                    unCoincidentSiblingFacePairs.Add(offsetFace, siblingFace);
                                }
                            }
                        }
                        IMirrorRelationship mirrorRelationship = r as IMirrorRelationship;
                        if (mirrorRelationship != null)
                        {
                            // Only mirror relationships that touch a changed master face are
                            // checked; one that fails the mirror-plane check is removed, so it is
                            // updated neither here nor on dispose.
                            if (nomFace.Contains(r.FirstFace) || nomFace.Contains(r.SecondFace))
                                if (!MirrorRelationshipHelper.CheckMirrorFaces(r.FirstFace.ModelerFace, r.SecondFace.ModelerFace, mirrorRelationship.Plane))
                                {
                                    relsModifier.Remove(r);
                                    continue;
                                }
                        }
                        // Offset relationships that passed the sibling scan and mirror
                        // relationships that are kept or unaffected are updated now.
                        r.Update();
                    }
            foreach (IPart part1 in parts)
            {
                // Composite relationships are updated only after every face relationship has been
                // processed.
                compositeRelationships = CompositeRelationshipHelper.GetRelationships(part1);
                foreach (ICompositeRelationship relationship in compositeRelationships)
                    relationship.Update();
            }
        }

        /// <summary>
        /// Updates the watched relationships.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            try
            {
                // The bulk update runs only if some face relationships were gathered and kept.
                if(relationships.Count > 0)
                    FaceRelationship.UpdateRelationships(relationships, keepMirror, changedNomFaces, tryUpdateOffsetFaces, unCoincidentSiblingFacePairs);
                foreach (IPart part in parts)
                    CompositeRelationshipHelper.UpdateRelationships(part);
            }
            finally
            {
                // The base dispose runs in finally, so it still happens if an update throws.
                base.Dispose(disposing);
            }
        }
    }
}
