/*
 * Supplies draw and pick behaviour for three parts of a welding symbol: the weld handle, the weld
 * dimension handle and the tail handle, each registered by Extension for its interface. Each works
 * through its parent welding symbol for settings, colour, line weight, frame and transform. Each
 * Draw first replaces an invalid handle with a valid one found from it, or draws nothing if none
 * is found. The weld handle draws its symbol either as a translucent pickable area or as lines,
 * depending on the weld symbol kind, then its method and removable texts, and then hands each
 * dimension handle of the same weld to that handle's own draw extension. Picking intersects the
 * cursor ray with a plane and tests bounding boxes, polylines (widened by the line weight when it
 * is shown) or text; the dimension and tail handles also write their text into the parent's note
 * before reporting a hit.
 */
using OblaLio.Annotations;
using OblaLio.Geometry;
using System.Collections.Generic;
using Color = System.Drawing.Color;

namespace OblaLio.UserInterface
{
	// Drawings & Annotations -> Weld (Handle)
	[Extension(typeof(IWeldHandle))]
	public class WeldHandleDrawMethods : BaseWeldingSymbolDrawMethods
	{
		/// <summary>
		/// The ground finish symbol these methods draw as a pickable area: no weld symbol of this
		/// program is one (WeldSymbol holds no such member; a new member would change the names
		/// Mono's Enum.ToString gives its other values, which the documents store), so it is the
		/// value after WeldAll, which nothing sets.
		/// </summary>
		private const WeldSymbol GroundFinish = (WeldSymbol)10027;

		public override void Draw(DrawMethodsParams data)
		{
			var asMaster = data.Master as IWeldHandle;
			var scene = data.Scene;
			var selStyle = data.SelectionStyle;
			// The parent is read before the invalid-handle swap below, so settings, colour and
			// transforms always come from the original handle's parent.
			var parent = asMaster.Parent;
			if (!asMaster.IsValid)
			{
				if (!asMaster.TryFindValidWeldingSymbolElementHandle(out asMaster))
					return;
			}
			double lineWeight;
			bool lineWeightOn;
			bool lineWeightEnabled;
			LineStyleId centerLineStyle;

			// Determine line style, color, and line weight
			LineStyleHelper.TryGetLineStyleFromObjectType(
				parent.GetSettings(),
				UserDetailSettings.CenterLinesType,
				out centerLineStyle);

			var color = AppearanceHelper.GetColor(parent, scene.VisualOverrides);
			LineStyleHelper.GetEffectiveOverrideLineWeight(
				LineWeight.Thin, parent,
				scene.VisualOverrides,
				null, false,
				out lineWeight,
				out var _,
				out var _);

			// lineWeightOn carries the drawing decision and is cleared for a zero weight, while
			// lineWeightEnabled keeps the scene setting; only lineWeightOn reaches
			// DrawAnnotationLines.
			lineWeightOn = lineWeightEnabled = scene.IsLineWeightEnabled;
			if (!lineWeightEnabled || Accuracy.LengthIsZero(lineWeight))
			{
				lineWeight = 0;
				lineWeightOn = false;
			}
			// A groove bevel draws no lines, only a translucent blue quad (alpha 40) over the
			// symbol's bounding box, and only while the selection style is not empty. The corners
			// are min, min plus the X extent, max, and min plus the Y extent, mapped by the
			// parent's TransformToModel; for a flat box with min (0,0) and size (3,2), that gives
			// (0,0), (3,0), (3,2), (0,2) before the transform.
			if ((asMaster.Weld.WeldSymbol == WeldSymbol.GrooveBevel) && !selStyle.IsEmpty)
			{
				var bbox = asMaster.Symbol.BoundingBox;
				var size = bbox.Size;
				var min = bbox.Min;
				var max = bbox.Max;
				var m2m = parent.TransformToModel;

				var points = new Point3D[]
				{
					m2m * min,
					m2m * (min + size.X * Direction.DirX),
					m2m * max,
					m2m * (min + size.Y * Direction.DirY)
				};
				scene.DrawTriangleFan(Color.FromArgb(40, Color.Blue), points);
			}
			else if (asMaster.Weld.WeldSymbol == GroundFinish)
			{
				if (!selStyle.IsEmpty)
				{
					var vertices = new List<Point3D>(asMaster.SymbolInModelSpace.Points);
					scene.DrawTriangleFan(Color.FromArgb(40, Color.Blue), vertices);
				}
			}
			else
			{
				// Every other kind draws the symbol's polylines, and a plug weld also fills its
				// melt-through fan in the line colour.
				var lines = asMaster.SymbolInModelSpace.PolyPolylines;
				scene.DrawAnnotationLines(centerLineStyle, lines, false, lineWeightOn, lineWeight, null, color, selStyle);
				if (asMaster.Weld.WeldSymbol == WeldSymbol.Plug)
					scene.DrawTriangleFan(color, asMaster.MeltThroughTriangleFanVertices);
			}
			if (asMaster.Method != null)
				scene.DrawText(asMaster.Method, color, asMaster.Method.Origin, parent.TransformToModel);
			if (asMaster.Removable != null)
				scene.DrawText(asMaster.Removable, color, asMaster.Removable.Origin, parent.TransformToModel);

			// Only dimension handles whose Weld is this handle's weld are drawn, each with its own
			// master and apply-command highlight flag.
			foreach (var handle in parent.WeldingSymbolPresentation.WeldDimensionHandles)
			{
				if (handle.Weld == asMaster.Weld)
				{
					var method = DrawMethods.Manager.GetExtension(handle);
					method.Draw(new DrawMethodsParams(
						handle.GetMaster(),
						scene, selStyle,
						scene.ApplyCommandHighlightList.Contains(handle)
					));
				}
			}
		}

		public override SelectionHit GetSelectionHit(IEvaluation subject, ICursorRay cursorRay)
		{
			var weldHandle = subject as IWeldHandle;
			if (weldHandle == null)
				return null;

			var parent = weldHandle.Parent;
			var scene = ((CursorRay)cursorRay).View;

			var hitRadius = cursorRay.HitRadius;

			var settings = subject.GetSettings();

			// The pick plane is the plane of the planar parent above the welding symbol, not the
			// symbol's own frame.
			var plane = parent.Parent.GetPlanarParent().Plane;

			// Determine line style, line weight
			LineStyleHelper.GetEffectiveOverrideLineWeight(
				LineWeight.Thin, parent,
				scene.VisualOverrides,
				null, false,
				out var lineWeight,
				out var _,
				out var _);

			var lineWeightEnabled = scene.IsLineWeightEnabled;
			// Unlike Draw, a zero weight only turns weighting off here, and the weight value is
			// kept.
			if (Accuracy.LengthIsZero(lineWeight))
				lineWeightEnabled = false;

			// Groove bevel and ground finish are picked the same way: the ray's point on the plane
			// must fall inside the bounding box of the symbol in model space.
			if (weldHandle.Weld.WeldSymbol == WeldSymbol.GrooveBevel)
			{
				if (plane.TryGetPointInPlane((ILine)cursorRay.Ray, out var hit))
				{
					var doSelect = weldHandle.SymbolInModelSpace.BoundingBox.Contains(hit);
					if (doSelect)
					{
						var param = ((IHasCurve)cursorRay.Ray).ProjectPoint(hit).Param;
						return new SelectionHit(weldHandle, hit, param);
					}
				}
			}
			else if (weldHandle.Weld.WeldSymbol == GroundFinish)
			{
				if (plane.TryGetPointInPlane((ILine)cursorRay.Ray, out var hit))
				{
					var doSelect = weldHandle.SymbolInModelSpace.BoundingBox.Contains(hit);
					if (doSelect)
					{
						var param = ((IHasCurve)cursorRay.Ray).ProjectPoint(hit).Param;
						return new SelectionHit(weldHandle, hit, param);
					}
				}
			}
			else
			{
				// The first polyline hit wins. With weighting on, the polyline is tested with the
				// line weight as its width; otherwise CursorRay.IsSelectPolyline does the test.
				foreach (var polyPts in weldHandle.SymbolInModelSpace.Polylines)
				{
					if (lineWeightEnabled)
					{
						var hit = DimensionCurveDrawMethods.GetSelectionHitOnPolylineWithLineweight(
							subject,
							new[] { polyPts },
							cursorRay,
							plane, lineWeight);
						if (hit == null)
							continue;
						return hit;
					}
					else
					{
						if (!CursorRay.IsSelectPolyline(cursorRay, polyPts, out var hitPt))
							continue;
						var param = ((IHasCurve)cursorRay.Ray).ProjectPoint(hitPt).Param;
						return new SelectionHit(weldHandle, hitPt, param);
					}
				}
			}

			return null;
		}
	}

	// Drawings & Annotations -> Weld Dimension (Handle)
	[Extension(typeof(IWeldDimensionHandle))]
	public class WeldDimensionHandleDrawMethods : BaseWeldingSymbolDrawMethods
	{
		public override void Draw(DrawMethodsParams data)
		{
			var asMaster = data.Master as IWeldDimensionHandle;
			var scene = data.Scene;
			var selStyle = data.SelectionStyle;
			var parent = asMaster.Parent;
			if (!asMaster.IsValid)
			{
				if (!asMaster.TryFindValidWeldingSymbolElementHandle(out asMaster))
					return;
			}
			// The translucent blue text prehighlight is drawn only for a non-empty selection
			// style, and always before the text itself.
			if (!selStyle.IsEmpty)
			{
					var tempFrame = parent.Frame;
					var tempPlane = new Plane(tempFrame.Origin, tempFrame.DirX, tempFrame.DirY);
					scene.PrehighlightAnnotationText(
						parent,
						tempPlane,
						asMaster.Text,
						Color.FromArgb(40, Color.Blue));
			}

			// Determine color
			var settings = parent.GetSettings();

			var color = AppearanceHelper.GetColor(parent, scene.VisualOverrides);
			// The text is placed at the handle's Origin, not at the text's own origin, and mapped
			// by the parent's transform.
			scene.DrawText(asMaster.Text, color, asMaster.Origin, parent.TransformToModel);
		}

		public override SelectionHit GetSelectionHit(IEvaluation subject, ICursorRay cursorRay)
		{
			SelectionHit result = null;
			var scene = ((CursorRay)cursorRay).View;

			var weldDimHandle = subject as IWeldDimensionHandle;

			// An invalid dimension handle is never picked; unlike Draw, no valid replacement is
			// sought.
			if (weldDimHandle == null || !weldDimHandle.IsValid)
				return result;
			var weldingSymbol = weldDimHandle.Parent;
			var frame = weldingSymbol.Frame;
			var plane = new Plane(frame.Origin, frame.DirX, frame.DirY);
			// The text is hit-tested in the plane of the welding symbol's frame.
			if (!WeldingSymbolDrawMethods.TrySelectWeldingSymbolText(weldingSymbol, cursorRay, weldDimHandle.Text, plane, out var pointOnAnnoPlane))
				return result;

			var weldNote = weldingSymbol.Note;
			// The note text is set to this text before the lock test, so the note editor opens on
			// it. A locked note ignores the write, so it returns no hit only while it already holds
			// this text.
			weldNote.NoteText = weldDimHandle.Text;
			if (weldNote.LockText && (weldNote.NoteText == weldDimHandle.Text))
				return result;

			var param = ((IHasCurve)cursorRay.Ray).ProjectPoint(pointOnAnnoPlane).Param;
			result = new SelectionHit(weldDimHandle, pointOnAnnoPlane, param);
			return result;
		}
	}

	// Drawings & Annotations -> Weld Tail (Handle)
	[Extension(typeof(ITailHandle))]
	public class TailHandleDrawMethods : BaseWeldingSymbolDrawMethods
	{
		public override void Draw(DrawMethodsParams data)
		{
			var asMaster = data.Master as ITailHandle;
			var scene = data.Scene;
			var selStyle = data.SelectionStyle;
			var parent = asMaster.Parent;
			if (!asMaster.IsValid)
			{
				if (!asMaster.TryFindValidWeldingSymbolElementHandle(out asMaster))
					return;
			}
			// Determine line style, color, and line weight
			LineStyleHelper.TryGetLineStyleFromObjectType(parent.GetSettings(), UserDetailSettings.CenterLinesType, out var centerLineStyle);

			var color = AppearanceHelper.GetColor(parent, scene.VisualOverrides);
			LineStyleHelper.GetEffectiveOverrideLineWeight(
				LineWeight.Thin, parent, scene.VisualOverrides,
				null, false, out var lineWeight, out var _, out var _);
			var lineWeightOn = scene.IsLineWeightEnabled;

			if (!lineWeightOn || Accuracy.LengthIsZero(lineWeight))
			{
				lineWeight = 0;
				lineWeightOn = false;
			}
			// Show tail if text is present or selection state is non-nil.
			var showTail = (!string.IsNullOrWhiteSpace(asMaster.Text.SimpleString)) || !selStyle.IsEmpty;
			// The tail lines are drawn when the tail may not be omitted, when showTail holds, or
			// when the parent's note is locked on this handle's text. For example, with blank
			// text, an empty selection style, an omittable tail and an unlocked note, nothing is
			// drawn.
			if (!asMaster.ReferenceLine.Tail.MayBeOmitted | showTail || (parent.Note.LockText && (asMaster.Text == parent.Note.NoteText)))
			{
				var lines = asMaster.SymbolInModelSpace.PolyPolylines;
				scene.DrawAnnotationLines(centerLineStyle, lines, false, lineWeightOn, lineWeight, null, color, selStyle);
			}

			// Without showTail there is no prehighlight and no text, even when the lines above
			// were drawn for a required tail or a locked note.
			if (!showTail)
				return;

			// Highlight
			if (!selStyle.IsEmpty)
			{
					var tempFrame = parent.Frame;
					var tempPlane = new Plane(tempFrame.Origin, tempFrame.DirX, tempFrame.DirY);
					scene.PrehighlightAnnotationText(
						parent,
						tempPlane,
						asMaster.Text,
						Color.FromArgb(40, Color.Blue));
			}

			scene.DrawText(asMaster.Text, color, asMaster.Text.Origin, parent.TransformToModel);
		}

		public override SelectionHit GetSelectionHit(IEvaluation subject, ICursorRay cursorRay)
		{
			SelectionHit result = null;
			var scene = ((CursorRay)cursorRay).View;

			var tailHandle = subject as ITailHandle;
			if (tailHandle == null)
				return result;
			var weldingSymbol = tailHandle.Parent;

			var hitRadius = cursorRay.HitRadius;

			var settings = subject.GetSettings();

			// As for the weld handle, the plane comes from the planar parent above the welding
			// symbol.
			var plane = weldingSymbol.Parent.GetPlanarParent().Plane;

			// Determine line style, line weight
			LineStyleHelper.GetEffectiveOverrideLineWeight(
				LineWeight.Thin, weldingSymbol,
				scene.VisualOverrides,
				null, false,
				out var lineWeight, out var _, out var _);

			var lineWeightEnabled = scene.IsLineWeightEnabled;
			if (Accuracy.LengthIsZero(lineWeight))
				lineWeightEnabled = false;

			// Lines are tested before the text: a polyline hit returns at once, and the text is
			// tested only when no polyline hits.
			foreach (var polyPts in tailHandle.SymbolInModelSpace.Polylines)
			{
				if (lineWeightEnabled)
				{
					result = DimensionCurveDrawMethods.GetSelectionHitOnPolylineWithLineweight(
						subject,
						new[] { polyPts },
						cursorRay,
						plane, lineWeight);
					if (result == null)
						continue;
					return result;
				}
				else
				{
					if (!CursorRay.IsSelectPolyline(cursorRay, polyPts, out var hitPt))
						continue;
					var param = ((IHasCurve)cursorRay.Ray).ProjectPoint(hitPt).Param;
					result = new SelectionHit(tailHandle, hitPt, param);
					return result;
				}
			}

			var weldText = tailHandle.Text;
			// The same text test as the dimension handle, but in the planar parent's plane instead
			// of the symbol's frame plane.
			if (WeldingSymbolDrawMethods.TrySelectWeldingSymbolText(weldingSymbol, cursorRay, weldText, plane, out var pointOnAnnoPlane))
			{
				var weldNote = weldingSymbol.Note;
				// Assigned before the lock test; a locked note ignores the write, so it returns the
				// null result here only while it already holds this text.
				weldNote.NoteText = weldText;
				if (weldNote.LockText && (weldNote.NoteText == weldText))
					return result;

				var param = ((IHasCurve)cursorRay.Ray).ProjectPoint(pointOnAnnoPlane).Param;
				result = new SelectionHit(tailHandle, pointOnAnnoPlane, param);
				return result;
			}

			return result;
		}
	}
}
