/*
 * Draws notes and their leaders into a graphics scene, hit-tests a note's box and its editing
 * handles, and draws the editing frame around a selected note. The instance members call into the
 * static helpers: Draw goes to DrawNote, and GetSelectionHit goes to TrySelectNoteBox, which hands
 * ISSNote notes to TrySelectSSNoteBox. GetSelectionHandleHit records the handle under the cursor
 * in two static fields. On a later draw, DrawNote reads those fields and calls
 * ShowAnnotation2DTransformDirection to draw pull-direction arrows for that handle. The hover
 * state is static, so every instance and every scene shares it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Fonts;
using OblaLio.Geometry;
using OblaLio.SheetMetal;

namespace OblaLio.UserInterface
{
	[Extension(typeof(INote))]
	public class NoteDrawMethods : IDrawMethods
	{
		/// <summary>
		/// Filled on first use by RotationCursor and reused after that by every caller, whatever
		/// scene they pass.
		/// </summary>
		private static Cursor rotationCursor = null;

		/// <summary>
		/// Handle type from the most recent GetSelectionHandleHit call. DrawNote reads it together
		/// with selectedNote to decide whether to draw transform arrows.
		/// </summary>
		private static AnnotationSelectionHandleType selectionHandleType = AnnotationSelectionHandleType.None;

		/// <summary>
		/// Note whose handle was hit most recently. It is cleared only when a later call finds no
		/// handle on this same note.
		/// </summary>
		private static INote selectedNote = null;

		/// <summary>
		/// Sheet-metal text is drawn at half its alpha, but never below 100. For example, A=255
		/// gives 127 and A=150 gives 75, which is raised to 100. An alpha that starts below 100,
		/// such as 40, also ends at 100.
		/// </summary>
		public static void DrawNote(INote note, GraphicsScene scene, IEvaluation skip, SelectionStyle selectionStyle)
		{
			Color color = AppearanceHelper.GetColor(note, scene.VisualOverrides);
			if (note.Parent is ISheetMetalText)
			{
				int alpha = color.A / 2;
				if (alpha < 100)
				{
					alpha = 100;
				}
				color = Color.FromArgb(alpha, color);
			}
			DrawNote(note, scene, skip, selectionStyle, color);
		}

		public static void DrawNote(INote note, GraphicsScene scene, IEvaluation skip, SelectionStyle selectionStyle, Color color)
		{
			if (note == null)
			{
				return;
			}
			// A hidden dimension presentation draws nothing, not even the handle arrows further
			// down.
			if (note.Parent is ISSDimensionPresentation dimensionPresentation && !dimensionPresentation.GetVisibleOverride)
			{
				return;
			}
			// The note passed as skip is never drawn. A plain note drawn in primary style without
			// highlight is skipped here, but table, model-space and implicit notes are drawn in
			// every style. When this block is skipped, the handle arrows below can still appear.
			if (note != skip && (!selectionStyle.IsPrimary || selectionStyle.IsHighlight || note is ITableNote || note.CosmeticSpace == CosmeticSpaceType.Model || note is IImplicitNote))
			{
				INote master = Occurrence.GetMaster(note);
				// The GDT standard is stored in a shared static on FontCache, so it has to be set
				// from the master before each scene.DrawNote call.
				OblaLio.Fonts.FontCache.GdtStandard = master.GdtStandard;
				scene.DrawNote(note, selectionStyle, color);
				ImplicitReferenceNote implicitReferenceNote = master as ImplicitReferenceNote;
				INote iNote = master;
				if (implicitReferenceNote != null)
				{
					// An implicit reference note takes its leaders and datum-symbol flag from the
					// note it refers to, but its width and settings still come from master.
					iNote = implicitReferenceNote.OriginalNote;
				}
				bool datumSymbolAttachmentFace = DetailSettingsHelper.GetSettings(master).DatumSymbolAttachment == DatumSymbolAttachment.OffsetLine;
				foreach (ILeader child in iNote.GetChildren<ILeader>())
				{
					if (child != skip)
					{
						if (iNote.IsDatumSymbol)
						{
							// Drawing writes into the leaders: for a datum symbol, each leader
							// gets the note's frame Z direction and an offset line length. That
							// length is the master width for the offset-line attachment and null
							// otherwise.
							child.DatumSymbolTriangleDirection = iNote.Frame.DirZ;
							if (datumSymbolAttachmentFace)
							{
								child.DatumSymbolOffsetLineLength = master.Width;
							}
							else
							{
								child.DatumSymbolOffsetLineLength = null;
							}
						}
						// Leaders are always drawn with SelectionStyle.None in the note's colour,
						// so they show no selection styling of their own.
						AnnotationLeaderDrawMethods.DrawLeader(child, scene, SelectionStyle.None, color);
					}
				}
			}
			// Arrows appear only for the note whose handle was last hit, and only while that note
			// is still in the window's selection.
			if (selectionHandleType != AnnotationSelectionHandleType.None && note == selectedNote && scene.HostWindow.RootContext.Selection.Contains(note))
			{
				ShowAnnotation2DTransformDirection(scene, note, selectionHandleType);
			}
		}

		/// <summary>
		/// Builds the frame transform, with the occurrence transform from the master applied first
		/// (TransformFromMaster * matrix), and draws arrows from the bounding-box centre. Non-flat
		/// circular text uses the circle centre instead. Handle types without a case, such as None
		/// and Rotate, draw nothing.
		/// </summary>
		public static void ShowAnnotation2DTransformDirection(GraphicsScene scene, IAnnotation annotation, AnnotationSelectionHandleType type)
		{
			Matrix matrix = Matrix.CreateTransformToFrame(annotation.Frame);
			if (annotation is ITransformOcc transformOcc)
			{
				matrix = transformOcc.TransformFromMaster * matrix;
			}
			double pullDirectionSize = 0.4;
			Color pullDirectionColor = Color.FromArgb(0, Color.Blue);
			CursorHintFlags crosshair = CursorHintFlags.Neutral;
			Point3D point = annotation.GetBoundingBox(Matrix.Identity).Center;
			if (annotation is INote iNote)
			{
				ICircularTextProperties circularTextProperties = iNote.NoteText.Properties.CircularTextProperties;
				if (circularTextProperties.Type != CircularTextType.None && !circularTextProperties.Flat)
				{
					point = matrix * circularTextProperties.Center;
				}
			}
			switch (type)
			{
			// This arrow uses the fixed Z direction, not mapped through the matrix, and asks for
			// the Precise cursor hint.
			case AnnotationSelectionHandleType.ToggleLeaderApproachDirection:
				scene.DrawPullDirection(point, Direction.DirZ, pullDirectionSize, CursorHintFlags.Precise, pullDirectionColor);
				break;
			case AnnotationSelectionHandleType.BottomRight:
			case AnnotationSelectionHandleType.RightCenter:
			case AnnotationSelectionHandleType.Anchor:
				scene.DrawPullDirection(point, matrix * Direction.DirY, pullDirectionSize, crosshair, pullDirectionColor);
				break;
			case AnnotationSelectionHandleType.BottomCenter:
			case AnnotationSelectionHandleType.LeftCenter:
				scene.DrawPullDirection(point, matrix * Direction.DirX, pullDirectionSize, crosshair, pullDirectionColor);
				break;
			case AnnotationSelectionHandleType.TopCenter:
			case AnnotationSelectionHandleType.BottomLeft:
				// Diagonal handles use the frame direction (1,-1,0) or (1,1,0) mapped through the
				// matrix. A Frame hit draws two arrows, one along frame Y and one along frame X.
				scene.DrawPullDirection(point, matrix * new Direction(1.0, -1.0, 0.0), pullDirectionSize, crosshair, pullDirectionColor);
				break;
			case AnnotationSelectionHandleType.TopLeft:
			case AnnotationSelectionHandleType.TopRight:
				scene.DrawPullDirection(point, matrix * new Direction(1.0, 1.0, 0.0), pullDirectionSize, crosshair, pullDirectionColor);
				break;
			case AnnotationSelectionHandleType.Frame:
				scene.DrawPullDirection(point, matrix * Direction.DirY, pullDirectionSize, crosshair, pullDirectionColor);
				scene.DrawPullDirection(point, matrix * Direction.DirX, pullDirectionSize, crosshair, pullDirectionColor);
				break;
			}
		}

		/// <summary>
		/// Intersects the cursor ray with the note's plane, then tests the hit against the note's
		/// plane box in local coordinates, grown by extension on every side. Example: box corner
		/// (0,0), width 10, height 5, scale 1 and extension 2 accept X in [-2,12] and Y in [-2,7].
		/// The test compares only X and Y. The hitPoint handed back stays in the ray's coordinates,
		/// not the local ones.
		/// </summary>
		public static bool TrySelectNoteBox(IAnnotation note, ICursorRay cursorRay, double extension, out Point3D hitPoint)
		{
			if (note == null)
			{
				hitPoint = Point3D.Origin;
				return false;
			}
			if (note is ISSNote)
			{
				ISSNote ssNote = (ISSNote)note;
				return TrySelectSSNoteBox(ssNote, cursorRay, extension, out hitPoint);
			}
			// An occurrence note that is not in model space is never hit, unless the incubator
			// debug option is on.
			if (note is IOccurrence && note.CosmeticSpace != CosmeticSpaceType.Model && !IncubatorOptions.DebugModelSpaceNotesIn3D)
			{
				hitPoint = Point3D.Origin;
				return false;
			}
			IFrame frame = note.Frame;
			IPlane plane = new Plane(frame.Origin, frame.DirX, frame.DirY);
			if (!plane.TryGetPointInPlane(cursorRay.Ray, out hitPoint))
			{
				// If the ray misses the plane, for example because it runs parallel to it, the
				// result is false.
				return false;
			}
			BoxUV planeBox = note.PlaneBox;
			if (planeBox.IsEmpty)
			{
				// With an empty box the result is false, but hitPoint still holds the plane
				// intersection.
				return false;
			}
			double transformFromModelScale = note.TransformFromModelScale;
			Matrix transformFromModel = note.TransformFromModel;
			// The box corner is evaluated on the plane and mapped to local coordinates. Width and
			// height are the UV spans times the same scale, so all bounds share one unit.
			Point3D boxOrigin = transformFromModel * plane.Evaluate(planeBox[0.0, 0.0]).Point;
			double boxWidth = transformFromModelScale * planeBox.IntervalU.Span;
			double boxHeight = transformFromModelScale * planeBox.IntervalV.Span;
			Point3D localHitPoint = transformFromModel * hitPoint;
			// extension arrives in model units and is scaled into the same local units as the box.
			extension *= transformFromModelScale;
			double minimumX = boxOrigin.X - extension;
			double minimumY = boxOrigin.Y - extension;
			double maximumX = boxOrigin.X + boxWidth + extension;
			double maximumY = boxOrigin.Y + boxHeight + extension;
			return localHitPoint.X >= minimumX && localHitPoint.X <= maximumX && localHitPoint.Y >= minimumY && localHitPoint.Y <= maximumY;
		}

		/// <summary>
		/// Same box test as TrySelectNoteBox, but it first requires the parent presentation to be
		/// visible. It does not check occurrence or cosmetic space.
		/// </summary>
		public static bool TrySelectSSNoteBox(ISSNote ssNote, ICursorRay cursorRay, double extension, out Point3D hitPoint)
		{
			hitPoint = Point3D.Origin;
			if (!(ssNote.Parent as ISSDimensionPresentation).GetVisibleOverride)
			{
				hitPoint = Point3D.Origin;
				return false;
			}
			IFrame frame = ssNote.Frame;
			IPlane plane = new Plane(frame.Origin, frame.DirX, frame.DirY);
			if (!plane.TryGetPointInPlane(cursorRay.Ray, out hitPoint))
			{
				return false;
			}
			BoxUV planeBox = (ssNote as IAnnotation).PlaneBox;
			if (planeBox.IsEmpty)
			{
				return false;
			}
			double transformFromModelScale = ssNote.TransformFromModelScale;
			Matrix transformFromModel = ssNote.TransformFromModel;
			Point3D boxOrigin = transformFromModel * plane.Evaluate(planeBox[0.0, 0.0]).Point;
			double boxWidth = transformFromModelScale * planeBox.IntervalU.Span;
			double boxHeight = transformFromModelScale * planeBox.IntervalV.Span;
			Point3D localHitPoint = transformFromModel * hitPoint;
			extension *= transformFromModelScale;
			double minimumX = boxOrigin.X - extension;
			double minimumY = boxOrigin.Y - extension;
			double maximumX = boxOrigin.X + boxWidth + extension;
			double maximumY = boxOrigin.Y + boxHeight + extension;
			return localHitPoint.X >= minimumX && localHitPoint.X <= maximumX && localHitPoint.Y >= minimumY && localHitPoint.Y <= maximumY;
		}

		/// <summary>
		/// Gets the handle, border and rotation points sized from the scene's pixel size, then
		/// draws either the rectangular frame or the circular-text frame. In drag mode, a note that
		/// is not the first of several selected members gets FirstNoteBorderSelected. Otherwise the
		/// selected-border style is used.
		/// </summary>
		public static void DrawSelectionControlFrame(INote note, IGraphics scene, bool dragMode, Nullable<Point3D> drawAnchorPointHere)
		{
			Point3D[] handlePoints;
			Point3D[] borderPoints;
			Point3D[] rotationPoints;
			OblaLio.Annotations.AnnotationHelper.GetSelectionHandlePoints(note, scene.PixelSize, out handlePoints, out borderPoints, out rotationPoints);
			Point3D anchorPoint3D = OblaLio.Annotations.AnnotationHelper.GetAnchorPoint3D(note, handlePoints);
			LineAppearance lineAppearance;
			if (dragMode)
			{
				if (scene is GraphicsScene graphicsScene)
				{
					ICollection<IEvaluation> selection = graphicsScene.HostWindow.RootContext.Selection;
					lineAppearance = ((selection.Count <= 1 || CollectionHelper.GetFirstMember(selection) == note) ? LineAppearance.NoteBorderSelected : LineAppearance.FirstNoteBorderSelected);
				}
				else
				{
					lineAppearance = LineAppearance.NoteBorderSelected;
				}
			}
			else
			{
				lineAppearance = LineAppearance.NoteBorder;
			}
			if (note.Parent is ISheetMetalText)
			{
				// Sheet-metal text draws its border at alpha 100, matching the floor used when the
				// note itself is drawn.
				lineAppearance.Color = Color.FromArgb(100, lineAppearance.Color);
			}
			ICircularTextProperties circularTextProperties = note.NoteText.Properties.CircularTextProperties;
			// Rectangular layout: the last handle point is the rotate handle. All earlier points
			// get corner sprites, but only for multi-line text.
			if (circularTextProperties.Type == CircularTextType.None || circularTextProperties.Flat)
			{
				scene.DrawLine(borderPoints, lineAppearance);
				if (note.CanBeRotated)
				{
					scene.DrawLine(rotationPoints, lineAppearance);
				}
				int i = 0;
				string spriteResource = "OblaLio.Resources.NoteEditCorner.bmp";
				string anchorSpriteResource = "OblaLio.Resources.NoteEditAnchor.bmp";
				if (!note.NoteText.Properties.SingleLine)
				{
					for (; i < handlePoints.Length - 1; i++)
					{
						SnapAnnotation.RenderSprite(scene, spriteResource, handlePoints[i], Vector.Zero, Color.Empty);
					}
				}
				// The non-short-circuit | evaluates both sides. The anchor sprite shows when an
				// anchor position is set or while dragging, and drawAnchorPointHere, when given,
				// replaces the computed anchor.
				if (note.CanBeRotated && circularTextProperties.Type == CircularTextType.None && (note.AnchorPosition != AnchorPosition.None | dragMode))
				{
					SnapAnnotation.RenderSprite(scene, anchorSpriteResource, drawAnchorPointHere.HasValue ? drawAnchorPointHere.Value : anchorPoint3D, Vector.Zero, Color.Empty);
				}
				if (note.CanBeRotated)
				{
					spriteResource = "OblaLio.Resources.NoteEditRotate.bmp";
					SnapAnnotation.RenderSprite(scene, spriteResource, handlePoints[handlePoints.Length - 1], Vector.Zero, Color.Empty);
				}
				return;
			}
			// Circular layout uses only handles 0 and 1 as corners and 2 as the rotate handle,
			// plus a grey cross and circle at the text centre.
			scene.DrawLine(rotationPoints, 0f, Color.Gray, false);
			string circularSpriteResource = "OblaLio.Resources.NoteEditCorner.bmp";
			SnapAnnotation.RenderSprite(scene, circularSpriteResource, handlePoints[0], Vector.Zero, Color.Empty);
			SnapAnnotation.RenderSprite(scene, circularSpriteResource, handlePoints[1], Vector.Zero, Color.Empty);
			circularSpriteResource = "OblaLio.Resources.NoteEditRotate.bmp";
			SnapAnnotation.RenderSprite(scene, circularSpriteResource, handlePoints[2], Vector.Zero, Color.Empty);
			// One scene pixel converted into the note's local units. Example: a pixel of 0.01 at
			// scale 2 gives 0.02, so each arm of the cross reaches 0.12 from the centre.
			double pixelSize = note.TransformFromModelScale * scene.PixelSize;
			double crossSize = pixelSize * 6.0;
			Point3D center = circularTextProperties.Center;
			Point3D[] horizontalLine = new Point3D[2]
			{
				center,
				center
			};
			Point3D[] verticalLine = new Point3D[2]
			{
				center,
				center
			};
			// Point3D is a value type (it appears in Nullable<Point3D>), so each array slot is its
			// own copy. Offsetting one end leaves center and the other slots unchanged.
			horizontalLine[0].X -= crossSize;
			horizontalLine[1].X += crossSize;
			verticalLine[0].Y -= crossSize;
			verticalLine[1].Y += crossSize;
			horizontalLine[0] = note.TransformToModel * horizontalLine[0];
			horizontalLine[1] = note.TransformToModel * horizontalLine[1];
			verticalLine[0] = note.TransformToModel * verticalLine[0];
			verticalLine[1] = note.TransformToModel * verticalLine[1];
			scene.DrawLine(horizontalLine, 0f, Color.Gray, false);
			scene.DrawLine(verticalLine, 0f, Color.Gray, false);
			// The circle is built in model space: centre and axes go through TransformToModel, and
			// the radius is scaled by TransformToModelScale.
			Circle circle = new Circle(note.TransformToModel * center, note.TransformToModel * Direction.DirX, note.TransformToModel * Direction.DirY, note.TransformToModelScale * circularTextProperties.Radius);
			Point3D[] polyline = circle.GetPolyline(new Interval(0.0, 2.0 * Math.PI), PolylineAccuracy.Fine);
			scene.DrawLine(polyline, 0f, Color.Gray, false);
		}

		/// <summary>
		/// Loads the cursor once and caches it. A null scene before the first load returns the
		/// default cursor without caching anything, so a later call with a scene still loads it.
		/// </summary>
		public static Cursor RotationCursor(GraphicsScene scene)
		{
			if (rotationCursor == null)
			{
				if (scene == null)
				{
					return Cursors.Default;
				}
				rotationCursor = ResourceHelper.LoadCursor(scene.HostWindow.ActiveTool, "OblaLio.Resources.RotateCursor.cur");
			}
			return rotationCursor;
		}

		/// <summary>
		/// Returns a hit only for an editable, selected note that is not a table note, has no
		/// dimension parent, is not limited to reference editing and is not hidden. For rectangular
		/// notes the anchor is tested first, so its Rotate type wins over handles that overlap it.
		/// Handles 0 to 7 follow in order, then handle 8 if the note can rotate, and finally the
		/// border, which gives Frame. The result is also written to the static hover state.
		/// </summary>
		public static SelectionHit GetSelectionHandleHit(GraphicsScene scene, IEvaluation subject, ICursorRay cursorRay)
		{
			INote iNote = subject as INote;
			if (subject.IsDeleted || iNote == null || !((IAnnotationBase)iNote).Editable || iNote.GetParent<IDimension>() != null)
			{
				return null;
			}
			if (!scene.HostWindow.RootContext.Selection.Contains(iNote))
			{
				return null;
			}
			if (iNote.ReferenceEditingOnly)
			{
				return null;
			}
			if (iNote is ITableNote)
			{
				return null;
			}
			ISSDimensionPresentation dimensionPresentation = iNote.Parent as ISSDimensionPresentation;
			if (dimensionPresentation != null && !dimensionPresentation.GetVisibleOverride)
			{
				return null;
			}
			Point3D hitPoint = Point3D.Origin;
			Point3D[] handlePoints;
			Point3D[] borderPoints;
			Point3D[] rotationPoints;
			OblaLio.Annotations.AnnotationHelper.GetSelectionHandlePoints(iNote, scene.PixelSize, out handlePoints, out borderPoints, out rotationPoints);
			Point3D anchorPoint3D = OblaLio.Annotations.AnnotationHelper.GetAnchorPoint3D(iNote, handlePoints);
			AnnotationSelectionHandle annotationSelectionHandle = new AnnotationSelectionHandle(AnnotationSelectionHandleType.None, iNote);
			ICircularTextProperties circularTextProperties = iNote.NoteText.Properties.CircularTextProperties;
			if (circularTextProperties.Type == CircularTextType.None || circularTextProperties.Flat)
			{
				if (iNote.CanBeRotated && CursorRay.IsSelectPoint(cursorRay, anchorPoint3D))
				{
					hitPoint = anchorPoint3D;
					annotationSelectionHandle = new AnnotationSelectionHandle(AnnotationSelectionHandleType.Rotate, hitPoint, iNote);
					// The hand cursor is shown only when an anchor position is set, even though
					// the handle type is Rotate either way.
					if (iNote.AnchorPosition != AnchorPosition.None && System.Windows.Forms.Cursor.Current != Cursors.Hand)
					{
						System.Windows.Forms.Cursor.Current = Cursors.Hand;
					}
				}
				else
				{
					if (CursorRay.IsSelectPoint(cursorRay, handlePoints[0]))
					{
						hitPoint = handlePoints[0];
						annotationSelectionHandle = new AnnotationSelectionHandle(AnnotationSelectionHandleType.TopLeft, hitPoint, iNote);
					}
					else if (CursorRay.IsSelectPoint(cursorRay, handlePoints[1]))
					{
						hitPoint = handlePoints[1];
						annotationSelectionHandle = new AnnotationSelectionHandle(AnnotationSelectionHandleType.TopCenter, hitPoint, iNote);
					}
					else if (CursorRay.IsSelectPoint(cursorRay, handlePoints[2]))
					{
						hitPoint = handlePoints[2];
						annotationSelectionHandle = new AnnotationSelectionHandle(AnnotationSelectionHandleType.TopRight, hitPoint, iNote);
					}
					else if (CursorRay.IsSelectPoint(cursorRay, handlePoints[3]))
					{
						hitPoint = handlePoints[3];
						annotationSelectionHandle = new AnnotationSelectionHandle(AnnotationSelectionHandleType.BottomLeft, hitPoint, iNote);
					}
					else if (CursorRay.IsSelectPoint(cursorRay, handlePoints[4]))
					{
						hitPoint = handlePoints[4];
						annotationSelectionHandle = new AnnotationSelectionHandle(AnnotationSelectionHandleType.BottomCenter, hitPoint, iNote);
					}
					else if (CursorRay.IsSelectPoint(cursorRay, handlePoints[5]))
					{
						hitPoint = handlePoints[5];
						annotationSelectionHandle = new AnnotationSelectionHandle(AnnotationSelectionHandleType.BottomRight, hitPoint, iNote);
					}
					else if (CursorRay.IsSelectPoint(cursorRay, handlePoints[6]))
					{
						hitPoint = handlePoints[6];
						annotationSelectionHandle = new AnnotationSelectionHandle(AnnotationSelectionHandleType.LeftCenter, hitPoint, iNote);
					}
					else if (CursorRay.IsSelectPoint(cursorRay, handlePoints[7]))
					{
						hitPoint = handlePoints[7];
						annotationSelectionHandle = new AnnotationSelectionHandle(AnnotationSelectionHandleType.RightCenter, hitPoint, iNote);
					}
					else if (iNote.CanBeRotated && CursorRay.IsSelectPoint(cursorRay, handlePoints[8]))
					{
						hitPoint = handlePoints[8];
						annotationSelectionHandle = new AnnotationSelectionHandle(AnnotationSelectionHandleType.ToggleLeaderApproachDirection, hitPoint, iNote);
					}
					// The border is tested only when no handle matched. Its out parameter
					// overwrites hitPoint even on a miss, which is harmless because a miss returns
					// null.
					if (annotationSelectionHandle.Type == AnnotationSelectionHandleType.None && CursorRay.IsSelectPolyline(cursorRay, borderPoints, out hitPoint))
					{
						annotationSelectionHandle = new AnnotationSelectionHandle(AnnotationSelectionHandleType.Frame, iNote);
					}
				}
			}
			else if (CursorRay.IsSelectPoint(cursorRay, handlePoints[0]))
			{
				hitPoint = handlePoints[0];
				annotationSelectionHandle = new AnnotationSelectionHandle(AnnotationSelectionHandleType.Frame, iNote);
			}
			else if (iNote.CanBeRotated && CursorRay.IsSelectPoint(cursorRay, handlePoints[1]))
			{
				hitPoint = handlePoints[1];
				annotationSelectionHandle = new AnnotationSelectionHandle(AnnotationSelectionHandleType.Anchor, hitPoint, iNote);
			}
			else if (iNote.CanBeRotated && CursorRay.IsSelectPoint(cursorRay, handlePoints[2]))
			{
				hitPoint = handlePoints[2];
				annotationSelectionHandle = new AnnotationSelectionHandle(AnnotationSelectionHandleType.ToggleLeaderApproachDirection, hitPoint, iNote);
			}
			selectionHandleType = annotationSelectionHandle.Type;
			// On a miss, the shared note is cleared only if it was this note, so a hover on
			// another note survives. The cursor is reset to the default.
			if (annotationSelectionHandle.Type == AnnotationSelectionHandleType.None)
			{
				if (selectedNote == iNote)
				{
					selectedNote = null;
				}
				if (System.Windows.Forms.Cursor.Current != Cursors.Default)
				{
					System.Windows.Forms.Cursor.Current = Cursors.Default;
				}
				return null;
			}
			selectedNote = iNote;
			// The ray parameter of the hit point goes into the SelectionHit alongside the handle.
			double param = cursorRay.Ray.ProjectPoint(hitPoint).Param;
			return new SelectionHit(annotationSelectionHandle, hitPoint, param);
		}

		/// <summary>
		/// When set, notes with editable fields are not selectable through GetSelectionHit.
		/// </summary>
		public bool IsActiveToolCreateAndEditGtolOrDatumSymbol { get; set; }

		/// <summary>
		/// Uses the occurrence when there is one and falls back to the master. The subject must be
		/// an INote, or the cast throws. A highlighted or primary block-instance note draws its
		/// parent block's frame and handles before the note itself.
		/// </summary>
		public void Draw(DrawMethodsParams data)
		{
			IEvaluation iEvaluation = data.Occurrence;
			if (iEvaluation == null)
			{
				iEvaluation = data.Master;
			}
			GraphicsScene scene = data.Scene;
			SelectionStyle selectionStyle = data.SelectionStyle;
			INote note = (INote)iEvaluation;
			if (note is IBlockInstanceNote iBlockInstanceNote && (selectionStyle.IsHighlight || selectionStyle.IsPrimary))
			{
				IBlockInstance parent = iBlockInstanceNote.Parent;
				BlockInstanceDrawMethods.DrawFrameAndHandles(scene, parent, true, data.IsDimmed);
			}
			DrawNote(note, scene, null, selectionStyle);
		}

		/// <summary>
		/// Passes a series of gates and then runs the box test with zero extension. Hole-table and
		/// welding-symbol notes, non-editable notes and notes under a dimension always return null.
		/// So does a note under a live dimension presentation whose computed display is invalid.
		/// The cursor ray must be a CursorRay, because its View supplies the scene.
		/// </summary>
		public SelectionHit GetSelectionHit(IEvaluation subject, ICursorRay cursorRay)
		{
			if (subject.IsDeleted)
			{
				return null;
			}
			INote iNote = (INote)subject;
			if (iNote is IHoleTableNote || iNote is IWeldingSymbolNote)
			{
				return null;
			}
			if (!((IAnnotationBase)iNote).Editable)
			{
				return null;
			}
			if (iNote.NoteText.HasEditableFields && IsActiveToolCreateAndEditGtolOrDatumSymbol)
			{
				return null;
			}
			GraphicsScene graphicsScene = ((CursorRay)cursorRay).View;
			if (iNote.GetParent<IDimension>() != null)
			{
				return null;
			}
			IDimensionPresentation parent = iNote.GetParent<IDimensionPresentation>();
			if (NominalHelper.IsAlive(parent) && !((IDimensionDisplayData)((IEvaluationWithDimensionCurve)parent).CalculateDisplay()).IsValid)
			{
				return null;
			}
			Point3D hitPoint;
			if (TrySelectNoteBox(iNote, cursorRay, 0.0, out hitPoint))
			{
				// The cursor is reset to the default only when the active tool has no interaction
				// handler running.
				if (graphicsScene.HostWindow.ActiveTool.InteractionHandler == null)
				{
					System.Windows.Forms.Cursor.Current = Cursors.Default;
				}
				double param = cursorRay.Ray.ProjectPoint(hitPoint).Param;
				return new SelectionHit(iNote, hitPoint, param);
			}
			return null;
		}

		/// <summary>
		/// Children are never rejected early, so they are always hit-tested on their own.
		/// </summary>
		public bool QuickRejectChildren(IEvaluation subject, ICursorRay cursorRay)
		{
			return false;
		}

		/// <summary>
		/// Reports that rendering is not clipped.
		/// </summary>
		public bool RenderingIsClipped => false;
	}
}
