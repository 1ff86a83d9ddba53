using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Collections;
using System.Diagnostics;

namespace OblaLio.Modeler {
  /// <summary>
  /// Flags and tolerances that steer a body boolean. Every field starts at its .NET default: false,
  /// null, 0 or 0.0, so only the options a caller sets take effect.
  /// </summary>
  public class BooleanOptions {
    private bool debugOperation;
    private bool allowNonManifold;
    private bool allowDisjoint;
    private bool needsClosedBody;
    private bool acceptOpenBody;
    private bool mergeImprintedEdges;
    private bool openBody;
    private bool splitBody;
    /// <summary>
    /// Null by default. A caller who sets it owns the collection; the setter stores the reference
    /// as given.
    /// </summary>
    private System.Collections.Generic.ICollection<OblaLio.Geometry.Point3D> keepTargetPoints;
    private System.Collections.Generic.ICollection<OblaLio.Geometry.Point3D> keepToolPoints;
    private bool intersectBody;
    private System.Collections.Generic.ICollection<OblaLio.Geometry.Point3D> pathPoints;
    /// <summary>
    /// Starts at 0 unless set. The shown code applies no range check.
    /// </summary>
    private int uptoIndex;
    private bool doCleanSubtract;
    private bool doBooleanOnlyIfIntersect;
    private bool uniteTwoOpenBodiesToOpenBody;
    private bool intersectOpenClosed;
    private bool closedToolClipTargetKeepTool;
    private bool nonRegularBoolean;
    private bool nonRegularChop;
    private bool useDefaultTolerance;
    private bool repairInexactEdge;
    private bool allowAutoMatch;
    /// <summary>
    /// 0.0 by default. This class never reads or validates it.
    /// </summary>
    private double autoMatchTol;

    /// <summary>
    /// Debug Info is generated on success or failure
    /// </summary>
    public bool DebugOperation {
      get { return this.debugOperation; }
      set { this.debugOperation = value; }
    }

    /// <summary>
    /// If set, don't return a failed boolean.
    /// </summary>
    public bool AllowNonManifold {
      get { return this.allowNonManifold; }
      set { this.allowNonManifold = value; }
    }

    /// <summary>
    /// Allow boolean result to have disjoint bodies.
    /// </summary>
    public bool AllowDisjoint {
      get { return this.allowDisjoint; }
      set { this.allowDisjoint = value; }
    }

    public bool NeedsClosedBody {
      get { return this.needsClosedBody; }
      set { this.needsClosedBody = value; }
    }
    /// <summary>
    /// Set if the caller knows that they want open
    /// </summary>
    public bool AcceptOpenBody {
      get { return this.acceptOpenBody; }
      set { this.acceptOpenBody = value; }
    }

    /// <summary>
    /// Set if you want to remove synthentic boundaries imposed by the error tolerance
    /// USe only for surface boolean subtract
    /// </summary>
    public bool MergeImprintedEdges {
      get { return this.mergeImprintedEdges; }
      set { this.mergeImprintedEdges = value; }
    }

    /// <summary>
    /// If set, body is checked to confirm if open or closed body
    /// </summary>
    public bool OpenBody {
      get { return this.openBody; }
      set { this.openBody = value; }
    }

    /// <summary>
    /// If you don't set this flag, then each input body to boolean subtract is separately subtracted,
    /// not just the total set. So 2 input bodies are treated as independent boolean set1 - set 2,
    /// instead of Union( Target ) - Union( tools ).  If your tool bodies overlap, then you could
    /// get failures or inexact tolerance errors because overlaps are possible at the sub-set level
    /// </summary>
    public bool SplitBody {
      get { return this.splitBody; }
      set { this.splitBody = value; }
    }

    /// <summary>
    /// Same as invoking RetainTargetPoint
    /// </summary>
    public System.Collections.Generic.ICollection<OblaLio.Geometry.Point3D> KeepTargetPoints {
      get { return this.keepTargetPoints; }
      set { this.keepTargetPoints = value; }
    }

    /// <summary>
    /// Same as invoking RetainToolPoint
    /// </summary>
    public System.Collections.Generic.ICollection<OblaLio.Geometry.Point3D> KeepToolPoints {
      get { return this.keepToolPoints; }
      set { this.keepToolPoints = value; }
    }

    /// <summary>
    /// Retain only the intersection.
    /// </summary>
    public bool IntersectBody {
      get { return this.intersectBody; }
      set { this.intersectBody = value; }
    }

    /// <summary>
    /// Same as invoking RetainPoint
    /// </summary>
    public System.Collections.Generic.ICollection<OblaLio.Geometry.Point3D> PathPoints {
      get { return this.pathPoints; }
      set { this.pathPoints = value; }
    }

    /// <summary>
    /// This value is stored and returned with no bounds check. A negative number goes through
    /// unchanged.
    /// </summary>
    public int UptoIndex
    {
      get { return this.uptoIndex; }
      set { this.uptoIndex = value; }
    }

    public bool DoCleanSubtract
    {
      get { return this.doCleanSubtract; }
      set { this.doCleanSubtract = value; }
    }

    /// <summary>
    /// If the bodies do not intersect, return the target body
    /// </summary>
    public bool DoBooleanOnlyIfIntersect
    {
        get { return this.doBooleanOnlyIfIntersect; }
        set { this.doBooleanOnlyIfIntersect = value; }
    }

    public bool UniteTwoOpenBodiesToOpenBody
    {
        get { return this.uniteTwoOpenBodiesToOpenBody; }
        set { this.uniteTwoOpenBodiesToOpenBody = value; }
    }

    public bool IntersectOpenClosed
    {
        get { return this.intersectOpenClosed; }
        set { this.intersectOpenClosed = value; }
    }

    /// <summary>
    /// Clip, Subtract, Union all have the same bahavior that the output cannot be bigger than
    /// the Target normally.   This makes it bigger.
    /// </summary>
    public bool ClosedToolClipTargetKeepTool
    {
        get { return this.closedToolClipTargetKeepTool; }
        set { this.closedToolClipTargetKeepTool = value; }
    }

    public bool NonRegularBoolean {
      get { return this.nonRegularBoolean; }
      set { this.nonRegularBoolean = value; }
    }

    public bool NonRegularChop {
      get { return this.nonRegularChop; }
      set { this.nonRegularChop = value; }
    }

    public bool UseDefaultTolerance {
      get { return this.useDefaultTolerance; }
      set { this.useDefaultTolerance = value; }
    }

    public bool RepairInexactEdge {
      get{ return this.repairInexactEdge; }
      set { this.repairInexactEdge = value; }
    }

    public bool AllowAutoMatch
    {
        get { return this.allowAutoMatch; }
        set { this.allowAutoMatch = value; }
    }

    /// <summary>
    /// This tolerance is not tied to AllowAutoMatch here. Either one can be set without the other.
    /// </summary>
    public double AutoMatchTol
    {
        get {return this.autoMatchTol; }
        set { this.autoMatchTol = value; }
    }
  }

  /// <summary>
  /// Information about the failure of a technique
  /// </summary>
  public class BooleanFailureInfo {
    /// <summary>
    /// Every collection starts out empty and non-null. The getter-only properties can never be
    /// replaced, so callers can add to them without a null check.
    /// </summary>
    public BooleanFailureInfo() {
      this.ErrorType = BooleanFailure.NoFailure;
      this.TargetEntities = new List<ITopology>();
      this.ToolEntities = new List<ITopology>();
      this.ProblemPoints = new List<Point3D>();
    }

    /// <summary>
    /// Copies into rhs, replacing its contents, and leaves this object as it was. Entities and
    /// points are added by reference. The three collections in rhs are cleared before the fill, so
    /// reusing the same rhs never builds up stale entries.
    /// </summary>
    public void CopyTo( BooleanFailureInfo rhs ) {
      rhs.ToolEntities.Clear();
      rhs.ProblemPoints.Clear();
      rhs.TargetEntities.Clear();

      rhs.ErrorType = this.ErrorType;
      foreach( ITopology item in this.TargetEntities ) {
        rhs.TargetEntities.Add( item );
      }
      foreach( ITopology item in this.ToolEntities ) {
        rhs.ToolEntities.Add( item );
      }
      foreach( Point3D item in this.ProblemPoints ) {
        rhs.ProblemPoints.Add( item );
      }
    }

    /// <summary>
    /// Flag saying what failed
    /// </summary>
    public BooleanFailure ErrorType { get; set; }

    /// <summary>
    /// These are the target faces that we sent into the boolean operation
    /// </summary>
    public ICollection<ITopology> TargetEntities { get; }

    /// <summary>
    /// These are the tool faces that we sent into the boolean operation
    /// </summary>
    public ICollection<ITopology> ToolEntities { get; }

    /// <summary>
    /// Locations where the boolean operation failed
    /// </summary>
    public ICollection<Point3D> ProblemPoints { get; }
  }

  // Contains one or more options to generate DebugBody
  // If not null, DebugBody will be generated at certain stage and passed into technique
  public class DebugBodyOptions {
    /// <summary>
    /// Target Face of C++ boolean operation
    /// </summary>
    public IFace targetFace;

    /// <summary>
    /// Source Face of C++ boolean operation
    /// </summary>
    public IFace sourceFace;

    /// <summary>
    /// Either from Source face, or analytic surface
    /// </summary>
    public ISurface sourceSurface;

    /// <summary>
    /// If true, create Analytic body, otherwise create modeler body
    /// </summary>
    public bool createAnalyticBody;

    /// <summary>
    /// If true, source surface replaces target surface rather than notch profile being used
    /// </summary>
    public bool replaceTargetSurface;
  }


  /// <summary>
  /// Define the behaviors of fillet remove operation.
  /// The bigger number means the more possibility to succeed, but with the sacrifice of face number.
  /// </summary>
  public class RemoveFilletOptions {
    /// <summary>
    /// AddVent can be changed after construction, but the removal manner is fixed once the object
    /// is built.
    /// </summary>
    private bool addVent;
    private readonly RemoveManner removeManner;
    private ITopology specialSupport;
    private IMultiValueDictionary<IFace, FilletGhost> allFacesEdgesToOwnedGhosts;

    //class constructor
    private RemoveFilletOptions( bool addVent, RemoveManner manner ) {
      this.addVent = addVent;
      this.removeManner = manner;
      this.allFacesEdgesToOwnedGhosts = null;
    }

    /// <summary>
    /// Remove the ghost directly, the adjacent faces may not be extended
    /// Suitable for most smooth transition areas.
    /// </summary>
    public static RemoveFilletOptions RemoveDirectly {
      get {
        return new RemoveFilletOptions( true, RemoveManner.RemoveDirectly );
      }
    }

    /// <summary>
    /// Set the ghost surface of fillet faces remove region first.
    /// Then remove these faces, which will leave the ghost surface beyond the adjacent faces.
    /// Suitable for those fillets wrapping around there 2 smooth ends,
    /// i.e. torus / tri-tangent torus / spherical blend / in-line save pin or valley pit.
    /// </summary>
    public static RemoveFilletOptions AsignGhostAndRemove {
      get {
        return new RemoveFilletOptions( true, RemoveManner.AsignGhostAndRemove );
      }
    }

    /// <summary>
    /// Replace the fillet regions by ghost surfaces.
    /// Suitable for fillet every concave or convex part of an area wrapping around it.
    /// </summary>
    public static RemoveFilletOptions ReplaceByGhost {
      get {
        return new RemoveFilletOptions( true, RemoveManner.ReplaceByGhost );
      }
    }

    /// <summary>
    /// Replace the fillet regions by Default Support surfaces.
    /// Suitable for fillet every concave or convex part of an area wrapping around it.
    /// </summary>
    public static RemoveFilletOptions ReplaceByDefaultSupports {
      get {
        return new RemoveFilletOptions( true, RemoveManner.ReplaceByDefaultSupports );
      }
    }

    /// <summary>
    /// Simply delete all the candidate fillet faces and Extend the adjacent faces.
    /// Suitable for any smooth transition area.
    /// </summary>
    public static RemoveFilletOptions DeleteAndExtendAdjs {
      get {
        return new RemoveFilletOptions( true, RemoveManner.DeleteAndExtendAdjs );
      }
    }

    /// <summary>
    /// Compares only addVent and removeManner. SpecialSupport and the ghost map are ignored, so two
    /// ReplaceByGhost options with different supports count as equal. Throws on a null argument.
    /// </summary>
    public bool Equals( RemoveFilletOptions other )
    {
      if( this.addVent != other.addVent || this.removeManner != other.removeManner )
        return false;
      return true;
    }

    /// <summary>
    /// Flag if we want to add vent when deleting this fillet set.
    /// </summary>
    public bool AddVent
    {
      get { return this.addVent; }
      set { this.addVent = value; }
    }

    /// <summary>
    /// RemoveDirectly and AsignGhostAndRemove both remove faces. Only AsignGhostAndRemove also sets
    /// ghost surfaces first.
    /// </summary>
    public bool DoRemoveFaces {
      get { return this.removeManner == RemoveManner.RemoveDirectly || this.removeManner == RemoveManner.AsignGhostAndRemove; }
    }

    public bool DoSetGhostSurfaces {
      get { return this.removeManner == RemoveManner.AsignGhostAndRemove; }
    }

    /// <summary>
    /// The two replace manners differ only in which surface is used. Use DoReplaceByGhost or
    /// DoReplaceByDefaultSupports to tell them apart.
    /// </summary>
    public bool DoReplaceFaces {
      get { return this.removeManner == RemoveManner.ReplaceByGhost || this.removeManner == RemoveManner.ReplaceByDefaultSupports; }
    }

    public bool DoReplaceByGhost{
      get { return this.removeManner == RemoveManner.ReplaceByGhost; }
    }

    public bool DoReplaceByDefaultSupports{
      get { return this.removeManner == RemoveManner.ReplaceByDefaultSupports; }
    }

    public bool DoDeleteAndExtendAdjFaces {
      get { return this.removeManner == RemoveManner.DeleteAndExtendAdjs; }
    }

    public IMultiValueDictionary<IFace, FilletGhost> AllFacesEdgesToOwnedGhosts
    {
      get {return this.allFacesEdgesToOwnedGhosts; }
      set {this.allFacesEdgesToOwnedGhosts = value; }
    }

    /// <summary>
    /// Only MakeOptions1stGo assigns this. Every other preset leaves it null.
    /// </summary>
    public ITopology SpecialSupport
    { get {return this.specialSupport; }}

    /// <summary>
    /// Compute the additional options we want to try.
    /// To make sure we are not trying too many possibilities,
    /// this function selects operations.
    /// </summary>
    /// <param name="fillets"></param>
    /// <returns>The additional options</returns>
    public static IList<RemoveFilletOptions> MakeOptions( ICollection<IFace> fillets ) {
      IList<RemoveFilletOptions> addOptions = new List<RemoveFilletOptions>(4);

      //Get the Properties of the fillet, and corresponding operation
      RemoveFilletOptions lstRFO = null;
      // This must run first. It sets lstRFO, which is only added near the end, after the cheaper
      // candidates.
      RemoveFilletOptions firstRFO = MakeOptions1stGo( fillets, out lstRFO );
      addOptions.Add( firstRFO );

      //Get the Properties of the fillet, and corresponding operation
      RemoveFilletOptions secondRFO = MakeOptions2ndGo( fillets );
      // The second choice is skipped when it matches the first.
      if( !( secondRFO.Equals( addOptions[0] ) ) ) {
        addOptions.Add( secondRFO );
      }

      // AsignGhostAndRemove is always present. It is appended here if neither of the first two
      // picks was already that manner.
      bool containsAsignGhostAndRemove = false;
      foreach( var option in addOptions ) {
        if( option.Equals(AsignGhostAndRemove) ) {
          containsAsignGhostAndRemove = true;
          break;
        }
      }
      if( !containsAsignGhostAndRemove )
        addOptions.Add( AsignGhostAndRemove );

      //Check if there is need to try surface reconstruction method,
      //Check if fillets are loop-like, and check the two possible combinations
      RemoveFilletOptions thirdRFO = MakeOptions3ndGo( fillets );
      if( thirdRFO != null )
        addOptions.Add( thirdRFO );

      //Check if need to add the third operation, a lstRFO is found
      if( lstRFO != null ) {
        // lstRFO is compared only against the first entry. Because Equals ignores SpecialSupport,
        // a ReplaceByGhost first choice hides this one even when its support edge differs.
        if( !lstRFO.Equals( addOptions[0] ) ) {
          addOptions.Add( lstRFO );
        }
      }

      //This method can only be used when there is only one fillet and it is the only selected fillet
      OblaLio.Collections.Set<IEdge> referenceEdges1, referenceEdges2;
      if( IsExtensionPossible( fillets, out referenceEdges1, out referenceEdges2 ) ) {
        addOptions.Add( DeleteAndExtendAdjs );
      }

      return addOptions;
    }

    /// <summary>
    /// Try to get the first operation. Either RemoveDirectly, or RemoveByGhost
    /// Check if need to try sub-method for Ring Like fillet.
    /// </summary>
    /// <param name="fillets">All the selected fillets.</param>
    private static RemoveFilletOptions MakeOptions1stGo( ICollection<IFace> fillets, out RemoveFilletOptions lstRFO ) {

      ITopology sSystemStdSupportEdge = null;
      lstRFO = null;
      RemoveFilletOptions rfo = RemoveFilletOptions.RemoveDirectly;
      IFace firstFillet = OblaLio.Collections.CollectionHelper.GetFirstMember( fillets );
      ILoop loop1;
      ILoop loop2;
      var rtype = FilletGhost.IdentifyRingLikeFillet( firstFillet, out loop1, out loop2 );
      //Volcano, Bowl, SpecialCoveredBowl
      //Ring = Cone/cylinder wrapper around a edge loop
      ILoop edgeLoop = null;
      // Types not listed leave edgeLoop null and fall through to the edge-face blend check.
      switch( rtype ) {
        case RingLikeFilletType.Volcano:
        case RingLikeFilletType.VolcanoBowl:
          edgeLoop = loop2;
          break;
        case RingLikeFilletType.Bowl:
        case RingLikeFilletType.BottomUpBowl:
        case RingLikeFilletType.CoveredBowl:
          edgeLoop = loop1;
          break;
        case RingLikeFilletType.BoltCap:
        case RingLikeFilletType.NailEmbrace:
        case RingLikeFilletType.BoltEmbrace:
          // If the first edge of loop1 is smooth, loop2 is used as the support loop instead.
          // Throws if loop1 is null or has no edges.
          edgeLoop = OblaLio.Collections.CollectionHelper.GetFirstMember( loop1.Edges ).IsSmooth ? loop2 : loop1;
          break;
      }
      if( edgeLoop != null ) {
        sSystemStdSupportEdge = OblaLio.Collections.CollectionHelper.GetFirstMember( edgeLoop.Edges );
        rfo = RemoveFilletOptions.ReplaceByGhost;
        rfo.specialSupport = sSystemStdSupportEdge;
        return rfo;
      }

      IEdge shareEdge = null;
      IFace faceWantToAdd = null;
      bool isPossibleEdgeFaceBlend = FilletFace.IsPossibleEdgeFaceBlend( firstFillet, out shareEdge, out faceWantToAdd );
      // Only a single selected fillet qualifies, even when the first of several fillets is a
      // possible blend.
      if( fillets.Count == 1 && isPossibleEdgeFaceBlend ) {
        //Replace fillet by a single support
        if( !firstFillet.NativeFillet )
        {
          rfo = RemoveFilletOptions.AsignGhostAndRemove;
          sSystemStdSupportEdge = null;
        }

        // This happens even for native fillets, which keep RemoveDirectly as their first choice.
        // The shared edge then becomes the support for the fallback.
        lstRFO = RemoveFilletOptions.ReplaceByGhost;
        lstRFO.specialSupport = shareEdge;
      }
      return rfo;
    }

    /// <summary>
    /// Choose between removing directly and assigning ghosts before removal.
    /// </summary>
    private static RemoveFilletOptions MakeOptions2ndGo( ICollection<IFace> fillets ) {
      bool assignGhost = true;

      bool hasFilletOwnSurface = false;

      //Check if one of the fillets is not deleted
      foreach( IFace fillet in fillets ) {
        if( fillet.IsDeleted )
          continue;
        if( !hasFilletOwnSurface )
          hasFilletOwnSurface = true;

        foreach( IFace faceWantToAdd in fillet.AdjacentFaces ) {
          if( fillets.Contains( faceWantToAdd ) )
            continue;

          // This checks whether the neighbour's surface implements IModelerSurface, and skips the
          // neighbour when it does not.
          if( !( faceWantToAdd.Surface is IModelerSurface ) )
            continue;

          bool isBorderFaceSmooth = true;
          foreach( IEdge item in fillet.GetCommonEdges( faceWantToAdd ) ) {
            // A cylinder fillet's straight common edges and a torus fillet's circular ones are
            // skipped. Any other common edge marks the border as not smooth. A neighbour with no
            // common edges counts as smooth.
            if( fillet.Surface is ICylinder && item.IsGeometry<ILine>() )
              continue;
            if( fillet.Surface is ITorus && item.IsGeometry<ICircle>() )
              continue;

            isBorderFaceSmooth = false;
            break;
          }

          if( !isBorderFaceSmooth )
            continue;

          assignGhost = false;
          break;
        }// end foreach

        if( !assignGhost )
          break;

      }// end foreach

      //If all the fillets are deleted, we will have to directly remove the face anyway.
      if( !hasFilletOwnSurface )
        assignGhost = false;

      RemoveFilletOptions option = RemoveFilletOptions.RemoveDirectly;
      if( assignGhost )
        option = RemoveFilletOptions.AsignGhostAndRemove;

      return option;
    }

    //Check if need to try sub-method for Ring Like fillet.
    //Check if fillets are loop-like, and check the two possible combinations
    private static RemoveFilletOptions MakeOptions3ndGo( ICollection<IFace> fillets ) {

      if( IsSpecialCylinderToReplace(fillets) )
        return RemoveFilletOptions.ReplaceByDefaultSupports;

      IList<IEdge> edges1, edges2;
      if( FilletFace.IsFilletLoop( fillets, out edges1, out edges2 ) ) {
        //All the fillet face is actually wrapping around one edge loop.

        //This is the simplest case: Left and right edge loops have the same underneath faces.
        //Then try to admit it as Bowl-Like and replace the fillets
        Set<IFace> underneathFaces;
        underneathFaces = EdgeHelper.GetCommonFaces( edges1 );
        // Fillet faces are removed first, so the count covers only the underlying faces.
        underneathFaces.RemoveRange( fillets );
        if( underneathFaces.Count == 1 ) {
          return RemoveFilletOptions.ReplaceByDefaultSupports;
        }
        else {
          underneathFaces = EdgeHelper.GetCommonFaces( edges2 );
          underneathFaces.RemoveRange( fillets );
          if( underneathFaces.Count == 1 ) {
            return RemoveFilletOptions.ReplaceByDefaultSupports;
          }
        }
      }
      return null;
    }
    //Check if mid surface is the surface we want to replace with
    private static bool IsSpecialCylinderToReplace( ICollection<IFace> fillets ) {
      //Check if there is only one fillet?
      if( fillets == null || fillets.Count != 1 )
        return false;
      IFace face = OblaLio.Collections.CollectionHelper.GetFirstMember( fillets );

      //Check if this fillet is deleted?
      if( face == null || face.IsDeleted || face.Edges.Count != 4 || !face.Body.IsClosedBody )
        return false;
      //Check if it is a cylindrical fillet
      if( face.GetGeometry<ICylinder>() == null )
        return false;

      //Check if this is a special Cylinder?
      foreach( IFin fin in new FaceNonDegenerateFinEnumerator( face ).WalkFins )
      {
          IFace NeighborFace = EdgeHelper.GetNeighborFace( fin.Edge, face );
          if( NeighborFace == null )
            return false;
          // Only the first fin that meets this test is examined. Every path inside returns, except
          // the two cylinder misses that continue to the next fin.
          if( !fin.Edge.IsSmooth && !fin.Edge.IsSeam && !FilletFace.IsFilletSideFin( fin, 1d, out _ ) && NeighborFace.GetSurface<IPlane>() != null ) {
            IEdge prevEdge = fin.Previous.Edge, nextEdge = fin.Next.Edge;
          // The neighbours of the previous and next edges are dereferenced without a null check. A
          // null here throws before the plane test.
          IFace prevNeighborFace = EdgeHelper.GetNeighborFace(prevEdge, face), nextNeighborFace = EdgeHelper.GetNeighborFace(nextEdge, face);
          IPlane surfplane1 = prevNeighborFace.GetSurface<IPlane>(), surfplane2 = nextNeighborFace.GetSurface<IPlane>();

          if( surfplane1 == null && surfplane2 == null )
            return false;

            ILine line = null;
            // With two side planes, the support line is where they intersect. With one plane and
            // one cylinder, it is one of the two lines where that plane meets the cylinder.
            if( surfplane1 != null && surfplane2 != null ) {
              line = surfplane1.Intersect( surfplane2 );
            } else {
              IPlane surfplane = null;
              ICylinder cylinder = null;
              if( surfplane1 == null ) {
              cylinder = prevNeighborFace.GetGeometry<ICylinder>();
                if( cylinder == null )
                  continue;
                surfplane = surfplane2;
              } else if( surfplane2 == null ) {
              cylinder = nextNeighborFace.GetGeometry<ICylinder>();
                if( cylinder == null )
                  continue;
                surfplane = surfplane1;
              }
              // If the plane is not perpendicular to the axis, line stays null and the method
              // returns false.
              if( surfplane.Direction.IsPerpendicularTo( cylinder.Direction ) ) {
                Point3D projPnt = surfplane.ProjectPoint( cylinder.Origin ).Point;
                double length = Point3D.GetDistanceOfTwoPoints( projPnt, cylinder.Origin );

                // If the distance from cylinder's origin to the surface is larger than cylinder radius, then goes to last.
                if( length > cylinder.Radius )
                  continue;

                Direction dir = Vector.Cross( surfplane.Direction, cylinder.Direction ).Direction;
                // This is the half chord where the plane cuts the cylinder's cross-section. For
                // example, radius 5 at distance 3 gives sqrt(25-9) = 4, so the lines sit 4 either
                // side of the projected origin.
                length = Math.Sqrt( cylinder.Radius * cylinder.Radius - length * length );

                Point3D point1 = projPnt + length * dir;
                Point3D point2 = projPnt - length * dir;

                ILine line1 = new Line( point1, cylinder.Direction );
                ILine line2 = new Line( point2, cylinder.Direction );

                Point3D midPnt = FaceGeometry.MidPoint( face );
                // The line nearer the face's middle point is taken as the line the fillet rounds
                // off.
                if( midPnt.GetDistanceToLine( line1 ) < midPnt.GetDistanceToLine( line2 ) ) {
                  line = line1;
                } else {
                  line = line2;
                }
              }
            }

            if( line == null )
              return false;

          FilletFace midFace = null;
          // A convex fillet, or a face that is not reversed when no FilletFace is found, returns
          // true without sampling.
          if( FilletFace.GetFilletFace( face, out midFace ) && midFace != null ) {
            if( !midFace.IsConcave )
              return true;
          } else if( !face.IsReversed ) {
            return true;
          }

          //Sample both side edges to decide whether we need to extend the cylinder or not.
          int ringPointsCount = 0;
          // 6 proportions on each of 2 side edges give 12 samples. More than 8 inside means at
          // least 9 of 12.
          double[] sideProps = { 0.0, 0.2, 0.4, 0.6, 0.8, 1.0 };
          for( int i = 0; i < sideProps.Length; i++ ) {
            Point3D side1Point = prevEdge.EvalProportion( sideProps[i] ).Point;
            side1Point = line.ProjectPoint( side1Point ).Point;
            if( face.Body.ContainsPoint( side1Point ) )
              ringPointsCount++;

            Point3D side2Point = nextEdge.EvalProportion( sideProps[i] ).Point;
            side2Point = line.ProjectPoint( side2Point ).Point;
            if( face.Body.ContainsPoint( side2Point ) )
              ringPointsCount++;
          }

          return ringPointsCount > 8; // OVER Half is in the body
        }
      }
      return false;
    }

    /// <summary>
    /// Check whether a single cylindrical fillet of an open body can be removed
    /// by extending the planar faces on its two sides.
    /// </summary>
    /// <param name="fillets"></param>
    /// <returns>True if the extension is possible</returns>
    public static bool IsExtensionPossible( ICollection<IFace> fillets, out Set<IEdge> sideEdges1, out Set<IEdge> sideEdges2 ) {
      sideEdges1 = null;
      sideEdges2 = null;
      if( fillets.Count != 1 )
        return false;
      IFace fillet = OblaLio.Collections.CollectionHelper.GetFirstMember( fillets );
      if( fillet.Body.IsClosedBody )
        return false;

      if( fillet.SurfaceType != SurfaceType.Cylinder )
        return false;
      if( fillet.AdjacentFaces.Count != 2 )
        return false;

      IMultiValueDictionary<IFace, IEdge> dict = new MultiValueDictionary<IFace, IEdge>();

      //Finally test if 2 faces at each side share the same support line
      foreach( IEdge item in fillet.Edges ) {
        IFace neighborFace = EdgeHelper.GetNeighborFace( item, fillet );
        // Edges with no neighbour, which are laminar on an open body, are skipped, so their curve
        // type is never checked.
        if( neighborFace != null ) {
          if( item.IsGeometry<ILine>() ) {
            if( neighborFace.SurfaceType != SurfaceType.Plane ) {
              return false;
            }
            dict.Add( neighborFace, item );
          } else
            return false;
        }
      }

      ICollection<Set<IEdge>> edgeSets;
      // Exactly two connected groups are needed, one for each side of the cylinder.
      if( EdgeHelper.GetConnectedGroup( dict.Values, out edgeSets ) && edgeSets.Count == 2 ) {
        foreach( Set<IEdge> edgeSet in edgeSets ) {
          ILine supportLine = null;
          foreach( IEdge item in edgeSet ) {
            ILine supportLineItem = item.GetCurve<ILine>();
            if( supportLine == null )
              supportLine = supportLineItem;
            else if( !Line.Coincident( supportLine, supportLineItem ) )
              return false;
          }
        }
      } else
        return false;
      // First and last of the two groups. The side order follows the collection returned, not the
      // geometry.
      Set<IEdge> referenceEdges1 = OblaLio.Collections.CollectionHelper.GetFirstMember( edgeSets );
      Set<IEdge> referenceEdges2 = OblaLio.Collections.CollectionHelper.GetLastMember( edgeSets );

      Set<IFace> referenceFaces1 = new Set<IFace>();
      Set<IFace> referenceFaces2 = new Set<IFace>();
      foreach( IFace item in dict.Keys ) {
        ICollection<IEdge> edges = dict.GetValues( item );
        Set<IEdge> referenceEdges = null;
        // All edges one face shares with the fillet must fall in the same group. A face that
        // touches both sides makes this return false.
        foreach( IEdge edgeItem in edges ) {
          if( referenceEdges != null ) {
            if( referenceEdges.Contains( edgeItem ) ) {
              continue;
            } else {
              return false;
            }
          }

          if( referenceEdges1.Contains( edgeItem ) )
            referenceEdges = referenceEdges1;
          else
            referenceEdges = referenceEdges2;
        }

        if( referenceEdges == referenceEdges1 )
        {
            referenceFaces1.Add(item);
        }
        else
        {
            referenceFaces2.Add(item);
        }
      }

      IPlane surfacePlane = null;
      foreach( IFace item in referenceFaces1 ) {
        IPlane thePlane = item.GetSurface<IPlane>();
        if( surfacePlane == null ) {
          surfacePlane = thePlane;
        } else if( !Plane.Coincident( thePlane, surfacePlane ) ) {
          return false;
        }
      }

      surfacePlane = null;
      foreach( IFace item in referenceFaces2 ) {
        IPlane thePlane = item.GetSurface<IPlane>();
        if( surfacePlane == null ) {
          surfacePlane = thePlane;
        } else if( !Plane.Coincident( thePlane, surfacePlane ) ) {
          return false;
        }
      }

      sideEdges1 = referenceEdges1;
      sideEdges2 = referenceEdges2;
      return true;
    }

    /// <summary>
    /// The numbers are never used for ordering here. Only equality tests read this enum.
    /// </summary>
    internal enum RemoveManner : int {
      RemoveDirectly = 0,
      AsignGhostAndRemove = 1,
      ReplaceByGhost = 2,
      ReplaceByDefaultSupports = 3,
      DeleteAndExtendAdjs = 4,
    }
  }
}
