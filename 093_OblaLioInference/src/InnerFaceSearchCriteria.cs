/*
 * Builds one inner-faces relation for each group of inner faces on each search body, rather than a
 * flat face list. ExecuteFindGroup walks the bodies from SearchInfo and asks each modeler body for
 * its inner face groups. It converts each group to nominal faces and scopes each new relation's
 * own search to the bodies that own those faces.
 */
using System.Collections.Generic;
using OblaLio.Modeler;

namespace OblaLio.Inference
{
	public class InnerFaceSearchCriteria : SearchCriteria<INominalFace>, ISearchCriteriaGroup
	{
		public InnerFaceSearchCriteria(SearchInfo searchInfo) :base(searchInfo, null, null, false)
		{
		}

		/// <summary>
		/// The sync events are not consulted, so an abort request does not stop this walk.
		/// </summary>
		public ICollection<IInferredRelation> ExecuteFindGroup(IRelationSyncEvents relationSyncEvents = null)
		{
			ICollection<IInferredRelation> collection = new List<IInferredRelation>();
			foreach (INominalBody nominalBody in SearchInfo.GetSearchBodies())
			{
				ICollection<ICollection<IFace>> innerFaces = ((IBodyWithFacesInternal)((IBodyForm)nominalBody.Form).Body).GetInnerFaces();
				foreach (ICollection<IFace> faces in innerFaces)
				{
					ICollection<INominalFace> nominalFaces = nominalBody.GetNominalFaces(faces);
					HashSet<INominalBody> set = new HashSet<INominalBody>();
					foreach (INominalFace nominalFace in nominalFaces)
					{
						set.Add(nominalFace.Parent);
					}
					// The per-relation search is LocationOnly over just this group's parent
					// bodies, with no all-bodies provider and SearchAllBodies off.
					SearchInfo searchInfo = new SearchInfo(Traversal.LocationOnly, set, null, false);
					IInferredRelation inferredRelation = new FaceInferredRelation(FaceInferredRelation.RelationType.InnerFaces,
						null, nominalFaces, searchInfo, 99);
					collection.Add(inferredRelation);
				}
			}
			return collection;
		}
	}
}
