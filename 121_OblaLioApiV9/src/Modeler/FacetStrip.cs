/*
 * Exposes a modeler facet strip as an array of public facets, each a triple of vertex indices. The
 * constructor maps the requested facet sense to a strip type, asks the internal strip for facets
 * of that type and converts each one. Facets then hands out a read-only view of that array.
 */
using System;
using System.Collections.Generic;

namespace OblaLio.Api.V9.Modeler
{
    [Serializable]
    public class FacetStrip
    {
        private readonly Facet[] facets;

        internal FacetStrip(OblaLio.Modeler.IFacetStrip facetStrip, FacetSense facetSense)
        {
            OblaLio.Modeler.FacetStripType type = GetFacetStripType(facetSense);
            this.facets = OblaLio.Collections.CollectionHelper.ToArray(facetStrip.GetFacets(type), delegate (OblaLio.Modeler.Facet facet)
            {
                return new Facet(facet);
            });
        }

        private static OblaLio.Modeler.FacetStripType GetFacetStripType(FacetSense facetSense)
        {
            // LeftHanded maps to Unstitched; RightHanded and any other value, including an
            // undefined one, fall back to Stitched.
            switch (facetSense)
            {
                case FacetSense.LeftHanded:
                    return OblaLio.Modeler.FacetStripType.Unstitched;
                case FacetSense.RightHanded:
                    return OblaLio.Modeler.FacetStripType.Stitched;
            }
            return OblaLio.Modeler.FacetStripType.Stitched;
        }

        public ICollection<Facet> Facets
        {
            get
            {
                // The wrapper lets callers read entries but not add, remove or replace them; it
                // wraps the stored array rather than copying it.
                return Array.AsReadOnly(this.facets);
            }
        }
    }

    [Serializable]
    public struct Facet
    {
        private readonly int v0;
        private readonly int v1;
        private readonly int v2;

        internal Facet(OblaLio.Modeler.Facet facet)
        {
            this.v0 = facet.Vertex0;
            this.v1 = facet.Vertex1;
            this.v2 = facet.Vertex2;
        }

        /// <summary>
        /// Indices are stored as given; nothing checks that they are in range or distinct.
        /// </summary>
        public Facet(int v0, int v1, int v2)
        {
            this.v0 = v0;
            this.v1 = v1;
            this.v2 = v2;
        }

        public int Vertex0
        {
            get
            {
                return this.v0;
            }
        }

        public int Vertex1
        {
            get
            {
                return this.v1;
            }
        }

        public int Vertex2
        {
            get
            {
                return this.v2;
            }
        }
    }
}
