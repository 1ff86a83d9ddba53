namespace OblaLio
{
	using System;
	using System.Collections.Generic;
	using OblaLio.Annotations;
	using OblaLio.Geometry;
	using OblaLio.Numeric;

	/// <summary>Provides methods to create dimensions.</summary>
	public partial class DimensionCreationHelper
	{
		/// <summary>Creates a static datum angular dimension.</summary>
		/// <param name="dimensionParent">The parent for the dimension.</param>
		/// <param name="firstReferenceLinePoint">The point defining the first reference line (used for extension).</param>
		/// <param name="secondReferenceLinePoint">The point defining the second reference line (used for extension).</param>
		/// <param name="vertexPoint">The point defining the vertex of the angle.</param>
		/// <param name="textCenterPoint">The location of the text.</param>
		/// <param name="dimensionArcLocation">The arc point.</param>
		/// <param name="dim">The created angular dimension.</param>
		/// <param name="dimPresentation">The created angular dimension presentation.</param>
		/// <returns>True if the dimension is successfully created; false otherwise.</returns>
		public static bool CreateAngularDimension(IFramedEvaluation dimensionParent, Point3D firstReferenceLinePoint, Point3D secondReferenceLinePoint, Point3D vertexPoint,
			Point3D textCenterPoint, Point3D dimensionArcLocation, out IAngularDimension dim, out IDimensionPresentation dimPresentation)
		{
			dim = null;
			dimPresentation = null;

			// Each leg must have a real length from the vertex, otherwise there is no line to
			// measure the angle between.
			if (!LineSegment.IsValidLine(vertexPoint, firstReferenceLinePoint) || !LineSegment.IsValidLine(vertexPoint, secondReferenceLinePoint))
				return false;

			FreeLineSegment firstReferenceLine = new FreeLineSegment(vertexPoint, firstReferenceLinePoint);
			FreeLineSegment secondReferenceLine = new FreeLineSegment(vertexPoint, secondReferenceLinePoint);
			// The angle is drawn in the parent frame's XY plane.
			IPlane dimensionPlane = new Plane(dimensionParent.Frame.Origin, dimensionParent.Frame.DirX, dimensionParent.Frame.DirY);

			return CreateStaticDatumAngularDimension(dimensionParent, dimensionArcLocation, textCenterPoint, firstReferenceLine, secondReferenceLine, dimensionPlane, out dim, out dimPresentation);
		}

		/// <summary>Creates a static datum ordinate base dimension.</summary>
		/// <param name="dimParent">The parent for the dimension.</param>
		/// <param name="itemA">The first pick for the dimension.</param>
		/// <param name="geometry">The geometry for the dimension (set to null if you only want to specify itemA and itemB</param>
		/// <param name="presentationParent">The parent for the dimension presentation.</param>
		/// <param name="viewA">The view in which the first pick lie - set to null to get the geometry directly.</param>
		/// <param name="viewB">The view in which the second pick lie - set to null to get the geometry directly.</param>
		/// <param name="textPos">The position of the dimension text.</param>
		/// <param name="pointOnExtensionLine">A point on an offset ordinate extension line.</param>
		/// <param name="forcePaperSpace">True to force the dimension geometry to paper space.</param>
		/// <param name="dim">The created ordinate base dimension.</param>
		/// <param name="dimPresentation">The created dimension presentation.</param>
		public static void CreateStaticDatumOrdinateBaseDimension(IFramedEvaluation dimParent, IDerivedProjectedTrimmedCurve itemA,
			ILinearDimensionGeometry geometry, IFramedEvaluation presentationParent, IAnnotationView viewA, IAnnotationView viewB,
			Point3D? textPos, Point3D? pointOnExtensionLine, bool forcePaperSpace, out IBaseOrdinateDimension dim, out IDimensionPresentation dimPresentation)
		{
			if (geometry == null)
			{
				IPlane planeA = new Plane(dimParent.Frame.Origin, dimParent.Frame.DirX, dimParent.Frame.DirY);
				// When no geometry is supplied, it is built in the parent frame's XY plane with
				// identity transforms.
				geometry = DimensionCreationHelper.CreateMainOrdinateDimensionGeometry(itemA, Matrix.Identity, null, false, planeA, null, null, dimParent.Context,
					BuildVersion.DefaultDimensionVersion, forcePaperSpace, out _);
				if(!geometry.IsValid)
				{
					TryGetHelper.Failed(out dim, out dimPresentation);
					return;
				}
			}
			CreatePlanarOrdinateBaseDimension(presentationParent, itemA, null, geometry, textPos, dimParent, out dim, out dimPresentation);
		}

		/// <summary>Creates a static datum ordinate offset dimension.</summary>
		/// <param name="dimParent">The parent for the dimension.</param>
		/// <param name="baseDim">The base dimension to create into an offset ordinate - must be part of the same ordinate set as itemA and itemB.</param>
		/// <param name="baseItem">The first pick for baseDim.</param>
		/// <param name="itemA">The second pick for baseDim.</param>
		/// <param name="geometry">The geometry for the dimension (set to null if you only want to specify itemA and itemB</param>
		/// <param name="presentationParent">The parent for the dimension presentation.</param>
		/// <param name="viewA">The view in which the first pick lie - set to null to get the geometry directly.</param>
		/// <param name="viewB">The view in which the second pick lie - set to null to get the geometry directly.</param>
		/// <param name="textPos">The position of the dimension text.</param>
		/// <param name="pointOnExtensionLine">A point on an offset ordinate extension line.</param>
		/// <param name="forcePaperSpace">True to force the dimension geometry to paper space.</param>
		/// <param name="dim">The created ordinate base dimension.</param>
		/// <param name="dimPresentation">The created dimension presentation.</param>
		public static void CreateStaticDatumOrdinateOffsetDimension(IFramedEvaluation dimParent, IBaseOrdinateDimension baseDim,
			IDerivedProjectedTrimmedCurve baseItem, IDerivedProjectedTrimmedCurve itemA, ILinearDimensionGeometry geometry, IFramedEvaluation presentationParent,
			IAnnotationView viewA, IAnnotationView viewB, Point3D? textPos, Point3D? pointOnExtensionLine, bool forcePaperSpace, out IOffsetOrdinateDimension dim, out IDimensionPresentation dimPresentation)
		{
			if (geometry == null)
			{
				IPlane planeA = new Plane(dimParent.Frame.Origin, dimParent.Frame.DirX, dimParent.Frame.DirY);
				// The geometry runs from the base pick to itemA in the parent frame's XY plane.
				geometry = DimensionCreationHelper.CreatePlanarMainLinearDimensionGeometry(baseItem, itemA, Matrix.Identity, Matrix.Identity, null, null, false, false,
					planeA, null, null, dimParent.Context, BuildVersion.DefaultDimensionVersion, forcePaperSpace, false, false, out _);
				if(geometry == null || !geometry.IsValid)
				{
					TryGetHelper.Failed(out dim, out dimPresentation);
					return;
				}
			}
			CreatePlanarOrdinateOffsetDimension(null, presentationParent, baseDim, baseItem, itemA, null, null, geometry, textPos, dimParent,
				out dim, out dimPresentation);
		}

		private static Direction GetOrdinateDirection(IPlane plane, bool isUsingXAxis, double rotation)
		{
			Vector vec = isUsingXAxis ? plane.DirX.UnitVector : plane.DirY.UnitVector;
			// Extension lines run perpendicular to the measured axis. The chosen axis is turned
			// about the plane normal by a quarter turn minus the rotation. For example, with
			// rotation 0 and usingXAxis true, DirX is turned by +π/2 and comes out along DirY.
			return plane.DirZ.RotateVector(vec, -rotation + Math.PI / 2.0).Direction;
		}

		/// <summary>Creates a static datum ordinate base dimension.</summary>
		/// <param name="dimensionParent">The parent for the dimension.</param>
		/// <param name="startPoint">A point of the Y datum.</param>
		/// <param name="endPoint">An ordinate point.</param>
		/// <param name="pointOnDimLine">A point on a dimension line.</param>
		/// <param name="pointTextCenter">The position of the dimension text.</param>
		/// <param name="rotation">Rotation of the dimension about the dimensionParent frame Z in Radians.</param>
		/// <param name="usingXAxis">Whether the ordinate dimension measures distance from X axis (true) or Y axis (false).</param>
		/// <param name="forcePaperSpace">True to force the dimension into paper space.</param>
		/// <param name="dim">The created ordinate base dimension.</param>
		/// <param name="present">The created dimension presentation.</param>
		/// <returns>True if dimension is successfully created, false otherwise.</returns>
		public static bool CreateOrdinateBaseDimension(IFramedEvaluation dimensionParent, Point3D startPoint, Point3D endPoint, Point3D pointOnDimLine,
			Point3D pointTextCenter, double rotation, bool usingXAxis, bool forcePaperSpace, out IBaseOrdinateDimension dim, out IDimensionPresentation present)
		{
			dim = null;
			present = null;

			IPlane dimensionPlane = new Plane(dimensionParent.Frame.Origin, dimensionParent.Frame.DirX, dimensionParent.Frame.DirY);
			// Each extension segment is one tenth of the ExtensionLineGap setting long. For
			// example, a gap of 2.0 gives segments 0.2 long. A gap of zero gives zero-length
			// segments, which fail the validity check below.
			double gap = DetailSettingsHelper.GetSettings(dimensionParent).ExtensionLineGap / 10.0;
			Direction segmentDirection = GetOrdinateDirection(dimensionPlane, usingXAxis, rotation);
			Point3D endOfStart = startPoint + segmentDirection * gap;
			Point3D endOfEnd = endPoint + segmentDirection * gap;

			// Both reference segments must be real lines before any geometry is built, so a zero
			// gap or a zero direction stops here with false.
			if (!LineSegment.IsValidLine(startPoint, endOfStart) || !LineSegment.IsValidLine(endPoint, endOfEnd)) return false;

			FreeLineSegment refSeg = new FreeLineSegment(startPoint, endOfStart);
			FreeLineSegment itemASeg = new FreeLineSegment(endPoint, endOfEnd);

			// The ordinate geometry is built from the reference segment alone. The segment at the
			// ordinate point is not passed in.
			ILinearDimensionGeometry geometry = DimensionCreationHelper.CreateMainOrdinateDimensionGeometry(refSeg, Matrix.Identity, null, false, dimensionPlane,
				null, null, dimensionParent.Context, BuildVersion.DefaultDimensionVersion, forcePaperSpace, out _);

			if (geometry == null || !geometry.IsValid) return false;

			// This is only reached once the geometry is valid, so true means both outputs came
			// from a valid geometry.
			CreateStaticDatumOrdinateBaseDimension(dimensionParent, refSeg, geometry, dimensionParent, null, null, pointTextCenter, pointOnDimLine, forcePaperSpace,
				out dim, out present);

			return true;
		}

		/// <summary>Creates a static datum ordinate offset dimension.</summary>
		/// <param name="dimensionParent">The parent for the dimension.</param>
		/// <param name="endPoint">An ordinate point.</param>
		/// <param name="pointOnDimLine">A point on a dimension line.</param>
		/// <param name="pointTextCenter">The position of the dimension text.</param>
		/// <param name="baseDimension">The base dimension to create into an offset ordinate - must be part of the same ordinate set.</param>
		/// <param name="rotation">Rotation of the dimension about the dimensionParent frame Z in Radians.</param>
		/// <param name="usingXAxis">Whether the ordinate dimension measures distance from X axis (true) or Y axis (false).</param>
		/// <param name="forcePaperSpace">True to force the dimension into paper space.</param>
		/// <param name="dim">The created ordinate base dimension.</param>
		/// <param name="present">The created dimension presentation.</param>
		/// <returns>True if dimension is successfully created, false otherwise.</returns>
		public static bool CreateOrdinateOffsetDimension(IFramedEvaluation dimensionParent, IBaseOrdinateDimension baseDimension, Point3D endPoint, Point3D pointOnDimLine,
			Point3D pointTextCenter, double rotation, bool usingXAxis, bool forcePaperSpace, out IOffsetOrdinateDimension dim, out IDimensionPresentation present)
		{
			dim = null;
			present = null;

			IPlane dimensionPlane = new Plane(dimensionParent.Frame.Origin, dimensionParent.Frame.DirX, dimensionParent.Frame.DirY);
			double gap = DetailSettingsHelper.GetSettings(dimensionParent).ExtensionLineGap / 10.0;
			Direction segmentDirection = GetOrdinateDirection(dimensionPlane, usingXAxis, rotation);

			// The offset ordinate measures from the base dimension's first pick. If that pick is
			// not a projected trimmed curve there is nothing to measure from, so the method
			// returns false.
			if (!(baseDimension.ItemA is IDerivedProjectedTrimmedCurve baseItem))
				return false;

			Point3D endOfEnd = endPoint + segmentDirection * gap;

			if (!LineSegment.IsValidLine(endPoint, endOfEnd)) return false;

			FreeLineSegment offsetSeg = new FreeLineSegment(endPoint, endOfEnd);

			// The geometry spans from the base dimension's pick to the new offset segment, so the
			// offset reads relative to the same datum.
			ILinearDimensionGeometry geometry = DimensionCreationHelper.CreatePlanarMainLinearDimensionGeometry(baseItem, offsetSeg, Matrix.Identity, Matrix.Identity, null,
				null, false, false, dimensionPlane, null, null, dimensionParent.Context, BuildVersion.DefaultDimensionVersion, forcePaperSpace, false, false, out _);

			if (geometry == null || !geometry.IsValid) return false;

			CreateStaticDatumOrdinateOffsetDimension(dimensionParent, baseDimension, baseItem, offsetSeg, geometry, dimensionParent, null, null, pointTextCenter,
				pointOnDimLine, forcePaperSpace, out dim, out present);

			return true;
		}

		/// <summary>Creates a static linear dimension with explicitly defined orientation.</summary>
		/// <param name="dimensionParent">The parent for the dimension.</param>
		/// <param name="startPoint">The start point of the dimension.</param>
		/// <param name="endPoint">The end point of the dimension.</param>
		/// <param name="pointOnDimLine">A point on a dimension line.</param>
		/// <param name="pointTextCenter">The position of the dimension text.</param>
		/// <param name="rotation">Rotation of the dimension in Radians about the dimensionParent frame Z.</param>
		/// <param name="forcePaperSpace">True to force the dimension into paper space.</param>
		/// <param name="dim">The created linear dimension.</param>
		/// <param name="dimPresentation">The created dimension presentation.</param>
		/// <returns>True if dimension is successfully created, false otherwise.</returns>
		public static bool CreateLinearDimension(IFramedEvaluation dimensionParent, Point3D startPoint, Point3D endPoint, Point3D pointOnDimLine,
			Point3D pointTextCenter, double rotation, bool forcePaperSpace, out ILinearDimension dim, out IDimensionPresentation dimPresentation)
		{
			dim = null;
			dimPresentation = null;

			IPlane dimensionPlane = new Plane(dimensionParent.Frame.Origin, dimensionParent.Frame.DirX, dimensionParent.Frame.DirY);

			// Get transformed line
			Direction xDirection = dimensionPlane.DirZ;
			// The quarter turn is added to the rotation here, so with rotation 0 the extension
			// direction is DirY. GetOrdinateDirection subtracts the rotation instead, so the two
			// signs are not interchangeable.
			Direction rotatedX = xDirection.RotateVector(dimensionPlane.DirX.UnitVector, rotation + Math.PI / 2.0).Direction;
			return CreateLinearDimensionByDirection(dimensionParent, startPoint, endPoint, pointOnDimLine, pointTextCenter, dimensionPlane, rotatedX, forcePaperSpace,
				out dim, out dimPresentation);
		}

		/// <summary>Creates a static linear dimension where orientation is determined automatically.</summary>
		/// <param name="dimensionParent">The parent for the dimension.</param>
		/// <param name="startPoint">The start point of the dimension.</param>
		/// <param name="endPoint">The end point of the dimension.</param>
		/// <param name="pointOnDimLine">A point on a dimension line.</param>
		/// <param name="pointTextCenter">The position of the dimension text.</param>
		/// <param name="forcePaperSpace">True to force the dimension into paper space.</param>
		/// <param name="dim">The created linear dimension.</param>
		/// <param name="dimPresentation">The created dimension presentation.</param>
		/// <returns>True if dimension is successfully created, false otherwise.</returns>
		public static bool CreateLinearDimension(IFramedEvaluation dimensionParent, Point3D startPoint, Point3D endPoint, Point3D pointOnDimLine,
			Point3D pointTextCenter, bool forcePaperSpace, out ILinearDimension dim, out IDimensionPresentation dimPresentation)
		{
			dim = null;
			dimPresentation = null;

			IPlane dimensionPlane = new Plane(dimensionParent.Frame.Origin, dimensionParent.Frame.DirX, dimensionParent.Frame.DirY);

			// Get transformed line
			Direction translatedLine = (dimensionPlane.ProjectPoint(startPoint).Point - dimensionPlane.ProjectPoint(endPoint).Point).Direction;
			// Crossing the in-plane start-to-end direction with the normal gives the in-plane
			// perpendicular, which is the direction the extension lines take. If the start and end
			// project to the same point, this direction is zero and the extension segments have no
			// length.
			translatedLine = Direction.Cross(translatedLine, dimensionPlane.DirZ);
			return CreateLinearDimensionByDirection(dimensionParent, startPoint, endPoint, pointOnDimLine, pointTextCenter, dimensionPlane, translatedLine,
				forcePaperSpace, out dim, out dimPresentation);
		}

		private static bool CreateLinearDimensionByDirection(IFramedEvaluation dimensionParent, Point3D startPoint, Point3D endPoint, Point3D pointOnDimLine,
			Point3D pointTextCenter, IPlane dimPlane, Direction segmentDirection, bool forcePaperSpace, out ILinearDimension dim, out IDimensionPresentation dimPresentation)
		{
			dim = null;
			dimPresentation = null;

			// Plot transformed points in dragging plane
			double gap = DetailSettingsHelper.GetSettings(dimensionParent).ExtensionLineGap / 10.0;
			Point3D endOfStart = startPoint + segmentDirection * gap;
			Point3D endOfEnd = endPoint + segmentDirection * gap;

			if (!LineSegment.IsValidLine(startPoint, endOfStart) || !LineSegment.IsValidLine(endPoint, endOfEnd)) return false;

			// These segments match endOfStart and endOfEnd. They are rebuilt from the same
			// expressions, so the two must change together.
			FreeLineSegment refSeg = new FreeLineSegment(startPoint, startPoint + segmentDirection * gap);
			FreeLineSegment itemASeg = new FreeLineSegment(endPoint, endPoint + segmentDirection * gap);

			// Construct pick geometry
			ILinearDimensionGeometry geometry = DimensionCreationHelper.CreatePlanarMainLinearDimensionGeometry(refSeg, itemASeg, Matrix.Identity, Matrix.Identity, null,
				null, false, false, dimPlane, null, null, dimensionParent.Context, BuildVersion.DefaultDimensionVersion, forcePaperSpace, false, false, out _);

			if (geometry == null || !geometry.IsValid) return false;

			// Draw dimension normally
			CreateStaticDatumLinearDimension(dimensionParent, refSeg, itemASeg, geometry, dimensionParent, null, null, pointTextCenter, pointOnDimLine, null,
				forcePaperSpace, out dim, out dimPresentation);

			return true;
		}

		/// <summary>Creates a static datum angular dimension.</summary>
		/// <param name="dimensionParent">The parent for the dimension.</param>
		/// <param name="arcPoint">The point defining the arc of the angular dimension.</param>
		/// <param name="textCenter">The position of the text in the dimension.</param>
		/// <param name="firstReferenceLine">The first line defining the dimension angle.</param>
		/// <param name="secondReferenceLine">The second line defining the dimension angle.</param>
		/// <param name="dimensionPlane">The plane in which the angular dimension will be drawn.</param>
		/// <param name="dim">The angular dimension created.</param>
		/// <param name="dimPresentation">The dimension presentation created.</param>
		/// <returns>True if dimension is created; false otherwise.</returns>
		static bool CreateStaticDatumAngularDimension(IFramedEvaluation dimensionParent, Point3D arcPoint, Point3D textCenter, FreeLineSegment firstReferenceLine, FreeLineSegment secondReferenceLine,
			IPlane dimensionPlane, out IAngularDimension dim, out IDimensionPresentation dimPresentation)
		{
			dim = null;
			dimPresentation = null;

			ITrimmedCurve curve1 = firstReferenceLine.GetProjectedGeometry(dimensionParent.Context, dimensionPlane, true, false);
			ITrimmedCurve curve2 = secondReferenceLine.GetProjectedGeometry(dimensionParent.Context, dimensionPlane, true, false);

			bool flip;
			bool bitA, bitB;
			Point3D realTextPos;
			// Origin is passed for both pick points only because fixTextPos is false, which makes
			// them unused. arcPoint acts as the cursor that chooses which of the four angles is
			// dimensioned.
			if (!DetermineAngularDimensionData(dimensionPlane, Point3D.Origin, Point3D.Origin, curve1, curve2, false, arcPoint, out flip, out bitA, out bitB, out realTextPos))
				return false;

			IDerivedGeometry geomA;
			IDerivedGeometry geomB;
			// The legs are swapped to match the bit order that DetermineAngularDimensionData
			// returned. Without the swap, bitA and bitB would describe the wrong legs.
			if (flip)
			{
				geomA = secondReferenceLine;
				geomB = firstReferenceLine;
			}
			else
			{
				geomA = firstReferenceLine;
				geomB = secondReferenceLine;
			}

			CreatePlanarAngularDimension(dimensionParent, geomA, geomB, null, null, dimensionParent, realTextPos, bitA, bitB, out dim, out dimPresentation);

			// The presentation's text position must be set before the text note is created,
			// because the note is built from this presentation.
			dimPresentation.TextPosition = realTextPos;
			INote textNote = DimensionCreationHelper.CreateAngularDimensionText(textCenter, dimPresentation, null);

			// Calculating text anchor location.
			Point3D textAnchor = new Point3D(textNote.NoteText.Origin.X - textNote.NoteText.Width / 2.0,
											 textNote.NoteText.Origin.Y - textNote.NoteText.Height / 2.0,
											 textNote.NoteText.Origin.Z);
			textAnchor = textNote.TransformToModel * textAnchor;
			DimensionCreationHelper.ChangeAngularDimensionTextPosition(textNote, textAnchor, dimPresentation, null);

			return true;
		}

		/// <summary>Gets the default text paragraph properties used for new dimensions placed in the Window.</summary>
		public static TextParagraphProperties GetDefaultWindowTextParagraphProperties()
		{
			var textProperties = new TextParagraphProperties();
			textProperties.TextProperties.FontSize = UserSettings.Default.DetailSettings.DefaultTextHeight;
			// Only the IntPoints unit setting rounds the size. If the size cannot be expressed in
			// IntPoints, the default text height is kept as it is.
			if (UserSettings.Default.TextHeightUnits == TextHeightUnits.IntPoints)
			{
				// Round fonts to integer values in IntPoints for a neater look
				int size = 0;
				if (textProperties.TextProperties.TryGetFontSizeInIntPoints(out size))
					textProperties.TextProperties.SetFontSizeInIntPoints(size);
			}

			// The window's default font is mapped through the GTOL font helper rather than used
			// directly.
			textProperties.TextProperties.FontName = DetailSettingsHelper.DefaultFontFromDefaultGtolFont(UserSettings.Default.DefaultFontForNewWindows);
			return textProperties;
		}

		/// <summary>Creates a static datum linear dimension.</summary>
		/// <param name="dimParent">The parent for the dimension.</param>
		/// <param name="itemA">The first pick for the dimension.</param>
		/// <param name="itemB">The second pick for the dimension.</param>
		/// <param name="geometry">The geometry for the dimension (set to null if you only want to specify itemA and itemB.</param>
		/// <param name="presentationParent">The parent for the dimension presentation.</param>
		/// <param name="viewA">The view in which the first pick lie - set to null to get the geometry directly.</param>
		/// <param name="viewB">The view in which the second pick lie - set to null to get the geometry directly.</param>
		/// <param name="textPos">The position of the dimension text.</param>
		/// <param name="pointOnExtensionLine">A point on an offset linear dimension extension line.</param>
		/// <param name="isHorizontal">Whether the dimension is horizontal (true) or vertical (false).</param>
		/// <param name="forcePaperSpace">True to force the dimension geometry to paper space.</param>
		/// <param name="dim">The created linear dimension.</param>
		/// <param name="dimPresentation">The created dimension presentation.</param>
		public static void CreateStaticDatumLinearDimension(IFramedEvaluation dimParent, IDerivedProjectedTrimmedCurve itemA, IDerivedProjectedTrimmedCurve itemB,
			ILinearDimensionGeometry geometry, IFramedEvaluation presentationParent, IAnnotationView viewA, IAnnotationView viewB, Point3D? textPos, Point3D? pointOnExtensionLine,
			bool? isHorizontal, bool forcePaperSpace, out ILinearDimension dim, out IDimensionPresentation dimPresentation)
		{
			CreateStaticDatumLinearDimension(dimParent, itemA, itemB, geometry, presentationParent, viewA, viewB, textPos, pointOnExtensionLine, isHorizontal, forcePaperSpace,
				false, out dim, out dimPresentation);
		}

		/// <summary>Creates a static datum linear dimension.</summary>
		/// <param name="dimParent">The parent for the dimension.</param>
		/// <param name="itemA">The first pick for the dimension.</param>
		/// <param name="itemB">The second pick for the dimension.</param>
		/// <param name="geometry">The geometry for the dimension (set to null if you only want to specify itemA and itemB.</param>
		/// <param name="presentationParent">The parent for the dimension presentation.</param>
		/// <param name="viewA">The view in which the first pick lie - set to null to get the geometry directly.</param>
		/// <param name="viewB">The view in which the second pick lie - set to null to get the geometry directly.</param>
		/// <param name="textPos">The position of the dimension text.</param>
		/// <param name="pointOnExtensionLine">A point on an offset linear dimension extension line.</param>
		/// <param name="isHorizontal">Whether the dimension is horizontal (true) or vertical (false).</param>
		/// <param name="forcePaperSpace">True to force the dimension geometry to paper space.</param>
		/// <param name="initializeDefaultWindowTextProperties">True to override <see cref="ILinearDimension.Text"/> default and match Window's default text. If <see langword="true"/>, also defaults to setting Lock Text Size for the dimension (e.g. Lock Text Size to Ensure Readability).</param>
		/// <param name="dim">The created linear dimension.</param>
		/// <param name="dimPresentation">The created dimension presentation.</param>
		public static void CreateStaticDatumLinearDimension(IFramedEvaluation dimParent, IDerivedProjectedTrimmedCurve itemA, IDerivedProjectedTrimmedCurve itemB,
			ILinearDimensionGeometry geometry, IFramedEvaluation presentationParent, IAnnotationView viewA, IAnnotationView viewB, Point3D? textPos, Point3D? pointOnExtensionLine,
			bool? isHorizontal, bool forcePaperSpace, bool initializeDefaultWindowTextProperties, out ILinearDimension dim, out IDimensionPresentation dimPresentation)
		{
			if (geometry == null)
			{
				IPlane planeA = new Plane(dimParent.Frame.Origin, dimParent.Frame.DirX, dimParent.Frame.DirY);
				// The horizontal or vertical choice only affects geometry that is built here, not
				// geometry supplied by the caller.
				geometry = DimensionCreationHelper.CreatePlanarMainLinearDimensionGeometry(itemA, itemB, Matrix.Identity, Matrix.Identity, viewA, viewB, false, false, planeA,
					isHorizontal, null, dimParent.Context, BuildVersion.DefaultDimensionVersion, forcePaperSpace, false, false, out _);
				if(!geometry.IsValid)
				{
					TryGetHelper.Failed(out dim, out dimPresentation);
					return;
				}
			}

			CreateTwoPickLinearDimension(null, null, dimParent, itemA, itemB, viewA, viewB, presentationParent, geometry, pointOnExtensionLine, isHorizontal, out _, out dim,
				out dimPresentation);

			ITextParagraphProperties textParagraphProperties = null;
			if (initializeDefaultWindowTextProperties)
				textParagraphProperties = GetDefaultWindowTextParagraphProperties();

			// Text is only created once a dimension exists. Creating it also refreshes the
			// bounding box of a dimension that was empty.
			if (dim != null)
				CreateLinearDimensionText(dim, textPos, dimPresentation, null, textParagraphProperties);// This will update the dimension bounding box in case the dimension was empty before.
		}

		/// <summary>Determine which of the two possible angles in a radial dimension is being measured.</summary>
		/// <param name="plane">The plane containing the geometry.</param>
		/// <param name="firstPickPoint">Point picked for first leg of angle.</param>
		/// <param name="secondPickPoint">Point picked for second leg of angle.</param>
		/// <param name="trimCurve1">First leg of angular dimension.</param>
		/// <param name="trimCurve2">Second leg of angular dimension.</param>
		/// <param name="fixTextPos">Indicates whether or not the position of the dimension text needs to be calculated.</param>
		/// <param name="cursorPosition">The position of the cursor.</param>
		/// <param name="flip">True if dimension geometry needs to be flipped.</param>
		/// <param name="bitA">The bit for the first leg.</param>
		/// <param name="bitB">The bit for the second leg.</param>
		///	<param name="realTextPos">The real position of the text.</param>
		///<returns>True if angular dimension data has been determined successfully; false otherwise.</returns>
		public static bool DetermineAngularDimensionData(IPlane plane, Point3D firstPickPoint, Point3D secondPickPoint, ITrimmedCurve trimCurve1, ITrimmedCurve trimCurve2, bool fixTextPos,
			Point3D cursorPosition, out bool flip, out bool bitA, out bool bitB, out Point3D realTextPos)
		{
			// Initialize to defaults
			realTextPos = cursorPosition;
			bitA = false;
			bitB = false;
			flip = false;

			// Both legs are required. The out values already hold their defaults, so callers get
			// no flip, cleared bits and the cursor as the text position.
			if (trimCurve1 == null || trimCurve2 == null) return false;

			bool isPickPoint1 = false;
			ILine curve1Line = trimCurve1.GetGeometry<ILine>();
			ILine curve2Line = trimCurve2.GetGeometry<ILine>();
			isPickPoint1 = trimCurve1.IsGeometry<IPointCurve>();
			bool isPickPoint2 = trimCurve2.IsGeometry<IPointCurve>();

			// A point curve has no direction, so an angle cannot be formed from it.
			if (isPickPoint1 || isPickPoint2)
				return false;

			// Find Directions
			Direction curve1Direction = (trimCurve1.EndPoint - trimCurve1.StartPoint).Direction;
			Direction curve2Direction = (trimCurve2.EndPoint - trimCurve2.StartPoint).Direction;

			// If the start and end coincide, the underlying line's direction is used instead. This
			// is only possible when the curve is a line.
			if (curve1Direction.IsZero && trimCurve1.GetGeometry<ILine>() != null)
				curve1Direction = curve1Line.Direction;
			if (curve2Direction.IsZero && trimCurve2.GetGeometry<ILine>() != null)
				curve2Direction = curve2Line.Direction;

			if (curve1Direction.IsZero || curve2Direction.IsZero) return false;
			// Parallel legs have no vertex, so no angle can be measured.
			if (curve1Direction.IsParallelTo(curve2Direction)) return false;

			// Lines to use for find point quadrant
			ILine curveLine1 = new Line(trimCurve1.StartPoint, curve1Direction);
			ILine curveLine2 = new Line(trimCurve2.StartPoint, curve2Direction);

			// Calculate Intersection point of start of dimension curves (center of dimension)
			Point3D centerPoint;
			// The vertex is where the two infinite lines meet, not where the trimmed ends are.
			if (!DimensionHelper.TryGetIntersection(curveLine1, curveLine2, out centerPoint)) return false;

			// Find Text Position (cursor position)
			if (fixTextPos)
			{
				Direction dir1 = (firstPickPoint - centerPoint).Direction;
				Direction dir2 = (secondPickPoint - centerPoint).Direction;
				if (!dir1.IsZero && !dir2.IsZero)
				{
					// Text goes along the bisector of the two pick directions. Opposite picks sum
					// to zero, and in that case the cursor position is kept.
					Direction textDir = (dir1 + dir2).Direction;
					if (!textDir.IsZero)
					{
						// Find real position based on first and last picks.
						realTextPos = centerPoint + textDir * ((secondPickPoint - centerPoint).Magnitude);
					}
				}
			}

			// Find Quadrant based on Text Position (cursorPosition)
			{
				bool tempBitA;
				bool tempBitB;
				if (!DimensionCreationHelper.FindPointQuadrant(realTextPos, curveLine1, curveLine2, centerPoint, out tempBitA, out tempBitB))
					return false;

				// Set values
				flip = false;
				bitA = tempBitA;
				bitB = tempBitB;

				// Determine if points need to be flipped
				Direction flippedDirection = Vector.Cross(curveLine1.Direction, curveLine2.Direction).Direction;
				// When the cross product of leg 1 and leg 2 points along the plane normal, the
				// turn from leg 1 to leg 2 is counterclockwise in the plane. The legs and their
				// bits are then swapped so that the bits agree with the swapped order.
				if (flippedDirection.IsSameAs(plane.DirZ))
				{
					// Flip dimension geometry since bitB is interpreted based on the cross product
					flip = true;
					bitA = tempBitB;
					bitB = tempBitA;
				}
			}

			return true;
		}

		/// <summary>Determine Quadrant of cursor.</summary>
		/// <param name="point">Point to find quadrant of.</param>
		/// <param name="line1">One of two lines used to define quadrants.</param>
		/// <param name="line2">Second of two lines used to define quadrants.</param>
		/// <param name="centerPt">The center of the quadrants.</param>
		/// <param name="bitA">The quadrant bit value for line1.</param>
		/// <param name="bitB">The quadrant bit value for line2.</param>
		public static bool FindPointQuadrant(Point3D point, ILine line1, ILine line2, Point3D centerPt, out bool bitA, out bool bitB)
		{
			bitA = false;
			bitB = false;

			// Find distance farthest from center
			Vector toCursor = point - centerPt;
			// The test circle passes through the cursor, so its radius is the cursor's distance
			// from the center. A cursor on the center gives radius zero.
			double dist = toCursor.Magnitude;
			toCursor = Vector.Cross(line1.Direction, line2.Direction);
			Direction dir = toCursor.Direction;
			toCursor = line1.Origin - centerPt;
			// Each line is trimmed to twice the larger of the radius and its origin's distance
			// from the center, so that it surely crosses the circle on both sides. For example, a
			// radius of 5 with an origin 3 away gives an interval of −10 to 10.
			double maxDistA = Math.Max(toCursor.Magnitude, dist);
			toCursor = line2.Origin - centerPt;
			double maxDistB = Math.Max(toCursor.Magnitude, dist);

			TrimmedCurve line1Trimmed = new TrimmedCurve(line1, new Interval(-2.0 * maxDistA, 2.0 * maxDistA));
			TrimmedCurve line2Trimmed = new TrimmedCurve(line2, new Interval(-2.0 * maxDistB, 2.0 * maxDistB));
			ITrimmedCurve circle = TrimmedCurve.Create(new Circle(centerPt, dir, dist)); // Circle curve at cursor position

			// Find intersection points of curves
			ICollection<ICurveCurveIntPoint> lineIntPoints1 = TrimHelper.IntersectCurves(circle, line1Trimmed);
			ICollection<ICurveCurveIntPoint> lineIntPoints2 = TrimHelper.IntersectCurves(circle, line2Trimmed);

			var intPoints = new List<ICurveCurveIntPoint>();
			intPoints.AddRange(lineIntPoints1);
			intPoints.AddRange(lineIntPoints2);

			// Check point set
			double projCircle = circle.ProjectPoint(point).Param;

			ICurveCurveIntPoint backupSortPointA = null;
			ICurveCurveIntPoint backupSortPointB = null;
			ICurveCurveIntPoint minParamPoint = null;
			ICurveCurveIntPoint maxParamPoint = null;
			// The lowest and highest parameters are kept as fallbacks for wrapping around the
			// circle's seam.
			foreach (ICurveCurveIntPoint pt in intPoints)
			{
				if (minParamPoint == null)
					minParamPoint = pt;
				else if (pt.First.Param < minParamPoint.First.Param)
					minParamPoint = pt;
			}
			foreach (ICurveCurveIntPoint pt in intPoints)
			{
				if (maxParamPoint == null)
					maxParamPoint = pt;
				else if (pt.First.Param >= maxParamPoint.First.Param)
					maxParamPoint = pt;
			}
			// A is the nearest intersection below the cursor's parameter, so it is the leg just
			// behind the cursor going around the circle.
			foreach (ICurveCurveIntPoint pt in intPoints)
			{
				if (pt.First.Param < projCircle)
				{
					if (backupSortPointA != null)
					{
						if (pt.First.Param > backupSortPointA.First.Param)
							backupSortPointA = pt;
					}
					else
					{
						backupSortPointA = pt;
					}
				}
			}
			// B is the nearest intersection at or above the cursor's parameter, so it is the leg
			// just ahead of the cursor.
			foreach (ICurveCurveIntPoint pt in intPoints)
			{
				if (pt.First.Param >= projCircle)
				{
					if (backupSortPointB != null)
					{
						if (pt.First.Param <= backupSortPointB.First.Param)
							backupSortPointB = pt;
					}
					else
					{
						backupSortPointB = pt;
					}
				}
			}

			// If nothing lies below the cursor, the sector wraps across the seam, so the highest
			// parameter bounds it. If nothing lies above, the lowest parameter does.
			if (backupSortPointA == null)
				backupSortPointA = maxParamPoint;
			if (backupSortPointB == null)
				backupSortPointB = minParamPoint;

			// With no intersections at all, the quadrant is undefined.
			if (backupSortPointA == null || backupSortPointB == null) return false;

			// Determine Direction
			toCursor = backupSortPointA.Point - centerPt;
			Direction dirV1 = toCursor.Direction;
			toCursor = backupSortPointB.Point - centerPt;
			Direction dirV2 = toCursor.Direction;
			// Which line the first bound came from decides how the two directions map onto bitA
			// and bitB.
			if (lineIntPoints1.Contains(backupSortPointA))
			{
				// A bit is true when the sector's edge lies along that line's positive direction
				// from the center, and false when it lies on the opposite half.
				bitA = dirV1.IsSameAs(line1.Direction);
				bitB = dirV2.IsSameAs(line2.Direction);
			}
			else
			{
				bitB = dirV1.IsSameAs(line2.Direction);
				bitA = dirV2.IsSameAs(line1.Direction);
			}

			return true;
		}

		/// <summary>Changes the linear dimension text position.</summary>
		/// <param name="textNote">The text note on the dimension.</param>
		/// <param name="textPos">The point on the dimension lies.</param>
		/// <param name="dimPresentation">The dimension presentation (optional).</param>
		/// <param name="hitRadius">The hit radius for snapping (optional).</param>
		/// <remarks>
		/// The dim presentation and hit radius are optional. They will be used for pick text/move text like functionality.
		/// If the text position is close to the middle, it will lie in the middle. If the text position is far from the
		/// middle, it will be placed on the dimension curve corresponding to textPos point.
		/// </remarks>
		public static void ChangeLinearDimensionTextPosition(INote textNote, Point3D? textPos, IDimensionPresentation dimPresentation, double? hitRadius)
		{
			// This does nothing unless a presentation, a note and a position are all given.
			if (dimPresentation != null && textNote != null && textPos.HasValue)
			{
				ITrimmedCurve curve = dimPresentation.DimensionCurve;

				// Update leader frame
				if (textNote.EvaluatedFrame is IDimensionCurveNoteFrame dimFrame && curve != null)
				{
					// The text is placed at the parameter on the dimension curve nearest to the
					// requested position.
					double param = curve.ProjectPointToCurve(textPos.Value).Param;
					if (hitRadius.HasValue)
					{
						double midParam = curve.ProjectPointToCurve(curve.MidPoint).Param;
						// The text snaps to the midpoint when the projected position lies within
						// hitRadius of the curve's midpoint. Without a radius, it never snaps.
						if ((curve.Evaluate(param).Point - curve.MidPoint).Magnitude <= hitRadius.Value)
							param = midParam;
					}

					//Replace the text note with a new frame that uses a fresh parameter
					textNote.EvaluatedFrame = new LeaderCurveNoteFrame(Occurrence.GetMaster<INote>(textNote), Occurrence.GetMaster<IDimensionPresentation>(dimPresentation),
						new SymmetricIntervalOffset(curve.Interval, param), dimFrame);
				}
			}
		}
	}
}
