/*
 * Renders a dimension presentation into a graphics scene. Draw unpacks its parameters and calls
 * DrawDimensionPresentation, which resolves a color and passes it to the color overload. That
 * overload sets depth and blend state, refreshes master graphics when super-sketch resizing is
 * active, then draws the notes, annotation lines, all-around or all-over circles, the
 * foreshortened center cross and the arrowheads, and restores device state in a finally block.
 * TryApplyExpansionOnDimensionArrow enforces a minimum on-screen arrow size and is used by both
 * TrySelectDimensionArrow for hit-testing and DrawDimensionArrow for drawing. The pick members
 * report no hit and reject no children.
 */
using DxWrapper;
using DxWrapper.Generic;
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Geometry;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace OblaLio.UserInterface
{
  /// <summary>
  /// Draw methods for dimension presentations
  /// </summary>

  [OblaLio.Extension(typeof(OblaLio.IDimensionPresentation))]
  public class DimensionPresentationDrawMethods : IDrawMethods
  {
    #region IDrawMethods Members

    /// <summary>
    /// Interface entry point: the static overloads do all the work, so other code can draw a
    /// dimension presentation without building a DrawMethodsParams.
    /// </summary>
    public void Draw(DrawMethodsParams data)
    {
      IEvaluation subject = data.Master;
      GraphicsScene scene = data.Scene;
      SelectionStyle selectionStyle = data.SelectionStyle;
      DrawDimensionPresentation(subject, scene, selectionStyle);
    }

    /// <summary>
    /// The DimensionPresentationDrawMethods.Draw is an interface method and it cannot have ad-hoc parameters.  The overload taking a color adds the ability to
    /// provide an override color to render the dimension with.
    /// </summary>
    /// <param name="subject">dimension presentation</param>
    public static void DrawDimensionPresentation(IEvaluation subject, GraphicsScene scene, SelectionStyle selectionStyle)
    {
      // The default color comes from the appearance rules together with the scene's visual
      // overrides.
      Color color = AppearanceHelper.GetColor(subject as IDimensionPresentation, scene.VisualOverrides);
      DrawDimensionPresentation(subject, scene, selectionStyle, color);
    }

    /// <summary>
    /// Device depth and blend state are changed before the try block and restored in finally, so
    /// every early return below still restores them and clears the super-sketch scene. The passed
    /// color can still be replaced by the locked-group and invalid-fit colors.
    /// </summary>
    public static void DrawDimensionPresentation(IEvaluation subject, GraphicsScene scene, SelectionStyle selectionStyle, Color color)
    {
      IDetailSettings detailSettings = DetailSettingsHelper.GetSettings(subject);
      // This fill style is used only for arrowheads whose index is above 1, in
      // DrawArrowByFillStyleAndShape.
      LeaderTerminatorFillStyle defaultFillStyle = (LeaderTerminatorFillStyle)detailSettings.DefaultFillStyle;
      // The scene is published to the super-sketch context only for the length of this call; the
      // finally block sets it back to null under the same license check.
      if (License.Instance.IsSuperSketcherEnabled)
        Session.ApplicationContext.SuperSketchContext.DimensionScaleScene = scene;
      // The depth test depends on HideAnnotationsBehindModel; the returned token of the previous
      // state is kept so finally can restore it.
      int prevDepthState = Gx.Device.SetDepthState(Gx.DepthState(scene.HideAnnotationsBehindModel, false));
      int prevBlendState = Gx.Device.SetBlendState(DxWrapper.Device.BlendStateDoBlendDoWrite);
      try
      {
        IDimensionPresentation dp = subject as IDimensionPresentation;
        // A subject that is not a dimension presentation, or a null scene, draws nothing; the
        // finally block still runs.
        if (dp == null || scene == null)
          return;

        ISSDimensionPresentation ssDP = dp as ISSDimensionPresentation;
        // In super-sketch resize mode, a presentation whose visible override is false is skipped.
        // Otherwise the masters of every note and of the presentation are updated and the
        // dimension graphics are rebuilt, so the lines and arrows read below reflect the resized
        // state.
        if (ssDP != null && Session.ApplicationContext.SuperSketchContext.ShouldSuperSketchResizeDimensions)
        {
          if (!ssDP.GetVisibleOverride)
            return;
          foreach (INote note in dp.Notes)
          {
            IEvaluation noteMaster = Occurrence.GetMaster<INote>(note);
            noteMaster.Update();
          }
          IEvaluation dpMaster = Occurrence.GetMaster<IDimensionPresentation>(dp);
          dpMaster.Update();
          IDimensionPresentation dpMasterPres = Occurrence.GetMaster<IDimensionPresentation>(dp);
          // Dimension Graphics get updated when things change like the dimension curve or notes
          dpMasterPres.DimensionGraphics.MakeGraphics();
        }

        // An invalid display result draws nothing at all, notes included.
        if (!dp.CalculateDisplay().IsValid)
          return;

        // The argument passed to GetRendering is the negation of the scene's line-weight setting.
        ICollection<ICollection<Point3D[]>> lines = dp.DimensionGraphics.RenderedLineChains.GetRendering(!scene.IsLineWeightEnabled);
        ICollection<ArrowHeadDisplay> arrows = dp.DimensionGraphics.ArrowHeads;
        // If either collection is missing, nothing is drawn, because the notes are drawn only
        // after this check.
        if (lines == null || arrows == null)
          return;
        IPlane plane = dp.Plane;
        bool drawAllAroundCircle = false;
        bool drawAllOverCircle = false;
        double fcfHeight = 0;
        // Color precedence: a locked group turns the dimension dark red, and a fit tolerance
        // without a valid fit then turns it crimson. Crimson wins when both apply, and both
        // replace the caller's color.
        if (dp.IsInLockedGroup)
          color = Color.DarkRed;
        var tolerance = dp.Dimension.Tolerance;
        if (tolerance.Type == DimensionToleranceType.Fit && !dp.Dimension.HasValidFit)
          color = Color.Crimson;
        // Notes use the final color. The all-around and all-over symbols are detected only when
        // there is exactly one arrowhead.
        foreach (INote note in dp.Notes)
        {
          NoteDrawMethods.DrawNote(note, scene, null, selectionStyle, color);
          if (arrows.Count == 1)
          {
            // The break only leaves this note's slave loop. AllAround is tested first, so a frame
            // with both set counts as all-around. A later note can still set the other flag, and
            // fcfHeight then comes from the last match.
            foreach (IAnnotation slave in note.Slaves)
            {
              IFeatureControlFrameSymbol featureFrame = slave as IFeatureControlFrameSymbol;
              if (featureFrame != null && featureFrame.FeatureControlFrame != null)
              {
                if (featureFrame.FeatureControlFrame.AllAround)
                {
                  drawAllAroundCircle = true;
                  // The circle radius is half the font size scaled to model units, for example a
                  // scale of 1 and a font size of 3.5 give a radius of 1.75.
                  fcfHeight = featureFrame.TransformToModelScale * featureFrame.TextProperties.FontSize / 2;
                  break;
                }
                if (featureFrame.FeatureControlFrame.AllOver)
                {
                  drawAllOverCircle = true;
                  fcfHeight = featureFrame.TransformToModelScale * featureFrame.TextProperties.FontSize / 2;
                  break;
                }
              }
            }
          }
        }

        double lineWeight;
        // Starts from a thin weight and applies the detail settings and visual overrides; the two
        // trailing outputs are discarded.
        LineStyleHelper.GetEffectiveOverrideLineWeight(
          LineWeight.Thin, dp, detailSettings, scene.VisualOverrides,
          null, false, out lineWeight, out _, out _);
        bool useLineWeight = scene.IsLineWeightEnabled;
        // When line weights are off, or the effective weight is zero, both values are forced to
        // "no weight" so every later draw call treats line weight the same way.
        if (useLineWeight == false || Geometry.Accuracy.LengthIsZero(lineWeight))
        {
          lineWeight = 0;
          useLineWeight = false;
        }
        LineStyleId lineStyleId;
        LineStyleHelper.TryGetLineStyleFromObjectType(detailSettings, UserDetailSettings.AnnotationType, out lineStyleId);

        // Only angular dimensions draw their lines with the start offset.
        bool includeStartOffset = dp.Dimension is IAngularDimension;
        // Lines are always drawn with SelectionStyle.None; the caller's selection style reaches
        // only the notes.
        scene.DrawAnnotationLines(lineStyleId, lines, includeStartOffset, useLineWeight, lineWeight, null, color, SelectionStyle.None);

        // The circle is centered on the first point of the first polyline of the first chain. If
        // the lines are empty, no circle is drawn.
        if (drawAllAroundCircle || drawAllOverCircle)
        {
          Point3D[] circles;
          if (CollectionHelper.TryGetFirstMember(lines, out ICollection<Point3D[]> farray) &&
              CollectionHelper.TryGetFirstMember(farray, out circles))
          {
            scene.DrawCircle(color, fcfHeight, circles[0], plane.DirZ, useLineWeight, lineWeight);
            // All-over adds a concentric circle at half the radius, for example 1.75 and 0.875.
            if (drawAllOverCircle)
              scene.DrawCircle(color, fcfHeight / 2, circles[0], plane.DirZ, useLineWeight, lineWeight);
          }
        }

        IList<Point3D[]> forshortenedPolylines;
        // The cross is drawn only when a foreshortened center exists and the presentation is
        // foreshortened. Its polylines are wrapped into a single chain with the solid system
        // style.
        if (dp.TryGetForeshortenedCenter(out Point3D point, out Vector normal) && dp.Foreshortened)
        {
          if (DimensionExtensionLineJogHandleDrawMethods.TryGetForeshortenedCenterCross(detailSettings, plane, point, out forshortenedPolylines))
            scene.DrawAnnotationLines(OblaLio.SystemLineStyleId.SystemSolidId, new[] { CollectionHelper.ToArray(forshortenedPolylines) }, false,
              useLineWeight, lineWeight, null, color, SelectionStyle.None);
        }

        // Arrowheads are oriented by the master's plane, while the circles above use the
        // occurrence's plane.
        IPlane planeMaster = Occurrence.GetMaster<IDimensionPresentation>(dp).Plane;
        foreach (ArrowHeadDisplay arrow in arrows)
          DrawArrowByFillStyleAndShape(arrow.Index, scene, color, defaultFillStyle, planeMaster, lineWeight, useLineWeight, arrow);
      }
      finally
      {
        // Restores the states saved before the try, in the same depth-then-blend order.
        Gx.Device.SetDepthState(prevDepthState);
        Gx.Device.SetBlendState(prevBlendState);
        if (License.Instance.IsSuperSketcherEnabled)
          Session.ApplicationContext.SuperSketchContext.DimensionScaleScene = null;
      }
    }

    /// <summary>
    /// Enlarges an arrow shorter than 12 pixels to exactly 12 pixels and keeps its length-to-width
    /// ratio. For example, with a pixel size of 0.5, length 4 and width 2 become 6 and 3. Arrows
    /// with a non-positive size, or already long enough, are left unchanged.
    /// </summary>
    public static void TryApplyExpansionOnDimensionArrow(double pixelSize, ref double arrowLength, ref double arrowWidth)
    {
      const double minStackedLength = 12; //pixels
      if (arrowLength > 0 && arrowWidth > 0 && arrowLength < minStackedLength * pixelSize )
      {
        double arrowRatio = arrowLength / arrowWidth;
        arrowLength = minStackedLength * pixelSize;
        arrowWidth = arrowLength / arrowRatio;
      }
    }

    /// <summary>
    /// Hit-tests an enlarged arrow: both sizes are scaled by 1.4, then the minimum-size rule is
    /// applied. A filled arrow is shifted back along its direction by three quarters of the growth,
    /// so length 10 becomes 14 with an offset of 3 when the minimum does not apply. Shapes not
    /// handled in the switch return false.
    /// </summary>
    public static bool TrySelectDimensionArrow(ICursorRay cursorRay, GraphicsScene scene, IPlane plane,
      ArrowHeadDisplay arrow, out Point3D hitPoint)
    {
      const double expansionCoef = 1.4;
      double arrowLength = arrow.Length;
      double arrowWidth = arrow.Width;
      Vector expansionOffset = Vector.Zero;
      hitPoint = Point3D.Origin;
      double plainArrowLength = arrowLength;
      arrowLength = arrowLength * expansionCoef;
      arrowWidth = arrowWidth * expansionCoef;
      TryApplyExpansionOnDimensionArrow(scene.PixelSize, ref arrowLength, ref arrowWidth);
      if (arrow.FillStyle == LeaderTerminatorFillStyle.Filled)
      {
        double diff = Math.Abs(arrowLength - plainArrowLength);
        expansionOffset = (-arrow.Direction * (3d * diff / 4d));
      }

      switch (arrow.Shape)
      {
        case LeaderTerminatorShape.Arrow:
        case LeaderTerminatorShape.Tick:
          // Arrow and tick shapes are tested as the triangle built from the expanded size, with
          // the side direction perpendicular to both the arrow direction and the plane normal.
          if (!GraphicsScene.TryGetAnnotationArrowPointGeometry(arrow.Position + expansionOffset, arrow.Direction,
            Vector.Cross(arrow.Direction, plane.DirZ).Direction, arrowLength, arrowWidth, out Point3D[] arrowPoint))
            return false;
          return CursorRay.IsSelectTriangle(cursorRay, arrowPoint, out hitPoint);
        case LeaderTerminatorShape.Circle:
          // Circles are tested with the unexpanded length as radius; the ray's own hit radius
          // supplies the tolerance.
          return CurveHelper.SelectCircleInclusive(arrow.Position, arrow.Length, plane, cursorRay.Ray, cursorRay.HitRadius, out hitPoint);
        case LeaderTerminatorShape.Oblique:
          // A zero direction has no normal, so it cannot be selected.
          if (arrow.Direction.IsZero)
            return false;

          Direction normalDirectionA = LengthDimensionHelper.GetNormalDirection(arrow.Direction.UnitVector, plane.DirZ);
          if (!DatumTargetPoint.TryGetObliqueLineGeometry(arrowLength, arrow.Position, arrow.Direction, normalDirectionA, out Point3D[][] linesToDrawA))
            return false;
          var directionO2 = arrow.Direction;
          // The second oblique line runs the opposite way, with the plane normal also negated.
          var normalDirectionB = LengthDimensionHelper.GetNormalDirection(-directionO2.UnitVector, -plane.DirZ);
          if (!DatumTargetPoint.TryGetObliqueLineGeometry(arrowLength, arrow.Position, -directionO2, normalDirectionB, out Point3D[][] linesToDrawB))
            return false;

          // Both triangles share the first segment of line A, and each takes one endpoint of line
          // B's first segment, so together they cover the oblique mark.
          var lineA = new[] {linesToDrawA[0][0], linesToDrawA[0][1], linesToDrawB[0][0]};
          var lineB = new[] {linesToDrawA[0][0], linesToDrawA[0][1], linesToDrawB[0][1]};
          if (CursorRay.IsSelectTriangle(cursorRay, lineA, out hitPoint))
            return true;
          return CursorRay.IsSelectTriangle(cursorRay, lineB, out hitPoint);
      }
      return false;
    }

    /// <summary>
    /// With a null expandCoef the arrow is drawn at its stored size. Otherwise the minimum-size
    /// rule is applied, a filled arrow is scaled by the coefficient and offset back by three
    /// quarters of the growth (length 10 and coefficient 1.4 give an offset of 3), and line widths
    /// are multiplied by 3 with line weights or by 5 without.
    /// </summary>
    public static void DrawDimensionArrow(GraphicsScene scene, Color color, IPlane plane, double lineWeight, bool useLineWeight,
      ArrowHeadDisplay arrow, double? expandCoef)
    {
      double k = 1;
      double lineWeightMult = 1;
      Vector expansionOffset = Vector.Zero;
      double arrowLength = arrow.Length;
      double arrowWidth = arrow.Width;
      if (expandCoef != null)
      {
        TryApplyExpansionOnDimensionArrow(scene.PixelSize, ref arrowLength, ref arrowWidth);
        if (arrow.FillStyle == LeaderTerminatorFillStyle.Filled)
        {
          k = expandCoef.Value;
          var diff = Math.Abs(arrowLength - arrowLength * k);
          expansionOffset = (-arrow.Direction * (3d * diff / 4d));
        }
        if (useLineWeight)
          lineWeightMult = 3;
        else
          lineWeightMult = 5;
      }

      var lineWeightExpand = lineWeight * lineWeightMult;
      switch (arrow.Shape)
      {
        case LeaderTerminatorShape.Arrow:
        case LeaderTerminatorShape.Tick:
          scene.DrawArrow(color, arrow.Position + expansionOffset, arrow.Direction,
            Vector.Cross(arrow.Direction, plane.DirZ).Direction, arrowLength * k, arrowWidth * k, arrow.FillStyle, useLineWeight, lineWeightExpand, plane.DirZ);
          break;
        case LeaderTerminatorShape.Circle:
          // The normal is the Z axis of the inverse projection combined with the inverse world
          // transform. A filled circle uses it unless annotations are hidden behind the model, in
          // which case it uses the arrow direction.
          var normal = (scene.ProjectionInverse * scene.TransformWorldInverse).Matrix().DirZ;
          if (arrow.FillStyle == LeaderTerminatorFillStyle.Filled)
            scene.DrawFilledCircle(color, arrowLength * k, arrow.Position,
              scene.HideAnnotationsBehindModel ? arrow.Direction : normal);
          else
            scene.DrawCircle(color, arrowLength * k, arrow.Position, plane.DirZ, useLineWeight, lineWeightExpand);
          break;
        case LeaderTerminatorShape.Oblique:
          // A zero direction has no perpendicular, so nothing is drawn.
          if (arrow.Direction.IsZero)
            return;
          Direction normalDirection = LengthDimensionHelper.GetNormalDirection(arrow.Direction.UnitVector, plane.DirZ);
          scene.DrawObliqueLine(color, arrowLength * k, arrow.Position, useLineWeight, lineWeightExpand, plane.DirZ, arrow.Direction,
            normalDirection);
          break;
      }
    }

    /// <summary>
    /// Arrowheads with index 0 or 1 get shape-aware drawing. Any higher index is always drawn as an
    /// arrow with the detail settings' default fill style and the unexpanded line weight.
    /// </summary>
    private static void DrawArrowByFillStyleAndShape(int index, GraphicsScene scene, Color color, LeaderTerminatorFillStyle defaultFillStyle,
      IPlane plane, double lineWeight, bool useLineWeight, ArrowHeadDisplay arrow)
    {
      if (index <= 1)
        DrawDimensionArrow(scene, color, plane, lineWeight, useLineWeight, arrow, null);
      else
        scene.DrawArrow(color, arrow.Position, arrow.Direction,
          Vector.Cross(arrow.Direction, plane.DirZ).Direction, arrow.Length,
          arrow.Width, defaultFillStyle, useLineWeight, lineWeight, plane.DirZ);
    }

    #endregion

    #region IPickMethods Members

    /// <summary>
    /// Always returns an empty hit, so this class never produces a selection hit.
    /// </summary>
    public SelectionHit GetSelectionHit(IEvaluation subject, ICursorRay cursorRay)
    {
      return SelectionHit.Empty;
    }

    /// <summary>
    /// Always false, so children are never rejected early here.
    /// </summary>
    public bool QuickRejectChildren(IEvaluation subject, ICursorRay cursorRay)
    {
      return false;
    }

    #endregion

    #region IDrawMethods Members


    /// <summary>
    /// Always false: rendering from this class is never reported as clipped.
    /// </summary>
    public bool RenderingIsClipped
    {
      get { return false; }
    }

    #endregion
  }
}
