/*
 * Keeps a caller-owned map from trimmed curves to edges up to date across a modeler operation.
 * Between Start and Stop it only records create, copy, split, merge and delete events. Stop then
 * applies them in a fixed order: created edges go to the hint curve, copies and split fragments
 * join every curve holding the source edge, merged results join every curve holding a consumed
 * edge, and deleted edges are removed everywhere last. Each step looks up curves in the map as
 * already updated by earlier steps. Cancel makes Stop discard everything recorded, and
 * UpdateCurveToEdges adds edges to the hint curve directly, outside this cycle.
 */
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Collections;

namespace OblaLio.Modeler
{
	public class CurveEdgeTracker : ICreateEdgeTracker, ITracker, ISplitEdgeTracker, IMergeEdgeTracker, ICopyEdgeTracker, IDeleteEdgeTracker
	{
		private readonly ITrimmedCurve trimmedCurveHint;
		/// <summary>
		/// Owned by the caller and changed in place by Stop and UpdateCurveToEdges.
		/// </summary>
		private readonly IMultiValueDictionary<ITrimmedCurve, IEdge> curvesToEdges;
		/// <summary>
		/// Set by Cancel, read only at Stop, and reset by Initialize.
		/// </summary>
		private bool canceled;

		private readonly Set<IEdge> createdEdges;
		private readonly Set<IEdge> deletedEdges;
		/// <summary>
		/// Each event map keys a source edge, or for merges the result edge, to the edges the event
		/// related to it.
		/// </summary>
		private readonly MultiValueDictionary<IEdge, IEdge> copyEdges;
		private readonly MultiValueDictionary<IEdge, IEdge> splitEdges;
		private readonly MultiValueDictionary<IEdge, IEdge> mergedEdges;

		/// <summary>
		/// Follows the edges of curvesToEdges; edges created during the operation go to
		/// trimmedCurveHint when one is given.
		/// </summary>
		public CurveEdgeTracker(ITrimmedCurve trimmedCurveHint, IMultiValueDictionary<ITrimmedCurve, IEdge> curvesToEdges)
		{
			this.trimmedCurveHint = trimmedCurveHint;
			this.curvesToEdges = curvesToEdges;
			createdEdges = new Set<IEdge>();
			deletedEdges = new Set<IEdge>();
			copyEdges = new MultiValueDictionary<IEdge, IEdge>();
			splitEdges = new MultiValueDictionary<IEdge, IEdge>();
			mergedEdges = new MultiValueDictionary<IEdge, IEdge>();
		}

		private void Initialize()
		{
			// All pending events are cleared here, so no entries carry over into the next run.
			canceled = false;
			createdEdges.Clear();
			deletedEdges.Clear();
			copyEdges.Clear();
			splitEdges.Clear();
			mergedEdges.Clear();
		}

		#region ICreateEdgeTracker Members

		bool ICreateEdgeTracker.TrackCreateEdge
		{
			get { return true; }
		}

		void ICreateEdgeTracker.OnCreateEdge(IEdge edge)
		{
			createdEdges.Add(edge);
		}

		private void ProcessCreatedEdges()
		{
			while (true)
			{
				// Without a hint curve, created edges are left out of the map.
				if (trimmedCurveHint != null)
				{
					foreach (IEdge edge in createdEdges)
					{
						curvesToEdges.Add(trimmedCurveHint, edge);
					}
				}
				return;
			}
		}

		#endregion

		#region ISplitEdgeTracker Members

		bool ISplitEdgeTracker.TrackSplitEdge
		{
			get { return true; }
		}

		void ISplitEdgeTracker.OnSplitEdge(IEdge original, ICollection<IEdge> fragments)
		{
			foreach (IEdge edge in fragments)
			{
				splitEdges.Add(original, edge);
			}
		}

		private void ProcessSplitEdges()
		{
			while (true)
			{
				foreach (KeyValuePair<IEdge, ICollection<IEdge>> pair in splitEdges)
				{
					IEdge original = pair.Key;
					ICollection<IEdge> fragments = pair.Value; ;

					// Fragments are added beside the original edge, which stays mapped unless it
					// was also deleted.
					foreach (ITrimmedCurve curve in FindAllCurvesForEdge(original))
					{
						curvesToEdges.AddRange(curve, fragments);
					}
				}
				return;
			}
		}

		#endregion

		#region IMergeEdgeTracker Members

		bool IMergeEdgeTracker.TrackMergeEdge
		{
			get { return true; }
		}

		void IMergeEdgeTracker.OnMergeEdge(ICollection<IEdge> consumed, IEdge result)
		{
			foreach (IEdge edge in consumed)
			{
				mergedEdges.Add(result, edge);
			}
		}

		private void ProcessMergedEdges()
		{
			while (true)
			{
				foreach (KeyValuePair<IEdge, ICollection<IEdge>> pair in mergedEdges)
				{
					IEdge combined = pair.Key;
					ICollection<IEdge> fragments = pair.Value;

					foreach (IEdge edge in fragments)
					{
						foreach (ITrimmedCurve curve in FindAllCurvesForEdge(edge))
						{
							curvesToEdges.Add(curve, combined);
						}
					}
				}
				return;
			}
		}

		#endregion

		#region ICopyEdgeTracker Members

		bool ICopyEdgeTracker.TrackCopyEdge
		{
			get { return true; }
		}

		void ICopyEdgeTracker.OnCopyEdge(IEdge oldEdge, IEdge newEdge)
		{
			copyEdges.Add(oldEdge, newEdge);
		}

		private void ProcessCopyEdges()
		{
			while (true)
			{
				foreach (KeyValuePair<IEdge, ICollection<IEdge>> pair in copyEdges)
				{
					// Looks up curves for the old edge, so each copy is mapped to the original's
					// curves.
					foreach (ITrimmedCurve trimmedCurve in FindAllCurvesForEdge(pair.Key))
					{
						curvesToEdges.AddRange(trimmedCurve, pair.Value);
					}
				}
				return;
			}
		}

		#endregion

		#region IDeleteEdgeTracker Members

		bool IDeleteEdgeTracker.TrackDeleteEdge
		{
			get { return true; }
		}

		void IDeleteEdgeTracker.OnDeleteEdge(IEdge edge)
		{
			deletedEdges.Add(edge);
		}


		#endregion

		#region ITracker Members

		public bool WantRawEvents
		{
			get { return false; }
		}

		void ITracker.Start(IModeler modeler)
		{
			Initialize();
		}

		void ITracker.Stop(IModeler modeler)
		{
			while (true)
			{
				// A canceled run applies nothing and clears all recorded events.
				if (canceled)
				{
					Initialize();
					return;
				}

				ProcessCreatedEdges();
				// Copies are processed before splits and merges, so a copied edge that is later
				// split or merged already has its curves when its fragments or result are looked
				// up.
				ProcessCopyEdges();
				ProcessSplitEdges();
				ProcessMergedEdges();

				// count lets the scan be skipped when no edge was deleted.
				int count = deletedEdges.Count;
				if (count > 0)
				{
					// Deletions run last, so an edge that was split or merged away and then
					// deleted still passes its curves to its fragments or result before it is
					// removed.
					foreach (KeyValuePair<ITrimmedCurve, ICollection<IEdge>> pair in curvesToEdges)
					{
						using (CollectionModifier<IEdge> copyEdges = pair.Value.GetModifier())
						{
							foreach (IEdge edge in pair.Value)
							{
								if (deletedEdges.Contains(edge))
								{
									// Removal goes through the modifier from GetModifier rather
									// than through pair.Value, because pair.Value is being
									// enumerated.
									copyEdges.Remove(edge);
									// Each deleted edge is removed from every curve that holds it.
								}
							}
						}
						// Next curve to edge map.
						if (count < 1)
						{
							break;
						}
					}
				}
				return;
			}
		}

		void ITracker.Cancel()
		{
			canceled = true;
		}

		#endregion ITracker Members

		private ICollection<ITrimmedCurve> FindAllCurvesForEdge(IEdge edge)
		{
			// This is a linear scan of every curve's edge collection, and it is called once per
			// event source edge at Stop, so its cost grows with the size of the map.
			while (true)
			{
				ICollection<ITrimmedCurve> curves = new List<ITrimmedCurve>();

				foreach (KeyValuePair<ITrimmedCurve, ICollection<IEdge>> pair in curvesToEdges)
				{
					if (pair.Value.Contains(edge))
					{
						curves.Add(pair.Key);
					}
				}
				return curves;
			}
		}

		public void UpdateCurveToEdges(ICollection<IEdge> newEdges)
		{
			while (true)
			{
				// Nothing is added without a hint curve, a map and at least one new edge.
				if (trimmedCurveHint == null ||
					curvesToEdges == null ||
					newEdges == null ||
					newEdges.Count == 0)
				{
					return;
				}

				// check if the edge is already added to the list before adding it
				ICollection<IEdge> edges = curvesToEdges.KeyCount == 0 ? null : curvesToEdges.GetValues(trimmedCurveHint);
				foreach (IEdge newEdge in newEdges)
				{
					if (edges == null || !edges.Contains(newEdge))
					{
						curvesToEdges.Add(trimmedCurveHint, newEdge);
					}
				}
				return;
			}
		}
	}
}
