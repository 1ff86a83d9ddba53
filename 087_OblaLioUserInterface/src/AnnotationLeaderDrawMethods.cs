/*
 * Draws annotation leaders in a graphics scene and answers cursor-ray hit tests for them.
 * DrawLeader wraps InternalDrawLeader in temporary depth and blend states. InternalDrawLeader
 * fetches the leader polyline, takes the end direction from GetArrowDirection and shortens the
 * line with UpdatePolyline when the end terminator is closed. It then draws the line and any
 * all-around circles, and calls DrawLeaderArrow once or three times depending on the selection
 * style. A highlight is drawn as an enlarged, recolored terminator, then the line again, then the
 * normal terminator on top. GetSelectionHit and QuickRejectChildren test the leader bounding box
 * first, so they can reject quickly before any polyline test.
 */
using System;
using System.Collections.Generic;

namespace OblaLio.UserInterface
{
	/// <summary>
	/// Utility class for drawing leader.
	/// </summary>
	[OblaLio.Extension(typeof(OblaLio.Annotations.ILeader))]
	public sealed class AnnotationLeaderDrawMethods : IDrawMethods
	{
		/// <summary>
		/// Project the specified point to a plane.
		/// </summary>
		/// <param name="projectionPlane"></param>
		/// <param name="point"></param>
		/// <returns></returns>
		private static OblaLio.Geometry.Point3D Project(OblaLio.Geometry.IPlane projectionPlane, OblaLio.Geometry.Point3D point)
		{
			// A null plane leaves the point as it is, so callers can pass null to skip projection.
			return (projectionPlane != null) ? projectionPlane.ProjectPoint(point).Point : point;
		}

		/// <summary>
		/// Gets the arrow direction.
		/// </summary>
		/// <param name="leader">The leader.</param>
		/// <param name="polyline">The polyline.</param>
		/// <param name="projectionInverse">The projection inverse.</param>
		/// <param name="arrowDir">The arrow dir.</param>
		/// <param name="style">The style.</param>
		private static void GetArrowDirection(OblaLio.Annotations.ILeader leader, OblaLio.Geometry.Point3D[] polyline, OblaLio.Geometry.Matrix projectionInverse, out OblaLio.Geometry.Direction arrowDir, out OblaLio.Annotations.LeaderTerminatorStyle style)
		{
			int varcount;
			OblaLio.IFramedEvaluation varframedEval;
			OblaLio.Geometry.IPlane varprojectionPlane;
			OblaLio.Geometry.Point3D varprevPoint;
			OblaLio.Geometry.Point3D varpoint;
			// Null input yields a DirX direction with no terminator, so callers always receive
			// usable out values.
			if (polyline == null || leader == null)
			{
				arrowDir = OblaLio.Geometry.Direction.DirX;
				style = OblaLio.Annotations.LeaderTerminatorStyle.None;
				return;
			}
			style = leader.EndStyleAsRendered;
			// Only arrows, datum triangles and leaders with a datum triangle direction need
			// a direction here; other shapes get a zero direction.
			if (style.Shape != OblaLio.LeaderTerminatorShape.Arrow && style.Shape != OblaLio.LeaderTerminatorShape.DatumTriangle && !leader.DatumSymbolTriangleDirection.HasValue)
			{
				arrowDir = OblaLio.Geometry.Direction.Zero;
				return;
			}
			// A polyline of zero or one point has no segment to take a direction from.
			if ((varcount = polyline.Length) < 2)
			{
				arrowDir = OblaLio.Geometry.Direction.Zero;
				return;
			}
			varframedEval = leader.GetParentOrSelf<OblaLio.IFramedEvaluation>();
			// Points are flattened into the frame plane only when a framed parent exists and the
			// view Z is parallel to the frame Z. Otherwise the plane is null and Project returns
			// the raw points.
			varprojectionPlane = ((varframedEval == null || !projectionInverse.DirZ.IsParallelTo(varframedEval.Frame.DirZ)) ? null : new OblaLio.Geometry.Plane(varframedEval.Frame.Origin, varframedEval.Frame.DirZ));
			// The last polyline point is the tip. It stays fixed for the whole loop, so each
			// candidate direction runs from the tip to an earlier point.
			varprevPoint = AnnotationLeaderDrawMethods.Project(varprojectionPlane, polyline[varcount - 1]);
			// Walks backwards and stops at the first earlier point that differs from the tip.
			// Example: with points (0,0), (5,0), (5,0), index 1 gives a zero vector and index 0
			// gives (0,0) minus (5,0). The direction is therefore -X, pointing from the tip back
			// along the leader.
			for (int vari = varcount - 2; vari >= 0; vari--)
			{
				varpoint = AnnotationLeaderDrawMethods.Project(varprojectionPlane, polyline[vari]);
				arrowDir = (varpoint - varprevPoint).Direction;
				if (!arrowDir.IsZero)
				{
					return;
				}
			}
			// Reached only when every point coincides with the tip, giving a DirX default rather
			// than a zero direction.
			arrowDir = OblaLio.Geometry.Direction.DirX;
		}

		/// <summary>
		/// Updates the polyline.
		/// </summary>
		/// <param name="leader">The leader.</param>
		/// <param name="arrowDir">The arrow dir.</param>
		/// <param name="projectionInverse">The projection inverse.</param>
		/// <returns></returns>
		public static OblaLio.Geometry.Point3D[] UpdatePolyline(OblaLio.Annotations.ILeader leader, OblaLio.Geometry.Direction arrowDir, OblaLio.Geometry.Matrix projectionInverse)
		{
			double varlen, varwidth;
			int varendCount, varpointCount;
			OblaLio.LeaderTerminatorShape varendLeaderTerminatorShape;
			OblaLio.Geometry.Point3D[] varpolyline;
			OblaLio.Geometry.Point3D varendPoint;
			OblaLio.Geometry.Point3D[] varnewPolyline;
			bool varisUpdated;
			OblaLio.Geometry.Direction varnormalDir;
			OblaLio.Geometry.Point3D varsmallerArrowPoint;
			OblaLio.Geometry.ITrimmedCurve varaArrow, varbArrow, varcArrow;
			varlen = leader.EndArrowEffectiveLength;
			varwidth = leader.EndArrowEffectiveWidth;
			varendLeaderTerminatorShape = leader.EndStyleAsRendered.Shape;
			// Uses the center-connect polyline when the text connect tag supplies one, which is
			// the same choice InternalDrawLeader makes, so the trimmed line matches the drawn one.
			if (!OblaLio.Annotations.TextConnectPointTagHelper.TryGetCenterConnectLeaderPolyline(leader, out varpolyline))
			{
				varpolyline = leader.GetPolyline();
			}
			// Indexing below needs at least one point, and the circle case reads the second-last
			// point, so that case needs two.
			varendCount = varpolyline.Length;
			varendPoint = varpolyline[varendCount - 1];
			// This buffer is only returned by the circle branch; the arrow branch allocates a
			// shorter array when it cuts the line.
			varnewPolyline = new OblaLio.Geometry.Point3D[varendCount];
			varisUpdated = false;
			if (varendLeaderTerminatorShape == OblaLio.LeaderTerminatorShape.Circle)
			{
				double varterminatorSize = leader.EndTerminatorEffectiveSize;
				// Projects the previous point into the view plane through the tip. endVector then
				// measures the distance as seen on screen, while directionVector keeps the true 3D
				// offset.
				OblaLio.Geometry.Point3D varsecondEndPoint = ((OblaLio.Geometry.IHasSurface)new OblaLio.Geometry.Plane(varendPoint, projectionInverse.DirZ)).ProjectPoint(varpolyline[varendCount - 2]).Point;
				OblaLio.Geometry.Vector varendVector = new OblaLio.Geometry.Vector(varendPoint, varsecondEndPoint);
				OblaLio.Geometry.Vector vardirectionVector = new OblaLio.Geometry.Vector(varendPoint, varpolyline[varendCount - 2]);
				// When the previous point lies within the terminator size on screen, the polyline
				// is returned unchanged.
				if (varendVector.Magnitude > varterminatorSize)
				{
					// The points are copied into the new array, so only the new array's last point
					// is replaced.
					System.Array.Copy(varpolyline, 0, varnewPolyline, 0, varendCount);
					// Moves the end toward the previous point by the terminator size times true
					// length over on-screen length, so its on-screen distance from the tip equals
					// the size. Example: tip at the origin, previous point (4,0,3), view Z along Z
					// and size 1 give an on-screen length of 4 and a true length of 5. The end
					// moves 1.25 along the 3D direction to (1,0,0.75), which appears 1 unit from
					// the tip.
					varnewPolyline[varendCount - 1] = varendPoint + vardirectionVector.Direction * varterminatorSize * vardirectionVector.Magnitude / varendVector.Magnitude;
					return varnewPolyline;
				}
				return varpolyline;
			}
			// Only arrow shapes are trimmed; every other shape keeps the full polyline.
			if (varendLeaderTerminatorShape != OblaLio.LeaderTerminatorShape.Arrow)
			{
				return varpolyline;
			}
			// The normal lies in the view plane at right angles to the arrow direction, which
			// points from the tip back along the leader.
			varnormalDir = LengthDimensionHelper.GetNormalDirection(arrowDir.UnitVector, projectionInverse.DirZ);
			// center sits one arrow length behind the tip, and A and B lie on either side of it at
			// the arrow width. All three segments therefore lie on one line across the leader and
			// together span the arrowhead base from A to B.
			OblaLio.Geometry.Point3D varcenter = varendPoint + varlen * arrowDir;
			OblaLio.Geometry.Point3D varpointA = varcenter + varwidth * varnormalDir;
			OblaLio.Geometry.Point3D varpointB = varcenter - varwidth * varnormalDir;
			varaArrow = new OblaLio.Geometry.LineSegment(varcenter, varpointA);
			varbArrow = new OblaLio.Geometry.LineSegment(varpointA, varpointB);
			varcArrow = new OblaLio.Geometry.LineSegment(varpointB, varcenter);
			varsmallerArrowPoint = OblaLio.Geometry.Point3D.Origin;
			// Starts at the last segment and skips zero-length segments whose two points are
			// equal.
			varpointCount = varendCount - 2;
			while (varpointCount >= 0)
			{
				if (varpolyline[varpointCount] != varpolyline[varpointCount + 1])
				{
					OblaLio.Geometry.ITrimmedCurve varcurve = new OblaLio.Geometry.LineSegment(varpolyline[varpointCount], varpolyline[varpointCount + 1]);
					// The three base segments are tried in turn. A later segment is searched only
					// when no earlier one gave an intersection whose First parameter is not
					// negative.
					ICollection<OblaLio.Geometry.ICurveCurveIntPoint> varintersections = OblaLio.Geometry.CurvesHelper.IntersectLineCurves(varcurve, varaArrow);
					if (varintersections.Count > 0)
					{
						foreach (OblaLio.Geometry.ICurveCurveIntPoint varintersection2 in varintersections)
						{
							if (varintersection2.First.Param >= 0.0)
							{
								varsmallerArrowPoint = varintersection2.Point;
								varisUpdated = true;
								break;
							}
						}
					}
					varintersections = OblaLio.Geometry.CurvesHelper.IntersectLineCurves(varcurve, varbArrow);
					if (!varisUpdated && varintersections.Count > 0)
					{
						foreach (OblaLio.Geometry.ICurveCurveIntPoint varintersection3 in varintersections)
						{
							if (varintersection3.First.Param >= 0.0)
							{
								varsmallerArrowPoint = varintersection3.Point;
								varisUpdated = true;
								break;
							}
						}
					}
					varintersections = OblaLio.Geometry.CurvesHelper.IntersectLineCurves(varcurve, varcArrow);
					if (!varisUpdated && varintersections.Count > 0)
					{
						foreach (OblaLio.Geometry.ICurveCurveIntPoint varintersection4 in varintersections)
						{
							if (varintersection4.First.Param >= 0.0)
							{
								varsmallerArrowPoint = varintersection4.Point;
								varisUpdated = true;
								break;
							}
						}
					}
					// Only the last non-degenerate segment is tested. If it misses the base, the
					// loop ends and the original polyline is returned.
					if (!varisUpdated)
					{
						break;
					}
					// Copies the points up to the cut segment and replaces its far end with the
					// hit point, so the line stops at the arrow outline and does not show through
					// a closed arrow. The new array holds only those points, so nothing follows
					// the cut segment.
					varnewPolyline = new OblaLio.Geometry.Point3D[varpointCount + 2];
					// Example: a leader from (10,0) to a tip at (0,0) with length 3 and arrow
					// direction +X has center (3,0) and a base from (3,w) to (3,-w). The segment
					// crosses the base at (3,0), giving the polyline (10,0), (3,0).
					System.Array.Copy(varpolyline, 0, varnewPolyline, 0, varpointCount + 2);
					varnewPolyline[varpointCount + 1] = varsmallerArrowPoint;
					break;
				}
				else
				{
					--varpointCount;
				}
			}
			// varisUpdated is set only when a hit was found, which is also the only case in this
			// branch where varnewPolyline holds the cut line.
			if (varisUpdated)
			{
				return varnewPolyline;
			}
			return varpolyline;
		}

		/// <summary>
		/// Internal method for drawing a leader.
		/// </summary>
		/// <param name="view"></param>
		/// <param name="leader"></param>
		/// <param name="selectionStyle"></param>
		/// <param name="leaderColor"></param>
		private static void InternalDrawLeader(GraphicsScene view, OblaLio.Annotations.ILeader leader, SelectionStyle selectionStyle, System.Drawing.Color leaderColor)
		{
			OblaLio.ColorHls varcolorHls;
			bool varisLineWeightEnabled;
			bool varisSaturationZero;
			System.Drawing.Color varcolor;
			OblaLio.IDetailSettings varsettings;
			double varlength, varwidth, varterminatorSize;
			OblaLio.LineStyleId varlayerLineStyleId;
			OblaLio.Geometry.Point3D[] varpolyline, varpolylineForWeight;
			OblaLio.Geometry.Matrix varprojectionInverseTransform;
			OblaLio.Geometry.Direction varleaderArrowDir;
			OblaLio.Annotations.LeaderTerminatorStyle varleaderArrowStyle;
			double varlineWeight;
			double? varstippleLength;
			double varstippleFactor;
			double varoutlineWeight;
			double? varoutlineStippleLength;
			double varoutlineStippleFactor;
			OblaLio.IFramedEvaluation varframedEval;
			OblaLio.Annotations.IDatumCallout varparentDatumCallout;
			// The highlight branches change this HLS copy, while leaderColor itself is still used
			// for the normal line and terminator.
			varcolorHls = (OblaLio.ColorHls)leaderColor;
			varisLineWeightEnabled = view.IsLineWeightEnabled;
			// Colors with saturation under 0.0001 count as gray, and the highlight branches then
			// set hue 120 instead of changing saturation.
			varisSaturationZero = varcolorHls.Saturation < 0.0001;
			varsettings = OblaLio.DetailSettingsHelper.GetSettings(leader);
			varlength = leader.EndArrowEffectiveLength;
			varwidth = leader.EndArrowEffectiveWidth;
			varterminatorSize = leader.EndTerminatorEffectiveSize;
			// The returned bool is ignored, and a datum callout parent overwrites this id below.
			OblaLio.LineStyleHelper.TryGetLineStyleFromObjectType(varsettings, OblaLio.UserDetailSettings.AnnotationType, out varlayerLineStyleId);
			if (!OblaLio.Annotations.TextConnectPointTagHelper.TryGetCenterConnectLeaderPolyline(leader, out varpolyline))
			{
				varpolyline = leader.GetPolyline();
			}
			// Fetched a second time into its own variable, so this line-only copy can be replaced
			// by the trimmed polyline while varpolyline keeps the full tip for the terminator.
			if (!OblaLio.Annotations.TextConnectPointTagHelper.TryGetCenterConnectLeaderPolyline(leader, out varpolylineForWeight))
			{
				varpolylineForWeight = leader.GetPolyline();
			}
			// Combines the inverse projection and the inverse world transform. Its DirZ serves as
			// the viewing direction for the arrow direction, the trimming and the terminator
			// drawing.
			varprojectionInverseTransform = (view.ProjectionInverse * view.TransformWorldInverse).Matrix();
			AnnotationLeaderDrawMethods.GetArrowDirection(leader, varpolyline, varprojectionInverseTransform, out varleaderArrowDir, out varleaderArrowStyle);
			// A closed terminator covers its base, so the line is cut at the arrowhead base to
			// keep it from showing through. Other fill styles keep the full line.
			if (varleaderArrowStyle.FillStyle == OblaLio.LeaderTerminatorFillStyle.Closed)
			{
				varpolylineForWeight = AnnotationLeaderDrawMethods.UpdatePolyline(leader, varleaderArrowDir, varprojectionInverseTransform);
			}

			OblaLio.LineStyleHelper.GetEffectiveOverrideLineWeight(OblaLio.LineWeight.Thin, leader, varsettings, view.VisualOverrides, default(double?), false, out varlineWeight, out varstippleLength, out varstippleFactor);
			// A zero weight is handled like disabled line weight, so later code sees weight 0
			// together with the flag false.
			if (!varisLineWeightEnabled || OblaLio.Geometry.Accuracy.LengthIsZero(varlineWeight))
			{
				varlineWeight = 0.0;
				varisLineWeightEnabled = false;
			}
			// This second query passes a 0.00035 fallback and yields the outline weight and
			// stipple used for leaders that are not under a datum callout.
			OblaLio.LineStyleHelper.GetEffectiveOverrideLineWeight(OblaLio.LineWeight.Thin, leader, varsettings, view.VisualOverrides, new double?(0.00035), false, out varoutlineWeight, out varoutlineStippleLength, out varoutlineStippleFactor);
			OblaLio.Geometry.Direction varnormal = OblaLio.Geometry.Direction.DirZ;
			// A framed parent supplies the plane normal for the line style and the circles;
			// without one, world Z is used.
			if ((varframedEval = leader.GetParent<OblaLio.IFramedEvaluation>()) != null)
			{
				varnormal = varframedEval.Frame.DirZ;
			}
			OblaLio.ILineStyleRenderItem varlineStyle2 = null;
			if ((varparentDatumCallout = leader.GetParent<OblaLio.Annotations.IDatumCallout>()) != null)
			{
				// Under a datum callout the layer style becomes dash when the target is hidden and
				// solid otherwise. This path uses the main line weight and stipple.
				varlayerLineStyleId = (varparentDatumCallout.IsTargetHidden ? OblaLio.SystemLineStyleId.SystemDashId : OblaLio.SystemLineStyleId.SystemSolidId);
				varlineStyle2 = OblaLio.LineStyleHelper.GetRenderingForLineStyle(varnormal, varlayerLineStyleId, varlineWeight, varstippleFactor, varstippleLength, new OblaLio.Geometry.Point3D[][]
				{
					varpolylineForWeight
				}, OblaLio.DashedLineEndType.NoEnd, default(OblaLio.DashedLineEndType?));
			}
			else
			{
				// Other leaders take their line chains from the annotation object type settings,
				// with the outline weight and stipple.
				varlineStyle2 = OblaLio.LineStyleHelper.GetLineChainsByLineType(varnormal, new OblaLio.Geometry.Point3D[][]
				{
					varpolylineForWeight
				}, varoutlineWeight, varoutlineStippleFactor, varoutlineStippleLength, varsettings, OblaLio.UserDetailSettings.AnnotationType, OblaLio.DashedLineEndType.NoEnd, default(OblaLio.DashedLineEndType?));
			}
			// The leader line is always drawn first, before the all-around circle and any
			// terminator.
			view.DrawAnnotationLines<System.Collections.Generic.ICollection<OblaLio.Geometry.Point3D[]>>(varlayerLineStyleId, varlineStyle2.GetRendering(!view.IsLineWeightEnabled), false, varisLineWeightEnabled, varlineWeight, varstippleLength, leaderColor, selectionStyle);
			if (leader.AllAround)
			{
				bool varflag = false;
				// The all-around circle is skipped when any parent terminal point connects through
				// the standard center tag.
				foreach (OblaLio.Annotations.IParentTerminalLeaderPoint varleaderPoint in leader.WalkPoints<OblaLio.Annotations.IParentTerminalLeaderPoint>())
				{
					if (OblaLio.Annotations.CenterConnectPointTag.StandardTag.Equals(varleaderPoint.ConnectTag))
					{
						varflag = true;
						break;
					}
				}
				if (!varflag)
				{
					OblaLio.Annotations.IStartShoulderLeaderPoint varstartLeaderPoint = leader.StartShoulderLeaderPoint;
					if (varstartLeaderPoint != null)
					{
						OblaLio.Annotations.INote varnote = leader.Parent as OblaLio.Annotations.INote;
						if (varnote != null)
						{
							// The radius is half the model-scaled font size of the note's first
							// paragraph. Example: scale 1 and font size 10 give radius 5.
							double varradius = ((OblaLio.Annotations.IAnnotation)varnote).TransformToModelScale * (double)varnote.NoteText.Paragraphs[0].Properties.TextProperties.FontSize / 2.0;
							view.DrawCircle(leaderColor, varradius, varstartLeaderPoint.Location, varnormal, varisLineWeightEnabled, varlineWeight);
						}
						else
						{
							OblaLio.Annotations.IFeatureControlFrameSymbol varfcfSymbol = leader.Parent as OblaLio.Annotations.IFeatureControlFrameSymbol;
							if (varfcfSymbol != null)
							{
								// A feature control frame uses half of its own scaled font size in
								// the same way.
								double varfcf = ((OblaLio.Annotations.IAnnotation)varfcfSymbol).TransformToModelScale * (double)varfcfSymbol.TextProperties.FontSize / 2.0;
								view.DrawCircle(leaderColor, varfcf, varstartLeaderPoint.Location, varnormal, varisLineWeightEnabled, varlineWeight);
								// All-over frames, or frames on an all-over feature, get a second
								// circle at half the radius, for example 2.5 inside 5.
								if (varfcfSymbol.FeatureControlFrame.AllOver || varfcfSymbol.FeatureControlFrame.Feature is OblaLio.IAllOverFeature)
								{
									view.DrawCircle(leaderColor, varfcf / 2.0, varstartLeaderPoint.Location, varnormal, varisLineWeightEnabled, varlineWeight);
								}
							}
						}
					}
				}
			}
			// Defaults for the enlarged highlight terminator are no shift and the normal length,
			// width and end size. The branches below change them.
			OblaLio.Geometry.Vector varperpendicularOffset2 = OblaLio.Geometry.Vector.Zero;
			double varleaderOffset2 = varlineWeight <= 0.0 ? 1.0 : varlineWeight;
			double varlineThickness2 = varlength;
			double varlineThickness3 = varwidth;
			double varnoteText = varterminatorSize;
			// Three highlight cases are tested in order: primary preselection with light 0.5,
			// other preselection with light 0.6, and otherwise a selection, which gets a halo only
			// when primary. Each case that draws a halo paints the enlarged terminator in the
			// highlight color. It then redraws the line over it and draws the normal terminator on
			// top.
			if (selectionStyle.IsHighlight && selectionStyle.IsPrimary && view.IsPreselectionChanged)
			{
				varcolorHls.Light = 0.5f;
				if (!varisSaturationZero)
				{
					varcolorHls.Saturation = 0.75f;
				}
				else
				{
					varcolorHls.Hue = 120f;
				}
				varcolor = System.Drawing.Color.FromArgb(255, (System.Drawing.Color)varcolorHls);
				if (varisLineWeightEnabled)
				{
					// With line weight on, the halo weight is three times the line weight, or 3
					// when the weight is not positive.
					varleaderOffset2 = ((varlineWeight <= 0.0) ? 3.0 : (varlineWeight * 3.0));
					OblaLio.LeaderTerminatorFillStyle fillStyle = varleaderArrowStyle.FillStyle;
					if (fillStyle != OblaLio.LeaderTerminatorFillStyle.Closed && fillStyle != OblaLio.LeaderTerminatorFillStyle.Open && fillStyle != OblaLio.LeaderTerminatorFillStyle.Line)
					{
						// Shapes not drawn with a closed, open or line-only fill only grow
						// their end size by 30 percent.
						varnoteText = varterminatorSize * 1.3;
					}
				}
				else
				{
					// Without line weight the halo uses a fixed weight of 8. Shapes outside
					// closed, open and line fill also grow their length, width and end size by 30
					// percent and shift by a quarter length against the arrow direction. Example:
					// length 4 becomes 5.2 with a shift of 1.
					varleaderOffset2 = 8.0;
					OblaLio.LeaderTerminatorFillStyle fillStyle2 = varleaderArrowStyle.FillStyle;
					if (fillStyle2 != OblaLio.LeaderTerminatorFillStyle.Closed && fillStyle2 != OblaLio.LeaderTerminatorFillStyle.Open && fillStyle2 != OblaLio.LeaderTerminatorFillStyle.Line)
					{
						varperpendicularOffset2 = -varleaderArrowDir * (varlength * 0.2500000000);
						varlineThickness2 = varlength * 1.3;
						varlineThickness3 = varwidth * 1.3;
						varnoteText = varterminatorSize * 1.3;
					}
				}
				// The halo terminator goes first, so the line and the normal terminator drawn
				// after it lie over it.
				AnnotationLeaderDrawMethods.DrawLeaderArrow(view, leader, varcolor, varlineThickness2, varlineThickness3, varnoteText, varpolyline, varperpendicularOffset2, varprojectionInverseTransform.DirZ, varleaderArrowDir, varleaderArrowStyle, varleaderOffset2, varnormal, varleaderArrowStyle.FillStyle, varisLineWeightEnabled);
				view.DrawAnnotationLines<System.Collections.Generic.ICollection<OblaLio.Geometry.Point3D[]>>(varlayerLineStyleId, varlineStyle2.GetRendering(!view.IsLineWeightEnabled), false, varisLineWeightEnabled, varlineWeight, varstippleLength, leaderColor, selectionStyle);
				AnnotationLeaderDrawMethods.DrawLeaderArrow(view, leader, leaderColor, varlength, varwidth, varterminatorSize, varpolyline, OblaLio.Geometry.Vector.Zero, varprojectionInverseTransform.DirZ, varleaderArrowDir, varleaderArrowStyle, varlineWeight, varnormal, varleaderArrowStyle.FillStyle, varisLineWeightEnabled);
				// Returns so the plain terminator at the end of the method is not drawn a second
				// time.
				return;
			}
			// A preselection highlight that is not primary takes the same steps as above with a
			// lighter 0.6 tint.
			if (selectionStyle.IsHighlight && view.IsPreselectionChanged)
			{
				varcolorHls.Light = 0.6f;
				if (!varisSaturationZero)
				{
					varcolorHls.Saturation = 0.75f;
				}
				else
				{
					varcolorHls.Hue = 120f;
				}
				varcolor = System.Drawing.Color.FromArgb(255, (System.Drawing.Color)varcolorHls);
				if (varisLineWeightEnabled)
				{
					varleaderOffset2 = ((varlineWeight <= 0.0) ? 3.0 : (varlineWeight * 3.0));
					OblaLio.LeaderTerminatorFillStyle fillStyle3 = varleaderArrowStyle.FillStyle;
					if (fillStyle3 != OblaLio.LeaderTerminatorFillStyle.Closed && fillStyle3 != OblaLio.LeaderTerminatorFillStyle.Open && fillStyle3 != OblaLio.LeaderTerminatorFillStyle.Line)
					{
						varnoteText = varterminatorSize * 1.3;
					}
				}
				else
				{
					varleaderOffset2 = 8.0;
					OblaLio.LeaderTerminatorFillStyle fillStyle4 = varleaderArrowStyle.FillStyle;
					if (fillStyle4 != OblaLio.LeaderTerminatorFillStyle.Closed && fillStyle4 != OblaLio.LeaderTerminatorFillStyle.Open && fillStyle4 != OblaLio.LeaderTerminatorFillStyle.Line)
					{
						varperpendicularOffset2 = -varleaderArrowDir * (varlength * 0.2500000000);
						varlineThickness2 = varlength * 1.3;
						varlineThickness3 = varwidth * 1.3;
						varnoteText = varterminatorSize * 1.3;
					}
				}
				AnnotationLeaderDrawMethods.DrawLeaderArrow(view, leader, varcolor, varlineThickness2, varlineThickness3, varnoteText, varpolyline, varperpendicularOffset2, varprojectionInverseTransform.DirZ, varleaderArrowDir, varleaderArrowStyle, varleaderOffset2, varnormal, varleaderArrowStyle.FillStyle, varisLineWeightEnabled);
				view.DrawAnnotationLines<System.Collections.Generic.ICollection<OblaLio.Geometry.Point3D[]>>(varlayerLineStyleId, varlineStyle2.GetRendering(!view.IsLineWeightEnabled), false, varisLineWeightEnabled, varlineWeight, varstippleLength, leaderColor, selectionStyle);
				AnnotationLeaderDrawMethods.DrawLeaderArrow(view, leader, leaderColor, varlength, varwidth, varterminatorSize, varpolyline, OblaLio.Geometry.Vector.Zero, varprojectionInverseTransform.DirZ, varleaderArrowDir, varleaderArrowStyle, varlineWeight, varnormal, varleaderArrowStyle.FillStyle, varisLineWeightEnabled);
				return;
			}
			// Reached when no preselection highlight applies. Secondary selections use light blue
			// and others a 0.75 light tint with saturation 0.875; the color is only used below
			// when IsPrimary is set.
			if (selectionStyle.IsSecondary)
			{
				varcolorHls = new OblaLio.ColorHls(System.Drawing.Color.LightBlue);
			}
			else
			{
				varcolorHls.Light = 0.75f;
				if (!varisSaturationZero)
				{
					varcolorHls.Saturation = 0.875f;
				}
				else
				{
					varcolorHls.Hue = 120f;
				}
			}
			// Without IsPrimary, only the plain terminator below is drawn.
			if (selectionStyle.IsPrimary)
			{
				System.Drawing.Color varcolor2 = System.Drawing.Color.FromArgb(255, (System.Drawing.Color)varcolorHls);
				if (varisLineWeightEnabled)
				{
					varleaderOffset2 = ((varlineWeight <= 0.0) ? 3.0 : (varlineWeight * 3.0));
					OblaLio.LeaderTerminatorFillStyle fillStyle5 = varleaderArrowStyle.FillStyle;
					if (fillStyle5 != OblaLio.LeaderTerminatorFillStyle.Closed && fillStyle5 != OblaLio.LeaderTerminatorFillStyle.Open && fillStyle5 != OblaLio.LeaderTerminatorFillStyle.Line)
					{
						varnoteText = varterminatorSize * 1.3;
					}
				}
				else
				{
					varleaderOffset2 = 8.0;
					OblaLio.LeaderTerminatorFillStyle fillStyle6 = varleaderArrowStyle.FillStyle;
					if (fillStyle6 != OblaLio.LeaderTerminatorFillStyle.Closed && fillStyle6 != OblaLio.LeaderTerminatorFillStyle.Open && fillStyle6 != OblaLio.LeaderTerminatorFillStyle.Line)
					{
						varperpendicularOffset2 = -varleaderArrowDir * (varlength * 0.2500000000);
						varlineThickness2 = varlength * 1.3;
						varlineThickness3 = varwidth * 1.3;
						varnoteText = varterminatorSize * 1.3;
					}
				}
				AnnotationLeaderDrawMethods.DrawLeaderArrow(view, leader, varcolor2, varlineThickness2, varlineThickness3, varnoteText, varpolyline, varperpendicularOffset2, varprojectionInverseTransform.DirZ, varleaderArrowDir, varleaderArrowStyle, varleaderOffset2, varnormal, varleaderArrowStyle.FillStyle, varisLineWeightEnabled);
				view.DrawAnnotationLines<System.Collections.Generic.ICollection<OblaLio.Geometry.Point3D[]>>(varlayerLineStyleId, varlineStyle2.GetRendering(!view.IsLineWeightEnabled), false, varisLineWeightEnabled, varlineWeight, varstippleLength, leaderColor, selectionStyle);
			}
			// The plain terminator is drawn for every case that reaches here and uses 1.4 times
			// the line weight, while the preselection branches use the weight unscaled.
			AnnotationLeaderDrawMethods.DrawLeaderArrow(view, leader, leaderColor, varlength, varwidth, varterminatorSize, varpolyline, OblaLio.Geometry.Vector.Zero, varprojectionInverseTransform.DirZ, varleaderArrowDir, varleaderArrowStyle, varlineWeight * 1.400000000, varnormal, varleaderArrowStyle.FillStyle, varisLineWeightEnabled);
		}

		/// <summary>
		/// Draws the leader arrow.
		/// </summary>
		/// <param name="view">The view.</param>
		/// <param name="leader">The leader.</param>
		/// <param name="leaderColor">Color of the leader.</param>
		/// <param name="leaderArrowLength">Length of the leader arrow.</param>
		/// <param name="leaderArrowWidth">Width of the leader arrow.</param>
		/// <param name="leaderCircleSize">Size of the leader circle.</param>
		/// <param name="polyline">The polyline.</param>
		/// <param name="offset">The offset.</param>
		/// <param name="projectionDirZ">The projection dir Z.</param>
		/// <param name="arrowDir">The arrow dir.</param>
		/// <param name="arrowStyle">The arrow style.</param>
		/// <param name="lineWeight">The line weight.</param>
		/// <param name="dirZ">The dir Z for Normal of Plane</param>
		/// <param name="defaultFillStyle">The default FillStyle.</param>
		/// <param name="lineWeightEnabled">Whether the line weight is enabled.</param>
		public static void DrawLeaderArrow(GraphicsScene view, OblaLio.Annotations.ILeader leader, System.Drawing.Color leaderColor, double leaderArrowLength, double leaderArrowWidth, double leaderCircleSize, OblaLio.Geometry.Point3D[] polyline, OblaLio.Geometry.Vector offset, OblaLio.Geometry.Direction projectionDirZ, OblaLio.Geometry.Direction arrowDir, OblaLio.Annotations.LeaderTerminatorStyle arrowStyle, double lineWeight, OblaLio.Geometry.Direction dirZ, OblaLio.LeaderTerminatorFillStyle defaultFillStyle, bool lineWeightEnabled)
		{
			// When annotations hide behind the model, circle and datum triangle ends on a face
			// point are drawn in the face plane. The face normal replaces the view direction when
			// it can be obtained.
			if (view.HideAnnotationsBehindModel && leader.Points.Count > 0)
			{
				if (arrowStyle.Shape == OblaLio.LeaderTerminatorShape.Circle || arrowStyle.Shape == OblaLio.LeaderTerminatorShape.DatumTriangle)
				{
					// Only the last leader point is checked, and only when it is an external
					// terminal point whose reference is a point on a face.
					OblaLio.Annotations.IExternalTerminalLeaderPoint varExternalTerminalLeaderPoint = leader.Points[leader.Points.Count - 1] as OblaLio.Annotations.IExternalTerminalLeaderPoint;
					if (varExternalTerminalLeaderPoint != null)
					{
						OblaLio.PointOnFace varPointOnFace = varExternalTerminalLeaderPoint.PointReference as OblaLio.PointOnFace;
						if (varPointOnFace != null)
						{
							OblaLio.Geometry.Direction varPointOnFaceNormal;
							if (varPointOnFace.TryGetNormal(leader.Context, out varPointOnFaceNormal))
							{
								projectionDirZ = varPointOnFaceNormal;
							}
						}
					}
				}
			}
			switch (arrowStyle.Shape)
			{
				case OblaLio.LeaderTerminatorShape.Circle:
					{
						// A circle shape with a datum triangle direction is drawn as a filled
						// triangle instead of a circle, and offset is not applied here.
						OblaLio.Geometry.Direction? varDatumSymbolTriangleDirection = leader.DatumSymbolTriangleDirection;
						if (varDatumSymbolTriangleDirection.HasValue)
						{
							OblaLio.Geometry.Vector varUnitVector = arrowDir.UnitVector;
							varDatumSymbolTriangleDirection = leader.DatumSymbolTriangleDirection;
							OblaLio.Geometry.Direction varDir = LengthDimensionHelper.GetNormalDirection(varUnitVector, varDatumSymbolTriangleDirection.Value);
							// The direction is reversed and the start point moved one arrow length
							// back along the leader from the tip. The width is the length divided
							// by 1.73205, so length 3 gives about 1.732.
							arrowDir = -arrowDir;
							OblaLio.Geometry.Point3D varEndPoint = polyline[polyline.Length - 1] - leaderArrowLength * arrowDir;
							leaderArrowWidth = leaderArrowLength / 1.73205;
							view.DrawArrow(leaderColor, varEndPoint, arrowDir, varDir, leaderArrowLength, leaderArrowWidth, OblaLio.LeaderTerminatorFillStyle.Filled, lineWeightEnabled, lineWeight, dirZ);
						}
						else if (defaultFillStyle == OblaLio.LeaderTerminatorFillStyle.Filled)
						{
							// A datum with no triangle direction is drawn as a dot, filled only
							// for the filled style. Its size is the terminator size.
							view.DrawFilledCircle(leaderColor, leaderCircleSize, polyline[polyline.Length - 1], projectionDirZ);
						}
						else
						{
							// Any style other than filled draws an outline circle whose weight
							// follows the line weight settings.
							view.DrawCircle(leaderColor, leaderCircleSize, polyline[polyline.Length - 1], projectionDirZ, lineWeightEnabled, lineWeight);
						}
						break;
					}
				case OblaLio.LeaderTerminatorShape.DatumTriangle:
					{
						OblaLio.Geometry.Direction? varDatumSymbolTriangleDirection = leader.DatumSymbolTriangleDirection;
						if (varDatumSymbolTriangleDirection.HasValue)
						{
							OblaLio.Geometry.Vector varUnitVector = arrowDir.UnitVector;
							varDatumSymbolTriangleDirection = leader.DatumSymbolTriangleDirection;
							OblaLio.Geometry.Direction varDir = LengthDimensionHelper.GetNormalDirection(varUnitVector, varDatumSymbolTriangleDirection.Value);
							arrowDir = -arrowDir;
							OblaLio.Geometry.Point3D varEndPoint = polyline[polyline.Length - 1] - leaderArrowLength * arrowDir;
							leaderArrowWidth = leaderArrowLength / 1.73205;
							// Unlike the circle case, this triangle takes the highlight offset and
							// the caller's fill style.
							view.DrawArrow(leaderColor, varEndPoint + offset, arrowDir, varDir, leaderArrowLength, leaderArrowWidth, defaultFillStyle, lineWeightEnabled, lineWeight, dirZ);
						}
						else
						{
							OblaLio.Geometry.Direction varDir = LengthDimensionHelper.GetNormalDirection(arrowDir.UnitVector, projectionDirZ);
							// A datum triangle with no triangle direction draws a slash mark at the
							// end, at right angles to the arrow in the view plane.
							view.DrawObliqueLine(leaderColor, leaderArrowLength, polyline[polyline.Length - 1], lineWeightEnabled, lineWeight, dirZ, arrowDir, varDir);
						}
						break;
					}
				case OblaLio.LeaderTerminatorShape.None:
					break;
				default:
					{
						// Covers arrows and every other remaining shape. A datum offset line
						// length draws a datum symbol line at double weight. This path reads
						// DatumSymbolTriangleDirection.Value, so it expects that direction to be
						// set as well.
						double? varDatumSymbolOffsetLineLength = leader.DatumSymbolOffsetLineLength;
						if (varDatumSymbolOffsetLineLength.HasValue)
						{
							OblaLio.Geometry.Vector varUnitVector = arrowDir.UnitVector;
							OblaLio.Geometry.Direction? varDatumSymbolTriangleDirection = leader.DatumSymbolTriangleDirection;
							OblaLio.Geometry.Direction varDir = LengthDimensionHelper.GetNormalDirection(varUnitVector, varDatumSymbolTriangleDirection.Value);
							view.DrawDatumSymbolLine(leaderColor, varDatumSymbolOffsetLineLength.Value, polyline[polyline.Length - 1], lineWeightEnabled, lineWeight * 2.0, dirZ, arrowDir, varDir);
						}
						else
						{
							OblaLio.Geometry.Point3D varEndPoint;
							OblaLio.Geometry.Direction varDir;
							OblaLio.Geometry.Direction? varDatumSymbolTriangleDirection = leader.DatumSymbolTriangleDirection;
							// With a triangle direction the arrow is placed as in the triangle
							// cases. Otherwise it sits at the tip, with its side direction in the
							// view plane.
							if (varDatumSymbolTriangleDirection.HasValue)
							{
								OblaLio.Geometry.Vector varUnitVector = arrowDir.UnitVector;
								varDir = LengthDimensionHelper.GetNormalDirection(varUnitVector, varDatumSymbolTriangleDirection.Value);
								arrowDir = -arrowDir;
								varEndPoint = polyline[polyline.Length - 1] - leaderArrowLength * arrowDir;
								leaderArrowWidth = leaderArrowLength / 1.73205;
							}
							else
							{
								varEndPoint = polyline[polyline.Length - 1];
								varDir = LengthDimensionHelper.GetNormalDirection(arrowDir.UnitVector, projectionDirZ);
							}
							// offset moves only the arrow position, which is how the enlarged
							// highlight terminator is shifted.
							view.DrawArrow(leaderColor, varEndPoint + offset, arrowDir, varDir, leaderArrowLength, leaderArrowWidth, defaultFillStyle, lineWeightEnabled, lineWeight, dirZ);
						}
						break;
					}
			}
		}

		/// <summary>
		/// Draws a leader.
		/// </summary>
		/// <param name="leader">The leader.</param>
		/// <param name="scene">The scene.</param>
		/// <param name="selectionStyle">The selection style.</param>
		/// <param name="color">The color.</param>
		public static void DrawLeader(OblaLio.Annotations.ILeader leader, GraphicsScene scene, SelectionStyle selectionStyle, System.Drawing.Color color)
		{
			// A null leader or scene draws nothing.
			if (leader != null && scene != null)
			{
				OblaLio.Annotations.IDatumFeatureSymbol parentDatum;
				OblaLio.Annotations.IAnnotation varMaster;
				// Leaders under a datum feature symbol that has a master are skipped, and all
				// other leaders are drawn.
				if ((parentDatum = (leader.Parent as OblaLio.Annotations.IDatumFeatureSymbol)) == null || !((OblaLio.Annotations.IAnnotation)parentDatum).TryGetMaster(out varMaster))
				{
					// Depth testing follows HideAnnotationsBehindModel. The previous depth and
					// blend states are kept and restored after drawing, so later draws see the
					// earlier device state.
					int varcalcDepthState = DxWrapper.Gx.Device.SetDepthState(DxWrapper.Gx.DepthState(scene.HideAnnotationsBehindModel, false));
					int varcalcblendState = DxWrapper.Gx.Device.SetBlendState(DxWrapper.Device.BlendStateDoBlendDoWrite);
					AnnotationLeaderDrawMethods.InternalDrawLeader(scene, leader, selectionStyle, color);
					DxWrapper.Gx.Device.SetDepthState(varcalcDepthState);
					DxWrapper.Gx.Device.SetBlendState(varcalcblendState);
				}
			}
		}

		#region IDrawMethods Members

		/// <summary>
		/// Draw rendering for the specified leader.
		/// </summary>
		/// <param name="data">The data.</param>
		public void Draw(DrawMethodsParams data)
		{
			OblaLio.Annotations.ILeader varLeader = data.Master as OblaLio.Annotations.ILeader;
			// The color comes from the leader appearance and the scene overrides. It is adjusted
			// for dimmed drawing before any highlight tint is derived from it.
			System.Drawing.Color color = AppearanceHelper.GetColor(varLeader, data.Scene.VisualOverrides);
			if (data.IsDimmed)
			{
				color = OblaLio.LineStyle.TryAdjustColor(color);
			}
			AnnotationLeaderDrawMethods.DrawLeader(varLeader, data.Scene, data.SelectionStyle, color);
		}

		/// <summary>
		/// Gets the selection hit of the cursor ray on the leader.
		/// </summary>
		/// <param name="subject">The subject.</param>
		/// <param name="cursorRay">The cursor ray.</param>
		/// <returns>The selection hit, or null when the leader is not hit.</returns>
		public SelectionHit GetSelectionHit(OblaLio.IEvaluation subject, ICursorRay cursorRay)
		{
			OblaLio.Annotations.ILeader varLeader = subject as OblaLio.Annotations.ILeader;
			GraphicsScene varScene = ((CursorRay)cursorRay).View;
			OblaLio.IDetailSettings varSettings = OblaLio.DetailSettingsHelper.GetSettings(subject);
			double varlineWeight;
			double? varstippleLength;
			double varstippleFactor;
			// Uses the same weight query as drawing, so the hit width matches the drawn width.
			OblaLio.LineStyleHelper.GetEffectiveOverrideLineWeight(OblaLio.LineWeight.Thin, varLeader, varSettings, varScene.VisualOverrides, default(double?), false, out varlineWeight, out varstippleLength, out varstippleFactor);
			bool varisLineWeightEnabled = varScene.IsLineWeightEnabled;
			// A zero weight falls back to the thin polyline test.
			if (OblaLio.Geometry.Accuracy.LengthIsZero(varlineWeight))
			{
				varisLineWeightEnabled = false;
			}
			if (varisLineWeightEnabled)
			{
				// The box is inflated by half the weight, so the edge of a thick line can still be
				// hit.
				if (cursorRay.QuickReject(varLeader.GetBoundingBox(OblaLio.Geometry.Matrix.Identity).Inflate(varlineWeight / 2.0)))
				{
					return null;
				}
				// The weighted test runs in the leader annotation plane on the leader's own
				// polyline, not the center-connect polyline used for drawing.
				OblaLio.Geometry.IPlane varplane = OblaLio.Annotations.LeaderHelper.GetLeaderAnnotationPlane(varLeader);
				return DimensionCurveDrawMethods.GetSelectionHitOnPolylineWithLineweight(subject, new OblaLio.Geometry.Point3D[][]
				{
					varLeader.GetPolyline()
				}, cursorRay, varplane, varlineWeight);
			}
			else
			{
				OblaLio.Geometry.Point3D varPoint;
				if (!cursorRay.QuickReject(varLeader.GetBoundingBox(OblaLio.Geometry.Matrix.Identity)) && CursorRay.IsSelectPolyline(cursorRay, varLeader.GetPolyline(), out varPoint))
				{
					// The hit parameter is where the hit point projects onto the cursor ray.
					double varParam = cursorRay.Ray.ProjectPoint(varPoint).Param;
					return new SelectionHit(subject, varPoint, varParam);
				}
				return null;
			}
		}

		/// <summary>
		/// Quick check if children need to be checked for the ray.
		/// </summary>
		/// <param name="subject">The subject to draw.</param>
		/// <param name="cursorRay">The cursor ray.</param>
		/// <returns>True when the children can be rejected.</returns>
		public bool QuickRejectChildren(OblaLio.IEvaluation subject, ICursorRay cursorRay)
		{
			OblaLio.Annotations.ILeader varLeader = subject as OblaLio.Annotations.ILeader;
			if (varLeader == null)
			{
				// Subjects that are not leaders never reject their children here.
				return false;
			}
			return cursorRay.QuickReject(varLeader.GetBoundingBox(OblaLio.Geometry.Matrix.Identity));
		}

		/// <summary>
		/// Whether the rendering is clipped
		/// </summary>
		public bool RenderingIsClipped
		{
			get
			{
				// Leader rendering is always reported as not clipped.
				return false;
			}
		}

		#endregion
	}
}
