/*
 * Holds one sketch curve's resolved appearance (colour, line style, line weight, secondary weight,
 * trim-back and view scale) and draws the curve's polylines with it. The constructor settles these
 * values once, from the caller's arguments, the subject's overrides and layer, and the rendering
 * key. GetLineStyleRendering turns the stored polyline, or a clipped rendering taken from the
 * curve container, into pattern chains for non-continuous styles, and caches the result in a fast
 * field or a full field. DrawRendering picks DrawNormal or DrawLineWeight; both draw halo and
 * inner passes chosen by selection state and report a colour and width through crossColor and
 * crossWidthB.
 */
#pragma warning disable 1591

using System;
using System.Collections.Generic;
using System.Drawing;
using DxWrapper;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Sketch;
using Point3D = OblaLio.Geometry.Point3D;
using Vector3 = DxWrapper.Vector3;

namespace OblaLio.UserInterface
{
  public partial class ObjectLineStyleData
  {
    /// <summary>
    /// Serves two roles: its Polyline is the input to pattern chaining, and the object itself is
    /// returned as the rendering collection for continuous styles.
    /// </summary>
    private readonly IObjectPolylineData objectPolylineData;
    private readonly Color color;
    private readonly bool isColorOverriden;
    private readonly bool lineFontIsContinuous;

    public readonly double Scale;
    private readonly double lineWeight;
    private readonly double? secondaryLineWeight;
    private readonly ILineStyle lineStyle;
    private readonly double trimBack;

    internal int Index;

    /// <summary>
    /// Cache for fast requests. Once it is set, later fast calls return it without recomputing,
    /// whatever curve or container they pass.
    /// </summary>
    private ICollection<ICollection<Point3D[]>> noLineWeightRendering;
    /// <summary>
    /// Cache for full requests, kept the same way as the fast cache. Either cache may end up
    /// holding the same collection as the other.
    /// </summary>
    private ICollection<ICollection<Point3D[]>> lineWeightRendering;

    /// <summary>
    /// Passes Color.Empty, so the colour comes from the subject and is marked overridden only when
    /// the subject's own colour is overridden.
    /// </summary>
    public ObjectLineStyleData(IHasLayer subject, IObjectPolylineData objectPolylineData,
      LineStyleRenderingKey lineStyleRenderingKey, LineWeight? lw, ILineStyle ls)
      : this(subject, objectPolylineData, lineStyleRenderingKey, Color.Empty, lw, ls)
    {
    }

    /// <summary>
    /// The colour given marks the curve's colour overridden; Color.Empty leaves it to the subject (its
    /// override, else its layer's). A null weight or style is the subject's own (override, else layer).
    /// The weight is resolved by the key's detail settings when the key is a drafting one, else by the
    /// subject's; Scale is the key's view scale.
    /// </summary>
    public ObjectLineStyleData(IHasLayer subject, IObjectPolylineData objectPolylineData,
      LineStyleRenderingKey lineStyleRenderingKey, Color color, LineWeight? lw = null, ILineStyle ls = null)
    {
      this.objectPolylineData = objectPolylineData;
      IHasVisualOverride overrides = lineStyleRenderingKey.VisualOverride;
      IHasColor hasColor = subject as IHasColor;
      // A colour given by the caller always wins and counts as an override.
      if (!color.IsEmpty)
      {
        this.color = color;
        this.isColorOverriden = true;
      }
      else if (hasColor != null)
      {
        // Reached only when no colour was given and the subject implements IHasColor. A subject
        // without colour keeps the default Color.Empty, which is not marked as overridden.
        this.color = AppearanceHelper.GetColor(hasColor, overrides);
        this.isColorOverriden = AppearanceHelper.GetColorOverride(hasColor, overrides) != null;
      }

      this.lineStyle = ls ?? AppearanceHelper.GetLineStyle(subject, overrides);
      // With no resolvable style, the curve is treated as continuous, so GetLineStyleRendering
      // never chains it.
      this.lineFontIsContinuous = this.lineStyle == null || this.lineStyle.IsContinuous;
      this.Scale = lineStyleRenderingKey.ViewScale;

      // A caller-supplied weight takes precedence. Otherwise the subject's weight is resolved
      // through the key's visual override.
      LineWeight weight = lw ?? AppearanceHelper.GetLineWeight(subject, overrides, true);
      if (lineStyleRenderingKey.IsDrafting)
      {
        OblaLio.LineWeight.TryGetEffectiveLineWeight(weight, lineStyleRenderingKey.DefaultMediumWeight, lineStyleRenderingKey.DefaultThickWeight,
          lineStyleRenderingKey.DefaultThinWeight, out this.lineWeight, out this.secondaryLineWeight);
        // Trim-back applies in drafting only when the weight resolves to a secondary weight as
        // well. A single-weight line gets 0.0.
        this.trimBack = this.secondaryLineWeight.HasValue ? lineStyleRenderingKey.DefaultTrimBack : 0.0;
      }
      else
      {
        // Outside drafting, the subject's detail settings resolve the weight with Thin as the
        // fallback, and also supply the trim-back.
        LineStyleHelper.GetEffectiveLineWeightWithFallBack(DetailSettingsHelper.GetSettings(subject), weight, OblaLio.LineWeight.Thin,
          out this.lineWeight, out this.secondaryLineWeight, out this.trimBack);
      }
    }

    public IObjectPolylineData ObjectPolylineData
    {
      get { return objectPolylineData; }
    }

    public Color Color
    {
      get { return color; }
    }

    public bool IsColorOverriden
    {
      get { return isColorOverriden; }
    }

    public ILineStyle LineStyle
    {
      get { return lineStyle; }
    }

    public bool LineFontIsContinuous
    {
      get { return lineFontIsContinuous; }
    }

    public double LineWeight
    {
      get { return lineWeight; }
    }

    public double? SecondaryLineWeight
    {
      get { return secondaryLineWeight; }
    }

    public double TrimBack
    {
      get { return trimBack; }
    }
    /// <summary>
    /// Returns the polylines to draw, grouped per chain. For continuous styles this is the clipped
    /// rendering if one exists, else the stored polyline data. For patterned styles the polylines
    /// are broken into chains by GetLineStyleRendering's line style and cached per request kind.
    /// </summary>
    public ICollection<ICollection<Point3D[]>> GetLineStyleRendering(bool requestFast, ISketchCurve curve = null, ISketchCurveContainer sketchCurveContainer = null)
    {
      ICollection<ICollection<Point3D[]>> rendering = null;
      ISketchCurveContainerOcc sketchCurveContainerOcc = sketchCurveContainer as ISketchCurveContainerOcc;
      // A clipped rendering is used only when a curve and an ISketchCurveContainerOcc with a
      // non-null ClippedRendering are both supplied. It is looked up by the curve's master, not by
      // the curve itself.
      if (curve != null && sketchCurveContainerOcc != null && sketchCurveContainerOcc.ClippedRendering != null)
      {
        // If the master has no entry, rendering stays null and the unclipped polyline is used.
        sketchCurveContainerOcc.ClippedRendering.TryGetValue(curve.GetMaster(), out rendering);
      }

      // If this line isn't a line style, return the single polyline.
      if (this.LineFontIsContinuous)
        return rendering ?? objectPolylineData;

      // GetLineChains receives a non-zero weight. A weight that Accuracy treats as zero is
      // replaced by 0.0007, while lineWeight itself keeps its value.
      var nonNullableLineWeight = this.lineWeight;
      if (Accuracy.LengthIsZero(nonNullableLineWeight))
        nonNullableLineWeight = 0.0007;

      // Fast and full results are cached separately; DrawNormal and DrawLineWeight choose between
      // them from the scene's line-weight setting.
      if (requestFast)
      {
        if (noLineWeightRendering != null)
          return noLineWeightRendering;

        // Break the polyline at sharp corners to create line segment chains
        // and then get a new polyline for each style pattern break.
        if (lineStyle != null)
        {
          // Chains are computed afresh when the style has a simplified appearance or no full
          // rendering exists yet. Otherwise the fast path reuses the full rendering.
          if (lineStyle.HasSimplifiedAppearance || lineWeightRendering == null)
          {
            if (rendering != null)
            {
              // Each clipped polyline is chained separately and all resulting chains are gathered
              // into one flat list.
              var renderings = new List<ICollection<Point3D[]>>();
              foreach (var polyline in rendering.GetFirstMember())
              {
                renderings.AddRange(
                  lineStyle.GetLineChains(Direction.DirZ, polyline, closed: true, lineWeight: nonNullableLineWeight,
                    this.trimBack, this.secondaryLineWeight));
              }

              noLineWeightRendering = renderings;

            }
            else
            {
              // On this unclipped fast path the polyline is passed with closed set to true, as on
              // the unclipped full path further down.
              noLineWeightRendering = lineStyle.GetLineChains(
                Direction.DirZ, this.objectPolylineData.Polyline, closed: true, lineWeight: nonNullableLineWeight,
                this.trimBack, this.secondaryLineWeight);
            }
          }
          else
          {
            // For a style without simplified appearance, the already computed full chains stand in
            // for the fast ones, so the style is chained only once.
            this.noLineWeightRendering = this.lineWeightRendering;
          }

          // Whichever branch ran, the fast cache is now set, so the next fast call returns at the
          // check above.
          return noLineWeightRendering;
        }
      }
      else
      {
        // A cached full rendering is returned before any work, so the clipped lookup above has no
        // effect once this cache is set.
        if (lineWeightRendering != null)
          return lineWeightRendering;

        // Break the polyline at sharp corners to create line segment chains
        // and then get a new polyline for each style pattern break.
        if (lineStyle != null)
        {
          if (lineStyle.HasSimplifiedAppearance || lineWeightRendering == null)
          {
            if (rendering != null)
            {
              var renderings = new List<ICollection<Point3D[]>>();
              foreach (var polyline in rendering.GetFirstMember())
              {
                renderings.AddRange(
                  lineStyle.GetLineChains(Direction.DirZ, polyline, closed: true, lineWeight: nonNullableLineWeight,
                    this.trimBack, this.secondaryLineWeight));
              }

              lineWeightRendering = renderings;
            }
            else
            {
              // Without a clipped rendering, the whole stored polyline is chained, with closed set
              // to true as in every GetLineChains call here.
              lineWeightRendering = lineStyle.GetLineChains(
                Direction.DirZ, this.objectPolylineData.Polyline, closed: true, lineWeight: nonNullableLineWeight,
                this.trimBack, this.secondaryLineWeight);
            }
          }
          else
          {
            lineWeightRendering = noLineWeightRendering;
          }

          // The full cache is now set and is returned as is on later full requests.
          return lineWeightRendering;
        }
      }

      return this.objectPolylineData;
    }

    /// <summary>
    /// Dispatches to the weighted drawer only when the scene shows line weights and the curve's
    /// weight is non-zero. Otherwise it uses fixed-width pens. In both cases crossColor and
    /// crossWidthB are assigned on every path.
    /// </summary>
    public void DrawRendering(GraphicsScene scene, ISketchCurve sketchCurve, SelectionStyle selectionStyle, bool alt,
      bool layoutSketch, Color overrideColor, bool adjustColor, out Color crossColor, out float crossWidthB)
    {
      // When the weighted drawer runs, IsLineWeightEnabled is true here, so DrawLineWeight always
      // requests the full rendering.
      if (scene.IsLineWeightEnabled && !Accuracy.LengthIsZero(this.lineWeight))
        DrawLineWeight(scene, sketchCurve, selectionStyle, alt, layoutSketch, out crossColor, out crossWidthB);
      else
        DrawNormal(scene, selectionStyle, alt, layoutSketch, overrideColor, adjustColor, out crossColor, out crossWidthB);
    }


    /// <summary>
    /// Draws the curve with fixed pen widths in one of four modes: primary preselection highlight,
    /// other preselection highlight, unselected, and selected or mirrored image. Highlight modes
    /// draw a wide translucent halo first, then narrower inner passes over it. crossColor is the
    /// final value of hsl.
    /// </summary>
    public void DrawNormal(GraphicsScene view, SelectionStyle selectionStyle, bool alt, bool isSketchOnDatum, Color overrideColor, bool adjustColor,
          out Color crossColor, out float crossWidthB)
        {
            // Base halo width in pen units. Beams add 3, and most other halos add 2.
            const int haloBoxWidthB = 6;
            float width;
            Color drawColor;
            int argb;
            float saturation;
            // Beam and construction flags pick the inner pass below. A beam that is neither mirror
            // nor construction gets only the halo.
            bool isBeam = objectPolylineData.IsBeam;
            bool isConstruction = objectPolylineData.IsConstruction;

            // Set up rendering
            List<Vector3[]> polylines = new List<Vector3[]>();
            // The fast rendering is requested when the scene has line weights off, and the full
            // rendering when they are on.
            var sketchCurveRenderings = GetLineStyleRendering(requestFast: !view.IsLineWeightEnabled);
            foreach (var curveRendering in sketchCurveRenderings)
            {
                foreach (var renderedPoint3DArray in curveRendering)
                    polylines.Add(ConvertObject.ToDirectX(renderedPoint3DArray));
            }

            // Draw
            ColorHls hsl;
            // Primary preselection highlight, drawn only while the scene's preselection has
            // changed.
            if ((selectionStyle.IsHighlight) && (selectionStyle.IsPrimary) && (view.IsPreselectionChanged))
            {
                // The base is the secondary selection colour when alt is set, else the override
                // colour if given, else the curve's own colour.
                hsl = alt ? GraphicsScene.SecondarySelectionColor : (overrideColor.IsEmpty ? Color : overrideColor);
                hsl.Light = 0.5f;
                // A near-grey colour (saturation below 0.0001) gets hue 120 with its saturation
                // left as is. Any other colour has saturation forced to 0.75, so the halo tint is
                // uniform.
                if (hsl.Saturation < 0.0001)
                    hsl.Hue = 120.0f;
                else
                    hsl.Saturation = 0.75f;

                saturation = 1.0f;
                // With haloBoxWidthB = 6, the halo is 9 wide for a beam and 8 otherwise.
                width = isBeam ? haloBoxWidthB + 3 : haloBoxWidthB + 2;
                argb = -1;
                // Alpha 120 of 255 makes the halo translucent over what lies beneath.
                drawColor = Color.FromArgb(120, hsl);
                // Each pass wraps its Draw calls in a CustomLine.Pen using block, so the pen is
                // disposed before the next pass sets a different width, argb and saturation.
                using (CustomLine.Pen pen = new CustomLine.Pen(view.CustomLine, width, argb, saturation))
                {
                    foreach (Vector3[] polyline in polylines)
                        view.CustomLine.Draw(polyline, drawColor);
                }

                width = isBeam ? 3.5F : 3.0f;
                if (selectionStyle.IsSketchMirror)
                {
                    argb = -201326596;
                    saturation = 2.0f;
                    using (CustomLine.Pen pen = new CustomLine.Pen(view.CustomLine, width, argb, saturation))
                    {
                        foreach (Vector3[] polyline in polylines)
                            view.CustomLine.Draw(polyline, Color.Black);
                    }
                    width = 0.75f;
                    hsl.Light = 0.75f;
                    using (CustomLine.Pen pen = new CustomLine.Pen(view.CustomLine, width, argb, saturation))
                    {
                        foreach (Vector3[] polyline in polylines)
                            view.CustomLine.Draw(polyline, hsl);
                    }
                }
                else if (isConstruction)
                {
                    argb = -50529028; // better unchanging dark gray anti-alias
                    saturation = 1.0f;
                    using (CustomLine.Pen pen = new CustomLine.Pen(view.CustomLine, width, argb, saturation))
                    {
                        foreach (Vector3[] polyline in polylines)
                            view.CustomLine.Draw(polyline, Color.Black);
                    }
                }
                else if (!isBeam)
                {
                    argb = -1;
                    hsl.Light = 0.15f;
                    using (CustomLine.Pen pen = new CustomLine.Pen(view.CustomLine, width, argb, saturation))
                    {
                        foreach (Vector3[] polyline in polylines)
                            view.CustomLine.Draw(polyline, hsl);
                    }
                }
                crossWidthB = 1.0f;
            }
            else if ((selectionStyle.IsHighlight) && (view.IsPreselectionChanged))
            {
                // Non-primary preselection highlight. It uses the same base colour choice as the
                // primary case, but a different lightness scheme.
                hsl = alt ? GraphicsScene.SecondarySelectionColor : (overrideColor.IsEmpty ? Color : overrideColor);
                bool neutral = false;
                int haloAlpha;
                // On a datum sketch, lightness is flipped rather than fixed: a colour at lightness
                // 0.2 becomes 0.6, and one at 0.7 becomes 0.3.
                if (isSketchOnDatum)
                {
                    if (hsl.Light < 0.5f)
                        hsl.Light = 0.6f;
                    else
                        hsl.Light = 0.3f;
                    // Saturation is tripled, so 0.2 becomes 0.6.
                    hsl.Saturation *= 3.0f;
                    haloAlpha = 120;
                }
                else
                {
                    hsl.Light = 0.6f;
                    if (hsl.Saturation < 0.0001)
                    {
                        hsl.Hue = 120.0f;
                        // neutral records that the colour was grey, so later passes leave its
                        // saturation alone instead of forcing 0.875.
                        neutral = true;
                    }
                    else
                        hsl.Saturation = 0.75f;
                    haloAlpha = 120;
                }

                saturation = 1.0f;
                ColorHls hslHalo = hsl;
                // The datum-sketch halo is the narrow base width of 6. Other halos are 9 for beams
                // and 8 otherwise.
                width = isSketchOnDatum ? haloBoxWidthB : (isBeam ? haloBoxWidthB + 3 : haloBoxWidthB + 2);
                argb = -1;
                drawColor = Color.FromArgb(haloAlpha, hslHalo);
                using (CustomLine.Pen pen = new CustomLine.Pen(view.CustomLine, width, argb, saturation))
                {
                    foreach (Vector3[] polyline in polylines)
                        view.CustomLine.Draw(polyline, drawColor);
                }

                // Mirror images draw a dark core 3.5 wide, then a lighter one 2 wide, both in the
                // halo hue.
                if (selectionStyle.IsSketchMirror)
                {
                    width = 3.5F;
                    argb = -201326596;
                    saturation = 2.0f;
                    if (!neutral)
                        hslHalo.Saturation = 0.875f;
                    hslHalo.Light = 0.2f;
                    using (CustomLine.Pen pen = new CustomLine.Pen(view.CustomLine, width, argb, saturation))
                    {
                        foreach (Vector3[] polyline in polylines)
                            view.CustomLine.Draw(polyline, hslHalo);
                    }

                    width = 2.0f;
                    hslHalo.Light = 0.75f;
                    using (CustomLine.Pen pen = new CustomLine.Pen(view.CustomLine, width, argb, saturation))
                    {
                        foreach (Vector3[] polyline in polylines)
                            view.CustomLine.Draw(polyline, hslHalo);
                    }
                }
                else if (isConstruction)
                {
                    width = 1.0f;
                    argb = -50529028; // better unchanging dark gray anti-alias
                    hslHalo.Light = 0.15f;
                    if (!neutral)
                        hslHalo.Saturation = 0.875f;
                    using (CustomLine.Pen pen = new CustomLine.Pen(view.CustomLine, width, argb, saturation))
                    {
                        foreach (Vector3[] polyline in polylines)
                            view.CustomLine.Draw(polyline, hslHalo);
                    }
                }
                else if (!isBeam)
                {
                    width = 1.0f;
                    argb = -1;
                    // On a datum sketch the core uses the curve's stored colour, unchanged.
                    // Elsewhere it uses a dark version of the halo hue.
                    if (isSketchOnDatum)
                        drawColor = Color;
                    else
                    {
                        hslHalo.Light = 0.15f;
                        if (!neutral)
                            hslHalo.Saturation = 0.875f;
                        drawColor = hslHalo;
                    }
                    using (CustomLine.Pen pen = new CustomLine.Pen(view.CustomLine, width, argb, saturation))
                    {
                        foreach (Vector3[] polyline in polylines)
                            view.CustomLine.Draw(polyline, drawColor);
                    }
                }
                crossWidthB = 0.75f;
            }
            else if (selectionStyle == SelectionStyle.None)
            {
                // The colour counts as overridden for GetSketchColor when the curve's colour was
                // overridden or the caller passed an override colour.
                drawColor = GraphicsScene.GetSketchColor(overrideColor.IsEmpty ? Color : overrideColor, IsColorOverriden || !overrideColor.IsEmpty, adjustColor, false);
                
                // hsl is set here only so that crossColor reflects the drawn colour.
                hsl = (ColorHls)drawColor;

                crossWidthB = 0.75f;
                bool IsPrinting = view.IsPrinting;
                // Screen drawing goes through Gx.Device's thick-line mode. BeginThickLine must
                // precede DrawThickPolyLine and EndThickLine must follow it. Printing skips both
                // calls.
                if (!IsPrinting)
                    Gx.Device.BeginThickLine(false, view.IsClipping,false);
                // Printing draws the converted polylines with a CustomLine pen, using a separate
                // pen setup for construction curves.
                if (view.IsPrinting)
                {
                    ICustomLine ctx = view.CustomLine;
                    using (isConstruction ? new CustomLine.Pen(ctx, -1.0f, -50529028, 1.0f) : new CustomLine.Pen(ctx, 0.0f, -1, 1.0f))
                    {
                        foreach (Vector3[] polyline in polylines)
                            ctx.Draw(polyline, drawColor);
                    }
                }
                else
                {
                    // The screen path draws the Point3D arrays directly from the rendering, not
                    // the converted DirectX polylines.
                    foreach (ICollection<Point3D[]> curveRendering in sketchCurveRenderings)
                    {
                        foreach (Point3D[] pt in (IEnumerable<Point3D[]>)curveRendering)
                            Gx.Device.DrawThickPolyLine(pt, -1.7000000476837158, drawColor);
                    }
                }
                if (!IsPrinting)
                    Gx.Device.EndThickLine();
            }
            else
            {
                // The curve is either selected or the resulting image of a selected curve.
                bool halo = false;
                // Colour precedence for a custom highlight is: the selection style's colour, then
                // the scene's highlight colour, then the override colour or the curve's colour.
                if (selectionStyle.IsCustomHighlight)
                {
                    if (selectionStyle.Color.IsEmpty)
                    {
                        if (GraphicsScene.HighlightColor.IsEmpty)
                        {
                            hsl = overrideColor.IsEmpty ? Color : overrideColor;
                        }
                        else
                        {
                            hsl = GraphicsScene.HighlightColor;
                        }
                    }
                    else
                    {
                        hsl = selectionStyle.Color;
                    }
                    halo = true;
                }
                else if (selectionStyle.IsSecondary)
                {
                    hsl = Color.LightBlue;
                }
                else
                {
                    hsl = overrideColor.IsEmpty ? Color : overrideColor;
                    halo = true;
                }

                // Halo tint: lightness 0.75, grey colours get hue 120, and others get saturation
                // 0.875.
                if (halo)
                {
                    hsl.Light = 0.75f;
                    if (hsl.Saturation < 0.0001)
                        hsl.Hue = 120.0f;
                    else
                        hsl.Saturation = 0.875f;
                }

                // The selected halo is 9 wide for beams and the base 6 otherwise, drawn at alpha
                // 130.
                width = isBeam ? haloBoxWidthB + 3 : haloBoxWidthB;
                argb = -1;
                saturation = 1.0f;
                drawColor = Color.FromArgb(130, hsl);
                using (CustomLine.Pen pen = new CustomLine.Pen(view.CustomLine, width, argb, saturation))
                {
                    foreach (Vector3[] polyline in polylines)
                        view.CustomLine.Draw(polyline, drawColor);
                }

                // Continue on by drawing the inner boundaries.
                hsl.Light = 0.75f;
                if (selectionStyle.IsSketchMirror)
                {
                    argb = -201326596;
                    width = 3.5F;
                    saturation = 2.0f;
                    using (CustomLine.Pen pen = new CustomLine.Pen(view.CustomLine, width, argb, saturation))
                    {
                        foreach (Vector3[] polyline in polylines)
                            view.CustomLine.Draw(polyline, hsl);
                    }

                    argb = -201326596;
                    width = 2.25f;
                    using (CustomLine.Pen pen = new CustomLine.Pen(view.CustomLine, width, argb, saturation))
                    {
                        foreach (Vector3[] polyline in polylines)
                            view.CustomLine.Draw(polyline, Color.Black);
                    }
                }
                else if (isConstruction)
                {
                    width = 2.0f;
                    argb = -50529028; // better unchanging dark gray anti-alias
                    saturation = 1.0f;
                    using (CustomLine.Pen pen = new CustomLine.Pen(view.CustomLine, width, argb, saturation))
                    {
                        foreach (Vector3[] polyline in polylines)
                            view.CustomLine.Draw(polyline, Color.Black);
                    }
                }
                else if (!isBeam)
                {
                    width = 1.0f;
                    argb = -1;
                    saturation = 1.0f;
                    hsl.Light = 0.15f;
                    using (CustomLine.Pen pen = new CustomLine.Pen(view.CustomLine, width, argb, saturation))
                    {
                        foreach (Vector3[] polyline in polylines)
                            view.CustomLine.Draw(polyline, hsl);
                    }
                }
                crossWidthB = 0.75f;
            }

            // The caller receives the last state of hsl, including any lightness changes made by
            // the inner passes.
            crossColor = hsl;
        }


        /// <summary>
        /// Counterpart of DrawNormal for scenes showing line weights. Every pass width is the
        /// curve's lineWeight times a factor, so highlights scale with the weight. Both width
        /// arguments get that same scaled primary weight, so the secondary weight plays no part in
        /// highlight passes.
        /// </summary>
        void DrawLineWeight(GraphicsScene view, ISketchCurve sketchCurve, SelectionStyle selectionStyle, bool alt,
          bool layoutSketch, out Color crossColor, out float crossWidthB)
        {
            // When called from DrawRendering this is false, so the full rendering is used.
            var requestFastLineRendering = !view.IsLineWeightEnabled;

            bool isConstruction = this.objectPolylineData.IsConstruction;
            var rendering = this.GetLineStyleRendering(requestFastLineRendering);

            Color drawColor;
            ColorHls hsl;
            if ((selectionStyle.IsHighlight) && (selectionStyle.IsPrimary) && (view.IsPreselectionChanged))
            {
                hsl = alt ? GraphicsScene.SecondarySelectionColor : this.Color;
                hsl.Light = 0.5f;
                if (hsl.Saturation < 0.0001)
                    hsl.Hue = 120.0f;
                else
                    hsl.Saturation = 0.75f;

                drawColor = Color.FromArgb(120, hsl);
                // The halo is 2.3 times the weight: a weight of 0.5 gives 1.15, and the black core
                // at 0.8 gives 0.4.
                var lineWeightFactor = 2.30;
                view.DrawLinesWithWeight(rendering,
                  lineWeight: (float)(this.lineWeight * lineWeightFactor),
                  secondaryLineWeight: (float?)(this.lineWeight * lineWeightFactor),
                  alpha: 1.0f, color: drawColor);

                lineWeightFactor = 0.80;

                // Here the mirror-style pair of passes depends on IsCustom, not on IsSketchMirror
                // as in DrawNormal.
                if (selectionStyle.IsCustom)
                {
                    view.DrawLinesWithWeight(rendering,
                      lineWeight: (float)(this.lineWeight * lineWeightFactor),
                      secondaryLineWeight: (float?)(this.lineWeight * lineWeightFactor),
                      alpha: 1.0f, color: Color.Black);

                    hsl.Light = 0.75f;
                    view.DrawLinesWithWeight(rendering,
                      lineWeight: (float)(this.lineWeight * lineWeightFactor),
                      secondaryLineWeight: (float?)(this.lineWeight * lineWeightFactor),
                      alpha: 1.0f, color: hsl);
                }
                else
                {
                    view.DrawLinesWithWeight(rendering,
                      lineWeight: (float)(this.lineWeight * lineWeightFactor),
                      secondaryLineWeight: (float?)(this.lineWeight * lineWeightFactor),
                      alpha: 1.0f, color: Color.Black);
                }
                crossWidthB = 1.0f;
            }
            else if ((selectionStyle.IsHighlight) && (view.IsPreselectionChanged))
            {
                hsl = alt ? GraphicsScene.SecondarySelectionColor : this.Color;
                bool neutral = false;
                int haloAlpha;
                // A layout sketch uses the flip-lightness-and-triple-saturation scheme that
                // DrawNormal applies to datum sketches.
                if (layoutSketch)
                {
                    if (hsl.Light < 0.5f)
                        hsl.Light = 0.6f;
                    else
                        hsl.Light = 0.3f;
                    hsl.Saturation *= 3.0f;
                    haloAlpha = 120;
                }
                else
                {
                    hsl.Light = 0.6f;
                    if (hsl.Saturation < 0.0001)
                    {
                        hsl.Hue = 120.0f;
                        neutral = true;
                    }
                    else
                        hsl.Saturation = 0.75f;
                    haloAlpha = 120;
                }

                ColorHls hslHalo = hsl;

                // Halo at 2.4 times the weight. The custom case repeats 2.4 as a dark pass, then
                // draws 1.2 in a light colour on top.
                double lineWeightFactor = 2.40f;
                drawColor = Color.FromArgb(haloAlpha, hslHalo);
                view.DrawLinesWithWeight(rendering,
                  lineWeight: (float)(this.lineWeight * lineWeightFactor),
                  secondaryLineWeight: (float?)(this.lineWeight * lineWeightFactor),
                  alpha: 1.0f, color: drawColor);

                if (selectionStyle.IsCustom)
                {
                    lineWeightFactor = 2.40f;
                    if (!neutral)
                        hslHalo.Saturation = 0.875f;
                    hslHalo.Light = 0.2f;
                    view.DrawLinesWithWeight(rendering,
                      lineWeight: (float)(this.lineWeight * lineWeightFactor),
                      secondaryLineWeight: (float?)(this.lineWeight * lineWeightFactor),
                      alpha: 1.0f, color: hslHalo);

                    lineWeightFactor = 1.2f;
                    hslHalo.Light = 0.75f;
                    view.DrawLinesWithWeight(rendering,
                      lineWeight: (float)(this.lineWeight * lineWeightFactor),
                      secondaryLineWeight: (float?)(this.lineWeight * lineWeightFactor),
                      alpha: 1.0f, color: hslHalo);
                }
                else if (isConstruction)
                {
                    lineWeightFactor = 1.0;
                    hslHalo.Light = 0.25f;
                    if (!neutral)
                        hslHalo.Saturation = 0.875f;
                    view.DrawLinesWithWeight(rendering,
                      lineWeight: (float)(this.lineWeight * lineWeightFactor),
                      secondaryLineWeight: (float?)(this.lineWeight * lineWeightFactor),
                      alpha: 1.0f, color: hslHalo);
                }
                else
                {
                    // Ordinary curves get a core at half the weight, in the stored colour on
                    // layout sketches and in a dark halo hue elsewhere.
                    lineWeightFactor = 0.5;
                    if (layoutSketch)
                        drawColor = this.Color;
                    else
                    {
                        hslHalo.Light = 0.25f;
                        if (!neutral)
                            hslHalo.Saturation = 0.875f;
                        drawColor = hslHalo;
                    }
                    view.DrawLinesWithWeight(rendering,
                      lineWeight: (float)(this.lineWeight * lineWeightFactor),
                      secondaryLineWeight: (float?)(this.lineWeight * lineWeightFactor),
                      alpha: 1.0f, color: drawColor);
                }

                crossWidthB = 0.75f;
            }
            else if (selectionStyle == SelectionStyle.None)
            {
                var IsPrinting = view.IsPrinting;
                // Screen drawing is bracketed by BeginThickLine and EndThickLine around
                // DrawWithLineWeights, as in DrawNormal. Printing skips both.
                if (!IsPrinting)
                    Gx.Device.BeginThickLine(false, view.IsClipping,false);

                hsl = this.Color;
                crossWidthB = 0.75f;

                // Delegates with no RenderSketchItem, so DrawWithLineWeights looks up no clipped
                // rendering and fetches its own rendering with the same fast flag.
                DrawWithLineWeights(view, sketchCurve, this.Color,
                view.CustomLine, true, requestFastLineRendering);

                if (!IsPrinting)
                    Gx.Device.EndThickLine();
            }
            else
            {
                // The curve is either selected or the resulting image of a selected curve.
                hsl = this.Color;
                // Selected curves: secondary selection is light blue and untinted, while others
                // get the lightness 0.75 halo tint.
                if (selectionStyle.IsSecondary)
                {
                    hsl = new ColorHls(Color.LightBlue);
                }
                else
                {
                    hsl.Light = 0.75f;
                    if (hsl.Saturation < 0.0001)
                        hsl.Hue = 120.0f;
                    else
                        hsl.Saturation = 0.875f;
                }

                // Outer pass at 1.4 times the weight. Inner black passes follow at 1.1 for custom
                // and construction curves, and at 0.4 for others.
                double lineWeightFactor = 1.40f;
                view.DrawLinesWithWeight(rendering,
                  lineWeight: (float)(this.lineWeight * lineWeightFactor),
                  secondaryLineWeight: (float?)(this.lineWeight * lineWeightFactor),
                  alpha: 1.0f, color: hsl);

                // Continue on by drawing the inner boundaries.
                hsl.Light = 0.75f;
                if (selectionStyle.IsCustom)
                {
                    lineWeightFactor = 1.20f;
                    view.DrawLinesWithWeight(rendering,
                      lineWeight: (float)(this.lineWeight * lineWeightFactor),
                      secondaryLineWeight: (float?)(this.lineWeight * lineWeightFactor),
                      alpha: 1.0f, color: hsl);

                    lineWeightFactor = 1.10f;
                    view.DrawLinesWithWeight(rendering,
                      lineWeight: (float)(this.lineWeight * lineWeightFactor),
                      secondaryLineWeight: (float?)(this.lineWeight * lineWeightFactor),
                      alpha: 1.0f, color: Color.Black);
                }
                else if (isConstruction)
                {
                    lineWeightFactor = 1.10;

                    view.DrawLinesWithWeight(rendering,
                      lineWeight: (float)(this.lineWeight * lineWeightFactor),
                      secondaryLineWeight: (float?)(this.lineWeight * lineWeightFactor),
                      alpha: 1.0f, color: Color.Black);
                }
                else
                {
                    lineWeightFactor = 0.400;
                    view.DrawLinesWithWeight(rendering,
                      lineWeight: (float)(this.lineWeight * lineWeightFactor),
                      secondaryLineWeight: (float?)(this.lineWeight * lineWeightFactor),
                      alpha: 1.0f, color: Color.Black);
                }
                crossWidthB = 0.75f;
            }

            crossColor = hsl;
        }

        /// <summary>
        /// Draws the rendering at the curve's true weight. A zero weight goes through either the
        /// print path or Gx.Device thin lines, and any other weight through the scene's weighted
        /// drawer. Screen callers must already be inside BeginThickLine and EndThickLine.
        /// </summary>
        internal void DrawWithLineWeights(GraphicsScene scene, ISketchCurve sketchCurve,
          Color drawColor, ICustomLine customLine, bool isDrafting, bool requestFastLineRendering, RenderSketchItem item = null)
        {
            // The clipped rendering is used only when an item with an ISketchCurveContainerOcc
            // container is given, subject to the caching rules of GetLineStyleRendering.
            var rendering = this.GetLineStyleRendering(requestFastLineRendering, sketchCurve, item?.SketchCurveContainer ?? null);
            if (Accuracy.LengthIsZero(this.lineWeight))
            {
                if (scene.IsPrinting)
                {
                    // A polyline is printed as a true curve only when IncubatorOptions.PrintCurves
                    // is on, the curve is trimmed to a printable kind, the polyline has more than
                    // two points, and PrintPolyAsCurve reports success. Otherwise it is drawn with
                    // the custom line.
                    bool canPrintAsCurve = false;
                    if (IncubatorOptions.PrintCurves && sketchCurve != null)
                    {
                        var trimmed = sketchCurve.TrimmedCurve;
                        if (trimmed != null)
                            canPrintAsCurve = GraphicsScene.CanPrintAsCurve(trimmed.Curve);
                    }
                    foreach (var curveRendering in rendering)
                    {
                        foreach (var pt in curveRendering)
                        {
                            // Short polylines of one or two points always fall back to the custom
                            // line.
                            if (canPrintAsCurve && pt.Length > 2 && scene.PrintPolyAsCurve(pt, sketchCurve.IsPeriodic, drawColor, customLine.Width))
                                continue;
                            customLine.Draw(ConvertPosition.ArrayToDirectX(pt), drawColor);
                        }
                    }
                }
                else
                {
                    // Width 0 is passed for zero-weight screen drawing.
                    foreach (var curveRendering in rendering)
                    {
                        foreach (var pt in curveRendering)
                            Gx.Device.DrawThickPolyLine(pt, 0, drawColor);
                    }
                }
            }
            else
            {
                // For weighted drawing, curve printing depends only on the trimmed curve's kind,
                // not on IncubatorOptions.PrintCurves. The periodic flag is passed only when curve
                // printing is possible.
                bool canPrintAsCurve = false;
                bool isPeriodic = false;
                if (sketchCurve != null)
                {
                    var trimmed = sketchCurve.TrimmedCurve;
                    if (trimmed != null && GraphicsScene.CanPrintAsCurve(trimmed.Curve))
                    {
                        canPrintAsCurve = true;
                        isPeriodic = sketchCurve.IsPeriodic;
                    }
                }
                // Here the real secondary weight is passed, unlike the scaled highlight passes in
                // DrawLineWeight.
                scene.DrawLinesWithWeight(rendering, canPrintAsCurve, isPeriodic, (float)this.lineWeight, (float?)this.secondaryLineWeight, color: drawColor);
            }
        }


        /// <summary>
        /// Returns the resolved curve colour, turning white into black. The comparison is by ARGB
        /// value, so any colour equal to opaque white is replaced, whatever its name.
        /// </summary>
        internal static Color GetCurveColor(IHasColor hasColor, IHasVisualOverride overrides)
        {
            Color color = AppearanceHelper.GetColor(hasColor, overrides);
            if (color.ToArgb() == colorWhiteToArgb)
                color = Color.Black;
            return color;
        }

        /// <summary>
        /// Opaque white's ARGB value, computed once for the comparison in GetCurveColor.
        /// </summary>
        static readonly int colorWhiteToArgb = Color.White.ToArgb();
    }
}
#pragma warning restore 1591
