/*
 * Provides the pull-tool handle for changing a fillet, chamfer or sketch round by dragging or by
 * typed values. The constructor reads the starting radius or setback from the picked face, edge or
 * arc and lays a straight track the way the radius shrinks. During a drag, DragValue and
 * CalcDragValue turn cursor motion into a radius change, scaled down by three. Snap converts
 * snapped radii back into track values with the same factor. Render, RenderPreview and the preview
 * builders draw the arrow, the dimension and the cross-section arcs or lines for the new radius.
 * GoToValueInDrag and GoToMultiValuesInDrag turn typed absolute values into relative ones before
 * the drag is replayed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface.Snap;

namespace OblaLio.UserInterface
{
	internal class PullFilletHandle : TrackTransformHandle, DimensionChangedHandle, IPossiblyNonParameterizableHandle, ITrackTransformHandle
	{
		/// <summary>
		/// The picked location projected onto the face, edge or curve; the track, the previews and
		/// the radial offsets all start from this point.
		/// </summary>
		private readonly Point3D handleLocation;
		/// <summary>
		/// Radius, or first chamfer setback, at the start of the drag; zero for an edge and for a
		/// face or curve whose radius could not be read.
		/// </summary>
		private readonly double startRadius;
		private readonly bool concave;
		private readonly bool edge;
		/// <summary>
		/// Set only for a chamfer face whose two setbacks differ by more than the length tolerance.
		/// </summary>
		private readonly bool isOffset;
		private readonly INominalFace nomFace;
		private readonly INominalEdge nomEdge;
		private readonly INominalBody nomBody;
		private readonly bool isVarRound;
		private readonly bool isChamfer;
		protected string senderName;
		protected MiniToolbarBase miniToolbar;
		/// <summary>
		/// True whenever an edge was passed, even if a face was passed too; the edge field below is
		/// true only when there is no face.
		/// </summary>
		public bool InvalidForParameter => nomEdge != null;

		/// <summary>
		/// The handle sits on the pulled edge, fillet (or chamfer) face or round sketch curve,
		/// nearest the given location. Its track runs the way the radius shrinks: away from the
		/// fillet's axis (from the face toward the sharp corner it replaced), and for an edge
		/// along the bisector of its faces (out of the material on a convex edge, into it on a
		/// concave one). An edge starts at radius zero, a fillet face at its radius, a chamfer at
		/// its first setback (asymmetric when the two setbacks differ), a sketch round at its arc
		/// radius.
		/// </summary>
		public PullFilletHandle(IInteractionWindow window, Point3D location, INominalEdge nomEdge, INominalFace nomFace,
			Sketch.ISketchCurve curve)
			: base(window, location)
		{
			this.nomEdge = nomEdge;
			this.nomFace = nomFace;
			// A face takes precedence over an edge when both are given, so an edge handle needs
			// nomFace to be null.
			edge = nomFace == null && nomEdge != null;
			Direction direction = Direction.Zero;
			if (nomFace != null)
			{
				nomBody = nomFace.Parent;
				IFace face = nomFace.ModelerFace;
				handleLocation = face.ProjectPoint(location).Point;
				Direction outward = FaceGeometry.Normal(face, handleLocation);
				isChamfer = Chamfer3DHelper.IsChamferFace(nomFace);
				if (isChamfer)
				{
					IChamferInfo chamferInfo;
					Chamfer3DHelper.ChamferInformation refInfo;
					if (Chamfer3DHelper.TryGetRefPoints(nomFace.GetMaster(), out chamferInfo, out refInfo, Chamfer3DHelper.CheckChamferOption.IgnoreFail))
					{
						startRadius = refInfo.LeftDist;
						// The setbacks are compared with the length tolerance, so setbacks that
						// differ only by rounding still count as symmetric.
						isOffset = !Accuracy.LengthIsZero(refInfo.LeftDist - refInfo.RightDist);
					}
					direction = outward;
				}
				else
				{
					FilletFace filletFace;
					if (FilletFace.GetFilletFace(face, out filletFace))
					{
						concave = filletFace.IsConcave;
						double radius;
						// A fillet face's radius at the handle is used where it can be measured,
						// which matters for variable-radius faces; otherwise its nominal radius is
						// used.
						startRadius = filletFace.TryGetRadiusAtMid(handleLocation, out radius) ? radius : filletFace.Radius;
					}
					isVarRound = FilletPuller.IsVariable(nomFace);
					// The outward normal of a convex fillet points away from its axis; on a
					// concave fillet it points toward the axis, so it is flipped to keep the track
					// running from the axis outward.
					direction = concave ? -outward : outward;
				}
			}
			else if (nomEdge != null)
			{
				nomBody = nomEdge.Parent;
				handleLocation = nomEdge.ModelerEdge.ProjectPoint(location).Point;
				concave = nomEdge.ModelerEdge.IsConcave;
				Vector normals = Vector.Zero;
				// Adding the unit normals of the edge's faces gives their bisector; if the normals
				// cancel, the direction stays zero and no track is set.
				foreach (INominalFace face in nomEdge.Faces)
					normals += FaceGeometry.Normal(face.ModelerFace, handleLocation).UnitVector;
				direction = concave ? -normals.Direction : normals.Direction;
			}
			else if (curve != null)
			{
				handleLocation = curve.TrimmedCurve.ProjectPoint(location).Point;
				ICircle circle = curve.TrimmedCurve.GetGeometry<ICircle>();
				if (circle != null)
				{
					startRadius = circle.Radius;
					// The radial direction from the arc's center to the handle, so a drag along it
					// shrinks the arc radius in CalcDragValue; a curve that is not a circle gets
					// no track.
					direction = (handleLocation - circle.Origin).Direction;
				}
			}
			else
				handleLocation = location;

			Location = handleLocation;
			// With a zero direction no track is set; GetLineChain and Render both check for this
			// and draw nothing along a track.
			if (!direction.IsZero)
				SetTrack(TrimmedCurve.Create(new OblaLio.Geometry.Line(handleLocation, direction)), true);
		}

		public MiniToolbarBase MiniToolbar
		{
			get => miniToolbar;
			set => miniToolbar = value;
		}

		public double StartRadius => startRadius;

		public INominalFace HandleFace => nomFace;

		public Point3D HandleLocation => handleLocation;

		public override double DragValue
		{
			get
			{
				// isOffset is set only where isChamfer is set too, so for every handle the
				// constructor builds, this first test is false.
				if (isOffset && !isChamfer && !isVarRound)
				{
					return base.DragValue;
				}
				// in copy and offset mode, the handle will be connected by track
				PullTool pullTool = Window.ActiveTool as PullTool;
				if (pullTool != null)
				{
					FilletPuller puller = pullTool.ActivePuller as FilletPuller;
					if (puller != null && puller.IsCopyOffset)
					{
						return base.DragValue;
					}
				}
				return CalcDragValue(DragLocation);
			}
		}

		/// <summary>
		/// Get the translation value scaled down by a factor of 3. 
		/// </summary>
		private OblaLio.Geometry.Vector GetScaledTranslation(Point3D newLocation)
		{
			// The movement is divided by three, so the handle's displayed point and the radius
			// change lag the cursor: a 9 mm cursor move gives a 3 mm translation.
			OblaLio.Geometry.Vector translation = newLocation - StartLocation;
			translation = translation.Direction * (translation.Magnitude / 3);
			return translation;
		}

		private double CalcRadius(Point3D newLocation)
		{
			return CalcDragValue(newLocation) + startRadius;
		}

		/// <summary>
		/// Returns the radius change as snapped radius minus start radius. A move along the track
		/// makes it negative. Example: startRadius 5, cursor 6 mm along Direction gives translation
		/// 2, radius 5 − 2 = 3 after snapping, result −2. At 18 mm the radius would be −1, so the
		/// result is clamped to −5, that is radius zero. Only a chamfer may go past zero.
		/// </summary>
		private double CalcDragValue(Point3D newLocation)
		{
			if (newLocation == StartLocation)
			{
				return 0.0;
			}

			Vector translation = GetScaledTranslation(newLocation);
			if (translation == Vector.Zero)
			{
				return 0.0;
			}

			double len = translation.Magnitude;
			// Motion against the track makes len negative, so the radius grows.
			if (Vector.Dot(translation.Direction, Direction) < 0.0)
			{
				len = -len;
			}
			// Snapping acts on the resulting radius, not on the offset, so grid values fall on
			// whole radii.
			len = ToolHelper.Snap(CurrentContext, startRadius - len, DimensionValueType.Length);
			if (len < 0.0 && !isChamfer)
			{
				// handle can't cross axis
				return -startRadius;
			}
			return len - startRadius;
		}

		private double maxDragValue = OblaLio.Geometry.Accuracy.MaxDouble;
		public double MaxDragValue
		{
			set => maxDragValue = value;
		}

		public bool IsChamfer => isChamfer;

		public bool IsChamferMode
		{
			get
			{
				if (isChamfer)
				{
					return true;
				}
				PullTool pullTool = Window.ActiveTool as PullTool;
				if (pullTool != null)
				{
					if (pullTool.Options.PullMode == PullMode.ChamferEdge)
					{
						return true;
					}
					FilletPuller activePuller = pullTool.ActivePuller as FilletPuller;
					if (activePuller != null && activePuller.IsChamfer)
					{
						return true;
					}
				}
				return false;
			}
		}
		public bool IsAsymmetricChamfer => isChamfer && isOffset;
		public bool IsSymmetricChamfer => isChamfer && !isOffset;
		public string SenderName
		{
			get => senderName;
			set => senderName = value;
		}

		public PullTool ActivePullTool => Window.ActiveTool as PullTool;

		public FilletPuller ActiveFilletPuller
		{
			get
			{
				var ptool = ActivePullTool;
				if (ptool == null)
				{
					return null;
				}
				return ptool.ActivePuller as FilletPuller;
			}
		}

		/// <summary>
		/// Runs only when linear snapping is off and snapping to solids is on. The new snapped
		/// track parameter is passed back through dragValue. A radius snap outside chamfer mode is
		/// discarded by returning null.
		/// </summary>
		protected override SnapInstance Snap(Geometry.ILine cursorRay, ref double dragValue)
		{
			SnapInstance snap = null;
			if (CurrentContext.SnapManager.IsSnapLinearEnabled == false &&
				CurrentContext.SnapManager.SnapSettings.SnapSolidsEnabled)
			{
				IEvaluation original = CurrentContext.SnapManager.ReferenceObject;
				INominalFace face = original as INominalFace;

				PullTool pullTool = Window.ActiveTool as PullTool;

				if (IsChamferMode && pullTool != null)
				{
					FilletPuller activePuller = pullTool.ActivePuller as FilletPuller;
					if (activePuller != null)
					{
						// In chamfer mode the snap reference is switched from the picked edge to
						// the chamfer face made from it, and the original reference is put back
						// right after SnapSolid.
						face = activePuller.ChamferCommand.TryFindChamferFace(CurrentContext.SnapManager.ReferenceObject as INominalEdge);
						if (face != null && face.IsDeleted == false)
						{
							CurrentContext.SnapManager.ReferenceObject = face;
						}
					}
				}

				snap = CurrentContext.SnapManager.SnapSolid(cursorRay, CalcRadius(Track.Evaluate(dragValue).Point), SnapIgnoreList);
				CurrentContext.SnapManager.ReferenceObject = original;
				if (snap != null)
				{
					SnapInstanceWithSnapType withType = snap as SnapInstanceWithSnapType;
					if (withType != null && withType.SnapType == SnapType.Radius)
					{
						if (IsChamferMode)
						{
							double value = snap.SnapValue;
							if (face != null && face.IsDeleted == false)
							{
								Direction faceNormal = face.ModelerFace.Normal(DragLocation);
								if (Vector.Dot(faceNormal, Direction) < 0)
								{
									// A snapped chamfer distance is flipped when the face normal
									// opposes the track, so it is added in the right sense.
									value = -value;
								}
							}
							// Multiplying by three undoes the one-third scaling of
							// GetScaledTranslation, so the handle lands exactly on the snapped
							// distance.
							dragValue = AbsoluteDragValue + value * 3.0;
						}
						else
						{
							return null;
						}
					}
					else
					{
						double snapValue = snap.SnapValue;
						// Turns a snapped radius back into a track parameter. Example: startRadius
						// 5, snapValue 3 gives StartValue + 6; after the one-third scaling that is
						// a 2 mm shrink, a radius of 3.
						dragValue = StartValue + (startRadius - snapValue) * 3.0;
					}
				}
			}
			return snap;
		}

		protected override ITrimmedCurve GetLineChain(IGraphics render, double pixelSize, double scale, out double? hitRadius)
		{
			if (Track == null)
			{
				return base.GetLineChain(render, pixelSize, scale, out hitRadius);
			}
			// The arrow is drawn at the scaled drag position, which matches what CalcDragValue
			// measures, rather than at the cursor.
			Point3D pt3d = Matrix.CreateTranslation(GetScaledTranslation(DragLocation)) * Location;
			pixelSize = render.GetPixelSize(pt3d);
			double length = PullToolHelper.GetLineLength(render, pixelSize);
			// Converts the on-screen arrow length into a model vector along the track at this
			// point.
			Vector toBend = length * Direction;

			hitRadius = null;
			if (!edge)
			{
				return PullToolHelper.GetArrowLine(render, true, pt3d, Direction);
			}
			// For a concave edge the segment starts at the drag point and runs against the track.
			// For a convex edge it ends at the drag point. Render relies on which end touches the
			// edge.
			if (concave)
			{
				toBend = length * -Direction;
				// A line is returned when the offset has length and a point curve when it does
				// not.
				if (toBend.IsLength())
				{
					return new LineSegment(pt3d, pt3d + toBend);
				}
				return TrimmedCurve.Create(new PointGeometryCurve(pt3d));
			}
			if (toBend.IsLength())
			{
				return new LineSegment(pt3d + toBend, pt3d);
			}
			return TrimmedCurve.Create(new PointGeometryCurve(pt3d));
		}

		public override void RenderPreview(IGraphics render, double pixelSize)
		{
			// Variable-radius fillet faces get no live preview here; Render draws their
			// cross-section when the handle is selected.
			if (nomFace != null && Fillet3DHelper.IsVariableFilletFace(nomFace))
			{
				return;
			}
			IList<ITrimmedCurve> curves = CreatePreviewCurves();
			Color color = nomBody != null
				? AppearanceHelper.GetColor(CurrentContext.ConvertToWindow(nomBody), Window.VisualOverrides)
				: Color.FromArgb(255, 0, 255, 0);
			// The preview is drawn in the inverse of the body's color so it stands out against the
			// body; with no body the green default inverts to magenta.
			color = Color.FromArgb(255, 255 - color.R, 255 - color.G, 255 - color.B);
			foreach (ITrimmedCurve curve in curves)
			{
				render.DrawPolyline(curve.GetPolyline(OblaLio.Geometry.PolylineAccuracy.High), false, color, 3f);
			}
		}

		protected IList<ITrimmedCurve> CreatePreviewCurves()
		{
			PullTool pullTool = Window.ActiveTool as PullTool;
			if (pullTool != null)
			{
				// Chamfer previews are used whenever the tool is chamfering or is set to the
				// chamfer-edge mode, even if this handle started on a fillet.
				if (pullTool.Action == PullAction.Chamfer ||
					pullTool.Options.PullMode == PullMode.ChamferEdge)
				{
					return CreatePreviewCurvesForChamfer();
				}
			}

			return CreatePreviewCurvesForFillet();
		}

		protected IList<ITrimmedCurve> CreatePreviewCurvesForChamfer()
		{
			IList<ITrimmedCurve> curves = new List<ITrimmedCurve>();
			// distToProject is the size of the new radius or setback, and len is how far it has
			// moved from the start.
			double distToProject = Math.Abs(CalcRadius(DragLocation));
			double len = distToProject - Math.Abs(startRadius);
			if (Accuracy.LengthIsZero(distToProject))
			{
				return curves;
			}
			if (nomFace != null)
			{
				if (!Chamfer3DHelper.IsChamferFace(nomFace))
				{
					return curves;
				}
				Point3D pt = nomFace.ModelerFace.ProjectPoint(handleLocation).Point;
				Chamfer3DHelper.CreatePreviewCurve(nomFace, pt, len, out curves);
			}
			else if (nomEdge != null)
			{
				if (isVarRound)
				{
					return curves;
				}

				var fins = nomEdge.ModelerEdge.Fins;
				var fin1 = fins.GetFirstMember();
				var fin2 = fins.GetLastMember();
				// When both fins of the edge lie on the same face, there are not two distinct
				// faces to cut between, so nothing is previewed.
				if (fin1.Face == fin2.Face) return curves;

				// Stepping the same distance along each face's inward normal from the edge gives
				// the two ends of an equal-setback chamfer section, drawn as one line.
				Direction normal1 = -fin1.OutwardNormal(handleLocation);
				Direction normal2 = -fin2.OutwardNormal(handleLocation);
				var p1 = handleLocation + normal1 * distToProject;
				var p2 = handleLocation + normal2 * distToProject;
				curves.Add(new LineSegment(p1, p2));
			}

			return curves;
		}

		protected IList<ITrimmedCurve> CreatePreviewCurvesForFillet()
		{
			IList<ITrimmedCurve> curves = new List<ITrimmedCurve>();
			// A variable-radius round is previewed even when its radius is zero.
			bool varRadiusRound = nomFace != null && Fillet3DHelper.IsVariableFilletFace(nomFace);
			double distToProject = Math.Abs(CalcRadius(DragLocation));
			double len = distToProject - Math.Abs(startRadius);
			if (Accuracy.LengthIsZero(distToProject) && !varRadiusRound)
			{
				return curves;
			}
			if (nomFace != null)
			{
				IFace face = nomFace.ModelerFace;
				FilletFace filletFace = null;
				if (!FilletFace.GetFilletFace(face, out filletFace))
				{
					return curves;
				}
				double fixedValue = 0;
				Point3D startPt, midPt, endPt;
				ISurfaceEvaluation surfaceEval = face.ProjectPoint(handleLocation);
				// The section is taken across the fillet at the handle's fixed parameter. Three
				// points at 0, 0.5 and 1 along the other parameter give the current section arc.
				// The V branch below repeats this with the roles of U and V swapped.
				if (filletFace.IsAlongU)
				{
					fixedValue = face.BoxUV.IntervalU.GetProportion(surfaceEval.Param.U);
					startPt = face.EvalProportion(fixedValue, 0).Point;
					midPt = face.EvalProportion(fixedValue, 0.5).Point;
					endPt = face.EvalProportion(fixedValue, 1).Point;
					Arc arcDir = ArcFactory.CreateThreePointArc(startPt, endPt, midPt) as Arc;
					if (arcDir != null)
					{
						// The vector from the chord's midpoint to the arc center. A chord through
						// the center gives a zero vector, and that case is skipped.
						Vector toArcOrigin = arcDir.Origin - Point3D.GetMidPoint(arcDir.StartPoint, arcDir.EndPoint);
						if (toArcOrigin.Magnitude > Accuracy.LengthAccuracy)
						{
							// This ratio is the cosine of half the arc's sweep. Dividing the
							// radius change by it gives how far the center moves along the
							// bisector. Example: on a 90° fillet the ratio is about 0.707, so a
							// radius change of 1 moves the center by about 1.414.
							double arcOpenAngle = toArcOrigin.Magnitude / arcDir.Radius;
							double l = len / arcOpenAngle;
							Point3D centerPt = arcDir.Origin + toArcOrigin.Direction * l;
							// The plane through the new center that holds the arc normal and the
							// bisector is the section's plane of symmetry. Mirroring the start
							// point in it gives the end point.
							IPlane normPlane = new Plane(centerPt, arcDir.DirZ, toArcOrigin.Direction);
							if (varRadiusRound && isOffset)
							{
								if (filletFace.IsConcave)
								{
									distToProject = arcDir.Radius + DragValue;
								}
								else
								{
									distToProject = arcDir.Radius - DragValue;
								}
							}
							startPt = centerPt + arcDir.DirX * distToProject;
							endPt = startPt.Mirror(normPlane);
							arcDir = new Arc(centerPt, startPt, endPt, arcDir.DirZ);
							curves.Add(arcDir);
						}
					}
				}
				if (filletFace.IsAlongV)
				{

					fixedValue = face.BoxUV.IntervalV.GetProportion(surfaceEval.Param.V);
					startPt = face.EvalProportion(0, fixedValue).Point;
					midPt = face.EvalProportion(0.5, fixedValue).Point;
					endPt = face.EvalProportion(1, fixedValue).Point;
					Arc arcDir = ArcFactory.CreateThreePointArc(startPt, endPt, midPt) as Arc;
					if (arcDir != null)
					{
						Vector toArcOrigin = arcDir.Origin - Point3D.GetMidPoint(arcDir.StartPoint, arcDir.EndPoint);
						if (toArcOrigin.Magnitude > Accuracy.LengthAccuracy)
						{
							double arcOpenAngle = toArcOrigin.Magnitude / arcDir.Radius;
							double l = len / arcOpenAngle;
							Point3D centerPt = arcDir.Origin + toArcOrigin.Direction * l;
							IPlane normPlane = new Plane(centerPt, arcDir.DirZ, toArcOrigin.Direction);
							if (varRadiusRound && isOffset)
							{
								if (filletFace.IsConcave)
								{
									distToProject = arcDir.Radius + DragValue;
								}
								else
								{
									distToProject = arcDir.Radius - DragValue;
								}
							}
							startPt = centerPt + arcDir.DirX * distToProject;
							endPt = startPt.Mirror(normPlane);
							arcDir = new Arc(centerPt, startPt, endPt, arcDir.DirZ);
							curves.Add(arcDir);
						}
					}
				}
			}
			else if (nomEdge != null)
			{
				if (isVarRound)
				{
					return curves;
				}
				Arc arcDir = Fillet3DHelper.CreatePreviewArc(nomEdge, handleLocation, distToProject);
				if (arcDir != null)
				{
					curves.Add(arcDir);
				}
			}
			return curves;
		}

		/// <summary>
		/// True while any chamfer setback edge handle of the active tool is being dragged.
		/// </summary>
		private bool DraggingChamferEdgeHandle => (from handle in Window.ActiveTool.Handles
			let o = handle as PullChamferSetbackEdgeHandle
			where (o?.IsDragging).GetValueOrDefault()
			select o).Any();

		public override bool Render(IGraphics render, double pixelSize, bool highLight)
		{
			// While a setback edge handle is dragged, this handle draws nothing and leaves all
			// drawing to that handle.
			if (DraggingChamferEdgeHandle)
			{ // I'll render it myself.
				return false;
			}

			if (IsDragging)
			{
				render.DrawSnapManager();
				var puller = ActiveFilletPuller;
				// The distance readout is skipped for a chamfer puller on a face and whenever a
				// chamfer value box is showing. The value is capped by any MaxDragValue set for
				// this drag.
				if ((puller == null || !puller.IsChamfer || (nomEdge != null)) && ChamferDimension == null)
				{
					double dimensionValue = Math.Min(DragValue, maxDragValue);
					SnapAnnotation.RenderDistance(render, Units, dimensionValue, Location);
				}
			}
			else if (IsHandleSelected)
			{
				if (nomFace != null && Fillet3DHelper.IsVariableFilletFace(nomFace))
				{
					FilletFace filletface;
					double dimensionValue = 0.0;
					ITrimmedCurve curve = null;
					if (FilletFace.GetFilletFace(nomFace.ModelerFace, out filletface))
					{
						// A selected variable-radius fillet shows its cross-section at the middle
						// of the face, the puller's track, and the section's measured radius
						// unless the handle is locked.
						if (FilletFace.TryCreateCrossSection(filletface, 0.5, out curve, out dimensionValue))
						{
							Color color = nomBody != null
								? AppearanceHelper.GetColor(CurrentContext.ConvertToWindow(nomBody), Window.VisualOverrides)
								: Color.FromArgb(255, 0, 255, 0);
							color = Color.FromArgb(255, 255 - color.R, 255 - color.G, 255 - color.B);
							render.DrawPolyline(curve.GetPolyline(OblaLio.Geometry.PolylineAccuracy.High), true, color, 3f);
							if (ActiveFilletPuller.Track != null)
							{
								Point3D[] pts = ActiveFilletPuller.Track.GetPolyline((PolylineAccuracy)GraphicsSceneContext.TessellationQuality);
								render.DrawLine(pts, LineAppearance.ProjectedCurvePreview);
							}
							if (!IsEffectivelyLocked)
							{
								SnapAnnotation.RenderDistance(render, Units, Math.Abs(dimensionValue), Location);
							}
						}
					}
				}
			}

			if (Track == null)
			{
				return false;
			}

			Color handleColor;
			// An idle chamfer handle is drawn with the unselected color at partial alpha, so it
			// reads as secondary.
			if (IsChamfer && !highLight && !IsHandleSelected)
			{
				handleColor = PullToolHelper.GetHandleColor(false, highLight);
				handleColor = Color.FromArgb(150, handleColor);
			}
			else
			{
				handleColor = PullToolHelper.GetHandleColor(true, highLight);
			}

			if (!edge)
			{
				Point3D pt;
				// The double arrow sits on the cross-section curve's midpoint if there is one,
				// else on the face's midpoint unless the view is sectioned, else on the handle
				// location, moved by the current transformation while dragging or selected.
				ITrimmedCurve curve = CrossSectionCurve;
				if (curve != null)
				{
					pt = curve.MidPoint;
				}
				else if (nomFace.IsAlive() && !Window.ShowSection)
				{
					pt = nomFace.ModelerFace.MidPoint();
				}
				else if (!IsDragging && !IsHandleSelected)
				{
					pt = Location;
				}
				else
				{
					pt = Transformation * Location;
				}
				CursorHintFlags flags = CursorHintFlags.None;
				if (IsHandleSelected)
				{
					flags = ModifierKeyHelper.IsPressed(Keys.Control)
						? CursorHintFlags.Move
						: CursorHintFlags.Move | CursorHintFlags.Modify;
				}
				PullToolHelper.DrawDoubleArrow(render, Window, pt, Direction, handleColor, flags, IsEffectivelyLocked);
			}
			else
			{
				pixelSize = render.GetPixelSize(Transformation * Location);
				double scale = 1.0;
				double? hitRadius;
				ITrimmedCurve line = GetLineChain(render, pixelSize, scale, out hitRadius);
				Point3D startPnt = line.StartPoint;
				Point3D endPnt = line.EndPoint;

				// Only a real segment is moved; a zero-length point curve is drawn where it is.
				if (line is LineSegment)
				{
					Point3D? pts = CrossSectionPoint; 
					if (pts != null) 
					{
						// The end of the segment that touches the edge is moved onto the
						// cross-section point and the other end keeps the same offset. That is the
						// start for concave and the end for convex, as GetLineChain builds them.
						if (concave)
						{
							endPnt = pts.Value + (endPnt - startPnt);
							startPnt = pts.Value; 
						}
						else
						{
							startPnt = pts.Value + (startPnt - endPnt);
							endPnt = pts.Value;
						}
					}
					else
					{
						HandleTracksCrossEdge(ref startPnt, ref endPnt);
					}
				}

				CursorHintFlags cursorFlags = CursorHintFlags.None;
				if (IsHandleSelected)
				{
					cursorFlags = CursorHintFlags.Move | CursorHintFlags.Modify;
				}
				var pixelCount = PullToolHelper.GetLineLength(render, pixelSize);
				PullToolHelper.DrawArrow(render, startPnt, endPnt, Direction, pixelCount, handleColor, cursorFlags,
					IsEffectivelyLocked);
			}
			return false;
		}

		/// <summary>
		/// Moves the arrow segment, keeping its length, so its edge-side end sits on the midpoint
		/// of the edge. If the edge has been consumed, the first survivor still present is used.
		/// Returns false and leaves the points unchanged when no edge is left.
		/// </summary>
		private bool HandleTracksCrossEdge(ref Point3D startPnt, ref Point3D endPnt)
		{
			INominalEdge relatedEdge = null;
			if (nomEdge.IsAlive())
			{
				relatedEdge = nomEdge;
			}
			else
			{
				foreach (INominalEdge edge in nomEdge.Survivors)
				{
					if (edge != null && !edge.IsDeleted)
					{
						relatedEdge = edge;
						break;
					}
				}
			}

			if (relatedEdge == null || relatedEdge.IsDeleted)
			{
				return false;
			}
			Point3D currentPnt = concave ? startPnt : endPnt;
			Vector moveToMid = relatedEdge.ModelerEdge.MidPoint - currentPnt;
			startPnt = startPnt + moveToMid;
			endPnt = endPnt + moveToMid;
			return true;
		}

		protected override Rectangle GetTextRectangle(IGraphics renderer, Matrix transformToWindow, string text)
		{
			Point3D startPt = Location;
			// The text box is placed between the handle's rest location and its dragged location.
			Point3D endPt = Transformation * Location;

			return LengthDimensionHelper.GetTextBoxLocation(CurrentContext.ActiveGraphics, CurrentContext.Units, startPt, endPt, Direction, text, DimensionAppearance.Length);
		}

		/// <summary>
		/// Adds the start radius, so a fillet dimension shows the absolute radius; an asymmetric
		/// chamfer shows only the relative value.
		/// </summary>
		protected override double Value
		{
			get
			{
				double value = base.Value;
				if (IsAsymmetricChamfer)
				{
					return value;
				}
				return value + startRadius;
			}
		}

		/// <summary>
		/// Only chamfers use this. The first two values are absolute left and right setbacks, so
		/// the array must hold at least two. When chamfer data is found they become changes from
		/// the current effective setbacks; otherwise they pass through as given.
		/// </summary>
		public override void GoToMultiValuesInDrag(params double[] values)
		{
			if (isChamfer)
			{
				double[] relativeValues = new double[2] { values[0], values[1] };
				IChamferInfo chamferInfo = Chamfer3DHelper.GetChamferInfo(HandleFace);
				if (chamferInfo != null)
				{
					relativeValues[0] = values[0] - chamferInfo.EffectiveLeftSetback;
					relativeValues[1] = values[1] - chamferInfo.EffectiveRightSetback;
				}
				GoToMultiRelativeValues(relativeValues);
				SenderName = null;
			}
		}

		/// <summary>
		/// Replays a whole drag from relative values. Inside these scopes the handle is driven,
		/// snapping during dimension entry is off and previews are off. Listeners see drag start,
		/// one drag carrying all values in MultiValues, and completion.
		/// </summary>
		public void GoToMultiRelativeValues(params double[] values)
		{
			using (new SetFlag(IsDriven, !IsDragging, true))
			{
				using (new SetFlag(OblaLio.UserInterface.Snap.SnapManager.DisableSnapInHandleDimensionEntry, true, true))
				{
					using (new SetFlag(DisablePreview, true, true))
					{
						OnDragStarted(new EventArgs());

						// SetLocationFromValue is overridden to do nothing here, so this call
						// leaves the location unchanged and the values reach listeners only
						// through the event arguments.
						SetLocationFromValue(values[0]);
						DragEventArgs eventargs = new DragEventArgs();
						eventargs.MultiValues = values;

						using (new SetWaitCursor())
						{
							OnDragged(eventargs);
						}

						OnMouseOperationCompleted(EventArgs.Empty);
					}
				}
			}
		}

		public override void GoToValueInDrag(double value)
		{
			var theValue = value;
			// A value from a setback box named with "Left" is taken relative to the left setback,
			// any other name relative to the right. The partner handle's setback is used first,
			// then the chamfer's effective setback.
			if (isChamfer && !string.IsNullOrEmpty(senderName))
			{
				bool onleftEdge = senderName.Contains("Left");
				// partnerhandle may be null or may not exist (face directly pulled).
				PullChamferSetbackEdgeHandle partnerHandle = onleftEdge ? LeftPartnerChamferHandle : RightPartnerChamferHandle;
				if (partnerHandle != null)
				{
					theValue = value - partnerHandle.ThisSetback;
				}
				else
				{
					IChamferInfo chamferInfo = Chamfer3DHelper.GetChamferInfo(HandleFace);
					if (chamferInfo != null)
					{
						theValue = value - (onleftEdge ? chamferInfo.EffectiveLeftSetback : chamferInfo.EffectiveRightSetback);
					}
				}
			}
			else
			{
				// Example: startRadius 5 and a typed radius of 3 give a relative value of −2.
				theValue = IsAsymmetricChamfer ? value : value - startRadius;
			}
			// For a variable-radius fillet face with a positive start radius the relative value is
			// negated; in the example above, −2 becomes 2.
			if (startRadius > 0 && nomFace != null && Fillet3DHelper.IsVariableFilletFace(nomFace))
			{
				theValue = -theValue;
			}
			GoToRelativeValue(theValue, null);
			// The sender name holds only for a single entry, so it is cleared once the value is
			// applied; OnEdited clears it too.
			SenderName = null;
		}

		public void DimensionChanged(object sender, ValueChangedEventArgs<double> e)
		{
			// Unlike GoToValueInDrag, the new value is applied as a relative value without
			// subtracting the start radius.
			GoToRelativeValue(e.NewValue, null);
		}

		public override bool MouseMoved(Geometry.ILine cursorRay)
		{
			bool handled = base.MouseMoved(cursorRay);
			// Keeps an open chamfer value box current with the drag and gives it focus.
			if (ChamferDimension != null)
			{
				ShowChamferDimension(true);
			}
			return handled;
		}

		private NoLineDimension ChamferDimension
		{
			get
			{
				NoLineDimension dim = null;
				// When there are several such dimensions, the last one found is returned.
				foreach (UIObject uiob in UIObjects)
				{
					if (uiob is NoLineDimension)
					{
						dim = uiob as NoLineDimension;
					}
				}
				return dim;
			}
		}

		public void ShowChamferDimension(bool needFocus)
		{
			NoLineDimension dim = ChamferDimension;
			if (dim != null)
			{
				dim.Length = Value;
				if (needFocus && !dim.HasFocus)
				{
					RootUIObject.SetFocus(dim);
				}
			}
			else
			{
				Point3D pt = Location;
				// The box is created at the handle's location, and focus then moves on through the
				// UI objects.
				dim = new NoLineDimension(this, Value, pt, pt, 0);
				Add(dim);
				RootUIObject.AdvanceFocus();
			}
		}

		public IList<PullChamferSetbackEdgeHandle> PartnerChamferHandles
		{
			get
			{
				FilletPuller puller = ActiveFilletPuller;
				// Null unless the active fillet puller has more than one handle; otherwise its
				// setback edge handles.
				return (puller != null && puller.Handles.Count > 1) ? (from handle in puller.Handles select handle).Filter<IInteractionHandler, PullChamferSetbackEdgeHandle>() : null;
			}
		}

		public PullChamferSetbackEdgeHandle LeftPartnerChamferHandle
		{
			get
			{
				IList<PullChamferSetbackEdgeHandle> partnerHandles = PartnerChamferHandles;
				if (partnerHandles == null || partnerHandles.Count == 0)
				{
					return null;
				}
				foreach (PullChamferSetbackEdgeHandle partnerHandle in partnerHandles)
				{
					// The first handle on the left setback edge is returned; the right-hand getter
					// below does the same for the right edge.
					if (partnerHandle.IsOnLeftSetbackEdge)
					{
						return partnerHandle;
					}
				}
				return null;
			}
		}

		public PullChamferSetbackEdgeHandle RightPartnerChamferHandle
		{
			get
			{
				IList<PullChamferSetbackEdgeHandle> partnerHandles = PartnerChamferHandles;
				if (partnerHandles == null || partnerHandles.Count == 0)
				{
					return null;
				}
				foreach (PullChamferSetbackEdgeHandle partnerHandle in partnerHandles)
				{
					if (partnerHandle.IsOnRightSetbackEdge)
					{
						return partnerHandle;
					}
				}
				return null;
			}
		}

		/// <summary>
		/// Does nothing, so neither a typed value nor GoToMultiRelativeValues moves this handle's
		/// location directly.
		/// </summary>
		public override void SetLocationFromValue(double value)
		{
		}

		protected override bool SuppressHandleSelection(bool primaryView)
		{
			// Selection is also suppressed under one legacy behavior setting, and in the primary
			// view under a newer one.
			return base.SuppressHandleSelection(primaryView) || LegacyBehavior.IsLegacy(1.18) ||
				(LegacyBehavior.IsCurrent(1.185) && primaryView);
		}

		public override bool OnEdited(params double[] values)
		{
			bool edited = base.OnEdited(values);
			SenderName = null;
			return edited;
		}

		public override Point3D GetTargetPointForRuller()
		{
			if (IsChamfer)
			{
				// A chamfer's ruler target is the ruler curve evaluated at the negated drag value,
				// since shrinking moves along the track.
				return GetCurveForRuler().Evaluate(-DragValue).Point;
			}
			return base.GetTargetPointForRuller();
		}

		public ITrimmedCurve CrossSectionCurve
{
	get
	{
		if (!nomFace.IsAlive())
		{
			return null;
		}
		// Null when the face is gone or when there is no cached selection point for it. Otherwise
		// this is the cross-section the helper builds through that point.
		SelectionPoint selectionPoint = SelectionCache.GetSelectionPoint(CurrentContext, nomFace);
		if (selectionPoint.IsEmpty)
		{
			return null;
		}
		ITrimmedCurve trimmedCurve;
		ToolHelper.TryGetCrossSectionCurve(CurrentContext, nomFace, selectionPoint.ApproximatePoint, out trimmedCurve);
		return trimmedCurve;
	}
}

public Point3D? CrossSectionPoint
{
	get
	{
		if (!nomEdge.IsAlive())
		{
			return null;
		}
		// Same as CrossSectionCurve, but gives a point on the edge; Render anchors the edge arrow
		// to it.
		SelectionPoint selectionPoint = SelectionCache.GetSelectionPoint(CurrentContext, nomEdge);
		if (selectionPoint.IsEmpty)
		{
			return null;
		}
		Point3D value;
		if (ToolHelper.TryGetCrossSectionPoint(CurrentContext, nomEdge, selectionPoint.ApproximatePoint, out value))
		{
			return value;
		}
		return null;
	}
}
		public override void EndDrag(OblaLio.Geometry.ILine cursorRay)
		{
			base.EndDrag(cursorRay);
			// Resets the limit so a MaxDragValue set for one drag does not cap the readout of the
			// next.
			maxDragValue = Accuracy.MaxDouble;
		}
		public override IDerivedValue DefaultDerivedValue
		{
			get
			{
				// Only a constant-radius fillet face gets a derived radius value; edges, chamfers
				// without a face and variable rounds get null.
				return nomFace != null && !isVarRound && Fillet3DHelper.GetVariableFilletInfo(nomFace) == null
					? FilletRadiusDerivedValue.Create(nomFace)
					: null;
			}
		}
	}
}
