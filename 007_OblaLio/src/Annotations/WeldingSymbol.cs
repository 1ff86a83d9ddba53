/*
 * Evaluates a welding symbol annotation. Stored data such as text properties and the ordered
 * reference lines lives in the definition, and this class forwards reads and writes to it. Layout
 * comes from a presentation object that is built on demand and dropped on each Update. The
 * previous presentation is kept so that a symbol without leaders can still return it. Leaders
 * attach at a left-middle or right-middle connect tag. AdjustConnectionTag, which SetFrame calls
 * after moving the frame, swaps that tag when the leader now runs toward the other end of the
 * first reference line's symbol.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

using OblaLio;
using OblaLio.Geometry;
using OblaLio.Serialization;

namespace OblaLio.Annotations {
  public class WeldingSymbol : Annotation, IWeldingSymbol {

    /// <summary>
    /// Builds a new definition under the parent's definition, evaluates it in the parent's context,
    /// and gives it the annotation creation colour from the detail settings as its master override
    /// colour.
    /// </summary>
    public static IWeldingSymbol Create( IEvaluation parent, IEvaluatedAnnotationFrame frame ) {
      Argument.IsNotNull( "parent", parent );
      Argument.IsNotNull( "frame", frame );
      var def = new WeldingSymbolDef( parent.Definition, frame );
      var evaluation = def.GetEvaluation( parent.Context ) as WeldingSymbol;
      var detailSettings = DetailSettingsHelper.GetSettings( evaluation );
      evaluation.MasterOverrideColor = detailSettings.AnnotationCreationColor;
      return evaluation;
    }

    /// <summary>
    /// Fails with a null result unless the old symbol has a leader with a terminal point and a
    /// first reference-line handle whose leader side is known. On success, the new symbol's single
    /// leader keeps the old connect tag.
    /// </summary>
    public static bool TryCreateCopy( IWeldingSymbol oldWeldingSymbol, IEvaluation parent, IEvaluatedAnnotationFrame frame, out IWeldingSymbol weldingSymbol ) {
      Argument.IsNotNull( "oldWeldingSymbol", oldWeldingSymbol );
      Argument.IsNotNull( "parent", parent );
      Argument.IsNotNull( "frame", frame );
      weldingSymbol = null;
      var leaders = oldWeldingSymbol.GetChildren<ILeader>();
      if ( leaders.Count < 1 )
        return false;
      var endPoint = leaders[0].WalkPoints< IParentTerminalLeaderPoint>().FirstOrDefault();
      if ( endPoint == null )
        return false;
      var tag = endPoint.ConnectTag;
      IReferenceLineHandle handle;
      if ( !oldWeldingSymbol.WeldingSymbolPresentation.TryGetReferenceLineHandle( oldWeldingSymbol.FirstReferenceLine, out handle ) )
        return false;
      if ( !handle.LeaderOnTheLeft.HasValue )
        return false;
      // The factor -1 puts the new leader anchor on the same side as the old leader.
      var reference = handle.LeaderOnTheLeft.Value ? -1 : 1;
      // The anchor is offset by 0.75 of the symbol width along the frame's X and Y axes. For
      // example, width 4 with the leader on the left gives -3 along DirX and -3 along DirY from
      // the old terminal point.
      var dividingOffset =
        endPoint.Location + ( 
          reference * 0.75 * handle.SymbolInModelSpace.BoundingBox.Size.X * oldWeldingSymbol.Frame.DirX
          - handle.SymbolInModelSpace.BoundingBox.Size.X * 0.75 * oldWeldingSymbol.Frame.DirY );
      var point = DerivedPointGeometryFactory.TryCreatePointGeometry( null, dividingOffset );
      weldingSymbol = Create( parent, frame );
      weldingSymbol.AddLeader( tag, point, false ).EndStyle = LeaderTerminatorStyle.Diagonal;
      // The old lines are appended after the default line that a new definition always starts
      // with. Removing index 0 then drops that default line. The removal succeeds only if at least
      // one line was copied, because the definition never removes its last line.
      foreach ( var referenceLine in oldWeldingSymbol.ReferenceLines )
        weldingSymbol.AddReferenceLine( referenceLine );
      weldingSymbol.RemoveReferenceLine( 0 );
      return true;
    }
    protected internal WeldingSymbol( IEvalContext context, IWeldingSymbolDef def )
      : base( context, def, false ) {
      note = new WeldingSymbolNote( this );
    }
    /// <summary>
    /// Keeps every leader attached to the side of the symbol its first segment points toward. The
    /// test uses the first leader's terminal point and the point that follows it on that leader. If
    /// there are no leaders, no terminal point or no following point, nothing changes.
    /// </summary>
    public override void AdjustConnectionTag() {
      IParentTerminalLeaderPoint leaderEndPoint = null;
      IAnnotationLeaderPoint leaderEndNeighbor = null;
      bool leftOfCenter = true;
      var leaders = GetChildren<ILeader>();
      if ( leaders.Count > 0 ) {
        var leader = leaders[0];
        leaderEndPoint = leader.WalkPoints< IParentTerminalLeaderPoint>().FirstOrDefault();
        if ( leaderEndPoint != null ) {
          leftOfCenter = LeftMiddleOfAllText.StandardTag.Equals( leaderEndPoint.ConnectTag );
          var points = leader.Points;
          var index = points.IndexOf( leaderEndPoint );
          if ( index + 1 < points.Count )
            leaderEndNeighbor = points[index + 1];
        }
        if ( leaderEndPoint != null && leaderEndNeighbor != null ) {
          var box = WeldingSymbolPresentation.ReferenceLineHandles.First().Symbol.BoundingBox;
          // The neighbour point is brought into the symbol's local space so it can be compared
          // with the corners of the reference line's symbol box.
          var point = TransformFromModel * leaderEndNeighbor.Location;
          var leftPoint = box.Min;
          var rightPoint = box.Max;
          // A swap is needed when "closer to Min than to Max" disagrees with the current side. For
          // example, a leader tagged left-middle whose next point lies nearer box.Max gets a new
          // tag.
          if ( ( ( leftPoint - point ).Magnitude < ( rightPoint - point ).Magnitude ) != leftOfCenter ) {
            // From the left side the new tag is the trailing edge of the trailing line, otherwise
            // the leading edge of the leading line, both at the middle of the text line. The same
            // tag is then applied to every other leader.
            var newTag = TextConnectPointTagHelper.CreateSideConnectTag(
              leftOfCenter
                ? TextConnectPointEdge.TrailingEdgeOfTrailingLine
                : TextConnectPointEdge.LeadingEdgeOfLeadingLine, TextSideConnectPointLocation.MiddleOfTextLine );
            leaderEndPoint.TryChangeParentConnectTag( newTag );
            for ( var i = 1 ; i < leaders.Count ; ++i ) {
              leaderEndPoint = leaders[i].WalkPoints< IParentTerminalLeaderPoint>().FirstOrDefault();
              if ( leaderEndPoint != null )
                leaderEndPoint.TryChangeParentConnectTag( newTag );
            }
          }
        }
      }
    }

    public override BoxUV PlaneBox {
      get { return WeldingSymbolPresentation.PlaneBox; }
    }

    public override void SetFrame( IFrame frame, double? selectionEps ) {
      base.SetFrame( frame, selectionEps );
      AdjustConnectionTag();
    }

    public override IEnumerable<IAnnotationConnectPointTag> ConnectPointTags {
      get {
        yield return LeftMiddleOfAllText.StandardTag;
        yield return RightMiddleOfAllText.StandardTag;
      }
    }

    /// <summary>
    /// The scale factor of TransformToModel is cancelled, so the point sits at model scale. Its
    /// local position is the low or high U end of the first reference line's plane box at height 0.
    /// Any tag other than the two standard side tags fails.
    /// </summary>
    public override bool TryEvaluateOuterPoint( IAnnotationConnectPointTag tag, out Point3D point ) {
      var transf = TransformToModel * Matrix.CreateScaleAboutPoint( 1.0 / TransformToModelScale, Point3D.Origin );
      if ( tag.Equals( LeftMiddleOfAllText.StandardTag ) ) {
        point = transf * new Point3D( WeldingSymbolPresentation.FirstFeferenceLinePlaneBox.IntervalU.Low, 0, 0 );
        return true;
      }
      if ( tag.Equals( RightMiddleOfAllText.StandardTag ) ) {
        point = transf * new Point3D( WeldingSymbolPresentation.FirstFeferenceLinePlaneBox.IntervalU.High, 0, 0 );
        return true;
      }
      return TryGetHelper.Failed( out point );
    }

    /// <summary>
    /// Inner and outer connect points are the same point for this annotation.
    /// </summary>
    public override bool TryEvaluateInnerPoint( IAnnotationConnectPointTag tag, out Point3D point ) {
      return TryEvaluateOuterPoint( tag, out point );
    }

    /// <summary>
    /// The normal is the local X axis taken into model space, negated for the left tag so that each
    /// normal points away from the symbol.
    /// </summary>
    public override bool TryEvaluateNormal( IAnnotationConnectPointTag tag, out Direction direction ) {
      if ( tag.Equals( LeftMiddleOfAllText.StandardTag ) )
        direction = -( TransformToModel * Direction.DirX );
      else if ( tag.Equals( RightMiddleOfAllText.StandardTag ) )
        direction = ( TransformToModel * Direction.DirX );
      else
        return TryGetHelper.Failed( out direction );
      return true;
    }

    /// <summary>
    /// Each tag is already unambiguous, so it is returned unchanged.
    /// </summary>
    public override bool TryGetDisambiguationTag( IAnnotationConnectPointTag tag, out IAnnotationConnectPointTag disambiguationTag ) {
      disambiguationTag = tag;
      return true;
    }

    public ICollection<ITrimmedCurve> TrimmedCurves {
      get {
        return new List<ITrimmedCurve>();
      }
    }

    public bool TryGetFontProperties( out IFontProperties fontProperties ) {
      fontProperties = new FontProperties( TextProperties );
      return true;
    }

    public void SetFontProperties( IFontProperties fontProperties ) {
      var textProperties = TextProperties.Copy();
      textProperties.SetFontProperties( fontProperties );
      TextProperties = textProperties;
    }

    public bool TryGetParagraphProperties( out IParagraphProperties paragraphProperties ) {
      paragraphProperties = null;
      return false;
    }

    public void SetParagraphProperties( IParagraphProperties paragraphProperties ) {
    }

    public override void UpdateAnnotationLayout() {
      Update();
    }

    /// <summary>
    /// An empty box is returned as it is so that inflating it cannot make it non-empty.
    /// </summary>
    public override Box GetBoundingBox( Matrix transf, double extension ) {
      var bbox = GetBoundingBox( transf );
      return bbox.IsEmpty ? bbox : bbox.Inflate( extension );
    }

    /// <summary>
    /// Joins only the parts that are drawn. Weld handles count only when their symbol is not None,
    /// and dimension texts only when their dimension string is not blank. Tails count only when
    /// they carry a note or may not be omitted. Text extents are built in local space from origin
    /// to origin plus width along X and height along Y, then moved to model space. The result is
    /// finally mapped through transf.
    /// </summary>
    public override Box GetBoundingBox( Matrix transf ) {
      var item = Box.Empty;
      var wsp = this.WeldingSymbolPresentation;
      foreach ( var curve in wsp.SymbolInModelSpace )
        item += curve.GetBoundingBox( Matrix.Identity );
      foreach ( var handle in wsp.ReferenceLineHandles )
        item += handle.SymbolInModelSpace.BoundingBox;
      foreach ( var handle in wsp.WeldHandles ) {
        if ( handle.Symbol.WeldSymbol != WeldSymbol.None )
          item += handle.SymbolInModelSpace.BoundingBox;
      }
      foreach ( var handle in wsp.WeldDimensionHandles ) {
        var dimension = handle.Weld.Dimensions.GetDimensionByType( handle.Type );
        if ( !String.IsNullOrWhiteSpace( dimension ) ) {
          var text = handle.Text;
          item += TransformToModel * new Box( new Point3D[] { text.Origin,
            text.Origin + text.Width * Direction.DirX.UnitVector + text.Height * Direction.DirY.UnitVector
          } );
        }
      }
      foreach ( var handle in wsp.TailHandles ) {
        var hasTailNote = !String.IsNullOrWhiteSpace( handle.ReferenceLine.Tail.Note );
        if ( hasTailNote || !handle.ReferenceLine.Tail.MayBeOmitted ) {
          item += handle.SymbolInModelSpace.BoundingBox;
          if ( hasTailNote ) {
            var text = handle.Text;
            item += TransformToModel * new Box( new Point3D[] { text.Origin,
              text.Origin + text.Width * Direction.DirX.UnitVector + text.Height * Direction.DirY.UnitVector
            } );
          }
        }
      }
      return transf * item;
    }

    /// <summary>
    /// Leader scene boxes are added only when the definition lists child ids. Any exception during
    /// the calculation gives an empty box instead of propagating.
    /// </summary>
    public override Box GetSceneBox( Matrix transf ) {
      try {
        var box = GetBoundingBox( transf, 0 );
        var childIds = Definition.ChildIds;
        if ( childIds != null && childIds.Count > 0 ) {
          foreach ( var leader in GetChildren<ILeader>() )
            box = Box.Unite( box, leader.GetSceneBox( transf ) );
        }
        return box;
      } catch ( Exception ) { }
      return Box.Empty;
    }

    public override void ScaleViewSpaceValues( double scale, bool force ) {
    }

    public IMoniker<IWeldingSymbol> GetTargetMoniker( IEvalContext sourceContext ) {
      return GetMoniker<IWeldingSymbol>( sourceContext );
    }

    public IMoniker<IWeldingSymbol> Moniker {
      get { return GetMoniker<IWeldingSymbol>( Context ); }
    }

    public new IWeldingSymbolDef Definition {
      get { return (IWeldingSymbolDef)base.Definition; }
    }
    /// <summary>
    /// The effective document units are added to the recorded state, so a change of units counts as
    /// a change for this symbol.
    /// </summary>
    public new void RecordUpdateState( IUpdateState state ) {
      base.RecordUpdateState( state );
      var units = DocumentUnitHelper.GetEffectiveUnitsEval( this );
      if ( units != null )
        state.AddState( units.UpdateState );
    }
    /// <summary>
    /// The current presentation is stashed only if none is saved yet. The next read of
    /// WeldingSymbolPresentation can then fall back to it when the symbol has no leaders.
    /// </summary>
    public new void Update() {
      base.Update();
      if ( savedPresentation == null && presentation != null )
        savedPresentation = presentation;
      presentation = null;
    }
    /// <summary>
    /// Presentation handles are appended to the base children whenever TChild is assignable from
    /// their type. For example, GetChildren&lt;object&gt;() returns all of them. The note box is
    /// always included for a matching type, but the note only when it has text.
    /// </summary>
    public override IList<TChild> GetChildren<TChild>() {
      EvalArgument.IsNotDeleted( "this", this );
      var childs = new List<TChild>( base.GetChildren<TChild>() );
      CheckUpdate();
      if ( typeof( TChild ).IsAssignableFrom( typeof( INoteHandleBox ) ) )
        childs.Add( (TChild)NoteHandleBox );
      if ( typeof( TChild ).IsAssignableFrom( typeof( IReferenceLineHandle ) ) )
        foreach ( var handle in WeldingSymbolPresentation.ReferenceLineHandles )
          childs.Add( (TChild)handle );
      if ( typeof( TChild ).IsAssignableFrom( typeof( IWeldHandle ) ) )
        foreach ( var handle in WeldingSymbolPresentation.WeldHandles )
          childs.Add( (TChild)handle );
      if ( typeof( TChild ).IsAssignableFrom( typeof( IWeldDimensionHandle ) ) )
        foreach ( var handle in WeldingSymbolPresentation.WeldDimensionHandles )
          childs.Add( (TChild)handle );
      if ( typeof( TChild ).IsAssignableFrom( typeof( ITailHandle ) ) )
        foreach ( var handle in WeldingSymbolPresentation.TailHandles )
          childs.Add( (TChild)handle );
      if ( typeof( TChild ).IsAssignableFrom( typeof( IWeldingSymbolNote ) ) && note.NoteText != null )
        childs.Add( (TChild)note );
      return childs;
    }
    public sealed override IOccurrence CreateOccurrence( IInstance instance ) {
      return new WeldingSymbolOcc( (ITransformInstance)instance, this );
    }
    #region IWeldingSymbol Members
    public ITextRunProperties TextProperties {
      get { return Definition.TextProperties; }
      set { Definition.TextProperties = value; }
    }
    /// <summary>
    /// Index 0 always exists, because the definition starts with one line and refuses to remove its
    /// last one.
    /// </summary>
    public IReferenceLine FirstReferenceLine {
      get { return Definition[0]; }
      set { Definition[0] = value; }
    }
    public IEnumerable<IReferenceLine> ReferenceLines {
      get { return Definition.ReferenceLines; }
    }
    public int ReferenceLinesCount {
      get { return Definition.ReferenceLinesCount; }
    }
    public IReferenceLine this[int index] {
      get { return Definition[index]; }
      set { Definition[index] = value; }
    }
    public int this[IReferenceLine referenceLine] {
      get { return Definition[referenceLine]; }
    }
    public bool AddReferenceLine( IReferenceLine referenceLine ) {
      return Definition.AddReferenceLine( referenceLine );
    }
    public bool RemoveReferenceLine( int index ) {
      return Definition.RemoveReferenceLine( index );
    }
    public bool MoveReferenceLine( int oldIndex, int newIndex ) {
      return Definition.MoveReferenceLine( oldIndex, newIndex );
    }
    private INoteHandleBox noteHandleBox;
    private INoteHandleBox NoteHandleBox {
      get {
        // CompareExchange stores a new box only while the field is still null, so concurrent first
        // reads all end up with the same instance.
        if ( noteHandleBox == null )
          Interlocked.CompareExchange( ref noteHandleBox, new NoteHandleBox( this ), null );
        return noteHandleBox;
      }
    }
    private IWeldingSymbolPresentation presentation = null;
    private IWeldingSymbolPresentation savedPresentation = null;

    public IWeldingSymbolPresentation WeldingSymbolPresentation {
      get {
        CheckUpdate();
        // Without leaders, an invalid or cleared presentation is replaced by the saved one if
        // there is one. Otherwise both are cleared and a new presentation is constructed for this
        // symbol. The getter then returns the field, which holds only what the setter assigned
        // meanwhile.
        if ( presentation == null || !presentation.IsValid ) {
          if ( GetChildren<ILeader>().Count == 0 && savedPresentation != null ) {
            return savedPresentation;
          } else {
            presentation = savedPresentation = null;
            new WeldingSymbolPresentation( this );
          }
        }
        return presentation;
      }
      set {
        // Only the first assignment after a reset is kept. Later ones are ignored until the field
        // is cleared again.
        if ( presentation == null )
          presentation = value;
      }
    }
    private IWeldingSymbolNote note;
    public IWeldingSymbolNote Note {
      get { return note; }
    }
    #endregion
    /// <summary>
    /// Deleting any child deletes the whole welding symbol, and the deletion is always reported as
    /// handled.
    /// </summary>
    public bool HandleChildDeletion( IEvaluation child ) {
      Delete();
      return true;
    }
  }
}
