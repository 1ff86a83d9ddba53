using System.Collections.Generic;

namespace OblaLio.Modeler
{
	/// <summary>
	/// Tracks splits to preserve members associated to split fragments.
	/// </summary>
	/// <threadsafety static="true" instance="false"/>
	/// <category>Trackers</category>
	public class MemberFaceTracker : ISplitFaceTracker
	{
		// ********************
		// fields
		// ********************

		readonly Dictionary<IFace, IFace> fragmentToOriginal = new Dictionary<IFace, IFace>();
		int nSplits;

		// ********************
		// mehtods
		// ********************

		/// <summary>
		/// Adds faces to be tracked.
		/// </summary>
		public void AddFaces(ICollection<IFace> faces)
		{
			// Each tracked face starts as its own original; null entries are skipped.
			foreach (IFace face in faces)
			{
				if (face != null)
					fragmentToOriginal[face] = face;
			}
		}

		// ********************
		// properties
		// ********************

		/// <summary>
		/// The mapping of fragment faces to original faces.
		/// </summary>
		public IDictionary<IFace, IFace> FragmentToOriginal
		{
			get
			{
				return fragmentToOriginal;
			}
		}

		/// <summary>
		/// Gets the number of face split calls (OnSplitFace).
		/// </summary>
		public int SplitCount
		{
			get
			{
				return nSplits;
			}
		}

		/// <summary>
		/// Gets a value indicating whether face splits are tracked.
		/// </summary>
		public bool TrackSplitFace
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Callback that indicates that a <see cref="IMasterFace"/> was split.
		/// </summary>
		/// <param name="original">The original <see cref="IMasterFace"/>.</param>
		/// <param name="fragments">The fragments of the <see cref="Face"/> that resulted from the split.</param>
		public void OnSplitFace(IFace original, ICollection<IFace> fragments)
		{
			IFace originalFace;
			// Only splits of faces already in the map are recorded, and fragments inherit the root
			// original rather than the intermediate face, so chains of splits still lead back to
			// the first face.
			if (fragmentToOriginal.TryGetValue(original, out originalFace))
			{
				foreach (IFace fragment in fragments)
					fragmentToOriginal[fragment] = originalFace;
				// Counts tracked splits only; splits of untracked faces do not change SplitCount.
				++nSplits;
			}
		}

		/// <summary>
		/// Do not pass raw events to this tracker
		/// </summary>
		public bool WantRawEvents { get { return false; } }

		void ITracker.Start(IModeler modeler)
		{ }

		void ITracker.Stop(IModeler modeler)
		{ }

		void ITracker.Cancel()
		{ }
	}
}
