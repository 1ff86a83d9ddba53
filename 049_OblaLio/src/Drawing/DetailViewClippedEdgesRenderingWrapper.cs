/*
 * Wraps a detail view's base wire rendering and re-enumerates its wire items so that edges on the
 * clip boundary show as model-clipped. GetClipEdges collects the distinct edges of a set of clip
 * faces, in the form the constructor takes. BaseRendering must be set before enumeration yields
 * anything. During enumeration, items that are not live edges pass through unchanged. Hidden clip
 * edges are dropped, and the remaining clip edges have their visibility replaced with
 * ModelClipped.
 */
using System;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio.Drawing
{
	// OblaLio.Drawing.DetailViewClippedEdgesRenderingWrapper
	internal class DetailViewClippedEdgesRenderingWrapper : ReadOnlyCollection<ExtendedWireRendering>, IWireRenderingWrapper, IWireRendering
	{


		public static ICollection<IEdge> GetClipEdges(ICollection<IFace> clipFaces)
		{
			// List.Contains keeps each edge once even when it borders two clip faces, so an edge
			// shared by two faces is added a single time, in first-seen order.
			List<IEdge> list = new List<IEdge>();
			foreach (IFace f in clipFaces)
			{
				foreach (IEdge edge in f.Edges)
				{
					if (!list.Contains(edge))
					{
						list.Add(edge);
					}
				}
			}
			return list;
		}

		public DetailViewClippedEdgesRenderingWrapper(MasterNominalBodyWithTransformation bodyAndTrans, ICollection<IEdge> clipEdges)
		{
			// A null set becomes an empty collection, so enumeration needs no null check and no
			// edge counts as clipped.
			if (clipEdges == null)
			{
				clipEdges = EmptyCollection<IEdge>.Default;
			}
			this.bodyAndTrans = bodyAndTrans;
			this.clipEdges = clipEdges;
		}

		public IWireRendering BaseRendering
		{
			get
			{
				return this.baseRendering;
			}
            set
            {
                // Reference comparison: assigning the same rendering object again changes nothing.
                if ((object)value == (object)this.baseRendering)
                {
                    return;
                }

                this.baseRendering = value;
            }
		}

		public ICollection<ExtendedWireRendering> ExtendedWireRenderings
		{
			get
			{
				// The wrapper is its own collection, so enumerating this property runs
				// GetEnumerator below.
				return this;
			}
		}

		public ICollection<KeyValuePair<KeyValuePair<Point3D[], ITrimmedCurve>, Visibility>> WireRenderingAndVisibility
		{
			get
			{
				// A new converter over this wrapper is built on each access.
				return new RenderingAndVisibilityCollectionConverter(this);
			}
		}

        public ICollection<KeyValuePair<Point3D[], ITrimmedCurve>> WireRendering
        {
            get
            {
                return new RenderingCollectionConverter(this);
            }
        }

        public int WireRenderingCount
        {
            get
            {
                // The count comes from the base rendering even when clipped hidden edges are
                // skipped during enumeration, so the number of enumerated items can be smaller
                // than this count.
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

        public override IEnumerator<ExtendedWireRendering> GetEnumerator()
        {
            // With no base rendering, the sequence is empty.
            if (this.baseRendering == null)
            {
                yield break;
            }

            foreach (ExtendedWireRendering baseExtWireRend in this.baseRendering.ExtendedWireRenderings)
            {
                ITopology t = baseExtWireRend.Topology;
                // Items with no topology, with deleted topology or with a non-edge topology keep
                // their base visibility untouched.
                if (t == null || t.IsDeleted || !(t is IEdge))
                {
                    yield return baseExtWireRend;
                }
                else
                {
                    Visibility v = baseExtWireRend.Visibility;
                    IEdge e = t as IEdge;
                    if (this.clipEdges.Contains(e))
                    {
                        // If none of the five flags is set, the clip edge is hidden and left out
                        // entirely. A clip edge with only Selectable set is kept, and it is shown
                        // as ModelClipped.
                        if ((v & (Visibility.GraphicallyVisible | Visibility.Selectable | Visibility.Selected | Visibility.Highlight | Visibility.Hoverselect)) == Visibility.Unknown)
                        {
                            continue;
                        }
                        // This replaces the whole flag set, so Selected or Highlight flags on a
                        // kept clip edge are not carried over.
                        v = Visibility.ModelClipped;
                    }

                    // For edges not in the clip set, v is still the base item's own visibility.
                    ExtendedWireRendering extWireRend = baseExtWireRend;
                    extWireRend.Visibility = v;
                    yield return extWireRend;
                }
            }
        }

		private readonly MasterNominalBodyWithTransformation bodyAndTrans;

		private readonly ICollection<IEdge> clipEdges;

		private IWireRendering baseRendering;
	}
}
