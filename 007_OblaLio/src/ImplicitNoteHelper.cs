using System;
using System.Windows;

using OblaLio.Geometry;
using OblaLio.Annotations;

namespace OblaLio
{
	public static class ImplicitNoteHelper
	{
		/// <summary>
		/// Returns the scene box of the note and its leaders under the given transform.
		/// </summary>
		internal static Box GetSceneBox(IImplicitNoteBase note, Geometry.Matrix transf)
		{
            if (note == null)
                return Box.Empty;

			try
			{
				// Starts with the note's own box, and each leader's scene box under the same
				// transform is united into it.
				Box b = note.GetBoundingBox(transf, 0);

				// Add ILeader
				foreach (ILeader leader in ((IEvaluation)note).GetChildren<ILeader>())
					b = Box.Unite(b, leader.GetSceneBox(transf));

				return b;
			}
			catch (Exception)
			{
				return Box.Empty;
			}
		}
	}
}
