using System.Collections.Generic;

namespace OblaLio
{
	/// <summary>
	/// Helper with operations on midsurface body
	/// </summary>
	public static class NominalMidsurfaceBodyHelper
	{
		/// <summary>
		/// Check if the <paramref name="eval"/> is a midsurface body
		/// </summary>
		/// <param name="eval"></param>
		/// <returns></returns>
		public static bool IsMidsurfaceBody(IEvaluation eval)
		{
			if (null == eval)
				return false;
			else
				return eval is INominalMidsurfaceBody;
		}

		/// <summary>
		/// Transfer midsurface information from oldMidSurfaceBody to newMidSurfaceBody
		/// </summary>
		/// <param name="oldMidSurfaceBody">the old body</param>
		/// <param name="newMidSurfaceBody">the new body</param>
		/// <param name="copyTracker">the mapping from old body to the new body</param>
		public static void TransferThickness(INominalMidsurfaceBody oldMidSurfaceBody, INominalMidsurfaceBody newMidSurfaceBody, OblaLio.Modeler.CopyTracker copyTracker)
		{
			if (!NominalHelper.IsAlive(oldMidSurfaceBody) || !NominalHelper.IsAlive(newMidSurfaceBody))
				return;

			// Body thickness and offset side are copied even without a face mapping. Per-face
			// overrides need the tracker.
			newMidSurfaceBody.BodyThickness = oldMidSurfaceBody.BodyThickness;
			newMidSurfaceBody.BodyOffsetType = oldMidSurfaceBody.BodyOffsetType;

			if (null == copyTracker)
				return;

			Modeler.IFace oldFace = null;
			foreach (Modeler.IFace face in newMidSurfaceBody.Form.Body.Faces)
			{
				// Only new faces traced back to an old face receive that face's override. Faces
				// whose old face had no override take the body thickness.
				if(copyTracker.TryGetOldFace(face, out oldFace))
				{
				    INominalFace newDesignFace = newMidSurfaceBody.Form.GetDesignFace(face) as INominalFace;
				    INominalFace oldDesignFace = oldMidSurfaceBody.Form.GetDesignFace(oldFace) as INominalFace;
				    double thickness;
					if(oldMidSurfaceBody.TryGetFaceOverrideThickness(oldDesignFace, out thickness))
				    		newMidSurfaceBody.SetFaceThickness(newDesignFace, thickness);
				}
			}
		}

		/// <summary>
		/// Transfer midsurface information from oldMidSurfaceBody to newMidSurfaceBody
		/// </summary>
		/// <param name="oldMidSurfaceBody">the old body</param>
		/// <param name="newMidSurfaceBody">the new body</param>
		/// <param name="mapTable">the mapping from old body to the new body</param>
		public static void TransferThickness(INominalMidsurfaceBody oldMidSurfaceBody, INominalMidsurfaceBody newMidSurfaceBody, ICopyMappingTable mapTable)
		{
			if (!NominalHelper.IsAlive(oldMidSurfaceBody) || !NominalHelper.IsAlive(newMidSurfaceBody))
				return;
			
			newMidSurfaceBody.BodyThickness = oldMidSurfaceBody.BodyThickness;
			newMidSurfaceBody.BodyOffsetType = oldMidSurfaceBody.BodyOffsetType;

			if (null == mapTable)
				return;

			foreach (INominalFace face in newMidSurfaceBody.Faces)
			{
				INominalFace oldFace = null;
				foreach (KeyValuePair<IEvaluation, IEvaluation> oldAndNew in mapTable)
				{
					// A table entry matches either the face itself or its master. A face found in
					// an occurrence can therefore be matched through the master's mapping.
					if (oldAndNew.Value == face || oldAndNew.Value == Occurrence.GetMaster(face))
					{
						oldFace = oldAndNew.Key as INominalFace;
						break;
					}
				}
				if (null == oldFace)
					continue;
				double thickness;
				if(oldMidSurfaceBody.TryGetFaceOverrideThickness(oldFace, out thickness))
				    		newMidSurfaceBody.SetFaceThickness(mapTable[oldFace] as INominalFace, thickness);
			}
		}

		/// <summary>
		/// Change the Midsurface body to normal body
		/// </summary>
		/// <param name="midsurfBody"></param>
		/// <param name="deleteOldBody">true to delete old body, the old body will be replace by the new body </param>
		/// <returns></returns>
		public static INominalBody ChangedToNormalBody(INominalMidsurfaceBody midsurfBody, bool deleteOldBody)
		{
			if (!NominalHelper.IsAlive(midsurfBody))
				return null;

			string bodyName = null;
			// Work happens on the master, so calling this on an occurrence changes the shared body
			// definition.
			INominalBody master = Occurrence.GetMaster(midsurfBody) as INominalBody;
			CaptionHelper.TryGetName(master, out bodyName);

			INominalBody result = null;
			Modeler.CopyTracker tracker = new Modeler.CopyTracker(Modeler.TrackerOptions.Fragments|Modeler.TrackerOptions.Faces);
			if (deleteOldBody)
			{
				// When the old body is deleted, its faces are separated into a new body before the
				// delete. The name is read earlier because the master is gone after Delete.
				result = master.SeparateFaces(master.Faces, false, tracker);
				master.Delete();
			}
			else
			{
				// When the old body is kept, a copy of its solid is put under the same parent as a
				// plain body, and the mid-surface data is not carried over.
				Modeler.ISolidBody bodyCopy = master.Form.Body.Copy(tracker);
				result = NominalBody.Create(master.Parent, bodyCopy);
			}

			if (!string.IsNullOrEmpty(bodyName))
				CaptionHelper.SetName(result, bodyName, false, true);
			return result;
		}

        /// <summary>
        /// Walk all midsurfacebodies in a part
        /// </summary>
        /// <param name="partMaster"></param>
        /// <param name="walkSubComponent"></param>
        /// <returns></returns>
        public static IEnumerable<INominalMidsurfaceBody> WalkMidsurfaceBodiesInPart(IPart partMaster, bool walkSubComponent)
        {
            if (null == partMaster)
                yield break;
            foreach (INominalMidsurfaceBody eval in partMaster.GetChildren<INominalMidsurfaceBody>())
            {
                if (IsMidsurfaceBody(eval))
                {
                    yield return eval;
                }
            }

            if (walkSubComponent)
            {
                foreach (IPart part in partMaster.WalkParts)
                {
                    // WalkParts can include the starting part itself, which is skipped here so its
                    // bodies are not yielded twice.
                    if (partMaster == part)
                        continue;
                    foreach (INominalMidsurfaceBody eval in part.GetChildren<INominalMidsurfaceBody>())
                    {
                        if (IsMidsurfaceBody(eval))
                        {
                            yield return eval;
                        }
                    }
                }
            }
        }
    }
}
