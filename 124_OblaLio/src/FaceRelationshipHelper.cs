namespace OblaLio
{
    using Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Helper for face relationship management.
    /// </summary>
    public static class FaceRelationshipHelper
    {
        /// <summary>
        /// Find a face relationship of the provided type on a face
        /// </summary>
        /// <param name="nomFace">starting face</param>
        /// <param name="part"> The anchor part </param>
        public static TFaceRelationship FindRelationship<TFaceRelationship>(INominalFace nomFace, IPart part = null) where TFaceRelationship : class, IFaceRelationship
        {
            var faceRelationships = FindRelationships<TFaceRelationship>(nomFace, part);
            if (faceRelationships.Count == 0)
            {
                // Null if the face has no relationship of this type; when there are several, only
                // the first one from the collection is returned.
                return default(TFaceRelationship);
            }

            return CollectionHelper.GetFirstMember(faceRelationships);
        }

        /// <summary>
        /// Find the face relationships of the provided type on a face
        /// </summary>
        /// <param name="nomFace">starting face</param>
        /// <param name="part"> The anchor part </param>
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "Consistent with API")]
        public static ICollection<TFaceRelationship> FindRelationships<TFaceRelationship>(INominalFace nomFace, IPart part = null) where TFaceRelationship : class, IFaceRelationship
        {
            Argument.IsNotNull(nameof(nomFace), nomFace);

            if (nomFace.IsDeleted)
            {
                return EmptyCollection<TFaceRelationship>.Default;
            }

            // Relationships are stored on masters, so an occurrence face is mapped to its master
            // before the lookup.
            nomFace = Occurrence.GetMaster(nomFace);

            // An explicit anchor part is also reduced to its master; when no part is given, the
            // face's own parent part is used.
            var faceRelationships = (part != null ? Occurrence.GetMaster(part) : nomFace.GetParent<IPart>()).GetFaceRelationships<TFaceRelationship>(nomFace);

            return faceRelationships;
        }

        /// <summary>
        /// Gets relationships with a body
        /// </summary>
        /// <typeparam name="TFaceRelationship">relationshiptype</typeparam>
        /// <param name="nomBody">body</param>
        /// <param name="allowPartial">Include face relationsips that are only between faces on the body and other faces.</param>
        /// <returns></returns>
        public static IEnumerable<TFaceRelationship> GetRelationships<TFaceRelationship>(INominalBody nomBody, bool allowPartial) where TFaceRelationship : class, IFaceRelationship
        {
            Argument.IsNotNull(nameof(nomBody), nomBody);

            nomBody = Occurrence.GetMaster(nomBody);
            IPart part = nomBody.Parent;
            // With allowPartial, one face on the body is enough; without it, both faces must
            // belong directly to the body.
            foreach (TFaceRelationship fr in part.GetChildren<TFaceRelationship>())
            {
                if (allowPartial)
                {
                    if (nomBody.IsImmediateParentOf(fr.FirstFace) || nomBody.IsImmediateParentOf(fr.SecondFace))
                    {
                        yield return fr;
                    }
                }
                else if (nomBody.IsImmediateParentOf(fr.FirstFace) && nomBody.IsImmediateParentOf(fr.SecondFace))
                {
                    yield return fr;
                }
            }
        }

        /// <summary>
        /// Gets relationships 
        /// </summary>
        /// <param name="part">part</param>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "Consistent with API")]
        public static ICollection<IFaceRelationship> GetRelationships(IPart part)
        {
            List<IFaceRelationship> relationships = new List<IFaceRelationship>();
            GetRelationships(part, relationships);

            return relationships.Distinct().ToList();
        }

        /// <summary>
        /// Gets relationships
        /// </summary>
        /// <param name="part">part</param>
        /// <param name="relationships">output</param>
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "Consistent with API")]
        private static void GetRelationships(IPart part, List<IFaceRelationship> relationships)
        {
            relationships.AddRange(part.GetChildren<IFaceRelationship>());
            // Recurses into each component's source part, so relationships in nested parts are
            // collected too; a component with no source is skipped.
            foreach (var component in part.Components)
            {
                var source = component.Source;
                if (source != null)
                {
                    GetRelationships(source, relationships);
                }
            }
        }
    }
}
