/*
 * Draws one axis arrow of a datum reference frame, with its text label, and hit-tests the arrow
 * head for picking. Both Draw and GetSelectionHit map the handle's axis to index 0, 1 or 2 into
 * the parent frame's presentation arrays. They build a plane through the frame origin facing the
 * viewer, with the view direction moved into master coordinates when an occurrence transform
 * applies. Drawing uses the frame's colour and line weight, not the handle's, so the arrows match
 * the frame lines.
 */
using System;
using System.Drawing;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
	[Extension(typeof(IDatumReferenceFrameAxisArrowHandle))]
	public class DatumReferenceFrameAxisArrowHandleDrawMethods : IDrawMethods
	{
		public void Draw(DrawMethodsParams data)
		{
			if (!(data.Master is IDatumReferenceFrameAxisArrowHandle arrow) || !arrow.IsAlive())
				return;
			IDatumReferenceFrameEval drf = arrow.Parent;
			if (!drf.IsAlive())
				return;
			SelectionStyle selectionStyle = data.SelectionStyle;
			if (!(drf.DatumReferenceFramePresentation is IDatumReferenceFramePresentationExt presentation))
				return;

			// Highlight passes skip the visibility test, so a hidden frame's arrow can still be
			// drawn highlighted.
			if (!selectionStyle.IsHighlight)
			{
				IHasVisibility visibility = ((data.Occurrence == null) ? drf : data.Occurrence) as IHasVisibility;
				if (visibility != null && !AppearanceHelper.IsVisible(visibility, data.Scene.VisualOverrides))
					return;
			}

			DetailSettingsHelper.GetSettings(drf);
			Color overrideColor = AppearanceHelper.GetColor(drf, data.Scene.VisualOverrides);
			LineStyleHelper.GetEffectiveOverrideLineWeight(LineWeight.Thin, drf, data.Scene.VisualOverrides, null, false,
				out double screenWeight, out double? physicalWeight, out double _);
			bool lineWeightEnabled = data.Scene.IsLineWeightEnabled;
			// When the scene ignores line weights or the computed weight is zero, both values are
			// cleared so the leader is drawn at the default width.
			if (!lineWeightEnabled || Accuracy.LengthIsZero(screenWeight))
			{
				screenWeight = 0.0;
				lineWeightEnabled = false;
			}

			Direction viewDir = data.Scene.ScreenDirZ;
			Direction viewDirX = data.Scene.ProjectionInverse.DirX;
			Direction viewDirY = data.Scene.ProjectionInverse.DirY;

			// The scene directions are in world space while the frame geometry is in master space,
			// so they are brought back through the inverse occurrence transform.
			if (data.Occurrence is ITransformOcc instance)
			{
				viewDir = instance.TransformFromMaster.Inverse * viewDir;
				viewDirX = instance.TransformFromMaster.Inverse * data.Scene.ProjectionInverse.DirX;
				viewDirY = instance.TransformFromMaster.Inverse * data.Scene.ProjectionInverse.DirY;
			}

			IPlane viewPlane = new Plane(drf.Origin, viewDir);
			// X is the default, so any AxisId other than Y or Z uses index 0 and DirX.
			int arrowIndex = 0;
			Direction dir = drf.DirX;
			if (arrow.AxisId == AxisId.Y)
			{
				arrowIndex = 1;
				dir = drf.DirY;
			}
			else if (arrow.AxisId == AxisId.Z)
			{
				arrowIndex = 2;
				dir = drf.DirZ;
			}

			ArrowHeadDisplay head = presentation.ArrowHeads[arrowIndex];
			Annotations.IText label = presentation.Labels[arrowIndex];

			// The label frame sits past the arrow head along the axis by 0.75 of the label height
			// (height 4 gives an offset of 3), with screen X and Y as its axes so the text always
			// faces the viewer.
			Matrix textTransform =
				Matrix.CreateTransformToFrame(new Frame((head.Position + (dir * (label.Height * 0.75))), viewDirX, viewDirY));

			// When the axis points almost straight at or away from the viewer, the absolute dot
			// product reaches 0.995 and neither the arrow nor the label is drawn.
			if (Math.Abs(Vector.Dot(dir, viewDir)) < .995)
			{
				data.Scene.DrawDimensionLeader(viewPlane, head, head.Length,
					selectionStyle, overrideColor, lineWeightEnabled, screenWeight);

				data.Scene.DrawText(label, overrideColor,
					Point3D.Origin - (Direction.DirX * (label.Width / 2)) - (Direction.DirY * (label.Height / 2)),
					textTransform);
			}
		}

		public SelectionHit GetSelectionHit(IEvaluation subject, ICursorRay cursorRay)
		{
			if (!(subject is IDatumReferenceFrameAxisArrowHandle arrow) || !arrow.IsAlive() || !(arrow as IValidEvaluation).IsValid)
				return null;
			IDatumReferenceFrameEval drf = arrow.Parent;
			if (!drf.IsAlive())
				return null;
			if (!(drf.DatumReferenceFramePresentation is IDatumReferenceFramePresentationExt presentation))
				return null;

			GraphicsScene scene = ((CursorRay)cursorRay).View;
			int arrowIndex = 0;
			if (arrow.AxisId == AxisId.Y)
			{
				arrowIndex = 1;
			}
			else if (arrow.AxisId == AxisId.Z)
			{
				arrowIndex = 2;
			}

			ArrowHeadDisplay head = presentation.ArrowHeads[arrowIndex];

			Direction viewDir = scene.ScreenDirZ;

			if (drf is ITransformOcc instance)
			{
				viewDir = instance.TransformFromMaster.Inverse * viewDir;
			}

			IPlane viewPlane = new Plane(drf.Origin, viewDir);

			// A hit gives the picked point and its parameter along the cursor ray, which is used
			// to order hits by depth.
			if (DimensionPresentationDrawMethods.TrySelectDimensionArrow(
				cursorRay, scene, viewPlane, head, out Point3D pt))
			{
				double param = cursorRay.Ray.ProjectPoint(pt).Param;
				return new SelectionHit(arrow, pt, param);
			}
			return null;
		}

		public bool QuickRejectChildren(IEvaluation subject, ICursorRay cursorRay)
		{
			return false;
		}

		public bool RenderingIsClipped
		{
			get { return false; }
		}
	}
}
