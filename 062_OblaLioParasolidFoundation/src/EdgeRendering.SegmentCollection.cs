/*
 * Presents an edge's vertex chains as a read-only collection of consecutive index pairs, where a
 * chain of n indices gives n-1 segments. Count and enumeration read the chains on every call, so
 * the view follows later changes.
 */
namespace OblaLio.ParasolidFoundation
{
	using OblaLio.Collections;
	using OblaLio.Geometry;
	using OblaLio.Modeler;
	using System.Collections;
	using System.Collections.Generic;

	public partial class EdgeRendering : IEdgeRendering
	{
		private class SegmentCollection : ReadOnlyCollection<Segment>
		{
			private EdgeRendering edgeRendering;

			public SegmentCollection(EdgeRendering edgeRendering)
			{
				this.edgeRendering = edgeRendering;
			}

			public override int Count
			{
				get
				{
					int nSegments = 0;
					foreach (IList<int> chain in edgeRendering.chains)
					{
						nSegments += chain.Count - 1;
					}
					return nSegments;
				}
			}

			public override IEnumerator<Segment> GetEnumerator()
			{
				foreach (IList<int> chain in edgeRendering.chains)
				{
					for (int i = 0; i < chain.Count - 1; i++)
					{
						yield return new Segment(chain[i], chain[i + 1]);
					}
				}
			}
		}

		IList<int> IEdgeRendering.Polyline
		{
			get { return null; }
		}

		ICollection<Segment> IEdgeRendering.Segments
		{
			// A new view is built on each access, while Polyline is always null.
			get { return new SegmentCollection(this); }
		}
	}
}
