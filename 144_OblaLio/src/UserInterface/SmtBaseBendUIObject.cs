/*
 * Holds one sheet-metal bend, bead or cross-break preview on a face: its axis, direction, angle,
 * radius and optional bend allowance and vee die width. It draws the preview and hit-tests it in
 * the graphics view. Render draws the axis as a white halo with a coloured core and, when handles
 * are shown, adds two arc arrows at the axis midpoint and the extent lines from
 * ComputeExtentLines. ComputeExtentLines works on the master part and face, takes a flattened
 * width from the sheet-metal thickness and bend values, and offsets lines half that width to each
 * side of the axis. GetBoundaryCurves returns the same lines to other callers, and Advance cycles
 * the bend direction.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Diagnostics.CodeAnalysis;
using OblaLio.Collections;
using OblaLio.Commands.SheetMetal;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.SheetMetal;

namespace OblaLio.UserInterface
{
  [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling"), SuppressMessage("Microsoft.Maintainability", "CA1501:AvoidExcessiveInheritance")]
  partial class SmtBaseBendUIObject : UIObject, ICloneable<SmtBaseBendUIObject>, System.ICloneable
  {
    /// <summary>
    /// Chooses the kind of object: Bead changes the width formula in ComputeExtentLines, and
    /// CrossBreak hides the handles and keeps the axis black.
    /// </summary>
    readonly SmtBendUpHandler.CreateObjectType createObjectType;
    readonly INominalFace nomFace;
    /// <summary>
    /// Only the split-segment constructor sets this; in that case trimmedCurve is taken from the
    /// segment, and otherwise this stays null.
    /// </summary>
    readonly ISegment splitSegment;
    readonly ITrimmedCurve trimmedCurve;
    double angle;
    /// <summary>
    /// Null means no override is given; like veeDieWidth, it is passed to the BendSpecification
    /// that yields the flattened width.
    /// </summary>
    double? bendAllowanceOverride;
    BendUpSheetMetalCommand.BendDirection bendDirection;
    /// <summary>
    /// Starts false, so GetFirstHit reports nothing until the owner sets IsSelectable.
    /// </summary>
    bool isSelectable;
    double radius;
    double? veeDieWidth;

    public SmtBaseBendUIObject(UIObject parent, INominalFace nomFace, ITrimmedCurve trimmedCurve,
      BendUpSheetMetalCommand.BendDirection bendDirection, double angle, double radius, double? bendAllowanceOverride,
      double? veeDieWidth, SmtBendUpHandler.CreateObjectType createObjectType)
      : this(parent, nomFace, trimmedCurve, (ISegment)null, bendDirection, angle, radius, bendAllowanceOverride, veeDieWidth,
        createObjectType)
    {
    }

    public SmtBaseBendUIObject(UIObject parent, INominalFace nomFace, ISegment splitSegment,
      BendUpSheetMetalCommand.BendDirection bendDirection, double angle, double radius, double? bendAllowanceOverride,
      double? veeDieWidth, SmtBendUpHandler.CreateObjectType createObjectType)
      : this(parent, nomFace, (ITrimmedCurve)null, splitSegment, bendDirection, angle, radius, bendAllowanceOverride, veeDieWidth,
        createObjectType)
    {
      // Runs after the chained constructor has stored null and replaces it with whatever curve the
      // segment yields; a readonly field may still be assigned in a constructor body.
      splitSegment.TryGetTrimmedCurve(out trimmedCurve);
    }

    /// <summary>
    /// Shared constructor: stores the arguments as given, with no checks, while isSelectable and
    /// HasCustomValueOverride keep their default of false.
    /// </summary>
    SmtBaseBendUIObject(UIObject parent, INominalFace nomFace, ITrimmedCurve trimmedCurve, ISegment splitSegment,
      BendUpSheetMetalCommand.BendDirection bendDirection, double angle, double radius, double? bendAllowanceOverride,
      double? veeDieWidth, SmtBendUpHandler.CreateObjectType createObjectType)
      : base(parent)
    {
      this.nomFace = nomFace;
      this.trimmedCurve = trimmedCurve;
      this.splitSegment = splitSegment;
      this.bendDirection = bendDirection;
      this.angle = angle;
      this.radius = radius;
      this.bendAllowanceOverride = bendAllowanceOverride;
      this.veeDieWidth = veeDieWidth;
      this.createObjectType = createObjectType;
    }

    public bool IsSelectable
    {
      get { return isSelectable; }
      set { isSelectable = value; }
    }

    public BendUpSheetMetalCommand.BendDirection BendDirection
    {
      get { return bendDirection; }
    }

    public INominalFace Face
    {
      get { return nomFace; }
    }

    public ITrimmedCurve BendAxis
    {
      get { return trimmedCurve; }
    }

    public ISegment SplitSegment
    {
      get { return splitSegment; }
    }

    public double Angle
    {
      get { return angle; }
      set { angle = value; }
    }

    public double Radius
    {
      get { return radius; }
      set { radius = value; }
    }

    public double? BendAllowanceOverride
    {
      get { return bendAllowanceOverride; }
      set { bendAllowanceOverride = value; }
    }

    public double? VeeDieWidth
    {
      get { return veeDieWidth; }
      set { veeDieWidth = value; }
    }

    /// <summary>
    /// Returns the same field as BendDirection.
    /// </summary>
    public BendUpSheetMetalCommand.BendDirection Direction
    {
      get { return bendDirection; }
    }

    public bool HasCustomValueOverride
    {
      get;
      set;
    }

    /// <summary>
    /// Cycles BothNearSide to BothFarSide to OutsetNear. From OutsetNear it goes back to
    /// BothNearSide only when allowDisable is true, and otherwise to BothFarSide, so BothNearSide
    /// is then not reached again. Any other direction is left unchanged.
    /// </summary>
    public void Advance(bool allowDisable)
    {
      switch (bendDirection)
      {
        case BendUpSheetMetalCommand.BendDirection.BothNearSide:
          bendDirection = BendUpSheetMetalCommand.BendDirection.BothFarSide;
          return;
        case BendUpSheetMetalCommand.BendDirection.BothFarSide:
          bendDirection = BendUpSheetMetalCommand.BendDirection.OutsetNear;
          return;
        case BendUpSheetMetalCommand.BendDirection.OutsetNear:
          bendDirection = allowDisable
            ? BendUpSheetMetalCommand.BendDirection.BothNearSide
            : BendUpSheetMetalCommand.BendDirection.BothFarSide;
          return;
        default:
          return;
      }
    }

    public override MouseOperation MouseOperation
    {
      get { return MouseOperation.Rotate; }
    }


    /// <summary>
    /// Reports a hit only while the object is selectable, testing the arc from GetLineChain first
    /// and then the bend axis. GetLineChain always leaves hitRadius null, so both tests use the
    /// cursor ray's own hit radius.
    /// </summary>
    public override SelectionHit GetFirstHit(IGraphics renderer, ICursorRay cursorRay)
    {
      if (!isSelectable)
      {
        return SelectionHit.Empty;
      }
      double? hitRadius;
      ITrimmedCurve lineChain = GetLineChain(renderer, renderer.PixelSize, out hitRadius);
      // A non-line axis yields no arc, and the axis itself is then not tested either.
      if (lineChain == null)
      {
        return SelectionHit.Empty;
      }
      Point3D hitPoint;
      if (((IHasCurve)lineChain).Curve.TryIntersectLine(lineChain.Interval, cursorRay.Ray,
        hitRadius.HasValue ? hitRadius.GetValueOrDefault() : cursorRay.HitRadius, out hitPoint))
      {
        return new SelectionHit((object)this, hitPoint, cursorRay.Ray);
      }
      if (((IHasCurve)trimmedCurve).Curve.TryIntersectLine(trimmedCurve.Interval, cursorRay.Ray,
        hitRadius.HasValue ? hitRadius.GetValueOrDefault() : cursorRay.HitRadius, out hitPoint))
      {
        return new SelectionHit((object)this, hitPoint, cursorRay.Ray);
      }
      return SelectionHit.Empty;
    }

    /// <summary>
    /// Builds an arc from the axis midpoint and direction, with the screen-scaled handle radius;
    /// returns null when the axis is not a straight line.
    /// </summary>
    ITrimmedCurve GetLineChain(IGraphics render, double pixelSize, out double? hitRadius)
    {
      double arcRadius = PullToolHelper.CalcRadius(render, pixelSize);
      hitRadius = new double?();
      ILine line = ((IHasCurve)trimmedCurve).GetCurve<ILine>();
      if (line == null)
      {
        return null;
      }
      return PullToolHelper.GetArc(trimmedCurve.MidPoint, ((IHasDirection)line).Direction, arcRadius,
        Matrix.Identity);
    }

    /// <summary>
    /// Returns true without drawing once the face is no longer alive. It returns false only when
    /// handles are due and the axis is not a line, and true after drawing.
    /// </summary>
    public override bool Render(IGraphics render, double pixelSize, bool highLight)
    {
      if (!NominalHelper.IsAlive((IEvaluation)this.nomFace))
      {
        return true;
      }

      // Handles and extent lines are drawn except for cross-breaks and the BothNearSide direction;
      // in that direction only the axis is drawn, in dark red.
      bool showHandles = createObjectType != SmtBendUpHandler.CreateObjectType.CrossBreak &&
                         bendDirection != BendUpSheetMetalCommand.BendDirection.BothNearSide;
      Color lineColor;
      if (showHandles)
      {
        Color handleColor = PullToolHelper.GetHandleColor(IsDragging, highLight);
        double handleRadius = PullToolHelper.CalcRadius(render, pixelSize);
        Direction faceNormal = FaceGeometry.Normal(((IDesignFace)nomFace).ModelerFace);
        ILine line = ((IHasCurve)trimmedCurve).GetCurve<ILine>();
        if (line == null)
        {
          return false;
        }

        // The axis direction crossed with the face normal gives the in-face direction across the
        // bend; both branches take its direction.
        Vector vector = Vector.Cross(((IHasDirection)line).Direction, faceNormal);
        Direction sideDirection;
        if (Math.Abs(vector.Magnitude - 1.0) <= Accuracy.LengthAccuracy)
        {
          sideDirection = vector.Direction;
        }
        else
        {
          sideDirection = vector.Direction;
        }

        Direction arc1X;
        Direction arc1Y;
        Direction arc2X;
        Direction arc2Y;
        // Each arc is spanned by half-sums of the face normal and the side direction, so its axes
        // lie at 45 degrees between them. OutsetNear swaps which pair is each circle's X and Y,
        // which reverses the sweep of the arrows compared with the other cases.
        switch (bendDirection)
        {
          case BendUpSheetMetalCommand.BendDirection.BothFarSide:
            arc1X = (0.5 * (faceNormal + sideDirection)).Direction;
            arc1Y = (0.5 * (sideDirection - faceNormal)).Direction;
            arc2X = (0.5 * (-sideDirection + faceNormal)).Direction;
            arc2Y = (0.5 * (-sideDirection - faceNormal)).Direction;
            ToolHelper.GetHandleColor(handleColor, IsDragging, highLight);
            break;
          case BendUpSheetMetalCommand.BendDirection.OutsetNear:
            arc1X = (0.5 * (sideDirection - faceNormal)).Direction;
            arc1Y = (0.5 * (faceNormal + sideDirection)).Direction;
            arc2X = (0.5 * (-sideDirection - faceNormal)).Direction;
            arc2Y = (0.5 * (-sideDirection + faceNormal)).Direction;
            break;
          default:
            arc1X = (0.5 * (faceNormal + sideDirection)).Direction;
            arc1Y = (0.5 * (sideDirection - faceNormal)).Direction;
            arc2X = (0.5 * (-sideDirection + faceNormal)).Direction;
            arc2Y = (0.5 * (-sideDirection - faceNormal)).Direction;
            break;
        }

        Point3D midPoint = trimmedCurve.MidPoint;
        Circle circle1 = new Circle(midPoint, arc1X, arc1Y, handleRadius);
        // Both arrows use the same head size, angle and colour; only their circles differ.
        PullToolHelper.DrawArcArrow(render, pixelSize, Matrix.Identity, circle1, handleRadius * 0.15, handleColor,
          Math.PI / 4.0, CursorHintFlags.None, false);
        Circle circle2 = new Circle(midPoint, arc2X, arc2Y, handleRadius);
        PullToolHelper.DrawArcArrow(render, pixelSize, Matrix.Identity, circle2, handleRadius * 0.15, handleColor,
          Math.PI / 4.0, CursorHintFlags.None, false);
      }

      if (showHandles || createObjectType == SmtBendUpHandler.CreateObjectType.CrossBreak)
      {
        lineColor = Color.Black;
      }
      else
      {
        lineColor = Color.FromArgb(255, 150, 0, 0);
      }

      // The axis is drawn twice: a white halo of width 8 when highlighted and 5 otherwise, then a
      // core of width 3 in lineColor. Both layers use alpha 225 when highlighted and 150
      // otherwise.
      render.DrawLine
      (
        (IList<Point3D>)trimmedCurve.GetPolyline((PolylineAccuracy)GraphicsSceneContext.TessellationQuality),
          highLight ? 8 : 5,
          Color.FromArgb(highLight ? 225 : 150, Color.White),
          false);
      render.DrawLine((IList<Point3D>)trimmedCurve.GetPolyline(
        (PolylineAccuracy)GraphicsSceneContext.TessellationQuality), 3f,
        Color.FromArgb(highLight ? 225 : 150, lineColor), false);
      if (showHandles)
      {
        LineAppearance appearance;
        switch (bendDirection)
        {
          case BendUpSheetMetalCommand.BendDirection.BothFarSide:
            appearance = LineAppearance.SheetMetalBendExtentLineInner;
            break;
          case BendUpSheetMetalCommand.BendDirection.OutsetNear:
            appearance = LineAppearance.SheetMetalBendExtentLineOuter;
            break;
          default:
            appearance = LineAppearance.SheetMetalBendExtentLineInner;
            break;
        }

        // Extent lines are recomputed on each render from the current angle, radius and overrides,
        // so setter changes show on the next draw.
        foreach (ITrimmedCurve extentLine in SmtBaseBendUIObject.ComputeExtentLines(nomFace, this.trimmedCurve,
          angle, radius, veeDieWidth, bendAllowanceOverride, createObjectType))
        {
          Point3D[] polyline = extentLine.GetPolyline((PolylineAccuracy)GraphicsSceneContext.TessellationQuality);
          render.DrawLine
          (
            (IList<Point3D>)polyline, 3f, Color.FromArgb(150, Color.White), false);
          // Each extent line gets a translucent white underlay first, then the inner or outer
          // bend-extent appearance chosen by direction.
          render.DrawLine((IList<Point3D>)polyline, appearance);
        }
      }

      return true;
    }

    /// <summary>
    /// Public entry point for the same extent lines that Render draws.
    /// </summary>
    public static ICollection<ITrimmedCurve> GetBoundaryCurves(INominalFace nomFace, ITrimmedCurve trimmedCurve,
      BendUpSheetMetalCommand.BendDirection bendDirection, double angle, double radius, double? veeDieWidth,
      double? bendAllowanceOverride, SmtBendUpHandler.CreateObjectType createObjectType)
    {
      return SmtBaseBendUIObject.ComputeExtentLines(nomFace, trimmedCurve, angle, radius, veeDieWidth,
        bendAllowanceOverride, createObjectType);
    }

    /// <summary>
    /// Maps the axis into master coordinates and computes there. Returns an empty collection when
    /// the flattened width can't be found or is negative, or when the axis is not a line.
    /// </summary>
    static ICollection<ITrimmedCurve> ComputeExtentLines(INominalFace nomFace, ITrimmedCurve trimmedCurve, double angle,
      double radius, double? veeDieWidth, double? bendAllowanceOverride,
      SmtBendUpHandler.CreateObjectType createObjectType)
    {
      List<ITrimmedCurve> extentLines = new List<ITrimmedCurve>();
      IPart masterPart = Occurrence.GetMaster<IPart>(((IEvaluation)nomFace).GetParent<IPart>());
      INominalFace masterFace = Occurrence.GetMaster<INominalFace>(nomFace);
      Matrix transformFromMaster = TransformOcc.GetTransformFromMaster((IEvaluation)nomFace);
      ITrimmedCurve masterCurve = OblaLio.Geometry.TrimmedCurve.Create(trimmedCurve, transformFromMaster.Inverse);
      Point3D midPoint = masterCurve.MidPoint;
      INominalEdge bendEdge = null;
      // The bend edge is the first edge of the master face that contains the axis midpoint; the
      // face across it bounds the second extent line.
      foreach (INominalEdge edge in masterFace.Edges)
      {
        if (((ISpatial)((IDesignEdge)edge).ModelerEdge).ContainsPoint(midPoint))
        {
          bendEdge = edge;
          break;
        }
      }
      IFace modelerFace = ((IDesignFace)masterFace).ModelerFace;
      IFace face = null;
      if (bendEdge != null)
      {
        face = modelerFace.GetAdjacentFace(((IDesignEdge)bendEdge).ModelerEdge);
      }
      ISheetMetalBehavior sheetMetalBehavior;
      // For a sheet-metal part, the behavior, and so the thickness, is read from the folded part
      // of its unfold info; otherwise it is read from the part itself.
      if (masterPart.Type == PartType.Sheetmetal)
      {
        sheetMetalBehavior =
          SheetMetalBehavior.GetBehavior(SheetMetalUnfoldInfo.GetUnfoldInfo(masterPart).FoldedPart);
      }
      else
      {
        sheetMetalBehavior = SheetMetalBehavior.GetBehavior(masterPart);
      }
      double thickness = sheetMetalBehavior.Thickness;
      double length;
      if (createObjectType == SmtBendUpHandler.CreateObjectType.Bead)
      {
        // The bead width is the chord of a circle of radius r+t at distance t from its centre: r =
        // 3 and t = 1 give 2·sqrt(16 − 1) ≈ 7.75.
        length = 2.0 * Math.Sqrt((radius + thickness) * (radius + thickness) - thickness * thickness);
      }
      else if (!BendUpSheetMetalCommand.TryGetFlattenedBendWidth(sheetMetalBehavior,
        new BendSpecification((ITrimmedCurve)null, angle, radius, bendAllowanceOverride, veeDieWidth), out length))
      {
        return EmptyCollection<ITrimmedCurve>.Default;
      }

      // Other kinds take the flattened bend width from the bend specification; failure and a
      // negative width both yield no lines.
      if (length < 0.0)
      {
        return EmptyCollection<ITrimmedCurve>.Default;
      }

      Direction faceNormal = FaceGeometry.Normal(((IDesignFace)masterFace).ModelerFace);
      ILine line = ((IHasCurve)masterCurve).GetCurve<ILine>();
      if (line == null)
      {
        return EmptyCollection<ITrimmedCurve>.Default;
      }

      Direction edgeDirection = ((IHasDirection)line).Direction;
      // With both a bend edge and an adjacent face, the side direction follows the fin's
      // start-to-end vector on this face. Without them it keeps the axis direction, and both
      // extents trim against this face.
      if (bendEdge != null && face != null)
      {
        IFin fin = EdgeHelper.GetFin(((IDesignEdge)bendEdge).ModelerEdge, modelerFace);
        edgeDirection = (FinHelper.EndVertexPoint(fin) - FinHelper.StartVertexPoint(fin)).Direction;
      }
      else
      {
        face = modelerFace;
      }

      // Normal × edge direction lies in the face, across the axis; point1 and point2 sit length/2
      // to either side, so a length of 8 puts each 4 from the midpoint.
      Direction offsetDirection = Vector.Cross(faceNormal, edgeDirection).Direction;
      Point3D point1 = midPoint + length / 2.0 * offsetDirection;
      Point3D point2 = midPoint + length / 2.0 * -offsetDirection;
      ILine line1 = new Line(point1, ((IHasDirection)line).Direction);
      ILine line2 = new Line(point2, ((IHasDirection)line).Direction);
      // The first extent is trimmed by this face and the second by the adjacent face, or by this
      // face again when no adjacent face was found.
      ITrimmedCurve firstExtent = TrimHelper.TrimLineWithFlatFace(point1, line1, modelerFace);
      ITrimmedCurve secondExtent = TrimHelper.TrimLineWithFlatFace(point2, line2, face);
      if (createObjectType == SmtBendUpHandler.CreateObjectType.Bead)
      {
        // Bead extents skip the transform when it is the identity; otherwise they are mapped from
        // master to occurrence space.
        if (transformFromMaster.IsIdentity)
        {
          if (firstExtent != null)
          {
            extentLines.Add(firstExtent);
          }

          if (secondExtent != null)
          {
            extentLines.Add(secondExtent);
          }
        }
        else
        {
          if (firstExtent != null)
          {
            extentLines.Add(
              OblaLio.Geometry.TrimmedCurve.Create(firstExtent, transformFromMaster));
          }

          if (secondExtent != null)
          {
            extentLines.Add(
              OblaLio.Geometry.TrimmedCurve.Create(secondExtent, transformFromMaster));
          }
        }
      }
      else
      {
        Set<ITrimmedCurve> innerLines = new Set<ITrimmedCurve>();
        Set<ITrimmedCurve> outerLines = new Set<ITrimmedCurve>();
        bool computed;
        // With two faces, inner and outer results fill separate sets; with one face, both outputs
        // go into innerLines.
        if (modelerFace != face)
        {
          computed = BendUpSheetMetalCommand.ComputeOffsetLines(masterFace.Parent,
            CollectionHelper.Create<IFace>(new IFace[] { modelerFace, face }), masterCurve, line1, line2,
            transformFromMaster, (ICollection<ITrimmedCurve>)innerLines, (ICollection<ITrimmedCurve>)outerLines);
        }
        else
        {
          computed = BendUpSheetMetalCommand.ComputeOffsetLines(masterFace.Parent,
            CollectionHelper.Create<IFace>(new IFace[] { modelerFace }), masterCurve, line1, line2,
            transformFromMaster, (ICollection<ITrimmedCurve>)innerLines, (ICollection<ITrimmedCurve>)innerLines);
        }

        // Inner lines come before outer ones. If the offset computation fails, the trimmed extents
        // are used instead, mapped back to occurrence space.
        if (computed)
        {
          extentLines.AddRange((IEnumerable<ITrimmedCurve>)innerLines);
          extentLines.AddRange((IEnumerable<ITrimmedCurve>)outerLines);
        }
        else
        {
          if (firstExtent != null)
          {
            extentLines.Add(
              OblaLio.Geometry.TrimmedCurve.Create(firstExtent, transformFromMaster));
          }

          if (secondExtent != null)
          {
            extentLines.Add(
              OblaLio.Geometry.TrimmedCurve.Create(secondExtent, transformFromMaster));
          }
        }
      }

      return extentLines;
    }



    /// <summary>
    /// Mouse handling does nothing: there is nothing to abort, a press or drag end keeps no state,
    /// and moves report no change.
    /// </summary>
    public override bool AbortMouseOperation()
    {
      return false;
    }

    public override void MouseDown(ILine cursorRay)
    {
    }

    public override bool MouseMoved(ILine cursorRay)
    {
      return false;
    }

    public override void EndDrag(ILine cursorRay)
    {
    }

    /// <summary>
    /// The copy has no parent and goes through the shared constructor, so IsSelectable and
    /// HasCustomValueOverride come back false.
    /// </summary>
    public SmtBaseBendUIObject Clone()
    {
      return new SmtBaseBendUIObject((UIObject) null, this.nomFace, this.trimmedCurve, this.splitSegment, this.bendDirection, this.angle, this.radius, this.bendAllowanceOverride, this.veeDieWidth, this.createObjectType);
    }

    object System.ICloneable.Clone() => (object) this.Clone();
  }
}
