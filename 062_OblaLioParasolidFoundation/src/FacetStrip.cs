/*
 * Keeps a boundary of vertex indices and turns it into triangles on request. GetStrip returns that
 * boundary for any type. GetFacets wraps it in a collection that triangulates lazily, where Right
 * and Left give opposite winding and any other type gives null.
 */
namespace OblaLio.ParasolidFoundation
{
    using OblaLio.Collections;
    using OblaLio.Geometry;
    using OblaLio.Modeler;
    using System.Collections;
    using System.Collections.Generic;

    public class FacetStrip : IFacetStrip
    {
        private IList<int> stripBoundary;

        public FacetStrip(IList<int> stripBoundary)
        {
            this.stripBoundary = ListHelper.Copy<int>(stripBoundary);
        }

        ICollection<int> IFacetStrip.GetStrip(FacetStripType type)
        {
            return stripBoundary;
        }

        ICollection<Facet> IFacetStrip.GetFacets(FacetStripType type)
        {
            switch (type)
            {
                case FacetStripType.Right:
                    return new FacetCollection(this, true);

                case FacetStripType.Left:
                    return new FacetCollection(this, false);
            }
            return null;
        }

        private class FacetCollection : ReadOnlyCollection<Facet>
        {
            private FacetStrip facetStrip;
            private bool rightHanded;

            public FacetCollection(FacetStrip facetStrip, bool rightHanded)
            {
                this.facetStrip = facetStrip;
                this.rightHanded = rightHanded;
            }

            public override int Count
            {
                get { return facetStrip.stripBoundary.Count - 2; }
            }

            /// <summary>
            /// Zigzags inward from both ends, alternately advancing at the front and stepping back
            /// at the rear, giving n-2 triangles that each share an edge with the previous one. For
            /// five indices the facets are (0,1,4), (1,2,4) and (4,2,3); Left swaps the first two
            /// of each.
            /// </summary>
            public override IEnumerator<Facet> GetEnumerator()
            {
                IList<int> strip = facetStrip.stripBoundary;
                int nIndices = strip.Count;
                int nFacets = nIndices - 2;
                int v0 = 0;
                int v1 = 1;
                int v2 = nIndices - 1;
                bool incrementV1 = true;
                for (int i = 0; i < nFacets; i++)
                {
                    yield return rightHanded
                        ? new Facet(strip[v0], strip[v1], strip[v2])
                        : new Facet(strip[v1], strip[v0], strip[v2]);
                    if (incrementV1)
                    {
                        v0 = v1;
                        v1++;
                    }
                    else
                    {
                        v0 = v2;
                        v2--;
                    }
                    incrementV1 = !incrementV1;
                }
            }
        }
    }
}
