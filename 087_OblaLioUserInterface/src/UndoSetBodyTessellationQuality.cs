/*
 * An undo action for a change of body tessellation quality that flips between undo and redo:
 * GetRedoAction returns an action with the same info and the flag inverted.
 */
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio.UserInterface
{
	public class UndoSetBodyTessellationQuality : IUndoAction
	{
		readonly bool undo;
		readonly SetBodyTessellationQualityInfo info;

		public UndoSetBodyTessellationQuality(SetBodyTessellationQualityInfo info, bool undo = true)
		{
			this.info = info;
			this.undo = undo;
		}

		public IUndoAction GetRedoAction()
		{
			return new UndoSetBodyTessellationQuality(info, !undo);
		}

		/// <summary>
		/// Undo applies the stored info directly, and does nothing when no master bodies were
		/// recorded. Redo copies the settings into a new info and calls the public setter for the
		/// recorded bodies.
		/// </summary>
		public void Apply()
		{
			if (undo)
			{
				if (info.affectedMasterBodies != null)
					GraphicsSceneContext.SetBodyTessellationQualityInternal(info);
			}
			else
			{
                // The copy carries only quality and the three tolerances, not
                // affectedMasterBodies, which is passed separately.
                SetBodyTessellationQualityInfo newInfo = new SetBodyTessellationQualityInfo()
                {
                    Quality = info.Quality,
                    SurfaceTol = info.SurfaceTol,
                    NormalTol = info.NormalTol,
                    MaxEdgeLength = info.MaxEdgeLength
                };
                GraphicsSceneContext.SetBodyTessellationQuality(info.affectedMasterBodies, newInfo);

            }
		}
	}
}
