/*
 * Builds the outline frames ("flagnotes") that surround annotation text, and a text reference that
 * keeps a datum symbol's identifier in step with its note. Each flagnote's Update runs the base
 * Update first and then sets four margins from the measured text fields, so that the text box
 * takes on the frame's size. It then calls AdjustText, and only when that returns false does it
 * rebuild the outline polyline in text-local coordinates; the round shapes also rebuild the exact
 * curves. TrimmedCurves later maps those stored curves to model space. DatumSymbolTextReference
 * picks either a circle flagnote or a bordered margin layout, ensures an embedded
 * "DatumIdentifier" reference exists, and rewrites it from the presentation; OnUpdateEnabled sends
 * edits back through a rename command.
 */
using OblaLio.Geometry;
using OblaLio.Annotations;
using System;
using System.Collections.Generic;
using System.Drawing;
#pragma warning disable 1591

namespace OblaLio.Annotations
{
  #region Specialized Flagnotes
  /// <summary>
  /// Left flag note type.
  /// </summary>
  [Serializable]
  public sealed class LeftFlagFlagnote : Flagnote
  {
    /// <summary>
    /// Sets the pointed end's slope: a point reaching height/2 up over a run of height/(2*sqrt3)
    /// gives edges at 60° to the horizontal, so the tip angle is 60°.
    /// </summary>
    private static readonly double sqrt3 = Math.Sqrt(3.0);
    
    /// <summary>
    /// Constructor.
    /// </summary>
    public LeftFlagFlagnote() : base()
    {
    }

    public override FlagnoteType Type
    {
      get { return FlagnoteType.LeftFlag; }
    }

    /// <summary>
    /// Update the flagnote to surround its text.
    /// </summary>
    /// <param name="text">Text that should be surrounded by the flagnote.</param>
    /// <returns></returns>
    public override bool Update(IText text)
    {
      if (!base.Update(text))
        return false;

      ITextRunProperties textProperties = text.Paragraphs[0].Properties.TextProperties;

      // Top and bottom margins always sum to FontSize; the descent shifts them apart. For example,
      // with FontSize 10 and descent 2 the bottom margin is 4 and the top is 6.
      bottomMargin = textProperties.FontSize / 2.0 - descent / 2.0;
      topMargin = textProperties.FontSize / 2.0 + descent / 2.0;
      // The left margin equals the tip's horizontal run over the full framed height. For example,
      // text height 12 plus margins 4 and 6 gives 22, and 22/(2*sqrt3) ≈ 6.35.
      leftMargin = (textHeightWithoutFlagnoteMargins + bottomMargin + topMargin) / (2.0 * sqrt3);
      // The right side is flat, so it only gets one zero-width character of padding.
      rightMargin = zeroWidth;

      // When the text is narrower than MinimumWidthInChars zero-widths, the shortfall is split
      // evenly between both sides. For example, zeroWidth 6 with a minimum of 4 needs 24; text 15
      // wide adds 4.5 to each side.
      if (MinimumWidthInChars > 0 && textWidthWithoutFlagnoteMargins < zeroWidth * MinimumWidthInChars)
      {
        leftMargin += (zeroWidth * MinimumWidthInChars - textWidthWithoutFlagnoteMargins) / 2.0;
        rightMargin += (zeroWidth * MinimumWidthInChars - textWidthWithoutFlagnoteMargins) / 2.0;
      }

      // When AdjustText returns true, the previously stored polylines are kept unchanged.
      if (!AdjustText(text))
      {
        // The closed outline goes from the left tip along the top to the flat right edge and back
        // along the bottom, ending on the start point so that the polyline closes.
        Point3D[] form = new Point3D[]
        {
          new Point3D(0.0, text.Height / 2.0, 0),
          new Point3D(text.Height / (2.0 * sqrt3), text.Height, 0),
          new Point3D(text.Width, text.Height, 0),
          new Point3D(text.Width, 0, 0),
          new Point3D(text.Height / (2.0 * sqrt3), 0, 0),
          new Point3D(0.0, text.Height / 2.0, 0)
        };

        // The collection is cleared first, so the frame is always drawn as exactly this one
        // polyline.
        polylines.Clear();
        polylines.Add(form);
      }

      return true;
    }
  }

  /// <summary>
  /// Hexagon type flagnote.
  /// </summary>
  [Serializable]
  public sealed class HexagonFlagnote : Flagnote
  {
    private static readonly double sqrt3 = Math.Sqrt(3.0);
    
    public HexagonFlagnote() : base()
    {
    }

    public override FlagnoteType Type
    {
      get { return FlagnoteType.Hexagon; }
    }

    public override bool Update(IText text)
    {
      if (!base.Update(text))
        return false;

      if (MinimumWidthInChars > 0 && textWidthWithoutFlagnoteMargins < zeroWidth * MinimumWidthInChars)
      {
        // Widens the width field itself by the shortfall before the diagonal is taken, so the
        // minimum width feeds into the hexagon size rather than into the margins.
        width += zeroWidth * MinimumWidthInChars - textWidthWithoutFlagnoteMargins;
      }
      // The diagonal of the text box is the starting size, so that the box corners fit inside the
      // shape.
      double length = Math.Sqrt(width * width + height * height);
      // Enlarges the diagonal by a factor of 2 - sqrt3/2 ≈ 1.134. For example, a 30 by 40 box
      // gives 50, which becomes about 56.70.
      length += length * (1.0 - sqrt3 / 2.0);

      // Here length*sqrt3/2 is the vertical extent, and the margins centre the text in it, offset
      // by the full descent. For example, 56.70 * 0.866 ≈ 49.10; with text height 12 each margin
      // is about 18.55, minus or plus the descent.
      bottomMargin = (length * (sqrt3 / 2.0) - textHeightWithoutFlagnoteMargins) / 2.0 - descent;
      topMargin = (length * (sqrt3 / 2.0) - textHeightWithoutFlagnoteMargins) / 2.0 + descent;
      // The horizontal margins centre the text across the full length, with equal left and right.
      leftMargin = (length - textWidthWithoutFlagnoteMargins) / 2.0;
      rightMargin = leftMargin;

      if (!AdjustText(text))
      {
        // The vertices are at the left and right mid-heights and at the quarter and three-quarter
        // widths on the top and bottom edges; the last point repeats the first to close the
        // outline.
        Point3D[] form = new Point3D[]
  {
    new Point3D(0.0, text.Height / 2.0, 0),
    new Point3D(text.Width / 4.0, text.Height, 0),
    new Point3D(3.0 * text.Width / 4.0, text.Height, 0),
    new Point3D(text.Width, text.Height / 2.0, 0),
    new Point3D(3.0 * text.Width / 4.0, 0, 0),
    new Point3D(text.Width / 4.0, 0, 0),
    new Point3D(0.0, text.Height / 2.0, 0)
  };

        polylines.Clear();
        polylines.Add(form);
      }

      return true;
    }
  }

  /// <summary>
  /// Both flag note type.
  /// </summary>
  [Serializable]
  public sealed class BothFlagFlagnote : Flagnote
  {
    private static readonly double sqrt3 = Math.Sqrt(3.0);

    /// <summary>
    /// Constructor.
    /// </summary>
    public BothFlagFlagnote() : base()
    {
    }

    public override FlagnoteType Type
    {
      get { return FlagnoteType.BothFlag; }
    }

    /// <summary>
    /// Update the flagnote to surround its text.
    /// </summary>
    /// <param name="text">Text that should be surrounded by the flagnote.</param>
    /// <returns></returns>
    public override bool Update(IText text)
    {
      if (!base.Update(text))
        return false;

      ITextRunProperties textProperties = text.Paragraphs[0].Properties.TextProperties;

      bottomMargin = textProperties.FontSize / 2.0 - descent / 2.0;
      topMargin = textProperties.FontSize / 2.0 + descent / 2.0;
      // Both ends are pointed, so both margins get the same tip run, calculated as in the
      // left-flag case.
      leftMargin = (textHeightWithoutFlagnoteMargins + bottomMargin + topMargin) / (2.0 * sqrt3);
      rightMargin = leftMargin;

      if (MinimumWidthInChars > 0 && textWidthWithoutFlagnoteMargins < zeroWidth * MinimumWidthInChars)
      {
        leftMargin += (zeroWidth * MinimumWidthInChars - textWidthWithoutFlagnoteMargins) / 2.0;
        // Both margins grow by the same half shortfall, so copying leftMargin keeps them equal.
        rightMargin = leftMargin;
      }
      
      if (!AdjustText(text))
      {
        // The outline has a 60° tip at both the left and right mid-heights, joined by straight top
        // and bottom edges that are inset by the tip run at each end.
        Point3D[] form = new Point3D[]
        {
          new Point3D(0.0, text.Height / 2.0, 0),
          new Point3D(text.Height / (2.0 * sqrt3), text.Height, 0),
          new Point3D(text.Width - text.Height / (2.0 * sqrt3), text.Height, 0),
          new Point3D(text.Width, text.Height / 2.0, 0),
          new Point3D(text.Width - text.Height / (2.0 * sqrt3), 0, 0),
          new Point3D(text.Height / (2.0 * sqrt3), 0, 0),
          new Point3D(0.0, text.Height / 2.0, 0)
        };

        polylines.Clear();
        polylines.Add(form);
      }

      return true;
    }
  }

  /// <summary>
  /// Octagon flagnote type.
  /// </summary>
  [Serializable]
  public sealed class OctagonFlagnote : Flagnote
  {
    /// <summary>
    /// The cosine of π/8 (22.5°), about 0.924, sets the octagon's proportions.
    /// </summary>
    private static readonly double cos11_25 =
      Math.Cos(Math.PI / 8.0);

    /// <summary>
    /// Constructor.
    /// </summary>
    public OctagonFlagnote() : base()
    {
    }

    public override FlagnoteType Type
    {
      get { return FlagnoteType.Octagon; }
    }

    public override bool Update(IText text)
    {
      if (!base.Update(text))
        return false;

      if (MinimumWidthInChars > 0 && textWidthWithoutFlagnoteMargins < zeroWidth * MinimumWidthInChars)
      {
        // As in the hexagon, the shortfall widens the width field before the diagonal is taken.
        width += zeroWidth * MinimumWidthInChars - textWidthWithoutFlagnoteMargins;
      }
      double length = Math.Sqrt(width * width + height * height);
      // Grows the diagonal by a factor of 2 - cos(π/8) ≈ 1.076. For example, 50 becomes about
      // 53.81.
      length += (1.0 - cos11_25) * length;
      // Every vertex below lies at distance apothem from the centre (r, r): r = apothem*cos(π/8)
      // and u = apothem*sin(π/8). Continuing the example, apothem ≈ 26.90, r ≈ 24.86 and u ≈
      // 10.30.
      double apothem = length / 2.0;
      double r = cos11_25 * apothem;
      double u = Math.Sqrt(apothem * apothem - r * r);

      // The margins centre the text in the 2r by 2r square, and the descent moves the text within
      // it.
      bottomMargin = r - textHeightWithoutFlagnoteMargins / 2.0 - descent;
      topMargin = r - textHeightWithoutFlagnoteMargins / 2.0 + descent;
      leftMargin = r - textWidthWithoutFlagnoteMargins / 2.0;
      rightMargin = leftMargin;

      if (!AdjustText(text))
      {
        // Each side of the square is cut at r-u and r+u. Because 2u equals sqrt2*(r-u), all eight
        // edges have the same length and the octagon is regular. The final point closes the loop.
        Point3D[] form = new Point3D[]
        {
          new Point3D(0.0, r + u, 0),
          new Point3D(r - u, 2 * r, 0),
          new Point3D(r + u, 2 * r, 0),
          new Point3D(2 * r, r + u, 0),
          new Point3D(2 * r, r - u, 0),
          new Point3D(r + u, 0, 0),
          new Point3D(r - u, 0, 0),
          new Point3D(0.0, r - u, 0),
          new Point3D(0.0, r + u, 0)
        };

        polylines.Clear();
        polylines.Add(form);
      }

      return true;
    }
  }

  /// <summary>
  /// Circle flagnote type.
  /// </summary>
  [Serializable]
  public sealed class CircleFlagnote : Flagnote
  {
    /// <summary>
    /// A full turn, so that the sampled polyline covers the whole circle.
    /// </summary>
    static private readonly Interval interval = new Interval(0, 2.0 * Math.PI);
    /// <summary>
    /// Constructor.
    /// </summary>
    public CircleFlagnote() : base()
    {
    }

    public override FlagnoteType Type
    {
      get { return FlagnoteType.Circle; }
    }

    /// <summary>
    /// Update the flagnote to surround its text.
    /// </summary>
    /// <param name="text">Text that should be surrounded by the flagnote.</param>
    /// <returns></returns>
    public override bool Update(IText text)
    {
      if (!base.Update(text))
        return false;

      if (MinimumWidthInChars > 0 && textWidthWithoutFlagnoteMargins < zeroWidth * MinimumWidthInChars)
      {
        // The shortfall widens the width field before the diameter is taken.
        width += zeroWidth * MinimumWidthInChars - textWidthWithoutFlagnoteMargins;
      }
      // Using the box diagonal as the diameter puts the corners of the text box on the circle.
      double diameter = Math.Sqrt(width * width + height * height);

      // For a note that is a datum symbol, the diameter ignores the text size and is fixed at
      // twice the font size. For example, FontSize 10 gives a circle 20 across.
      INote note = text.ParentEvaluation as INote;
      if (note != null && note.IsDatumSymbol)
      {
        ITextRunProperties textProperties = text.Paragraphs[0].Properties.TextProperties;
        diameter = 2.0 * textProperties.FontSize;
      }      

      // The margins centre the text in the diameter square, and half the descent shifts it
      // vertically.
      bottomMargin = (diameter - textHeightWithoutFlagnoteMargins) / 2.0 - descent / 2.0;
      topMargin = (diameter - textHeightWithoutFlagnoteMargins) / 2.0 + descent / 2.0;
      leftMargin = (diameter - textWidthWithoutFlagnoteMargins) / 2.0;
      rightMargin = leftMargin;

      if (!AdjustText(text))
      {
        // The circle is centred in the text box and lies in the XY plane, with radius half the
        // diameter.
        Circle circle = new Circle(new Point3D(text.Width / 2.0, text.Height / 2.0, 0), 
          Direction.DirX, Direction.DirY, diameter / 2.0);

        // The exact circle is kept in curves for TrimmedCurves, while the polyline is only a
        // sampled approximation at the default accuracy.
        curves.Clear();
        curves.Add(circle);

        Point3D[] form = circle.GetPolyline(interval, default(PolylineAccuracy));

        polylines.Clear();
        polylines.Add(form);
      }

      return true;
    }

    /// <summary>
    /// Requires an earlier Update that filled curves; the first entry must implement IHasGeometry.
    /// Returns one full, untrimmed circle.
    /// </summary>
    public override ICollection<ITrimmedCurve> TrimmedCurves(IText text, Matrix transformToModel)
    {
      List<ITrimmedCurve> result = new List<ITrimmedCurve>();

      // Because points are multiplied on the right, the translation to the text origin is applied
      // first and transformToModel second.
      Matrix tr1 = Matrix.CreateTranslation(text.Origin.X, text.Origin.Y, text.Origin.Z);

      Matrix cumulativeTransform = transformToModel * tr1;

      ICircle circle = ((IHasGeometry)curves[0]).GetGeometry<ICircle>().CreateTransformedCopy(cumulativeTransform);
      result.Add(TrimmedCurve.Create(circle));

      return result;
    }
  }

  /// <summary>
  /// Oblong flagnote type.
  /// </summary>
  [Serializable]
  public sealed class OblongFlagnote : Flagnote
  {
    /// <summary>
    /// A half turn, used to sample each end cap.
    /// </summary>
    static private readonly Interval interval = new Interval(0, Math.PI);
    /// <summary>
    /// Constructor.
    /// </summary>
    public OblongFlagnote() : base()
    {
    }

    public override FlagnoteType Type
    {
      get { return FlagnoteType.Oblong; }
    }

    /// <summary>
    /// Update the flagnote to surround its text.
    /// </summary>
    /// <param name="text">Text that should be surrounded by the flagnote.</param>
    /// <returns></returns>
    public override bool Update(IText text)
    {
      if (!base.Update(text))
        return false;

      ITextRunProperties textProperties = text.Paragraphs[0].Properties.TextProperties;

      bottomMargin = textProperties.FontSize / 2.0 - descent / 2.0;
      topMargin = textProperties.FontSize / 2.0 + descent / 2.0;
      // Each end-cap margin equals half the full framed height, which is the cap radius.
      leftMargin = (textHeightWithoutFlagnoteMargins + bottomMargin + topMargin) / 2.0;
      rightMargin = leftMargin;

      if (MinimumWidthInChars > 0 && textWidthWithoutFlagnoteMargins < zeroWidth * MinimumWidthInChars)
      {
        leftMargin += (zeroWidth * MinimumWidthInChars - textWidthWithoutFlagnoteMargins) / 2.0;
        rightMargin = leftMargin;
      }

      if (!AdjustText(text))
      {
        curves.Clear();

        // The left cap is centred at the left margin's x position, mid-height. It runs
        // counter-clockwise about +Z from the top point to the bottom point, so it bulges to the
        // left.
        Arc lArc = new Arc(new Point3D(leftMargin, text.Height / 2.0, 0), new Point3D(leftMargin, text.Height, 0),
          new Point3D(leftMargin, 0, 0), Direction.DirZ);

        // This samples the arc's underlying circle over the half-turn interval, not the Arc object
        // itself.
        Point3D[] lForm = lArc.Circle.GetPolyline(interval);

        curves.Add(lArc);

        // The right cap runs from the bottom to the top, so together with the left cap the loop
        // continues in one direction.
        Arc rArc = new Arc(new Point3D(text.Width - rightMargin, text.Height / 2.0, 0), 
          new Point3D(text.Width - rightMargin, 0,0), 
          new Point3D(text.Width - rightMargin, text.Height, 0), Direction.DirZ);

        Point3D[] rForm = rArc.Circle.GetPolyline(interval);

        curves.Add(rArc);

        // One slot more than both sample sets, so the first left sample can be repeated to close
        // the outline.
        Point3D[] form = new Point3D[lForm.Length + rForm.Length + 1];

        Array.Copy(lForm, 0, form, 0, lForm.Length);
        Array.Copy(rForm, 0, form, lForm.Length, rForm.Length);

        form[form.Length - 1] = lForm[0];

        polylines.Clear();
        polylines.Add(form);
      }

      return true;
    }

    public override ICollection<ITrimmedCurve> TrimmedCurves(IText text, Matrix transformToModel)
    {
      List<ITrimmedCurve> result = new List<ITrimmedCurve>();

      Matrix tr1 = Matrix.CreateTranslation(text.Origin.X, text.Origin.Y, text.Origin.Z);

      Matrix cumulativeTransform = transformToModel * tr1;

      // The indices depend on Update adding the left arc first and the right arc second.
      Arc lArc = curves[0] as Arc;
      Arc lReplacementArc = lArc.CreateTransformedCopy(cumulativeTransform);


      Arc rArc = curves[1] as Arc;
      Arc rReplacementArc = rArc.CreateTransformedCopy(cumulativeTransform);

      result.Add(lReplacementArc);
      // The bottom line joins the end of the left arc to the start of the right arc, and the top
      // line joins the right arc's end back to the left arc's start, giving a closed loop of four
      // pieces.
      result.Add(new LineSegment(cumulativeTransform * lArc.EndPoint, cumulativeTransform * rArc.StartPoint));
      result.Add(rReplacementArc);
      result.Add(new LineSegment(cumulativeTransform * rArc.EndPoint, cumulativeTransform * lArc.StartPoint));

      return result;
    }
  }

  /// <summary>
  /// Right oblong flagnote type.
  /// </summary>
  [Serializable]
  public sealed class RightOblongFlagnote : Flagnote
  {
    /// <summary>
    /// A half turn, used to sample the single right cap.
    /// </summary>
    static private readonly Interval interval = new Interval(0, Math.PI);
    /// <summary>
    /// Constructor.
    /// </summary>
    public RightOblongFlagnote() : base()
    {
    }

    public override FlagnoteType Type
    {
      get { return FlagnoteType.RightOblong; }
    }

    /// <summary>
    /// Update the flagnote to surround its text.
    /// </summary>
    /// <param name="text">Text that should be surrounded by the flagnote.</param>
    /// <returns></returns>
    public override bool Update(IText text)
    {
      if (!base.Update(text))
        return false;

      ITextRunProperties textProperties = text.Paragraphs[0].Properties.TextProperties;

      bottomMargin = textProperties.FontSize / 2.0 - descent / 2.0;
      topMargin = textProperties.FontSize / 2.0 + descent / 2.0;
      // The left side is flat with zero-width padding, and only the right side gets a cap of
      // radius half the framed height.
      leftMargin = zeroWidth;
      rightMargin = (textHeightWithoutFlagnoteMargins + bottomMargin + topMargin) / 2.0;

      if (MinimumWidthInChars > 0 && textWidthWithoutFlagnoteMargins < zeroWidth * MinimumWidthInChars)
      {
        leftMargin += (zeroWidth * MinimumWidthInChars - textWidthWithoutFlagnoteMargins) / 2.0;
        rightMargin += (zeroWidth * MinimumWidthInChars - textWidthWithoutFlagnoteMargins) / 2.0;
      }

      if (!AdjustText(text))
      {
        curves.Clear();

        // The cap runs from the bottom to the top around a centre inset by rightMargin from the
        // right edge.
        Arc arc = new Arc(new Point3D(text.Width - rightMargin, text.Height / 2.0, 0), 
          new Point3D(text.Width - rightMargin, 0, 0), 
          new Point3D(text.Width - rightMargin, text.Height, 0), Direction.DirZ);

        Point3D[] arcForm = arc.Circle.GetPolyline(interval);

        curves.Add(arc);

        // Three extra points: the top-left corner, the bottom-left corner and a repeat of the
        // first arc sample to close the outline.
        Point3D[] form = new Point3D[arcForm.Length + 3];

        Array.Copy(arcForm, 0, form, 0, arcForm.Length);

        form[form.Length - 3] = new Point3D(0.0, text.Height, 0);
        form[form.Length - 2] = new Point3D(0.0, 0.0, 0);
        form[form.Length - 1] = arcForm[0];

        polylines.Clear();
        polylines.Add(form);
      }

      return true;
    }

    public override ICollection<ITrimmedCurve> TrimmedCurves(IText text, Matrix transformToModel)
    {
      List<ITrimmedCurve> result = new List<ITrimmedCurve>();

      Matrix tr1 = Matrix.CreateTranslation(text.Origin.X, text.Origin.Y, text.Origin.Z);

      Matrix cumulativeTransform = transformToModel * tr1;

      Arc arc = curves[0] as Arc;
      Arc replacementArc = arc.CreateTransformedCopy(cumulativeTransform);

      result.Add(replacementArc);
      // The loop runs from the arc to the top-left corner, down the flat left edge to the origin,
      // then back to where the arc starts.
      result.Add(new LineSegment(cumulativeTransform * arc.EndPoint, cumulativeTransform * new Point3D(0.0, text.Height, 0)));
      result.Add(new LineSegment(cumulativeTransform * new Point3D(0.0, text.Height, 0), cumulativeTransform * new Point3D(0.0, 0.0, 0)));
      result.Add(new LineSegment(cumulativeTransform * new Point3D(0.0, 0.0, 0), cumulativeTransform * arc.StartPoint));

      return result;
    }
  }

  /// <summary>
  /// Left oblong flagnote type.
  /// </summary>
  [Serializable]
  public sealed class LeftOblongFlagnote : Flagnote
  {
    /// <summary>
    /// A half turn, used to sample the single left cap.
    /// </summary>
    static private readonly Interval interval = new Interval(0, Math.PI);

    /// <summary>
    /// Constructor.
    /// </summary>
    public LeftOblongFlagnote() : base()
    {
    }

    public override FlagnoteType Type
    {
      get { return FlagnoteType.LeftOblong; }
    }

    public override bool Update(IText text)
    {
      if (!base.Update(text))
        return false;

      ITextRunProperties textProperties = text.Paragraphs[0].Properties.TextProperties;

      bottomMargin = textProperties.FontSize / 2.0 - descent / 2.0;
      topMargin = textProperties.FontSize / 2.0 + descent / 2.0;
      // Mirrors the right-oblong case: a cap on the left and one zero-width of padding on the flat
      // right side.
      leftMargin = (textHeightWithoutFlagnoteMargins + bottomMargin + topMargin) / 2.0;
      rightMargin = zeroWidth;

      if (MinimumWidthInChars > 0 && textWidthWithoutFlagnoteMargins < zeroWidth * MinimumWidthInChars)
      {
        leftMargin += (zeroWidth * MinimumWidthInChars - textWidthWithoutFlagnoteMargins) / 2.0;
        rightMargin += (zeroWidth * MinimumWidthInChars - textWidthWithoutFlagnoteMargins) / 2.0;
      }

      if (!AdjustText(text))
      {
        curves.Clear();

        Arc arc = new Arc(new Point3D(leftMargin, text.Height / 2.0, 0), 
          new Point3D(leftMargin, text.Height, 0),
          new Point3D(leftMargin, 0, 0), 
          Direction.DirZ);

        Point3D[] arcForm = arc.Circle.GetPolyline(interval);

        curves.Add(arc);

        // After the arc samples come the bottom-right corner, the top-right corner and a repeat of
        // the first sample.
        Point3D[] form = new Point3D[arcForm.Length + 3];

        Array.Copy(arcForm, 0, form, 0, arcForm.Length);

        form[form.Length - 3] = new Point3D(text.Width, 0, 0);
        form[form.Length - 2] = new Point3D(text.Width, text.Height, 0.0);
        form[form.Length - 1] = arcForm[0];

        polylines.Clear();
        polylines.Add(form);
      }

      return true;
    }

    public override ICollection<ITrimmedCurve> TrimmedCurves(IText text, Matrix transformToModel)
    {
      List<ITrimmedCurve> result = new List<ITrimmedCurve>();

      Matrix tr1 = Matrix.CreateTranslation(text.Origin.X, text.Origin.Y, text.Origin.Z);

      Matrix cumulativeTransform = transformToModel * tr1;

      Arc arc = curves[0] as Arc;
      Arc replacementArc = arc.CreateTransformedCopy(cumulativeTransform);


      result.Add(replacementArc);
      // The loop runs from the arc's bottom end along the bottom to the right edge, up that edge,
      // and back along the top to the arc's start.
      result.Add(new LineSegment(cumulativeTransform * arc.EndPoint, 
        cumulativeTransform * new Point3D(text.Width, 0, 0)));
      result.Add(new LineSegment(cumulativeTransform * new Point3D(text.Width, 0, 0), 
        cumulativeTransform * new Point3D(text.Width, text.Height, 0)));
      result.Add(new LineSegment(cumulativeTransform * new Point3D(text.Width, text.Height, 0), 
        cumulativeTransform * arc.StartPoint));

      return result;
    }
  }

  #endregion //Specialized Flagnotes

  /// <summary>
  /// Text reference for datum symbols.
  /// </summary>
  [Serializable]
  public class DatumSymbolTextReference : TextReference
  {
    /// <summary>
    /// Set only while UpdateText runs, so that a nested call returns at once.
    /// </summary>
    [NonSerialized]
    private bool updateInProgress;

    /// <summary>
    /// The presentation's update state recorded at the last rewrite; it is compared by reference to
    /// decide whether to rewrite the identifier text.
    /// </summary>
    [NonSerialized]
    private IUpdateState prevDatumSymbolPresentationUpdateState;

    /// <summary>
    /// The identifier run's properties as last recorded, used to detect formatting changes.
    /// </summary>
    [NonSerialized]
    private ITextRunProperties prevTextRunProperties = new TextRunProperties((IRegularTextRun)null);

    protected DatumSymbolTextReference()
      : base()
    {
    }

    protected DatumSymbolTextReference(IDatumSymbolPresentation reference)
      : base(reference)
    {
      Argument.IsNotNull("reference", reference);
    }

    protected DatumSymbolTextReference(IDatumSymbolPresentation reference, string tag)
      : base(reference, tag)
    {
      Argument.IsNotNull("reference", reference);
    }

    /// <summary>
    /// The copy gets its own properties object matching the source's, but no recorded update state,
    /// so its first update sees the state as changed unless the presentation's state is null.
    /// </summary>
    protected DatumSymbolTextReference(DatumSymbolTextReference other, IReferenceTextRun parent)
      : base(other, parent)
    {
      this.prevTextRunProperties.MakeSameAs(other.prevTextRunProperties);
    }

    public override ITextReference CreateCopy(IReferenceTextRun parent)
    {
      return new DatumSymbolTextReference(this, parent);
    }

    /// <summary>
    /// Resolves the implicit note master's text and inserts the reference there.
    /// </summary>
    public static bool CreateDatumSymbolTextReference(IDatumSymbolPresentation datumSymbol, INote note, int position, out ITextReference datumSymbolTextReference)
    {
      IText noteText = ImplicitNote.GetImplicitNoteMaster<INote>(note).NoteText;
      return CreateDatumSymbolTextReference(datumSymbol, noteText, position, out datumSymbolTextReference);
    }

    /// <summary>
    /// Always returns true. It inserts the datum reference at the given position, then an editable,
    /// single-line "DatumIdentifier" reference into the inserted run's local text at position -1.
    /// </summary>
    public static bool CreateDatumSymbolTextReference(IDatumSymbolPresentation datumSymbol, IText text, int position, out ITextReference datumSymbolTextReference)
    {
      DetailSettingsHelper.GetSettings(datumSymbol);

      datumSymbolTextReference = new DatumSymbolTextReference(datumSymbol);

      IText ownerText = text.InsertReference(position, datumSymbolTextReference).LocalText;

      EmbeddedTextReference datumIdentifier = new EmbeddedTextReference("DatumIdentifier");
      datumIdentifier.EditTextEnabled = true;
      datumIdentifier.SingleLine = true;

      ownerText.InsertReference(-1, datumIdentifier);

      return true;
    }

    protected IDatumSymbolPresentation DatumSymbolPresentation
    {
      get { return Reference as IDatumSymbolPresentation; }
    }

    /// <summary>
    /// Lays out the owner text for the current frame setting, ensures the identifier reference
    /// exists, and rewrites its text only when something has changed.
    /// </summary>
    private void UpdateDatumSymbol(IDatumSymbolPresentation datumSymbolPresentation)
    {
      // With no presentation, the reference is marked Broken unless it sits in an implicit
      // reference note; in either case nothing else changes.
      if (datumSymbolPresentation == null)
      {
        if (!(parent.LocalText.ParentEvaluation is IImplicitReferenceNote))
          Broken = true;
        return;
      }

      // Half the font size is used for both the gap and the margins. For example, FontSize 10 with
      // a first-line descent of 2 gives left, right and space-before margins of 5, and a
      // space-after of 3.
      double textXYDistance = parent.Properties.FontSize / 2.0;
      IText ownerText = parent.LocalText;
      ITextProperties datumSymbolProperties = ownerText.Properties;

      IDetailSettings detailSettings = DetailSettingsHelper.GetSettings(datumSymbolPresentation);

      INote note = ownerText.ParentEvaluation as INote;
      ITextProperties implicitNoteMasterTextProperties = (note != null) ? note.NoteText.Properties : null;

      // For a circle frame, the note master's flagnote is replaced only when it is missing or of
      // another type. Margins are zeroed and the border is removed, because the circle supplies
      // the frame.
      if (detailSettings.DatumSymbolFrame == DatumSymbolFrame.Circle)
      {
        if (implicitNoteMasterTextProperties != null)
        {
          if (implicitNoteMasterTextProperties.Flagnote == null || implicitNoteMasterTextProperties.Flagnote.Type != FlagnoteType.Circle)
            implicitNoteMasterTextProperties.Flagnote = Flagnote.MakeFlagnote(FlagnoteType.Circle);
        }
        datumSymbolProperties.LeftMargin = datumSymbolProperties.RightMargin = datumSymbolProperties.SpaceAfter = datumSymbolProperties.SpaceBefore = 0;
        datumSymbolProperties.BorderLineColor = null;
      }
      else
      {
        // For any other frame, the flagnote is removed and a border in the first paragraph's text
        // colour is drawn with the margins.
        if (implicitNoteMasterTextProperties != null)
        {
          if (implicitNoteMasterTextProperties.Flagnote != null)
            implicitNoteMasterTextProperties.Flagnote = null;
        }
        datumSymbolProperties.LeftMargin = textXYDistance;
        datumSymbolProperties.RightMargin = textXYDistance;
        datumSymbolProperties.SpaceAfter = textXYDistance - ownerText.Paragraphs[0].Lines[0].Descent;
        datumSymbolProperties.SpaceBefore = textXYDistance;
        datumSymbolProperties.BorderLineColor = new Nullable<Color>(ownerText.Paragraphs[0].Properties.TextProperties.Color);
      }

      IReferenceTextRun datumIdentifierReference = ownerText.TryGetReferenceTextRunByTag("DatumIdentifier", false);
      // With no identifier reference, the text is converted only if it holds exactly one paragraph
      // with a single, non-empty, regular run. That run's text becomes the presentation's
      // identifier and is replaced by an embedded reference. Any other content marks the reference
      // Broken.
      if (datumIdentifierReference == null)
      {
        if (ownerText.Paragraphs.Count != 1 || ownerText.Paragraphs[0].Runs.Count != 1)
        {
          Broken = true;
          return;
        }

        ITextRun r = ownerText.Paragraphs[0].Runs[0];
        if (r is IReferenceTextRun)
        {
          Broken = true;
          return;
        }

        IRegularTextRun rtr = r as IRegularTextRun;
        if (rtr == null)
        {
          Broken = true;
          return;
        }

        string text = rtr.Text;
        if (string.IsNullOrEmpty(text))
        {
          Broken = true;
          return;
        }

        datumSymbolPresentation.DatumIdentifier = text;
        ownerText.DeleteAll();

        EmbeddedTextReference datumIdentifier = new EmbeddedTextReference("DatumIdentifier");
        datumIdentifier.EditTextEnabled = true;
        ownerText.InsertReference(-1, datumIdentifier);

        datumIdentifierReference = ownerText.TryGetReferenceTextRunByTag("DatumIdentifier", false);
      }

      // Forces the identifier reference to be editable, whether it was just created or already
      // existed.
      if (!datumIdentifierReference.TextReference.EditTextEnabled)
      {
        (datumIdentifierReference.TextReference as EmbeddedTextReference).EditTextEnabled = true;
      }

      IText identifierText = datumIdentifierReference.LocalText;

      // While the identifier text is itself updating, the method leaves Broken and the text
      // untouched.
      if (identifierText.UpdateInProgress)
      {
        return;
      }

      Broken = false;

      IUpdateState currentUpdateState = datumSymbolPresentation.UpdateState;

      bool stateIsDifferent = currentUpdateState != prevDatumSymbolPresentationUpdateState;

      // A rewrite happens when the run properties changed while the owner text is not updating, in
      // which case they are recorded first, or when the update state changed. Otherwise the method
      // stops here.
      if (!ownerText.UpdateInProgress && !prevTextRunProperties.Equals(datumIdentifierReference.Properties))
      {
        prevTextRunProperties.MakeSameAs(datumIdentifierReference.Properties);
      }
      else if (!stateIsDifferent)
      {
        return;
      }

      // Replaces the whole identifier with the presentation's value and records the state, so that
      // the next call can skip the rewrite.
      identifierText.DeleteAll();
      identifierText.InsertText(1, datumSymbolPresentation.DatumIdentifier);
      prevDatumSymbolPresentationUpdateState = currentUpdateState;
    }

    public override void UpdateText()
    {
      // Disabled updates and re-entrant calls are ignored; the finally block clears the flag even
      // when the update throws.
      if (!this.UpdateEnabled)
        return;

      if (this.updateInProgress)
        return;

      try
      {
        this.updateInProgress = true;

        UpdateDatumSymbol(this.DatumSymbolPresentation);
      }
      finally
      {
        this.updateInProgress = false;
      }
    }

    /// <summary>
    /// When updates are re-enabled, the first run of the identifier's first paragraph is read as
    /// the user's edit. If a presentation exists and the text is non-empty, it is applied through a
    /// rename command that sets DatumIdentifier.
    /// </summary>
    public override void OnUpdateEnabled(bool enabled)
    {
      if (enabled)
      {
        if (parent == null)
          return;

        IReferenceTextRun datumIdentifierReference = parent.LocalText.TryGetReferenceTextRunByTag("DatumIdentifier", false);
        if (datumIdentifierReference == null)
          return;

        IRegularTextRun rtr = datumIdentifierReference.LocalText.Paragraphs[0].Runs[0] as IRegularTextRun;

        IDatumSymbolPresentation datumSymbolPresentation = this.DatumSymbolPresentation;
        if (datumSymbolPresentation != null)
        {
          string newDatumIdentifier = rtr.Text;
          if (newDatumIdentifier.Length > 0)
          {
            UserInterface.Session.Current.ExecuteCommand(string.Format(OblaLio.Properties.Resources.RenameSetDatumCommand, newDatumIdentifier), new Task(() =>
            {
              datumSymbolPresentation.DatumIdentifier = newDatumIdentifier;
            }));
          }
        }
      }
    }

    /// <summary>
    /// Always single-line, whatever the base class allows.
    /// </summary>
    public override bool SingleLine
    { get { return true; } }
  }
}
