using G = OblaLio.Geometry;

namespace OblaLio.Drawing
{
	/// <summary>
	/// Makes the orientation relationships of projected and auxiliary views, and maps a projected
	/// view's placement beside its determinant to its orientation type under first- or third-angle
	/// projection.
	/// </summary>
	public static class OrientationRelationshipFactory
	{
		/// <summary>
		/// The rotation that shows the side of the model that the placement and the projection ask
		/// for.
		/// </summary>
		public static IOrientationViewRelationship CreateProjectedViewRelationship(ProjectionPlacement placement, MultiViewProjection projection)
		{
			DrawingViewOrientationType type;
			IOrientationViewRelationship relationship = null;
			if (!TryGetDrawingViewOrientationTypeFromPlacementAndArrangement(placement, projection, out type) ||
				!DrawingViewInternalHelper.TryGetProjectedOrientationRelationshipByType(type, out relationship))
				return null;
			return relationship;
		}

		/// <summary>
		/// Third angle shows the side that faces the placement (a view placed above shows the top);
		/// first angle shows the opposite side. Every projection other than ThirdAngle is taken as
		/// first angle, as the design window's default projections are.
		/// </summary>
		public static bool TryGetDrawingViewOrientationTypeFromPlacementAndArrangement(ProjectionPlacement placement, MultiViewProjection projection, out DrawingViewOrientationType type)
		{
			bool thirdAngle = projection == MultiViewProjection.ThirdAngle;
			switch (placement)
			{
				case ProjectionPlacement.PlaceAbove:
					type = thirdAngle ? DrawingViewOrientationType.TopProjected : DrawingViewOrientationType.BottomProjected;
					return true;
				case ProjectionPlacement.PlaceBelow:
					type = thirdAngle ? DrawingViewOrientationType.BottomProjected : DrawingViewOrientationType.TopProjected;
					return true;
				case ProjectionPlacement.PlaceLeft:
					type = thirdAngle ? DrawingViewOrientationType.LeftProjected : DrawingViewOrientationType.RightProjected;
					return true;
				case ProjectionPlacement.PlaceRight:
					type = thirdAngle ? DrawingViewOrientationType.RightProjected : DrawingViewOrientationType.LeftProjected;
					return true;
				default:
					type = DrawingViewOrientationType.Projected;
					return false;
			}
		}

		/// <summary>
		/// The inverse of TryGetDrawingViewOrientationTypeFromPlacementAndArrangement; only the four
		/// directional projected types have a placement.
		/// </summary>
		public static bool TryGetDrawingViewProjectionPlacementFromOrientationTypeAndArrangement(DrawingViewOrientationType type, MultiViewProjection projection, out ProjectionPlacement placement)
		{
			foreach (ProjectionPlacement candidate in new[] { ProjectionPlacement.PlaceAbove, ProjectionPlacement.PlaceBelow, ProjectionPlacement.PlaceLeft, ProjectionPlacement.PlaceRight })
			{
				DrawingViewOrientationType candidateType;
				if (TryGetDrawingViewOrientationTypeFromPlacementAndArrangement(candidate, projection, out candidateType) && candidateType == type)
				{
					placement = candidate;
					return true;
				}
			}
			placement = ProjectionPlacement.PlaceAbove;
			return false;
		}

		/// <summary>
		/// The auxiliary relationship for a datum plane, a planar face or a face with an axis picked
		/// in a view, or null when the selection cannot drive an auxiliary view. With checkPoint the
		/// sheet position must also project onto the selection (a planar face only from its front).
		/// </summary>
		public static IAuxiliaryViewRelationship TryCreateAuxiliaryViewRelationship(IEvaluation selection, G::Point3D sheetPosition, bool checkPoint)
		{
			AuxiliaryViewRelationship relationship = null;
			IDatumOcc datumOcc = selection as IDatumOcc;
			IDesignFaceOcc faceOcc = selection as IDesignFaceOcc;
			G::IGeometry geometry;
			if (datumOcc != null)
				relationship = new DatumAuxiliaryViewRelationship(false, datumOcc);
			else if (faceOcc != null && faceOcc.TryGetGeometry(out geometry))
			{
				if (geometry is G::IHasPlane)
					relationship = new FaceAuxiliaryViewRelationship(false, faceOcc);
				else if (geometry is G::IHasAxis && selection is INominalFaceOcc)
					relationship = new FaceAxisAuxiliaryViewRelationship(false, (INominalFaceOcc)selection);
			}

			if (relationship == null)
				return null;
			return IsUsable(relationship, selection.GetParent<IDrawingSheet>(), selection.Context, sheetPosition, checkPoint) ? relationship : null;
		}

		/// <summary>
		/// The auxiliary relationship looking along a planar cross section shown in arrowView, or
		/// null when the section is not planar or gives no direction.
		/// </summary>
		public static ICrossSectionAuxiliaryViewRelationship TryCreateCrossSectionAuxiliaryViewRelationship(IDrawingView arrowView, ICrossSection crossSection, G::Point3D pickPoint, bool checkPoint)
		{
			IBasePlanarCrossSection planarSection = crossSection as IBasePlanarCrossSection;
			if (arrowView == null || planarSection == null)
				return null;

			var relationship = new CrossSectionAuxiliaryViewRelationship(false, arrowView, planarSection);
			return IsUsable(relationship, arrowView.Parent, arrowView.Context, pickPoint, checkPoint) ? relationship : null;
		}

		/// <summary>
		/// The ends of the face's extent along its axis (the axis points level with the face's
		/// extreme points each way) and the axis direction.
		/// </summary>
		public static bool GetExtentsAlongAxis(IDesignFaceOcc face, out G::Point3D pointA, out G::Point3D pointB, out G::Direction paperSpaceNorm)
		{
			pointA = pointB = G::Point3D.Origin;
			paperSpaceNorm = G::Direction.Zero;
			G::IGeometry geometry;
			if (face == null || !face.TryGetGeometry(out geometry) || !(geometry is G::IHasAxis))
				return false;
			G::ILine axis = ((G::IHasAxis)geometry).Axis;
			if (axis == null)
				return false;

			paperSpaceNorm = axis.Direction;
			G::Direction perpendicular = paperSpaceNorm.ArbitraryPerpendicular;
			G::Direction other = G::Vector.Cross(paperSpaceNorm, perpendicular).Direction;
			G::Point3D low, high;
			if (!face.TryGetExtremePoint(-paperSpaceNorm, perpendicular, other, out low) ||
				!face.TryGetExtremePoint(paperSpaceNorm, perpendicular, other, out high))
				return false;

			pointA = axis.ProjectPoint(low).Point;
			pointB = axis.ProjectPoint(high).Point;
			return true;
		}

		private static bool IsUsable(AuxiliaryViewRelationship relationship, IDrawingSheet sheet, IEvalContext context, G::Point3D sheetPosition, bool checkPoint)
		{
			if (!relationship.IsValid(context))
				return false;
			if (!checkPoint)
				return true;
			G::Point3D start, snap;
			return relationship.TryPreviewSnapPoint(sheet, sheetPosition, out start, out snap);
		}
	}
}
