using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Collections;
using OblaLio;

namespace OblaLio.Modeler
{
  public class OffsetHelper
  {
    /// <summary>
    /// Offset a sketch curve by moving through a point.
    /// This extension provides precise results for corner cases.
    /// This extension does not respect the GapMode and GapSplitMode
    /// </summary>
    /// <param name="trimmedCurve">The curve to offset</param>
    /// <param name="point">The point to move through</param>
    /// <param name="section">The plane of section</param>
    /// <returns>A list of trimmed curves created by offsetting the input curve</returns>
    public static IList<ITrimmedCurve> Offset( ITrimmedCurve trimmedCurve, Point3D point, IPlane section )
    {
      while( true )
      {
        ICurve curve = trimmedCurve.Curve;
        ICurveEvaluation evaluation = curve.ProjectPoint( point );
        // This shift moves the line onto the point. The line direction is kept, so only the
        // perpendicular part of the shift matters.
        Vector vector = point - evaluation.Point;
        ILine line = curve as ILine;
        if( line != null )
        {
          return ListHelper.Create<ITrimmedCurve>( new TrimmedCurve( new Line( line.Origin + vector,
            line.Direction ), trimmedCurve.Interval ) );
        }

        ICircle circle = curve as ICircle;
        if( circle != null )
        {
          // The new circle passes through the point, so its radius is the point's distance from
          // the centre whatever the projection gave.
          double radius = ( point - circle.Origin ).Magnitude;
          // A point at the centre would give a zero-radius circle, so nothing is returned.
          if( !Accuracy.LengthIsPositive( radius ) )
            return EmptyList<ITrimmedCurve>.Default;
          ICircle newCircle = new Circle( circle.Origin, circle.DirX, circle.DirY, radius );
          return ListHelper.Create<ITrimmedCurve>( new TrimmedCurve( newCircle, trimmedCurve.Interval ) );
        }

        IPolygon polygon = curve as IPolygon;
        if( polygon != null )
        {
          // The angle of the point around the polygon's own axes picks the boundary point that
          // lies on the ray from the centre through the point.
          double dot1 = Vector.Dot( ( point - polygon.Origin ).Direction, polygon.DirX );
          double angle = Math.Atan2( Vector.Dot( ( point - polygon.Origin ).Direction, polygon.DirY ), dot1 );
          Point3D closest = polygon.Evaluate( angle ).Point;
          // The new radius scales the old one by how far the point lies from the centre compared
          // with the polygon boundary in that same direction. For example, radius 10, point 6 from
          // the centre and boundary 8 from the centre along that ray gives a new radius of 7.5.
          double newRadius = polygon.Radius * ( point - polygon.Origin ).Magnitude / ( closest - polygon.Origin ).Magnitude;
          IPolygon newPolygon = new Polygon( polygon.Origin, polygon.DirX, polygon.DirY, newRadius, polygon.NumSides );
          return ListHelper.Create<ITrimmedCurve>( new TrimmedCurve( newPolygon, trimmedCurve.Interval ) );
        }

        // The triple product gives the signed in-plane distance of the point from the curve,
        // positive on the left of the tangent. It is negated because the modeler offsets positive
        // distances to the other side.
        double distance = Vector.Tripple( section.DirZ, evaluation.Tangent, vector );
        return DefaultModeler.Modeler.OffsetCurve( trimmedCurve, -distance, section );
      }
    }

    /// <summary>
    /// Offset a sketch curve by a delta.
    /// This extension provides precise results for corner cases.
    /// </summary>
    /// <param name="trimmedCurve">The curve to offset</param>
    /// <param name="distance">The offset distance</param>
    /// <param name="section">The plane of section</param>
    /// <returns>A list of trimmed curves created by offsetting the input curve</returns>
    public static IList<ITrimmedCurve> Offset( ITrimmedCurve trimmedCurve, double distance, IPlane section )
    {
      while( true )
      {
        ILine line = trimmedCurve.GetGeometry<ILine>();
        if( line != null )
        {
          // Cross(direction, plane normal) points to the right of the line, so a positive distance
          // moves the line to that side.
          Point3D point = line.Origin + Vector.Cross( line.Direction, section.DirZ )*distance;
          return ListHelper.Create<ITrimmedCurve>( new TrimmedCurve( new Line( point, line.Direction ),
            trimmedCurve.Interval ) );
        }

        ICircle circle = trimmedCurve.GetCurve<ICircle>();
        if( circle != null )
        {
          // A circle whose normal opposes the sketch plane runs the other way round. Flipping the
          // sign keeps a positive distance on the same side as for the line case.
          if( Vector.Dot( circle.DirZ, section.DirZ ) < 0 )
            distance = -distance;
          double newRadius = circle.Radius + distance;
          // A radius at or below zero cannot be built. For example, radius 5 with distance -5
          // gives 0 and an empty result.
          if( !Accuracy.LengthIsPositive( newRadius ) )
            return EmptyList<ITrimmedCurve>.Default;
          ICircle newCircle = new Circle( circle.Origin, circle.DirX, circle.DirY, newRadius );
          return ListHelper.Create<ITrimmedCurve>( new TrimmedCurve( newCircle, trimmedCurve.Interval ) );
        }

        IPolygon polygon = trimmedCurve.GetGeometry<IPolygon>();
        if( polygon != null )
        {
          // The same orientation rule as for circles. A radius at or below zero gives an empty
          // result here too.
          if( Vector.Dot( polygon.DirZ, section.DirZ ) < 0 )
            distance = -distance;
          double newRadius = polygon.Radius + distance;
          if( !Accuracy.LengthIsPositive( newRadius ) )
            return EmptyList<ITrimmedCurve>.Default;
          IPolygon newPolygon = new Polygon( polygon.Origin, polygon.DirX, polygon.DirY, newRadius, polygon.NumSides );
          return ListHelper.Create<ITrimmedCurve>( new TrimmedCurve( newPolygon, trimmedCurve.Interval ) );
        }

        var composite = trimmedCurve.GetGeometry<ICompositeCurve>();
        if( composite != null )
        {
          ICollection<ITrimmedCurve> segments = composite.GetTrimmedSegments( trimmedCurve.Interval );
          if( segments.Count == 0 )
            return EmptyList<ITrimmedCurve>.Default;

          // The mid-parameter point of the trimmed interval, pushed sideways by the distance,
          // becomes the check point that tells the chain offset which side to use.
          ICurveEvaluation eval = composite.Evaluate( trimmedCurve.Interval[ 0.5 ] );
          Point3D point = eval.Point + Vector.Cross( eval.Tangent, section.DirZ ) * distance;
          
          // The segments are offset as one open chain and then rebuilt into a composite, so joints
          // between segments are handled by the chain logic.
          var offset = OffsetCurves( distance, point, false, OffsetCurveGapType.Natural, segments, section );
          return composite.ReconstructFromSegments( offset ).ToList();
        }

        return DefaultModeler.Modeler.OffsetCurve( trimmedCurve, distance, section );
      }
    }

    /// <summary>
    /// Offsets a set of curves starting at <paramref name="startCurve"/> and traveling along <paramref name="tangentCurve"/> direction.
    /// </summary>
    /// <param name="curvesToOffset">The curves to be offset. May belong to one or more chains.</param>
    /// <param name="startCurve">The curve for which to start offsetting. May or may not be a member of <paramref name="curvesToOffset"/>.</param>
    /// <param name="tangentCurve">The curve with respect to which we want to offset. Must be a member of <paramref name="curvesToOffset"/>.</param>
    /// <param name="section">The plane on which these curves lie.</param>
    /// <param name="offsetGapMode">The gap mode to be used for the calculations.</param>
    /// <returns>The collection of new curve </returns>
    public static ICollection<ITrimmedCurve> OffsetCurves( ICollection<ITrimmedCurve> curvesToOffset, ITrimmedCurve startCurve, ParamPoint tangentCurve, IPlane section, OffsetCurveGapType offsetGapMode )
    {
      // Newton starts from the tangent curve's parameter and the start curve's projection of that
      // point.
      double[] uv = { tangentCurve.Param, startCurve.ProjectPointToCurve( tangentCurve.Point ).Param };
      var helper = new ClosestPointsHelper( section, tangentCurve.TrimmedCurveOwner, startCurve );
      // The solver finds where the two curves' tangents are parallel in the plane. A failure, or a
      // root outside the tangent curve's trimmed interval, gives no result.
      if( Newton.Solve( helper, uv ) != NewtonResult.NewtonConverged || !tangentCurve.TrimmedCurveOwner.Interval.Contains( uv[ 0 ] ) )
        return EmptyCollection<ITrimmedCurve>.Default;

      Point3D userPoint = tangentCurve.Curve.Evaluate( uv[ 0 ] ).Point;
      Point3D closestWithStart = startCurve.ProjectPointToCurve( userPoint ).Point;
      // The offset distance is the gap between the solved point and the start curve, and that
      // point also fixes the side.
      return OffsetCurves( ( userPoint - closestWithStart ).Magnitude, userPoint, false, offsetGapMode,
        curvesToOffset, section );
    }

    /// <summary>
    /// Offsets a set of curves by a distance towards a check point.
    /// </summary>
    /// <param name="distance">The desired offset distance.</param>
    /// <param name="checkPoint">A point to check for inside/outside.</param>
    /// <param name="bothWays">True if offset curves on either side of the curves should be created.</param>
    /// <param name="offsetGapMode">The gap mode to be used for the calculations.</param>
    /// <param name="curvesToOffset">The curves to be offset.</param>
    /// <param name="section">The parent plane.</param>
    /// <returns>The collection of new curve </returns>
    public static ICollection<ITrimmedCurve> OffsetCurves( double distance, Point3D checkPoint, bool bothWays, OffsetCurveGapType offsetGapMode,
      ICollection<ITrimmedCurve> curvesToOffset, IPlane section )
    {
      // A zero distance would only reproduce the input, so nothing is returned.
      if( Accuracy.LengthIsZero( distance ) )
        return EmptyCollection<ITrimmedCurve>.Default;

      // Overlapping coincident curves are merged first. Otherwise chaining would see duplicate,
      // branching segments.
      curvesToOffset = FilterOutCoincidentCurves( curvesToOffset );
      CancellationBlock.ThrowIfCancellationRequested();

      var chainLists = GetChainsForOffset( curvesToOffset );
      if( chainLists.Count == 0 )
        return EmptyCollection<ITrimmedCurve>.Default;

      CancellationBlock.ThrowIfCancellationRequested();
      return OffsetChains( distance, checkPoint, bothWays, offsetGapMode, chainLists, section );
    }

    public static ICollection<CurveChain> GetChainsForOffset( ICollection<ITrimmedCurve> curvesToOffset )
    {
      // Filtering is repeated here because this method is also public and may be called directly.
      curvesToOffset = FilterOutCoincidentCurves( curvesToOffset );
      var chainLists = CurveChain.Create( curvesToOffset, Accuracy.LengthAccuracy );
      if( chainLists.Count == 0 )
        return chainLists;

      // A single chain needs no gap closing.
      if( chainLists.Count == 1 )
        return chainLists;

      // Curves are keyed by their position in the enumeration, because the chain-closing helper
      // takes an indexed dictionary.
      int i2 = 0;
      Dictionary<int, ITrimmedCurve> dictionary = new Dictionary<int, ITrimmedCurve>();
      foreach( ITrimmedCurve curve in curvesToOffset )
      {
        dictionary.Add( i2++, curve );
      }
      // This tries to close small gaps between chains. An empty result keeps the unclosed chains.
      curvesToOffset = FixChainHelper.TryCloseSketchCurveChain( dictionary, true, false, 100 );
      if( curvesToOffset.Count == 0 )
        return chainLists;

      var chains = CurveChain.Create( curvesToOffset, Accuracy.LengthAccuracy );
      //  Slightly different versions return different results, so we should use the one that results in fewer chains.
      if( chains.Count < chainLists.Count && chains.Count > 0 )
        chainLists = chains;
      return chainLists;
    }

    /// <summary>
    /// Offsets a list of curve chains.
    /// </summary>
    /// <param name="distance">The desired offset distance.</param>
    /// <param name="checkPoint">A point to check for inside/outside.</param>
    /// <param name="bothWays">True if offset curves on either side of the curves should be created.</param>
    /// <param name="offsetGapMode">The gap mode to be used for the calculations.</param>
    /// <param name="chainLists">The curve chains to offset.</param>
    /// <param name="section">The parent plane.</param>
    /// <returns>The collection of new curve.</returns>
    public static ICollection<ITrimmedCurve> OffsetChains( double distance, Point3D checkPoint, bool bothWays,
      OffsetCurveGapType offsetGapMode, ICollection<CurveChain> chainLists, IPlane section )
    {
      if( Accuracy.LengthIsZero( distance ) )
        return EmptyCollection<ITrimmedCurve>.Default;

      // Only the magnitude is used from here on. The side comes from each chain's orientation.
      distance = Math.Abs( distance );
      IList<ChainOrientation> orientations;
      // This fails only when no chain gives an orientation at all.
      if( !TryGetChainOrientation( chainLists, distance, checkPoint, section.DirZ, out orientations ) )
        return EmptyCollection<ITrimmedCurve>.Default;

      if( bothWays )
      {
        // Chains are duplicated and the flipped orientations are appended in the same order. The
        // second half therefore pairs each chain with its opposite side, and the pairing depends
        // on both lists keeping that order.
        chainLists = new List<CurveChain>( Walk.Over<CurveChain>( chainLists, chainLists ) );
        orientations = new List<ChainOrientation>( orientations );
        int count = orientations.Count;
        for( int i = 0; i < count; ++i )
          orientations.Add( !orientations[ i ] );
      }

      var result = new List<ITrimmedCurve>();
      // Chains and orientations are consumed side by side, one orientation per chain.
      foreach( Pair<CurveChain, ChainOrientation> chainAndOrientation in Walk.InParallel( chainLists, orientations ) )
      {
        result.AddRange( KernelOffsetChain( distance, offsetGapMode, chainAndOrientation.First.Segments, section, chainAndOrientation.Second ) );
      }
      return result;
    }

    /// <summary>
    /// The resulting collection may contain 2D curves. This method is not able to detect 3D curves.
    /// </summary>
    private static List<ITrimmedCurve> FilterOutCoincidentCurves( IEnumerable<ITrimmedCurve> curveChain )
    {
      var temp = new List<ITrimmedCurve>();
      foreach( var curve in curveChain )
      {
        // Point curves have no length to offset and are dropped.
        if( curve.IsGeometry<IPointCurve>() )
          continue;
        temp.Add( curve );
      }

      for( int index = 0; index < temp.Count; index++ )
      {
        LazyList<ITrimmedCurve> extraCurves = new LazyList<ITrimmedCurve>();
        // index2 advances only when nothing is removed, because RemoveAt shifts the next curve
        // into the same slot.
        for( int index2 = index + 1; index2 < temp.Count; )
        {
          Interval subInterval1, subInterval2;
          if( GeometryComparisonHelper.CoincidentForms( temp[ index ], temp[ index2 ] ) &&
            TrimHelper.CurvesNonZeroOverlap( temp[ index ], temp[ index2 ], out subInterval1, out subInterval2 ) )
          {
            extraCurves.Add( temp[ index2 ] );
            temp.RemoveAt( index2 );
          }
          else
          {
            index2++;
          }
        }
        if( extraCurves.Count <= 0 )
        {
          continue;
        }
        IList<ITrimmedCurve> curves = extraCurves.List;
        // The kept curve goes first so the merged composite starts from it.
        curves.Insert( 0, temp[ index ] );
        OverlappingCompositeCurve newCurve = OverlappingCompositeCurve.Create( curves );
        //  If overlapping curves cannot be combined, rather than failing totally, let's just fail on offset.
        if( newCurve == null )
        {
          // If any overlap group cannot be merged, the whole set is emptied so the offset yields
          // nothing rather than a partial result.
          temp.Clear();
          return temp;
        }
        temp[ index ] = TrimmedCurve.Create( newCurve, newCurve.OverallInterval );
      }
      return temp;
    }

    /// <summary>
    /// Each chain with a computable orientation adds one entry. The best chain is tracked only to
    /// report whether any succeeded.
    /// </summary>
    private static bool TryGetChainOrientation( IEnumerable<CurveChain> chains, double distance, Point3D checkPoint,
      Direction dirZ, out IList<ChainOrientation> orientations )
    {
      CurveChain best = null;
      double bestMismatch = 0;
      orientations = new List<ChainOrientation>();
      foreach( CurveChain item in chains )
      {
        ChainOrientation orientation;
        double? mismatch = TryGetChainOrientation( distance, item, checkPoint, dirZ, out orientation );
        if( mismatch.HasValue )
        {
          // Lower mismatch counts as better, and ties keep the earlier chain.
          if( best == null || Accuracy.CompareLength( mismatch.Value, bestMismatch ) == -1 )
          {
            best = item;
            bestMismatch = mismatch.Value;
          }
          orientations.Add( orientation );
        }
      }
      if( best == null )
      {
        orientations = EmptyList<ChainOrientation>.Default;
        return false;
      }
      return true;
    }

    private static ChainOrientation GetChainOrientationBasedOnOtherChain( CurveChain list, double distance,
      Direction dirZ, ChainOrientation otherOrientation )
    {
      Point3D point = Point3D.Origin;
      Direction left = Direction.Zero;
      Direction offsetDirection = Direction.Zero;
      Box bounds = Box.Empty;
      foreach( Pair<ITrimmedCurve, bool> curveAndFlag in list.WalkCurvesAndFlags() )
      {
        bounds += curveAndFlag.First.GetBoundingBox( Matrix.Identity );
        if( offsetDirection.IsZero )
        {
          point = curveAndFlag.First.StartPoint;
          left = curveAndFlag.First.EvalProportion( 0 ).Tangent;
          offsetDirection = OblaLio.Geometry.Vector.Cross( left, dirZ ).Direction;
          if( curveAndFlag.Second )
          {
            offsetDirection = -offsetDirection;
          }
        }
      }
      Point3D offsetPoint = point + ( distance * offsetDirection );
      double offsetPointDistance = ( offsetPoint - bounds.Center ).Magnitude;
      // This is the opposite-side point, the offset point mirrored back through the start point.
      double mirroredPointDistance = ( ( offsetPoint - ( 2d * ( offsetPoint - point ) ) ) - bounds.Center ).Magnitude;
      double startPointDistance = ( point - bounds.Center ).Magnitude;
      // When the two offset directions are perpendicular their dot product tells nothing, so the
      // tangent is compared instead.
      if( offsetDirection.IsPerpendicularTo( otherOrientation.OffsetDirection ) )
      {
        offsetDirection = left;
      }
      bool otherWay;
      // Without a known inside/outside answer, or when both sides are equally far from the centre,
      // the side follows the other chain's offset direction.
      if( !otherOrientation.Outside.HasValue || Accuracy.EqualLengths( offsetPointDistance, mirroredPointDistance ) )
      {
        otherWay = OblaLio.Geometry.Vector.Dot( offsetDirection, otherOrientation.OffsetDirection ) < Accuracy.LengthAccuracy;
      }
      else
      {
        // Otherwise the side is chosen so this chain keeps the same inside or outside sense as the
        // other chain.
        otherWay = otherOrientation.Outside.Value ^ Accuracy.LengthIsNegative( startPointDistance - offsetPointDistance );
      }
      return new ChainOrientation( otherWay, otherOrientation.Outside, otherOrientation.OffsetDirection );
    }

    private static double? TryGetChainOrientation( double distance, CurveChain curves, Point3D checkPoint,
      Direction dirZ, out ChainOrientation orientation )
    {
      Pair<ITrimmedCurve, bool> pair;
      pair = default(Pair<ITrimmedCurve, bool>);
      ICurveEvaluation evaluation = null;
      Vector bestOffset = Vector.Zero;
      double? bestMismatch = 0;
      foreach( var curveAndFlag in curves.WalkCurvesAndFlags() )
      {
        ICurveEvaluation candidate;
        // Edges use ProjectPoint and other curves use ProjectPointToCurve.
        if( curveAndFlag.First is IEdge )
        {
          candidate = curveAndFlag.First.ProjectPoint( checkPoint );
        }
        else
        {
          candidate = curveAndFlag.First.ProjectPointToCurve( checkPoint );
        }
        Vector offset = checkPoint - candidate.Point;
        // The mismatch is how far the check point's distance from this curve differs from the
        // offset distance. Zero means the check point lies exactly on the wanted offset.
        double mismatch = Math.Abs( offset.Magnitude - Math.Abs( distance ) );
        if( ( evaluation == null ) || ( Accuracy.CompareDoubles( mismatch, bestMismatch.Value ) == -1 ) )
        {
          pair = curveAndFlag;
          evaluation = candidate;
          bestOffset = offset;
          bestMismatch = mismatch;
        }
        // An exact match cannot be beaten, so the search stops.
        if( Accuracy.EqualDoubles( mismatch, 0 ) )
        {
          break;
        }
      }
      if( evaluation == null )
      {
        orientation = new ChainOrientation();
        return null;
      }
      /*
   * outside = true means checkPoint is to the outside of the centerpoint outline, false means it is to the inside.
   * */
      Box unchecked_extents = curves.GetBoundingBox( Matrix.Identity );
      // The distance from the closest curve to the box centre, relative to the box diagonal,
      // measures whether the centre can tell the sides apart.
      double uncheckedCoincidenceFactor = ( pair.First.ProjectPoint( unchecked_extents.Center ).Point - unchecked_extents.Center ).Magnitude / unchecked_extents.Size.Magnitude;
      bool? isOutside;
      if( Accuracy.CompareDoubles( uncheckedCoincidenceFactor, 0.05 ) == -1 )
      {
        // the closest curve passes within 5% of the bounding box center, we can't tell
        isOutside = null;
      }
      else
      {
        double checkPointDistance = ( checkPoint - unchecked_extents.Center ).Magnitude;
        // checkPoint - 2*bestOffset is the check point mirrored across the curve. If both are equally
        // far from the centre, inside and outside are ambiguous.
        double mirroredDistance = ( checkPoint - ( 2d * bestOffset ) - unchecked_extents.Center ).Magnitude;
        double curvePointDistance = ( evaluation.Point - unchecked_extents.Center ).Magnitude;
        if( Accuracy.EqualLengths( checkPointDistance, mirroredDistance ) )
        {
          isOutside = null;
        }
        else
        {
          // Outside is true when the check point is farther from the centre than its closest curve
          // point.
          isOutside = new bool?( Accuracy.LengthIsNegative( curvePointDistance - checkPointDistance ) );
        }
      }
      // This normal is on the right of the tangent and is flipped for segments walked in reverse,
      // so it follows chain order.
      Direction left = OblaLio.Geometry.Vector.Cross( evaluation.Tangent, dirZ ).Direction;
      if( pair.Second )
      {
        left = -left;
      }
      // OtherWay is set when the check point is not on the side of that normal, which makes the
      // kernel offset negative.
      bool otherWay = OblaLio.Geometry.Vector.Dot( bestOffset.Direction, left ) < Accuracy.DoubleAccuracy;
      orientation = new ChainOrientation( otherWay, isOutside, bestOffset.Direction );
      // The returned mismatch lets callers rank chains, and null means the chain had no curves.
      return bestMismatch;
    }

    public static IList<ITrimmedCurve> OffsetSingleChain( IList<ITrimmedCurve> curvesToOffset,
      Vector pullVectorOnStartPnt, IPlane section, OffsetCurveGapType offsetGapMode )
    {
      //  Remove the component of the pull direction parallel to the tangent
      Direction tangent = curvesToOffset[ 0 ].ProjectPoint( curvesToOffset[ 0 ].StartPoint ).Tangent;
      // Only the part of the pull perpendicular to the start tangent moves the chain. For example,
      // tangent (1,0,0) and pull (3,4,0) give (0,4,0) and a distance of 4.
      pullVectorOnStartPnt = pullVectorOnStartPnt - tangent * pullVectorOnStartPnt.GetProjection( tangent );

      double distance = pullVectorOnStartPnt.Magnitude;
      Point3D checkPoint = curvesToOffset[ 0 ].StartPoint + pullVectorOnStartPnt;
      ICollection<CurveChain> chains = CurveChain.Create( curvesToOffset, Accuracy.LengthAccuracy );
      // Exactly one chain is required both before and after offsetting. Anything else returns
      // empty.
      if( chains.Count != 1 )
        return EmptyList<ITrimmedCurve>.Default;

      CurveChain chain = chains.GetSingleMember();
      ChainOrientation orientation;
      if( TryGetChainOrientation( distance, chain, checkPoint, section.DirZ, out orientation ) == null )
        return EmptyList<ITrimmedCurve>.Default;

      var result = KernelOffsetChain( distance, offsetGapMode, chain.Segments, section, orientation );
      if( result.Count == 0 )
        return EmptyList<ITrimmedCurve>.Default;

      var results = CurveChain.Create( result, Accuracy.LengthAccuracy );
      if( results.Count != 1 )
        return EmptyList<ITrimmedCurve>.Default;

      var r = results.GetFirstMember();
      var ret = new List<ITrimmedCurve>();
      foreach( var curveAndFlag in r.WalkCurvesAndFlags() )
      {
        // Reversed members are flipped so the output runs head to tail in chain order.
        if( curveAndFlag.Second )
        {
          ret.Add( TrimmedCurve.ReverseTrimmedCurve( curveAndFlag.First ) );
        }
        else
        {
          ret.Add( curveAndFlag.First );
        }
      }
      return ret;
    }

    private static ICollection<ITrimmedCurve> KernelOffsetChain( double distance,
      OffsetCurveGapType offsetGapMode, IEnumerable<ITrimmedCurve> curvesToOffset, IPlane section,
      ChainOrientation chainOrientation )
    {
      if( Accuracy.LengthIsZero( distance ) )
        return EmptyCollection<ITrimmedCurve>.Default;

      // If there are any composite curves, we need to use their subsegments
      var compositeDict = new Dictionary<ITrimmedCurve, ICollection<ITrimmedCurve>>();
      var newChainList = new List<ITrimmedCurve>();
      foreach( ITrimmedCurve curve in curvesToOffset )
      {
        // Composite curves are replaced by their subcurves, because the modeler offsets plain
        // segments.
        var subCurves = curve.SubCurves;
        if( subCurves.Count == 0 )
          newChainList.Add( curve );
        else
        {
          compositeDict[ curve ] = subCurves;
          newChainList.AddRange( subCurves );
        }
      }

      // We'll rebuild the chain from the subsegments and offset those
      if( compositeDict.Count > 0 )
      {
        // Re-chaining restores head-to-tail order after the subcurves were spliced in.
        var newChains = CurveChain.Create( newChainList, Accuracy.LengthAccuracy );
        newChainList.Clear();
        foreach( var chain in newChains )
          newChainList.AddRange( chain.Segments );
      }

      if( newChainList.Count == 0 )
        return EmptyCollection<ITrimmedCurve>.Default;

      // It doesn't particularly matter what the sign of the input distance is because it's aways positive where it matters
      var offsetDistance = chainOrientation.OtherWay ? -distance : distance;
      var offsetCurves = new List<ITrimmedCurve>( ( (ISketchModeler) DefaultModeler.Modeler ).OffsetCurves( newChainList, offsetDistance, offsetGapMode, section,
        out var offsetToOriginal ) );

      // Remove any subsegments of composite curves, and add back any composite curves
      foreach( var compositeKvp in compositeDict )
      {
        // Offsets traced back to a composite's subcurves are pulled out and rebuilt into one
        // composite, so the output mirrors the input's structure.
        var subsegmentsToRemove = new List<ITrimmedCurve>();
        foreach( var offsetCurve in compositeKvp.Value )
          foreach( var offsetSubsegment in offsetToOriginal.GetValues( offsetCurve ) )
          {
            offsetCurves.Remove( offsetSubsegment );
            subsegmentsToRemove.Add( offsetSubsegment );
          }
        var composite = compositeKvp.Key.GetGeometry<ICompositeCurve>();
        if( composite != null )
          offsetCurves.AddRange( composite.ReconstructFromSegments( subsegmentsToRemove ) );
      }
      return offsetCurves;
    }

    /// <summary>
    /// Helper class used for calculating the closest points on two arbitrary curves, with respect
    /// to a particular plane.
    /// </summary>
    public class ClosestPointsHelper : DefaultNewtonHelper
    {
      readonly IPlane plane;
      readonly ITrimmedCurve curve1;
      readonly ITrimmedCurve curve2;
      double speed1;
      double speed2;

      public ClosestPointsHelper( IPlane plane, ITrimmedCurve curve1, ITrimmedCurve curve2 )
      {
        this.plane = plane;
        this.curve1 = curve1;
        this.curve2 = curve2;
      }

      /// <summary>
      /// The first equation is zero when the two tangents are parallel in the plane. The second is
      /// zero when the chord between the points is perpendicular to the first tangent. The Jacobian
      /// entries are their partial derivatives.
      /// </summary>
      public override void Calculate( double[] x, double[] fvec, double[,] fjac )
      {
        ICurveEvaluation data1 = curve1.Evaluate( x[ 0 ] );
        ICurveEvaluation data2 = curve2.Evaluate( x[ 1 ] );

        speed1 = data1.Derivative.Magnitude;
        speed2 = data2.Derivative.Magnitude;

        Direction dirZ = plane.DirZ;
        fvec[ 0 ] = Vector.Tripple( dirZ, data1.Derivative, data2.Derivative );
        fjac[ 0, 0 ] = Vector.Tripple( dirZ, data1.Derivative2, data2.Derivative );
        fjac[ 0, 1 ] = Vector.Tripple( dirZ, data1.Derivative, data2.Derivative2 );

        Vector diff = data1.Point - data2.Point;
        fvec[ 1 ] = Vector.Dot( diff, data1.Derivative );
        // This is the derivative of dot(diff, d1) with respect to x0: |d1|² plus diff·d1'.
        fjac[ 1, 0 ] = speed1 * speed1 + Vector.Dot( diff, data1.Derivative2 );
        fjac[ 1, 1 ] = -Vector.Dot( data2.Derivative, data1.Derivative );
      }

      public override int GuessDomain( int variable, out double start, out double end )
      {
        // Variable 0 belongs to curve1 and variable 1 to curve2, matching the order of x in
        // Calculate.
        if( variable == 0 )
        {
          start = this.curve1.Interval.Start;
          end = this.curve1.Interval.End;
          // The polyline point count is returned for each curve's parameter domain.
          return this.curve1.GetPolyline( new PolylineAccuracy( 0 ) ).Length;
        }
        start = this.curve2.Interval.Start;
        end = this.curve2.Interval.End;
        return this.curve2.GetPolyline( new PolylineAccuracy( 0 ) ).Length;
      }
    }

    /// <summary>
    /// The orientation for one chain: which way to offset, whether the check point is outside (null
    /// when unknown), and the offset direction found.
    /// </summary>
    private struct ChainOrientation
    {
      public readonly bool OtherWay;
      public bool? Outside;
      public readonly Direction OffsetDirection;

      public ChainOrientation( bool otherWay, bool? outside, Direction offsetDirection )
      {
        this.OtherWay = otherWay;
        this.Outside = outside;
        this.OffsetDirection = offsetDirection;
      }

      public static ChainOrientation operator !( ChainOrientation o )
      {
        // Negation flips every field. A null Outside stays null.
        return new ChainOrientation( !o.OtherWay, !(o.Outside) ,-o.OffsetDirection );
      }
    }
  }
}
