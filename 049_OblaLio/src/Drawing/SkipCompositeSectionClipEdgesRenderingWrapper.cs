/*
 * Presents another wire rendering with some entries removed: any rendering whose topology is a
 * live edge found in a given set of clip edges. BaseRendering is assigned after construction. The
 * enumerator reads the base's ExtendedWireRenderings again on every pass and yields only the
 * entries that survive the filter, so the base and clipEdges are never copied.
 * ExtendedWireRenderings and both converter properties are built over this wrapper, so they see
 * the filtered sequence. WireRenderingCount, however, reports the base's unfiltered count.
 */
using System.Collections.Generic;

using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio.Drawing
{
    internal class SkipCompositeSectionClipEdgesRenderingWrapper : OblaLio.Collections.ReadOnlyCollection<OblaLio.Modeler.ExtendedWireRendering>, OblaLio.Modeler.IWireRenderingWrapper, IWireRendering
    {
        // Fields
        private readonly OblaLio.UserInterface.MasterNominalBodyWithTransformation bodyAndTrans;
        /// <summary>
        /// Kept by reference, so changes the caller makes to this collection affect later
        /// enumerations. Membership is tested with the collection's own Contains.
        /// </summary>
        private readonly System.Collections.Generic.ICollection<OblaLio.Modeler.IEdge> clipEdges;
        private OblaLio.Modeler.IWireRendering baseRendering;

        // Methods
        public SkipCompositeSectionClipEdgesRenderingWrapper(
                OblaLio.UserInterface.MasterNominalBodyWithTransformation bodyAndTrans,
                System.Collections.Generic.ICollection<OblaLio.Modeler.IEdge> clipEdges)
        {
            this.bodyAndTrans = bodyAndTrans;
            this.clipEdges = clipEdges;
        }

        // Properties
        public OblaLio.Modeler.IWireRendering BaseRendering
        {
            get
            {
                return this.baseRendering;
            }
            // Assigning the same reference again returns early and leaves the field unchanged.
            // Setting it to null makes enumeration yield nothing.
            set
            {
                if (value == this.baseRendering)
                {
                    return;
                }
                this.baseRendering = value;
            }
        }

        public System.Collections.Generic.ICollection<OblaLio.Modeler.ExtendedWireRendering> ExtendedWireRenderings
        {
            get
            {
                // Returns the wrapper itself, so callers enumerate through the filtering
                // GetEnumerator rather than through the base's own collection.
                return this;
            }
        }

        public System.Collections.Generic.ICollection<System.Collections.Generic.KeyValuePair<KeyValuePair<OblaLio.Geometry.Point3D[], OblaLio.Geometry.ITrimmedCurve>, OblaLio.Modeler.Visibility>> WireRenderingAndVisibility
        {
            get
            {
                return new OblaLio.Modeler.RenderingAndVisibilityCollectionConverter(this);
            }
        }

        public System.Collections.Generic.ICollection<System.Collections.Generic.KeyValuePair<OblaLio.Geometry.Point3D[], OblaLio.Geometry.ITrimmedCurve>> WireRendering
        {
            get
            {
                return new OblaLio.Modeler.RenderingCollectionConverter(this);
            }
        }

        public int WireRenderingCount
        {
            get
            {
                // Delegates straight to the base, so renderings that the enumerator skips are
                // still counted here. With no base the count is 0.
                if (this.baseRendering != null)
                {
                    return this.baseRendering.WireRenderingCount;
                }
                return 0;
            }
        }

        public override int Count
        {
            get
            {
                return base.Count;
            }
        }

        // Methods
        public override System.Collections.Generic.IEnumerator<OblaLio.Modeler.ExtendedWireRendering> GetEnumerator()
        {
            if (this.baseRendering == null) { yield break; }
            
            foreach (var next in this.baseRendering.ExtendedWireRenderings)
            {
                OblaLio.Modeler.ITopology topology = next.Topology;
                // Entries with no topology, a deleted topology, or a topology that is not an edge
                // always pass through. A deleted edge is kept even if it appears in clipEdges.
                if (topology == null || topology.IsDeleted || !(topology is OblaLio.Modeler.IEdge))
                {
                    yield return next;
                }
                else
                {
                    OblaLio.Modeler.IEdge edge = (topology as OblaLio.Modeler.IEdge);
                    // Only a live edge contained in clipEdges is dropped. For example, if the base
                    // yields edges A, B and C and clipEdges holds B, the wrapper yields A and C.
                    if (!this.clipEdges.Contains(edge))
                    {
                        yield return next;
                    }
                }
            }
        }
    }
}
