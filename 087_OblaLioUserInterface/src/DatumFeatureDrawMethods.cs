/*
 * Supplies the draw and pick behaviour for datum features, their symbols and general features,
 * each class registered through the Extension attribute for the interface it serves. A datum
 * feature draws nothing itself and is never picked. Its symbol draws lines, an optional filled
 * triangle and text in a colour and line weight resolved from settings and scene overrides. When
 * the symbol is the primary selection, it also highlights the feature's determinant faces, its
 * pattern members, and either its datum axis or a translucent simulated datum plane. Symbol
 * picking tests the cursor ray against the label's rectangle in the symbol's own plane, while
 * general features draw only their visual response faces while selected or highlighted and are
 * picked by the first nominal face the ray hits.
 */
using OblaLio.Annotations;
using OblaLio.Geometry;
using System.Collections.Generic;
using Color = System.Drawing.Color;

namespace OblaLio.UserInterface
{
	[Extension(typeof(IDatumFeature))]
	public class DatumFeatureDrawMethods : IDrawMethods
	{
		/// <summary>
		/// Nothing: the feature's symbols draw it.
		/// </summary>
		public void Draw(DrawMethodsParams data)
		{
		}

		/// <summary>
		/// Always returns null, so a datum feature is never picked through these methods.
		/// </summary>
		public SelectionHit GetSelectionHit(IEvaluation subject, ICursorRay cursorRay)
		{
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

	[Extension(typeof(IDatumFeatureSymbol))]
	public class DatumFeatureSymbolDrawMethods : BaseDatumFeatureSymbolDrawMethods
	{
		public override void Draw(DrawMethodsParams data)
		{
			var master = data.Master as IDatumFeatureSymbol;
			var scene = data.Scene;
			var selStyle = data.SelectionStyle;
			var isAlive = master.IsAlive();

			// A dead or suppressed symbol draws nothing at all, including the highlights further
			// down.
			if (!isAlive || master.IsSuppressed)
				return;

			// Determine line style, color, and line weight
			LineStyleHelper.TryGetLineStyleFromObjectType(
				master.GetSettings(),
				UserDetailSettings.CenterLinesType,
				out var centerLineStyle);

			var color = AppearanceHelper.GetColor(master, scene.VisualOverrides);
			// The dimmed colour is used for every part drawn below: lines, filled triangle and
			// both texts.
			if (data.IsDimmed)
				color = LineStyle.TryAdjustColor(color);

			LineStyleHelper.GetEffectiveOverrideLineWeight(
				LineWeight.Thin, master,
				scene.VisualOverrides,
				null, false,
				out var lineWeight,
				out var _,
				out var _);

			var lineWeightEnabled = scene.IsLineWeightEnabled;
			// If the scene shows no line weights, or the resolved weight is within length
			// tolerance of zero, both the weight and the flag are cleared, so the lines draw
			// without weighting.
			if (!lineWeightEnabled || Accuracy.LengthIsZero(lineWeight))
			{
				lineWeight = 0;
				lineWeightEnabled = false;
			}

			var lines = master.Presentation.LinesCollection;
			scene.DrawAnnotationLines(
				centerLineStyle,
				lines,
				false,
				lineWeightEnabled,
				lineWeight,
				null,
				color,
				selStyle
				);
			if (master.FilledTriangle)
				scene.DrawTriangleFan(color, master.Presentation.TriangleFanVertices);

			// The label is always drawn, and the presentation text only when visible; both origins
			// are symbol-local and are placed in the model by TransformToModel.
			scene.DrawText(master.Label, color, master.Label.Origin, master.TransformToModel);
			if (master.Presentation.IsTextVisible)
				scene.DrawText(master.Presentation.Text, color, master.Presentation.Text.Origin, master.TransformToModel);

			// Children are drawn only when TryGetMaster finds no master for this symbol. Each
			// child gets its own master, this scene and selection style, and a flag for whether
			// the apply command highlights it. Children with no registered draw extension are
			// skipped.
			if (!master.TryGetMaster(out var m))
			{
				foreach (var child in master.GetChildren<IEvaluation>())
				{
					var method = DrawMethods.Manager.GetExtension(child);
					if (method == null)
						continue;
					method.Draw(new DrawMethodsParams(
						child.GetMaster(),
						scene, selStyle,
						scene.ApplyCommandHighlightList.Contains(child)
						));
				}
			}

			// All the highlighting below happens only for a primary selection.
			if (selStyle.IsPrimary)
			{
				var feature = master.DatumFeature;
				if (feature != null)
				{
					// Highlight the determinants
					foreach (var nomFace in feature.Determinants)
					{
						if (nomFace.IsAlive())
						{
							// For a pattern datum feature, a determinant face that belongs to a
							// pattern expands to the live faces of every member of that pattern;
							// otherwise the face alone is drawn.
							if ((feature is IPatternDatumFeature) && (Pattern.TryGetPattern(nomFace, out var pattern)))
							{
								foreach (var member in pattern.Members)
								{
									foreach (var memberFace in member.Faces.GetAliveNomFaces())
										data.Scene.DrawObject(memberFace, data.SelectionStyle);
								}
							}
							else
							{
								data.Scene.DrawObject(nomFace, data.SelectionStyle);
							}
						}
					}

					// Highlight whole pattern if there is one
					if (feature.TryGetPattern(out var wholePattern))
					{
						foreach (var member in wholePattern.Members)
						{
							foreach (var memberFace in member.Faces.GetAliveNomFaces())
								data.Scene.DrawObject(memberFace, data.SelectionStyle);
						}
					}

					// Show the datum axis for this datum name.
					if (feature.TryGetDatumAxis(out var axis))
					{
						data.Scene.DrawObject(axis, SelectionStyle.None);
					}
					else
					{
						feature.TryGetSimulatedDatum(out var simGeo);
						scene.DrawGDTPlane(simGeo, Color.FromArgb(30, Color.Black), feature.Parent);
					}
				}
			}
		}

		public override SelectionHit GetSelectionHit(IEvaluation subject, ICursorRay cursorRay)
		{
			var datumFeatureSymbol = subject as IDatumFeatureSymbol;
			var isAlive = datumFeatureSymbol.IsAlive();

			if (!isAlive || datumFeatureSymbol.IsSuppressed)
				return null;
			if (!TrySelectHoleTableText(datumFeatureSymbol, cursorRay, out var hitPoint))
				return null;

			var param = ((IHasCurve)cursorRay.Ray).ProjectPoint(hitPoint).Param;
			return new SelectionHit(datumFeatureSymbol, hitPoint, param);
		}

		/// <summary>
		/// Intersects the ray with the plane spanned by the symbol frame's DirX and DirY, maps that
		/// point into symbol-local coordinates, and accepts it when it lies in the label's
		/// rectangle from Origin to Origin plus Width and Height, edges included. For example, with
		/// origin (2,1), width 4 and height 1, local (5,1.5) hits and (6.5,1.5) misses. hitPoint
		/// stays in model space so the caller can project it onto the ray.
		/// </summary>
		public static bool TrySelectHoleTableText(IDatumFeatureSymbol datumFeatureSymbol, ICursorRay cursorRay, out Point3D hitPoint)
		{
			hitPoint = Point3D.Origin;
			var anyFrame = datumFeatureSymbol.Frame;
			var plane = new Plane(anyFrame.Origin, anyFrame.DirX, anyFrame.DirY);
			if (!plane.TryGetPointInPlane(cursorRay.Ray, out hitPoint))
				return false;

			var p = datumFeatureSymbol.TransformFromModel * hitPoint;
			var text = datumFeatureSymbol.Label;
			var origin = text.Origin;
			return (p.X >= origin.X) && (p.X <= (origin.X + text.Width)) &&
								  (p.Y >= origin.Y) && (p.Y <= (origin.Y + text.Height));
		}
	}

	[Extension(typeof(IFeature))]
	public class FeatureDrawMethods : IDrawMethods
	{
		public void Draw(DrawMethodsParams data)
		{
			var feature = data.Master as IFeature;
			var sel = data.SelectionStyle;
			if (!feature.IsAlive())
				return;
			// When the occurrence is an IOccurrence, it is drawn in place of the master feature,
			// after the liveness check on the master.
			if (data.Occurrence is IOccurrence)
				feature = data.Occurrence as IFeature;
			// An unselected and unhighlighted feature draws nothing.
			if (sel.IsPrimary || sel.IsHighlight)
			{
				DrawVisualResponse(data, feature);
			}
		}

		public SelectionHit GetSelectionHit(IEvaluation subject, ICursorRay cursorRay)
		{
			var canSelect = ((CursorRay)cursorRay).View.IsSelectionAllowed(CustomSelectionType.Feature);
			// A null answer from the view counts as not allowed.
			if (!canSelect.HasValue || !canSelect.Value)
				return null;

			var feature = subject as IFeature;
			var isAlive = feature.IsAlive();

			// A non-pattern feature with no nominal faces is rejected early; a pattern feature
			// goes on, since its faces come from the pattern members.
			if (!isAlive ||
				((!(feature is IPatternFeature)) && feature.NominalFacesCount == 0))
			{
				return null;
			}

			// The first hit wins. Pattern members are tested in order and their dead faces
			// skipped, and the hit's parameter is its projection onto the cursor ray.
			if (feature.TryGetPattern(out var pattern))
			{
				foreach (var member in pattern.Members)
				{
					foreach (var nomFace in member.Faces)
					{
						if (!nomFace.IsAlive())
							continue;
						if (NominalHelper.HitTest(nomFace, cursorRay.Ray, Accuracy.LengthAccuracy, out var hit))
						{
							var param = ((IHasCurve)cursorRay.Ray).ProjectPoint(hit).Param;
							return new SelectionHit(feature, hit, param);
						}
					}
				}
			}
			else
			{
				foreach (var nomFace in feature.NominalFaces)
				{
					if (NominalHelper.HitTest(nomFace, cursorRay.Ray, Accuracy.LengthAccuracy, out var hit))
					{
						var param = ((IHasCurve)cursorRay.Ray).ProjectPoint(hit).Param;
						return new SelectionHit(feature, hit, param);
					}
				}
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

		/// <summary>
		/// With expectsMasters true (the default), datum targets are drawn through GetMaster, and
		/// the visual response comes from the feature's master; with false, the given objects are
		/// drawn as they are. Target sets draw as a black highlight, and other features draw in
		/// black at alpha 120, keeping the caller's selection type and technique.
		/// </summary>
		internal static void DrawVisualResponse(DrawMethodsParams data, IFeature feature, bool expectsMasters = true)
		{
			if (feature is IDatumTargetSetFeature target)
			{
				var targetStyle = new SelectionStyle(
					SelectionType.Highlight,
					Color.Black,
					data.SelectionStyle.Technique);
				// The loop runs over a copy of the target list, so changes to DatumTargets during
				// drawing don't disturb the enumeration.
				foreach (var datumTarget in new List<IDatumTarget>(target.DatumTargets))
					data.Scene.DrawObject(expectsMasters ? datumTarget.GetMaster() : datumTarget, targetStyle);
			}
			else
			{
				var visualStyle = new SelectionStyle(
					data.SelectionStyle.Type,
					Color.FromArgb(120, Color.Black),
					data.SelectionStyle.Technique);
				var localVisualResponse = new List<INominalFace>(feature.VisualResponse);
				var useVisualResponse = expectsMasters ?
					feature.GetMaster().VisualResponse :
					localVisualResponse;
				foreach (var nomFace in useVisualResponse)
					data.Scene.DrawObject(nomFace, visualStyle);
			}
		}
	}
}
