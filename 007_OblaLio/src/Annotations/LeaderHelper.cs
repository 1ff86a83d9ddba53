/*
 * Builds annotation leaders and answers questions about their points, terminator styles and
 * connect tags. The AddLeader overloads build a leader in a fixed order: a start terminal point,
 * then an optional shoulder or jog, then an end terminal point. The style and jog helpers later
 * read that structure back through the leader's StartTerminator/EndTerminator and point indices. A
 * leader point counts as attached to its annotation in two forms: a parent terminal point holding
 * a connect tag, or an external terminal point whose geometry is a point on an annotation. The
 * tag, parent-point and jog helpers all accept both forms.
 */
using System;
using OblaLio.Collections;
using OblaLio.Geometry;
using System.Collections.Generic;

namespace OblaLio.Annotations
{
  public static class LeaderHelper
  {
    #region Import Helper Methods

    // import from importAutoCADDimension
    static public LeaderTerminatorStyle GetFillStyleAndShapeFromAutoCADArrowBlockName (string input)
    {
      // Null or empty input keeps the open-triangle default. Any other name is first converted to
      // a property-page arrow style and then split back into fill style and shape.
      LeaderTerminatorFillStyle fillStyle;
      LeaderTerminatorShape     shape;

      fillStyle = LeaderTerminatorFillStyle.Open;
      shape     = LeaderTerminatorShape.Triangle;

      if (String.IsNullOrEmpty (input))
        return new LeaderTerminatorStyle (shape, fillStyle);

      ImportedLineStyles.GetShapeAndFillStyleFromCompositeStyle (ImportedLineStyles.GetPropertyPageLeaderArrowStyleFromAutoCADString (input), out fillStyle, out shape);

      return new LeaderTerminatorStyle (shape, fillStyle);
    }

    /// <summary>
    /// Given a leader annotation, and connect points with geometry, create a leader.
    /// </summary>
    /// <param name="annotation">the parent annotation, to derive the internal connect geometry from</param>
    /// <param name="internalConnect">the internal connect point tag, created with the constructor from other builtins in the annotations and derived from BuiltinPointTag.  you may also derive your own.</param>
    /// <param name="externalConnect">the external connect point geometry, created with the constructor from GeometryPoint.  you may also derive your own.</param>
    /// <returns>the resulting leader, with two points.</returns>
    static public ILeader AddLeader (this IAnnotation annotation, IAnnotationConnectPointTag internalConnect, IDerivedPointGeometry externalConnect)
    {
      // Delegates with addShoulder set to true, so this form always inserts a start shoulder after
      // the parent point.
      return AddLeader (annotation, internalConnect, externalConnect, true);
    }

    static public ILeader AddLeader (this IAnnotation annotation, IAnnotationConnectPointTag internalConnect, IDerivedPointGeometry externalConnect, bool addShoulder)
    {
      // The external end gets LeaderTerminatorStyle.Default. The parent end is always created with
      // None by the overload below.
      return AddLeader (annotation, internalConnect, externalConnect, LeaderTerminatorStyle.Default, addShoulder);
    }

    static public ILeader AddLeader (IEvaluation parent, IDerivedPointGeometry startGeometry, IDerivedPointGeometry endGeometry, bool addShoulder)
    {
      // The start point is created with no terminator and the end point with the default
      // terminator.
      return AddLeader (parent, startGeometry, endGeometry, LeaderTerminatorStyle.None, LeaderTerminatorStyle.Default, addShoulder);
    }

    static public ILeader AddLeader (IAnnotation annotation, IAnnotationConnectPointTag internalConnect, IDerivedPointGeometry externalConnect, LeaderTerminatorStyle externalTerminatorStyle, bool addShoulder)
    {
      // All three inputs are required. Failing the check throws rather than returning null, so
      // callers never get a half-built leader.
      if (annotation == null || internalConnect == null || externalConnect == null)
        throw Error.UnexpectedCaseException ("annotation == null || internalConnect == null || externalConnect == null");

      ILeader leader = Leader.Create (annotation);
      // index holds the position of the next point. Trace: the parent point takes 0 and index
      // becomes 1. With a shoulder, index becomes 2 and the external end is created at 2; without
      // one, the end is created at 1.
      int index = 0;
      ParentTerminalLeaderPoint.Create (leader, index++, AttachmentDirection.Normal, LeaderTerminatorStyle.None, internalConnect);
      if (addShoulder)
      {
        index++;
        // The shoulder is created without an index. The earlier increment reserves position 1 for
        // it so the external end lands after it.
        StartShoulderLeaderPoint.Create (leader);
      }
      ExternalTerminalLeaderPoint.Create (leader, index++, AttachmentDirection.None, externalTerminatorStyle, externalConnect);
      return leader;
    }

    static public ILeader AddLeader (IEvaluation parent, IDerivedPointGeometry startGeometry, IDerivedPointGeometry endGeometry, LeaderTerminatorStyle startTerminatorStyle, LeaderTerminatorStyle endTerminatorStyle, bool addShoulder)
    {
      if (parent == null || startGeometry == null || endGeometry == null)
        throw Error.UnexpectedCaseException ("parent == null || startGeometry == null || endGeometry == null");

      // Here both ends are external terminal points on free geometry, so the leader belongs to any
      // evaluation rather than to an annotation's connect point.
      ILeader leader = Leader.Create (parent);
      int index = 0;
      ExternalTerminalLeaderPoint.Create (leader, index++, AttachmentDirection.Normal, startTerminatorStyle, startGeometry);
      if (addShoulder)
      {
        StartShoulderLeaderPoint.Create (leader);
        // index is incremented after the shoulder so the end point is placed at 2, or at 1 without
        // a shoulder. The end's Create call uses index without a post-increment, since nothing
        // follows it.
        index++;
      }
      ExternalTerminalLeaderPoint.Create (leader, index, AttachmentDirection.None, endTerminatorStyle, endGeometry);
      return leader;
    }

    static public ILeader AddLeader (IAnnotation annotation, IAnnotationConnectPointTag internalConnect, Point3D offsetPoint, IDerivedPointGeometry externalConnect, LeaderTerminatorStyle externalTerminatorStyle)
    {
      if (annotation == null || internalConnect == null || externalConnect == null)
        throw Error.UnexpectedCaseException ("annotation == null || internalConnect == null || externalConnect == null");

      IEvaluation parent = annotation;
      // When the annotation sits inside a dimension presentation, the leader is owned by the
      // presentation instead of the annotation.
      IDimensionPresentation presentation = ((IEvaluation) annotation).GetParent<IDimensionPresentation> ( );
      if (presentation != null)
        parent = presentation;
      ILeader leader = Leader.Create (parent);
      if (presentation != null)
      {
        // Under a presentation, the start cannot be a parent terminal point because the leader's
        // parent is no longer the annotation. The start is therefore expressed as an external
        // point on the annotation at the given tag. IsParentTerminalPoint and TryFindParentPoint
        // recognise this form.
        PointOnAnnotation newPoint = new PointOnAnnotation (annotation, internalConnect);
        ExternalTerminalLeaderPoint.Create (leader, 0, AttachmentDirection.Normal, LeaderTerminatorStyle.None, newPoint);
      }
      else
        ParentTerminalLeaderPoint.Create (leader, 0, AttachmentDirection.Normal, LeaderTerminatorStyle.None, internalConnect);

      IExternalTerminalLeaderPoint extPoint = ExternalTerminalLeaderPoint.Create (leader, 1, AttachmentDirection.None, externalTerminatorStyle, externalConnect);
      // The external end is created with AttachmentDirection.None and then switched to Normal on
      // the returned object.
      extPoint.AttachDirection = AttachmentDirection.Normal;
      // The jog takes offsetPoint as its location and is created at index 1, the same index given
      // to the external point just before it.
      EndDirectedJogLeaderPoint.Create (leader, 1, offsetPoint);
      return leader;
    }

    /// <summary>
    /// Gets the smart and current (if available) style from the given selection of annotations.  Use a selection filter to restrict the selection if needed.
    /// </summary>
    /// <param name="preselection">The current preselection state.</param>
    /// <param name="selection">The current selection state.</param>
    /// <param name="dimPoint">The selected dimension leader point.</param>
    /// <param name="leader">The selected leader.</param>
    /// <param name="smartStyle">The smart style from the given selection.</param>
    /// <param name="currentStyle">The current uniform style from the given selection.</param>
    static public bool TryGetSmartAndCurrentStyle (IEvaluation preselection, ICollection<IEvaluation> selection, out IDimensionLeaderPoint dimPoint, out IExternalTerminalLeaderPoint leaderPoint, out IDimensionCurveHandle dimCurve, out ILeader leader, out PropertyPageLeaderArrowStyle? smartStyle, out PropertyPageLeaderArrowStyle? currentStyle)
    {
      // Both styles start as null so every false return leaves them unset.
      smartStyle = null;
      currentStyle = null;
      if (!ArrowStylesEnabled (preselection, selection, out leaderPoint, out dimPoint, out dimCurve, out leader))
        return false;

      IDetailSettings settings = null;
      // Settings are read from the first non-null selected object, in the order leader point,
      // dimension point, leader, dimension curve. This order differs from the order used below to
      // pick the style.
      if (leaderPoint != null)
        settings = leaderPoint.GetSettings ( );
      else if (dimPoint != null)
        settings = dimPoint.GetSettings ( );
      else if (leader != null)
        settings = leader.GetSettings ( );
      else if (dimCurve != null)
        settings = dimCurve.GetSettings ( );
      if (settings == null)
        return false;

      // The settings' default shape and fill make up the smart style for dimension points and
      // curves. Leader points and leaders replace only the shape with their effective smart shape
      // and keep the settings fill style.
      LeaderTerminatorShape smartShape = settings.DefaultDimensionArrowShape;
      LeaderTerminatorFillStyle smartFillStyle = settings.DefaultFillStyle;

      if (dimPoint != null)
      {
        smartStyle = ImportedLineStyles.GetPropertyStyleFromShapeAndFillStyle (smartFillStyle, smartShape);
        currentStyle = ImportedLineStyles.GetPropertyStyleFromShapeAndFillStyle (dimPoint.ArrowFillStyle, dimPoint.ArrowShape);
      }
      else if (dimCurve != null)
      {
        smartStyle = ImportedLineStyles.GetPropertyStyleFromShapeAndFillStyle (smartFillStyle, smartShape);
        // A dimension curve reports a current style only when both arrows of its parent share fill
        // style and shape. Otherwise currentStyle is null, so mixed arrows show no single current
        // value.
        if (dimCurve.Parent.Arrow1FillStyle == dimCurve.Parent.Arrow2FillStyle && dimCurve.Parent.Arrow1Shape == dimCurve.Parent.Arrow2Shape)
          currentStyle = ImportedLineStyles.GetPropertyStyleFromShapeAndFillStyle (dimCurve.Parent.Arrow1FillStyle, dimCurve.Parent.Arrow1Shape);
        else
          currentStyle = null;
      }
      else if (leaderPoint != null)
      {
        smartStyle = ImportedLineStyles.GetPropertyStyleFromShapeAndFillStyle (smartFillStyle, leaderPoint.EffectiveSmartShape);
        currentStyle = ImportedLineStyles.GetPropertyStyleFromShapeAndFillStyle (leaderPoint.TerminatorStyle.FillStyle, leaderPoint.TerminatorStyle.Shape);
      }
      else if (leader != null)
      {
        smartStyle = ImportedLineStyles.GetPropertyStyleFromShapeAndFillStyle (smartFillStyle, leader.EffectiveSmartShape);
        currentStyle = ImportedLineStyles.GetPropertyStyleFromShapeAndFillStyle (leader.EndStyle.FillStyle, leader.EndStyle.Shape);
      }

      // The method reports success only when smartStyle was produced. currentStyle may still be
      // null on a true return.
      if (smartStyle == null)
        return false;

      return true;
    }

    static public bool ArrowStylesEnabled (IEvaluation preselection, ICollection<IEvaluation> selection, out IExternalTerminalLeaderPoint leaderPoint, out IDimensionLeaderPoint dimPoint, out IDimensionCurveHandle dimCurve, out ILeader leader)
    {
      // All four outputs are set on every path. Each one is looked up independently, so one object
      // implementing several of these interfaces fills several outputs.
      leaderPoint = null;
      dimPoint = null;
      leader = null;
      dimCurve = null;

      dimPoint = preselection as IDimensionLeaderPoint;
      // The preselected object wins. The selection is consulted only when it holds exactly one
      // member, so a multi-object selection contributes nothing.
      if (dimPoint == null && selection.Count == 1)
        dimPoint = selection.GetFirstMember ( ) as IDimensionLeaderPoint;

      var arrowStyleDimensionSelected = dimPoint != null;

      leader = preselection as ILeader;
      if (leader == null && selection.Count == 1)
        leader = selection.GetFirstMember ( ) as ILeader;

      var arrowStyleLeaderSelected = leader != null;

      dimCurve = preselection as IDimensionCurveHandle;
      if (dimCurve == null && selection.Count == 1)
        dimCurve = selection.GetFirstMember ( ) as IDimensionCurveHandle;

      var arrowStyleDimCurveSelected = dimCurve != null;

      leaderPoint = preselection as IExternalTerminalLeaderPoint;
      if (leaderPoint == null && selection.Count == 1)
        leaderPoint = selection.GetFirstMember ( ) as IExternalTerminalLeaderPoint;

      // A leader point at index 0, the start of the leader, is still returned through leaderPoint
      // but does not by itself enable arrow styles.
      var arrowStyleLeaderPointSelected = leaderPoint != null && leaderPoint.Index != 0;

      return arrowStyleDimensionSelected || arrowStyleLeaderPointSelected || arrowStyleDimCurveSelected || arrowStyleLeaderSelected;
    }

    static public bool IsConnectedToDatumTarget (IExternalTerminalLeaderPoint externalAttach)
    {
      // Direct references to a datum target point or circle count as connected.
      if (externalAttach.PointReference is PointOfDatumTargetPoint || externalAttach.PointReference is PointOfDatumTargetCircle)
        return true;
      if (externalAttach.PointReference is PointOnSegment)
      {
        var segment = externalAttach.PointReference as PointOnSegment;
        // A point on a segment counts as connected when the segment, resolved in the point's
        // context, is a datum target line or circle.
        if (segment.GetSegment (externalAttach.Context) is IDatumTargetLine)
          return true;
        if (segment.GetSegment (externalAttach.Context) is IDatumTargetCircle)
          return true;
      }
      return false;
    }

    /// <summary>
    /// Gets the arrow shape, interpreting smart as the appropriate shape for this point in the current context.
    /// If this terminal point is attached to a datum target, use that datum target's shape if you are using Smart.
    /// </summary>
    static public LeaderTerminatorShape GetEffectiveSmartShape (ITerminalLeaderPoint terminalPoint)
    {
      // Arrow is the result for every point that is not external, and for external points matching
      // neither rule below.
      LeaderTerminatorShape shape = LeaderTerminatorShape.Arrow;

      if (terminalPoint is IExternalTerminalLeaderPoint)
      {
        var externalPoint = terminalPoint as IExternalTerminalLeaderPoint;

        // INTELLIGENT ARROW STYLE - DATUM TARGET
        if (IsConnectedToDatumTarget (externalPoint))
          shape = terminalPoint.GetSettings ( ).DatumCalloutDefaultLeaderArrowShape;

        // INTELLIGENT ARROW STYLE - DOT
        else if (externalPoint.PointReference is PointOnFace)
          shape = LeaderTerminatorShape.Dot;
      }

      return shape;
    }

    static public void DeleteLeaderPoint (IAnnotationLeaderPoint point)
    {
      Argument.IsNotNull ("point", point);
      if (point is ITerminalLeaderPoint)
      {
        int count = 0;
        // The count includes the point being deleted. With two or fewer terminal points, removing
        // one would leave the leader without two ends, so the whole leader is deleted instead.
        foreach (ITerminalLeaderPoint terminalPoint in Walk.Filter<ITerminalLeaderPoint> (point.Parent.Points))
          ++count;
        if (count <= 2)
        {
          point.Parent.Delete ( );
          return;
        }
      }
      // Non-terminal points such as shoulders and jogs, and terminals on leaders with three or
      // more ends, are removed on their own.
      point.Delete ( );
    }

    static public bool IsExternalTerminalPoint (IAnnotationLeaderPoint point)
    {
      IDerivedPointGeometry geometry;
      // The out geometry is discarded; only the type test matters here.
      return IsExternalTerminalPoint (point, out geometry);
    }

    static public bool IsExternalTerminalPoint (IAnnotationLeaderPoint point, out IDerivedPointGeometry pointGeometry)
    {
      pointGeometry = null;
      IExternalTerminalLeaderPoint external = point as IExternalTerminalLeaderPoint;
      if (external == null)
        return false;
      pointGeometry = external.PointReference;
      return true;
    }

    static public bool TrySetExternalTerminalPoint (ITerminalLeaderPoint terminalPoint, IDerivedPointGeometry pointGeometry)
    {
      Argument.IsNotNull ("terminalPoint", terminalPoint);
      Argument.IsNotNull ("pointGeometry", pointGeometry);
      // Only external terminal points carry replaceable geometry. Parent terminal points are left
      // unchanged and the method returns false.
      if (!(terminalPoint is IExternalTerminalLeaderPoint))
        return false;
      ((IExternalTerminalLeaderPoint) terminalPoint).PointReference = pointGeometry;
      return true;
    }

    static public bool IsParentTerminalPoint (IAnnotationLeaderPoint point)
    {
      IAnnotationConnectPointTag tag;
      return IsParentTerminalPoint (point, out tag);
    }

    static public bool IsParentTerminalPoint (IAnnotationLeaderPoint point, out IAnnotationConnectPointTag tag)
    {
      tag = null;
      // A parent terminal point yields its own connect tag.
      if (point is IParentTerminalLeaderPoint)
      {
        tag = ((IParentTerminalLeaderPoint) point).ConnectTag;
        return true;
      }
      if (point is IExternalTerminalLeaderPoint)
      {
        // An external point counts as a parent point only when its geometry is a point on an
        // annotation, as created under a dimension presentation. The tag then comes from that
        // geometry.
        IDerivedPointOnAnnotation pointOnAnnotationGeometry = ((IExternalTerminalLeaderPoint) point).PointReference as IDerivedPointOnAnnotation;
        if (pointOnAnnotationGeometry != null)
        {
          tag = pointOnAnnotationGeometry.ConnectTag;
          return true;
        }
      }
      return false;
    }

    /// <summary>
    /// The method silently does nothing for points of neither form, and for external points not
    /// attached to an annotation.
    /// </summary>
    static public void TryChangeParentConnectTag (this ITerminalLeaderPoint parentPoint, IAnnotationConnectPointTag newTag)
    {
      if (parentPoint is IParentTerminalLeaderPoint)
      {
        ((IParentTerminalLeaderPoint) parentPoint).ConnectTag = newTag;
      }
      if (parentPoint is IExternalTerminalLeaderPoint)
      {
        IExternalTerminalLeaderPoint externalTerminalPoint = (IExternalTerminalLeaderPoint) parentPoint;
        IDerivedPointOnAnnotation pointOnAnnotationGeometry = externalTerminalPoint.PointReference as IDerivedPointOnAnnotation;
        if (pointOnAnnotationGeometry != null)
          externalTerminalPoint.PointReference = new PointOnAnnotation (pointOnAnnotationGeometry.AnnotationMoniker, newTag);
      }
    }

    static public IAnnotationConnectPointTag TryGetTagFromParentPoint (ITerminalLeaderPoint parentPoint)
    {
      // Returns the same tag IsParentTerminalPoint would report, or null when the point is not
      // attached to an annotation.
      if (parentPoint is IParentTerminalLeaderPoint)
      {
        return ((IParentTerminalLeaderPoint) parentPoint).ConnectTag;
      }
      if (parentPoint is IExternalTerminalLeaderPoint)
      {
        IExternalTerminalLeaderPoint externalTerminalPoint = (IExternalTerminalLeaderPoint) parentPoint;
        IDerivedPointOnAnnotation pointOnAnnotationGeometry = externalTerminalPoint.PointReference as IDerivedPointOnAnnotation;
        if (pointOnAnnotationGeometry != null)
          return pointOnAnnotationGeometry.ConnectTag;
      }
      return null;
    }

    static public bool TryFindParentPoint (ILeader leader, out ITerminalLeaderPoint parentPoint)
    {
      parentPoint = null;
      if (leader == null)
        return false;
      // Terminal points are scanned in the leader's point order, and the first point of either
      // attached form is returned.
      foreach (ITerminalLeaderPoint terminalPoint in Walk.Filter<ITerminalLeaderPoint> (leader.Points))
      {
        if (terminalPoint is IParentTerminalLeaderPoint)
        {
          parentPoint = terminalPoint;
          return true;
        }
        if (terminalPoint is IExternalTerminalLeaderPoint && (terminalPoint as IExternalTerminalLeaderPoint).PointReference is IDerivedPointOnAnnotation)
        {
          parentPoint = terminalPoint;
          return true;
        }
      }
      return false;
    }

    static public LeaderTerminatorStyle GetLeaderPointStyle (IAnnotationLeaderPoint point)
    {
      if (point == null || point.IsDeleted)
        return LeaderTerminatorStyle.None;

      ILeader leader = point.Parent;
      // The casts to object make these reference comparisons, so the style is taken only when this
      // exact point is the leader's start or end terminator.
      if ((object) point == leader.StartTerminator)
        return leader.StartStyle;
      if ((object) point == leader.EndTerminator)
        return leader.EndStyle;
      // Points that are neither terminator, including deleted or null points, report None. The jog
      // search relies on None to mean the point has no terminator.
      return LeaderTerminatorStyle.None;
    }

    public static bool CanAddJog (ILeader leader, int index)
    {
      IJogLeaderPoint jogPoint;
      // Testing never creates a point, so the location is irrelevant and the origin is passed.
      return TestOrAddJog (leader, index, Point3D.Origin, true, out jogPoint);
    }

    public static IJogLeaderPoint AddJog (ILeader leader, int index, Point3D location, out IJogLeaderPoint jogPoint)
    {
      // The boolean result is dropped. On failure, jogPoint stays null, so a null return signals
      // that no jog was added.
      TestOrAddJog (leader, index, location, false, out jogPoint);
      return jogPoint;
    }
    static bool TestOrAddJog (ILeader leader, int index, Point3D location, bool justTest, out IJogLeaderPoint newJogPoint)
    {
      newJogPoint = null;
      if (leader == null)
      {
        if (!justTest)
          throw Error.UnexpectedCaseException ("null leader");
        return false;
      }

      // index is an insertion position, so Count itself is allowed, meaning after the last point.
      // Only a null leader and an out-of-range index throw in add mode; every later rejection just
      // returns false.
      if (index < 0 || index > leader.Points.Count)
      {
        if (!justTest)
          throw Error.UnexpectedCaseException ("invalid jog index " + index + " for leader " + leader.ToString());
        return false;
      }

      foreach (IShoulderLeaderPoint shoulder in Walk.Filter<IShoulderLeaderPoint> (leader.Points))
      {
        // A jog may not be inserted between a shoulder and its determinant on either side.
        // Example: a shoulder at 1 with determinant 0 rejects index 1; a shoulder at 2 with
        // determinant 3 rejects index 3.
        if (index <= shoulder.Index && index > shoulder.DeterminantIndex) // disallowed between shoulder and determinant
          return false;
        if (index > shoulder.Index && index <= shoulder.DeterminantIndex)
          return false;
      }

      // if we insert between two points, we need to find the terminal point we are jogging off of.
      // if that terminal point has no terminator, we need to jog off the neighboring terminal point instead.
      IAnnotationLeaderPoint terminalPoint = null;
      // The two candidates are the points just before and just after the insertion position.
      // Out-of-range neighbours at either end are skipped.
      foreach (int i in new int[] { index - 1, index }) // which one has the terminator?
      {
        if (i >= 0 && i < leader.Points.Count)
        {
          IAnnotationLeaderPoint point = leader.Points[i];
          IAnnotationLeaderPoint foundTerminal = point as ITerminalLeaderPoint;
          if (foundTerminal == null)
          {
            IAbstractJogLeaderPoint jogPoint = point as IAbstractJogLeaderPoint;
            if (jogPoint != null)
              foundTerminal = jogPoint.Determinant;
          }

          if (terminalPoint == null)
            terminalPoint = foundTerminal;
          else if (terminalPoint is IParentTerminalLeaderPoint && foundTerminal is IExternalTerminalLeaderPoint)
            terminalPoint = foundTerminal;
          else
          {
            // see if the neighboring point makes for a better jog off source
            LeaderTerminatorStyle terminalStyle = GetLeaderPointStyle (terminalPoint);
            LeaderTerminatorStyle neighborStyle = GetLeaderPointStyle (foundTerminal);
            // Otherwise the later candidate wins only if it has a terminator and the current one
            // does not. A null candidate reports None and never replaces the first choice.
            if (neighborStyle != LeaderTerminatorStyle.None && terminalStyle == LeaderTerminatorStyle.None)
              terminalPoint = foundTerminal;
          }
        }
      }

      // at this point, jog source has been found, 
      // so add that jog to the specified end
      if (terminalPoint != null && terminalPoint == leader.StartTerminator)
      {
        if (!justTest)
          newJogPoint = StartJogLeaderPoint.Create (leader, index, location);
        return true;
      }
      if (terminalPoint != null && terminalPoint == leader.EndTerminator)
      {
        if (!justTest)
          newJogPoint = EndJogLeaderPoint.Create (leader, index, location);
        return true;
      }

      // couldn't find a terminal point in the specified direction
      return false;
    }

    static public IAnnotationConnectPointTag GetOppositeSideTag (IAnnotationConnectPointTag tag)
    {
      // Each text tag maps to its mirror on the other side, keeping line and placement. Bottom and
      // top connect tags swap with each other.
      if (tag is LeftBelowTopLine)
        return RightBelowTopLine.StandardTag;
      if (tag is LeftBelowBottomLine)
        return RightBelowBottomLine.StandardTag;

      if (tag is RightBelowTopLine)
        return LeftBelowTopLine.StandardTag;
      if (tag is RightBelowBottomLine)
        return LeftBelowBottomLine.StandardTag;

      if (tag is LeftUnderlineTopLine)
        return RightUnderlineTopLine.StandardTag;
      if (tag is LeftUnderlineBottomLine)
        return RightUnderlineBottomLine.StandardTag;

      if (tag is RightUnderlineTopLine)
        return LeftUnderlineTopLine.StandardTag;
      if (tag is RightUnderlineBottomLine)
        return LeftUnderlineBottomLine.StandardTag;

      if (tag is LeftMiddleOfTopLine)
        return RightMiddleOfTopLine.StandardTag;
      if (tag is RightMiddleOfTopLine)
        return LeftMiddleOfTopLine.StandardTag;

      if (tag is LeftMiddleOfBottomLine)
        return RightMiddleOfBottomLine.StandardTag;
      if (tag is RightMiddleOfBottomLine)
        return LeftMiddleOfBottomLine.StandardTag;

      if (tag is LeftMiddleOfAllText)
        return RightMiddleOfAllText.StandardTag;
      if (tag is RightMiddleOfAllText)
        return LeftMiddleOfAllText.StandardTag;

      if (tag is LeftBelowBottomBaseLine)
        return RightBelowBottomBaseLine.StandardTag;
      if (tag is LeftBelowTopBaseLine)
        return RightBelowTopBaseLine.StandardTag;

      if (tag is RightBelowBottomBaseLine)
        return LeftBelowBottomBaseLine.StandardTag;
      if (tag is RightBelowTopBaseLine)
        return LeftBelowTopBaseLine.StandardTag;

      if (tag is BottomConnectPointTag)
        return TopConnectPointTag.StandardTag;
      if (tag is TopConnectPointTag)
        return BottomConnectPointTag.StandardTag;

      // Tags without a mirror, and null, give null.
      return null;
    }

    // surface finish
    //  no centered points, origin is fixed

    static public bool TryGetSurfaceFinishDisambiguityTag (IAnnotationConnectPointTag tag, out IAnnotationConnectPointTag disambiguityTag)
    {
      // Surface-finish tags are returned unchanged, so this form always reports success.
      disambiguityTag = tag;
      return true;
    }

    // note
    // note limitations
    //  attachments using bot/top origin get original - wrong, but not too visible
    //  attachments using cap origins look obviously wrong - use something besides origin?
    //  attachments using middle origin stay the same
    //  underline preferred over origins

    static public bool TryGetNoteDisambiguityTag (IAnnotationConnectPointTag tag, out IAnnotationConnectPointTag disambiguityTag)
    {
      disambiguityTag = null;

      // Each listed tag maps to the other side and also switches between the below and underline
      // placement. For example, LeftBelowTopLine becomes RightUnderlineTopLine.
      if (tag is LeftBelowTopLine)
        disambiguityTag = RightUnderlineTopLine.StandardTag;
      if (tag is LeftBelowBottomLine)
        disambiguityTag = RightUnderlineBottomLine.StandardTag;
      if (tag is RightBelowTopLine)
        disambiguityTag = LeftUnderlineTopLine.StandardTag;
      if (tag is RightBelowBottomLine)
        disambiguityTag = LeftUnderlineBottomLine.StandardTag;

      if (tag is LeftUnderlineTopLine)
        disambiguityTag = RightBelowTopLine.StandardTag;
      if (tag is LeftUnderlineBottomLine)
        disambiguityTag = RightBelowBottomLine.StandardTag;
      if (tag is RightUnderlineTopLine)
        disambiguityTag = LeftBelowTopLine.StandardTag;
      if (tag is RightUnderlineBottomLine)
        disambiguityTag = LeftBelowBottomLine.StandardTag;

      // Tags outside these eight leave the result null and report false.
      return disambiguityTag != null;
    }

    static public IAnnotationConnectPointTag GetSameSideTag (IAnnotationConnectPointTag tag)
    {
      // Keeps the side and line but switches between the below and underline placement. For
      // example, LeftBelowTopLine becomes LeftUnderlineTopLine; any other tag gives null.
      if (tag is LeftBelowTopLine)
        return LeftUnderlineTopLine.StandardTag;
      if (tag is LeftBelowBottomLine)
        return LeftUnderlineBottomLine.StandardTag;

      if (tag is RightBelowTopLine)
        return RightUnderlineTopLine.StandardTag;
      if (tag is RightBelowBottomLine)
        return RightUnderlineBottomLine.StandardTag;

      if (tag is LeftUnderlineTopLine)
        return LeftBelowTopLine.StandardTag;
      if (tag is LeftUnderlineBottomLine)
        return LeftBelowBottomLine.StandardTag;

      if (tag is RightUnderlineTopLine)
        return RightBelowTopLine.StandardTag;
      if (tag is RightUnderlineBottomLine)
        return RightBelowBottomLine.StandardTag;


      return null;
    }

    static public bool GetDirectionOrientation (Direction dir1, Direction dir2)
    {
      // The dot product of the two directions is turned back into an angle. Example: a dot of 0.5
      // gives about 1.047 radians, inside the first range, so the method returns true.
      // Perpendicular directions give exactly π/2, which fails the strict bound and returns false.
      double cosineMeasure = AngleHelper.Acos (Vector.Dot (dir1, dir2));
      if (cosineMeasure > 0 && cosineMeasure < Math.PI / 2)
        return true;
      if (cosineMeasure > (3 * Math.PI) / 2 && cosineMeasure < 2 * Math.PI)
        return true;
      return false;
    }

    static public bool IsTagSuitableForUnderlinePreview (IAnnotationConnectPointTag tag)
    {
      ITextConnectPointTag textTag = tag as ITextConnectPointTag;
      if (textTag == null)
        return false;
      // Only tags on the top edge of text, or with no middle/bottom edge value, continue past this
      // check.
      if (textTag.Edge == TextConnectPointEdge.Middle || textTag.Edge == TextConnectPointEdge.Bottom)
        return false;
      ITextSideConnectPointTag textSideTag = tag as ITextSideConnectPointTag;
      if (textSideTag == null)
        return false;
      if (textSideTag.SideLocation == TextSideConnectPointLocation.OutsideFrame)
        return false;
      if (textSideTag.SideLocation == TextSideConnectPointLocation.ImportedTermination)
        return false;
      if (textSideTag.SideLocation == TextSideConnectPointLocation.Unknown)
        return false;

      // Only tags on the left or right side of the text pass, so every other side location is
      // rejected here.
      if (textSideTag.SideLocation != TextSideConnectPointLocation.Left && textSideTag.SideLocation != TextSideConnectPointLocation.Right)
        return false;
      return true;
    }

    static public IPlane GetAnnotationPlaneFromEvaluation (IEvaluation evaluation)
    {
      // Sources are tried in order: a datum's own plane, then a plane through a frame's origin
      // with its Z direction as normal, then a planar evaluation's plane. Anything else gives
      // null.
      IDatum datum = evaluation as IDatum;
      if (datum != null)
        return datum.Plane;

      IFramedEvaluation framed = evaluation as IFramedEvaluation;
      if (framed != null)
        return new Plane (framed.Frame.Origin, framed.Frame.DirZ);

      IPlanarEvaluation planar = evaluation as IPlanarEvaluation;
      if (planar != null)
        return planar.Plane;

      return null;
    }

    static public IPlane GetLeaderAnnotationPlane (ILeader leader)
    {
      // The plane comes from the leader's parent. For leaders built under a dimension
      // presentation, that parent is the presentation rather than the annotation.
      return LeaderHelper.GetAnnotationPlaneFromEvaluation (leader.Parent);
    }
    #endregion
  }
}
