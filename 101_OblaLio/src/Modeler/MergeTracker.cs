/*
 * Records, for each face or edge consumed by a merge, the face or edge it merged into. A map is
 * kept only for the kinds enabled in the options, the Track properties report those same options,
 * and a map that was never created reads as an empty dictionary. Start, Stop and Cancel do
 * nothing, so entries build up across operations and survive a cancel.
 */
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio.Modeler
{
	public class MergeTracker : IMergeFaceTracker, ITracker, IMergeEdgeTracker
	{
		TrackerOptions trackOptions;

		Dictionary<IFace, IFace> originalFaceToMergedFace;
		Dictionary<IEdge, IEdge> originalEdgeToMergedEdge;

		/// <summary>
		/// With no options, neither map exists and both Track properties are false.
		/// </summary>
		public MergeTracker()
			: this(TrackerOptions.None)
		{
		}

		/// <summary>
		/// A merge map is kept only for the kinds the options track.
		/// </summary>
		public MergeTracker(TrackerOptions options)
		{
			trackOptions = options;
			if ((options & TrackerOptions.TrackFaces) != 0)
				originalFaceToMergedFace = new Dictionary<IFace, IFace>();
			if ((options & TrackerOptions.TrackEdges) != 0)
				originalEdgeToMergedEdge = new Dictionary<IEdge, IEdge>();
		}

		public IDictionary<IFace, IFace> OriginalFaceToMergedFace
		{
			get { return originalFaceToMergedFace ?? EmptyDictionary<IFace, IFace>.Default; }
		}

		public IDictionary<IEdge, IEdge> OriginalEdgeToMergedEdge
		{
			get { return originalEdgeToMergedEdge ?? EmptyDictionary<IEdge, IEdge>.Default; }
		}

		#region IMergeFaceTracker Members

		public bool TrackMergeFace
		{
			get { return (trackOptions & TrackerOptions.TrackFaces) != 0; }
		}

		public void OnMergeFace(ICollection<IFace> consumed, IFace result)
		{
			foreach (IFace face in consumed)
			{
				// Dictionary.Add throws ArgumentException if a face already maps to a result, so a
				// face consumed by two merges raises it; the map is null when faces are not
				// tracked.
				originalFaceToMergedFace.Add(face, result);
			}
		}

		#endregion

		#region IMergeEdgeTracker Members

		public bool TrackMergeEdge
		{
			get { return (trackOptions & TrackerOptions.TrackEdges) != 0; }
		}

		public void OnMergeEdge(ICollection<IEdge> consumed, IEdge result)
		{
			foreach (IEdge edge in consumed)
			{
				originalEdgeToMergedEdge.Add(edge, result);
			}
		}

		#endregion

		#region ITracker Members

		public bool WantRawEvents
		{
			get { return false; }
		}

		void ITracker.Start(IModeler modeler) { }
		void ITracker.Stop(IModeler modeler) { }
		void ITracker.Cancel() { }

		#endregion
	}
}
