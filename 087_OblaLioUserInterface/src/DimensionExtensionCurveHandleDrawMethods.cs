/*
 * Draws and hit-tests the extension line of a dimension curve handle, registered as the draw
 * methods for that handle type. Draw unpacks its parameters and hands off to DrawExtensionLine,
 * which switches the device depth state only while drawing. Drawing and selection both return
 * early when the parent chain is missing or invalid, when a presentation's visibility override
 * hides it, or when the handle yields no extension line points. Both take the effective line
 * weight from the parent's parent and the scene overrides, and treat a zero weight as no line
 * weight.
 */
using DxWrapper;

using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace OblaLio.UserInterface
{
	[OblaLio.Extension(typeof(OblaLio.IDimensionExtensionCurveHandle))]
	public class DimensionExtensionCurveHandleDrawMethods : OblaLio.UserInterface.IDrawMethods
	{
		public void Draw(OblaLio.UserInterface.DrawMethodsParams data)
		{
			OblaLio.IEvaluation handle = data.Master;
			OblaLio.UserInterface.GraphicsScene scene = data.Scene;
			OblaLio.UserInterface.SelectionStyle selectionStyle = data.SelectionStyle;
			OblaLio.UserInterface.DimensionExtensionCurveHandleDrawMethods.DrawExtensionLine((OblaLio.IDimensionExtensionCurveHandle)(handle), scene, selectionStyle);
		}
		public static void DrawExtensionLine(OblaLio.IDimensionExtensionCurveHandle handle, OblaLio.UserInterface.GraphicsScene scene, OblaLio.UserInterface.SelectionStyle selectionStyle)
		{
			// The previous depth state is saved so that the finally block restores it on every
			// exit path, including the early returns.
			int oldState = DxWrapper.Gx.Device.SetDepthState(DxWrapper.Device.DepthState0);
			try
			{
				OblaLio.IDimensionGraphics parent = handle.Parent;
				// Short-circuit order matters here: parent is checked for null before
				// parent.Parent is used to calculate the display.
				if ((parent == null) ||
					  (scene == null) ||
					  (!parent.Parent.CalculateDisplay().IsValid))
				{
					return;
				}
				OblaLio.ISSDimensionPresentation presentation =
					 parent.Parent as OblaLio.ISSDimensionPresentation;
				if ((presentation != null) && (!presentation.GetVisibleOverride))
				{
					return;
				}
				OblaLio.Geometry.Point3D[] points;
				if (!handle.TryGetExtensionLineChains(out points))
				{
					return;
				}
				OblaLio.IDetailSettings settings = OblaLio.DetailSettingsHelper.GetSettings(parent.Parent);
				System.Drawing.Color color =
					OblaLio.UserInterface.AppearanceHelper.GetColor(parent.Parent, scene.VisualOverrides);
				double weight;
				OblaLio.LineStyleHelper.GetEffectiveOverrideLineWeight(OblaLio.LineWeight.Thin,
					parent.Parent, scene.VisualOverrides, null, false, out weight, out _, out _);
				OblaLio.LineStyleId styleId;
				OblaLio.LineStyleHelper.TryGetLineStyleFromObjectType(settings,
					OblaLio.UserDetailSettings.AnnotationType, out styleId);
				bool shouldDrawWithLineWeight = scene.IsLineWeightEnabled;
				// A zero weight is handled like disabled line weights. For example, if weights are
				// enabled but the weight is 0.0, the lines are drawn with weight 0.0 and the
				// line-weight flag off.
				if (!shouldDrawWithLineWeight || OblaLio.Geometry.Accuracy.LengthIsZero(weight))
				{
					weight = 0.0;
					shouldDrawWithLineWeight = false;
				}
				// The points are wrapped as a single chain inside a single group, which is the
				// nested shape DrawAnnotationLines takes.
				scene.DrawAnnotationLines(styleId, new OblaLio.Geometry.Point3D[][][] { new OblaLio.Geometry.Point3D[][] { points } },
					false, shouldDrawWithLineWeight, weight, null, color, selectionStyle);
			}
			finally { DxWrapper.Gx.Device.SetDepthState(oldState); }
		}

		public OblaLio.UserInterface.SelectionHit GetSelectionHit(OblaLio.IEvaluation subject, OblaLio.UserInterface.ICursorRay cursorRay)
		{
			return GetSelectionHit(subject, cursorRay, null);
		}

		public OblaLio.UserInterface.SelectionHit GetSelectionHit(OblaLio.IEvaluation subject, OblaLio.UserInterface.ICursorRay cursorRay, OblaLio.UserInterface.ICustomSelection filter)
		{
			// Only an explicit true from the filter allows selection; any other result rejects the
			// hit.
			if ((filter != null) && (filter.IsSelectionAllowed(OblaLio.UserInterface.CustomSelectionType.DimensionCurve) != true))
			{
				return null;
			}
			// The direct cast throws on a wrong type, so the null check below only catches a null
			// subject.
			OblaLio.IDimensionExtensionCurveHandle subjectHandle = (OblaLio.IDimensionExtensionCurveHandle)subject;
			if (subjectHandle == null)
			{
				return null;
			}
			if (subjectHandle.IsValid != true)
			{
				return null;
			}
			OblaLio.ISSDimensionPresentation presentation =
				 subjectHandle.Parent.Parent as OblaLio.ISSDimensionPresentation;
			if ((presentation != null) && (!presentation.GetVisibleOverride))
			{
				return null;
			}
			OblaLio.Geometry.Point3D[] points;
			if (!subjectHandle.TryGetExtensionLineChains(out points))
			{
				return null;
			}
			// The cast requires a CursorRay, whose View supplies the scene for the overrides and
			// line-weight settings.
			OblaLio.UserInterface.GraphicsScene scene = ((OblaLio.UserInterface.CursorRay)cursorRay).View;
			double weight;
			OblaLio.LineStyleHelper.GetEffectiveOverrideLineWeight(OblaLio.LineWeight.Thin,
				subjectHandle.Parent.Parent, scene.VisualOverrides, null, false, out weight, out _, out _);
			bool shouldDrawWithLineWeight = scene.IsLineWeightEnabled;
			// Unlike drawing, the weight is not reset here, because only the flag decides which
			// hit test runs.
			if (OblaLio.Geometry.Accuracy.LengthIsZero(weight))
			{
				shouldDrawWithLineWeight = false;
			}
			if (shouldDrawWithLineWeight)
			{
				OblaLio.Geometry.IPlane plane = ((OblaLio.IPlanarEvaluation)subjectHandle.Parent.Parent).Plane;
				// With a nonzero weight in use, the hit test accounts for line width in the plane
				// of the parent's parent.
				return OblaLio.UserInterface.DimensionCurveDrawMethods.GetSelectionHitOnPolylineWithLineweight(subject, new OblaLio.Geometry.Point3D[][] { points }, 
					cursorRay, plane, weight);
			}
			else
			{
				OblaLio.Geometry.Point3D onPoint;
				if (OblaLio.UserInterface.CursorRay.IsSelectPolyline(cursorRay, points, out onPoint))
				{
					// The hit's ray parameter comes from projecting the picked point onto the
					// cursor ray.
					double onRayParam = cursorRay.Ray.ProjectPoint(onPoint).Param;
					return new OblaLio.UserInterface.SelectionHit(subjectHandle, onPoint, onRayParam);
				}
				return null;
			}
		}

		/// <summary>
		/// Always false, so children are never skipped by a quick reject.
		/// </summary>
		public bool QuickRejectChildren(OblaLio.IEvaluation subject, OblaLio.UserInterface.ICursorRay cursorRay)
		{
			return false;
		}

		/// <summary>
		/// Always reports that rendering is not clipped.
		/// </summary>
		public bool RenderingIsClipped
		{
			get { return false; }
		}
	} // class
}
