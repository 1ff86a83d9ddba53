/*
 * Caches, for each solid body, its faces sorted with FaceComparer.Default, so repeated searches
 * over the same body skip re-sorting. Before every cached lookup, the whole cache is dropped if
 * Document.UpdateStateOfAllDocuments has changed since the last lookup. Callers go through the
 * static GetSortedFaces, which also accepts a null cache and then sorts afresh.
 */
using System;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Modeler;

namespace OblaLio.Inference
{
    public class RelationSearchCache
    {
        private readonly Dictionary<ISolidBody, IFace[]> sortedFaceDictionary = new Dictionary<ISolidBody, IFace[]>();
        private ObjectId updateStateOfAllDocuments;

        /// <summary>
        /// Runs before every lookup. Any change in the global update state clears the cache for
        /// every body, not only for the bodies that changed.
        /// </summary>
        private void CheckUpdate()
        {
            var updateState = Document.UpdateStateOfAllDocuments;
            if (updateState != this.updateStateOfAllDocuments)
                this.sortedFaceDictionary.Clear();
            this.updateStateOfAllDocuments = updateState;
        }

        private static IFace[] CreateSortedFaces(ISolidBody body)
        {
            if (body == null)
                return EmptyArray<IFace>.Default;
            IFace[] faces = CollectionHelper.ToArray(body.Faces);
            Array.Sort(faces, FaceComparer.Default);
            return faces;
        }

        private IFace[] DoGetSortedFaces(ISolidBody body)
        {
            this.CheckUpdate();
            if (body == null)
                return EmptyArray<IFace>.Default;
            IFace[] faces;
            if (this.sortedFaceDictionary.TryGetValue(body, out faces))
                return faces;
            // Cached arrays are handed out as-is, so every caller for a body shares one array
            // instance until the next invalidation.
            return this.sortedFaceDictionary[body] = CreateSortedFaces(body);
        }

        public static IFace[] GetSortedFaces(RelationSearchCache cache, ISolidBody body)
        {
            // With no cache, the faces are collected and sorted again on every call.
            if (cache == null)
                return CreateSortedFaces(body);
            return cache.DoGetSortedFaces(body);
        }
    }
}
