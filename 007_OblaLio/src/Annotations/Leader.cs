using System;
using System.Drawing;
using System.Diagnostics;
using OblaLio.Collections;
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Modeler;
using Color = System.Drawing.Color;

namespace OblaLio.Annotations
{
    public class Leader: Evaluation, ILeader
    {
        #region IHasLayer

        ILayer cachedLayer;

        public bool IsLayerReadOnly
        {
            get { return false; }
        }

        /// <summary>
        /// Reading the layer refreshes the cached reference through LayerHelper each time, so a
        /// stale cache is not returned.
        /// </summary>
        public ILayer Layer
        {
            get
            {
                cachedLayer = LayerHelper.GetUpdatedLayer(cachedLayer, this);
                return cachedLayer;
            }
            set
            {
                // The equality check, which reads Layer, runs only when the definition already has
                // a layer id. With no id, the assignment always goes ahead.
                var layerId = Definition.LayerId;
                if (!layerId.IsEmpty)
                    if (Layer == value)
                        return;

                // When the parent is an annotation, the new layer is pushed onto the parent as
                // well, so leader and annotation stay on the same layer.
                cachedLayer = LayerHelper.AssignLayer(value, this);
                // if we have a parent then set it's layer - effectively in this case the leader does not have a layer
                if (Parent != null && Parent is IAnnotation)
                    ((IHasLayer)Parent).Layer = cachedLayer;
            }
        }

        bool IHasLayer.IsLocked
        {
            get
            {
                return ((IHasLocking)this).EffectiveLocking;
            }
            set
            {
                Definition.IsLocked = value;
            }
        }

        /// <summary>
        /// Line style is not stored on a leader. Reads give null and writes are dropped.
        /// </summary>
        OblaLio.ILineStyle IHasLayer.LineStyle
        {
            get
            {
                return null;
            }
            set
            {
            }
        }

        LineWeight IHasLayer.LineWeight
        {
            get
            {
                return ((IHasLineWeight)this).EffectiveLineWeight;
            }
            set
            {
                ILeader.Definition.LineWeight = value;
            }
        }

        #endregion

        protected ILeader ILeader
        {
            get{ return this ;}
        }

        #region IHasLineWeight
        /// <summary>
        /// A valid override line weight wins. Otherwise the detail settings default for annotations
        /// is used.
        /// </summary>
        LineWeight IHasLineWeight.EffectiveLineWeight
        {
            get
            {
                if (ILeader.OverrideLineWeight.IsValid)
                    return ILeader.OverrideLineWeight;
                else
                    return LineWeight.GetDefaultLineweight(DetailSettingsHelper.GetSettings(this), UserDetailSettings.AnnotationType);
            }            
        }

        LineWeight IHasLineWeight.OverrideLineWeight
        {
            get
            {
                return ILeader.Definition.OverrideLineWeight; 
            }            
            set
            { 
                ILeader.Definition.OverrideLineWeight = value; 
            }
        }

        bool IHasLineWeight.IsReadOnly
        { get { return false; }  }
        #endregion

        #region IHasModifiableMasterVisibility
        bool? IHasModifiableMasterVisibility.MasterOverrideVisibility
        {
            get { return this.MasterOverrideVisibility; }
            set { this.MasterOverrideVisibility = value; }
        }
        #endregion

        #region IHasMasterVisibility
        bool? IHasMasterVisibility.MasterOverrideVisibility
        {
            get { return this.MasterOverrideVisibility; }
        }

        private bool? MasterOverrideVisibility
        {
            get { return Definition.MasterOverrideVisibility; }
            set { Definition.MasterOverrideVisibility = value; }
        }
        #endregion

        #region IHasLinkedVisibility

        VisibilityLinkageType IHasLinkedVisibility.LinkedVisibilityType
        { get { return VisibilityLinkageType.Parent; } }
        bool IHasLinkedVisibility.HasSpecialVisibilityParent
        { get { return false; } }
        IHasVisibility IHasLinkedVisibility.SpecialVisibilityParent
        { get { return null; } }
        #endregion

        #region IHasLinkedColor
        /// <summary>
        /// Colour follows the parent only when the parent is an annotation. Otherwise there is no
        /// determinant.
        /// </summary>
        public IHasColor ColorDeterminant
        {
            get { return this.Parent as IAnnotation; }
        }

        public bool SetColorOnDeterminant
        {
            get { return this.Parent is IAnnotation; }
        }
        #endregion

        #region IHasLocking
        bool? IHasLocking.OverrideLocking
        {
            get { return Definition.OverrideLocking;  }
            set { Definition.OverrideLocking = value; }
        }
        bool IHasLocking.EffectiveLocking
        {
            // An explicit IsLocked on the definition wins. Otherwise the layer's lock applies, and
            // with no layer the leader is unlocked.
            get { return Definition.IsLocked ?? (this.Layer != null ? this.Layer.IsLocked : false); }
        }

        #endregion // IHasLocking

        #region IHasMasterColor
        Nullable<Color> IHasMasterColor.MasterOverrideColor
        {
            get
            {
                return Definition.MasterOverrideColor;
            }
            set 
            { 
                Definition.MasterOverrideColor = value;
            }
        }
        #endregion // IHasMasterColor

        #region Datum Symbol Properties
        [NonSerialized]
        Direction? datumSymbolTriangleDirection;

        public Direction? DatumSymbolTriangleDirection
        {
            get { return datumSymbolTriangleDirection; }
            set { datumSymbolTriangleDirection = value; }
        }

        [NonSerialized]
        double? datumSymbolOffsetLineLength;

        public double? DatumSymbolOffsetLineLength
        {
            get { return datumSymbolOffsetLineLength; }
            set { datumSymbolOffsetLineLength = value; }
        }

        #endregion Datum Symbol Properties

        /// <summary>
        /// Creates a Leader object based on the given parent definition.
        /// </summary>
        public static ILeader Create(IEvaluation parent)
        {
            var eval = new LeaderDef(parent.Definition).GetEvaluation(parent.Context);

            var detailsSettings = DetailSettingsHelper.GetSettings(eval);

            ILeader asLeader = eval;

            asLeader.MasterOverrideColor = detailsSettings.AnnotationCreationColor;
            
            return eval;
        }
        
        protected internal Leader(IEvalContext context, ILeaderDef def)
            : base(context, def)
        {
        }
        
        public IMoniker<ILeader> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<ILeader>(sourceContext);
        }
 
        public IMoniker<ILeader> Moniker
        {
            get { return GetMoniker<ILeader>(this.Context); }
        }

        /// <summary>
        /// Returns the definition of this object. WARNING: Modifying this container outside a transaction,
        /// or modifying it in transaction then rolling back after using this or any other definition object is
        /// an error.
        /// </summary>
        public new ILeaderDef Definition
        {
            get { return (ILeaderDef)base.Definition; }
        }

        protected void CheckUpdate()
        {
            this.cachedDataState.CheckUpdate(this);
          
        }
        #region IEvaluation

        /// <summary>
        /// Points and the effective detail settings are added to the update state. This way a
        /// change to any point or to the settings marks this leader out of date, and CheckUpdate
        /// can then refresh the cached polyline and box.
        /// </summary>
        public void RecordUpdateState(IUpdateState state)
        {
            base.RecordUpdateState(state);
            foreach (var point in Points)
                state.AddState(point.UpdateState);

            var masterSettings = DetailSettingsHelper.GetEffectiveDetailSettingsEval(this);
            if (masterSettings != null)
                state.AddState(masterSettings.UpdateState);
        }

        EvaluationList<IAnnotationLeaderPoint> pointList;
        bool? allAround;
        OblaLio.Geometry.Point3D[] cachedPolyline;
        CachedDataState cachedDataState;
        /// <summary>
        /// Clears the cached box, polyline and AllAround value, so each is recomputed from current
        /// points and definitions on next use.
        /// </summary>
        public void Update()
        {
            base.Update();
            this.box = Box.Empty;
            this.cachedPolyline = null;
            this.allAround = null;
        }

        public override sealed IOccurrence CreateOccurrence(IInstance instance)
        {
            return null;
        }

        /// <summary>
        /// A welding symbol whose only leader is this one is deleted as a whole, and that replaces
        /// deleting the leader alone. With more than one leader, only this leader is removed.
        /// </summary>
        public override void Delete()
        {
            if (this.Parent is IWeldingSymbol symbol)
            {
                if (symbol.GetChildren<ILeader>().Count == 1)
                {
                    symbol.Delete();
                    return;
                }
            }
            base.Delete();
        }

        // Helper methods for ILeader.IsUnderlined setter
        static bool IsLeaderUnderlinable(ILeader leader, out bool isUnderlined, out IAnnotationConnectPointTag tag)
        {
            isUnderlined = false;
            tag = null;
            
            // Not supported without a leader
            if (leader == null)
                return false;

            var terminalPoint = leader.StartTerminator;
            
            // Must have an end control
            if (terminalPoint == null)
                return false;

            // Get the parent info
            if (!LeaderHelper.IsParentTerminalPoint(terminalPoint, out tag))
                return false;

            isUnderlined = tag is LeftUnderlineTopLine || tag is LeftUnderlineBottomLine || tag is RightUnderlineTopLine || tag is RightUnderlineBottomLine;
            return isUnderlined || tag is LeftBelowBottomLine || tag is LeftBelowTopLine || tag is RightBelowTopLine || tag is RightBelowBottomLine;
        }

        static void SetLeaderParentConnectTag(ILeader leader, IAnnotationConnectPointTag tag)
        {
            // empty leader is acceptable - ignore it
            if (leader == null || tag == null)
                return;

            // Must have an end control
            var terminalPoint = leader.StartTerminator;
            if (terminalPoint == null)
                return;

            // Get the parent info
            LeaderHelper.TryChangeParentConnectTag(terminalPoint, tag);
        }

        /// <summary>
        /// Fails as soon as any selected item is not a leader. Leaders that are not underlinable
        /// are skipped without failing. The result is true only when at least one leader qualified,
        /// and duplicates collapse in the set.
        /// </summary>
        public static bool TryGetValidSelectionForToggleLeaderUnderlined(ICollection<IEvaluation> selection, out ICollection<ILeader> leaders)
        {
            leaders = Collections.EmptyCollection<ILeader>.Default;
            if (selection == null || selection.Count < 1)
                return false;

            leaders = new Collections.Set<ILeader>();
            foreach(var eval in selection)
            {
                ILeader leader = eval as ILeader;
                if (leader == null)
                {
                    return false;
                }

                // If the leader is unattached from a parent, the heuristic used to identify an underlined leader (BelowBottomLineTag and UnderlineTopLineTag respectively)
                // will not be met, presuming the leader was not created with such parameters in the first place. However, the tag value will be updated if/when it is attached.
                if (IsLeaderUnderlinable(leader, out var isUnderlined, out var tag))
                {
                    leaders.Add(leader);
                }
            }

            return leaders.Count > 0;
        }

        public bool IsUnderlined
        {
            get
            {
                bool result = false;

                if (!IsLeaderUnderlinable(this, out var isUnderlined, out var tag))
                {
                    return result;
                }

                return isUnderlined;
            }
            // Each underline tag is swapped for the below-line tag with the same side and line,
            // and each below-line tag for the matching underline tag. The value is left unchanged
            // when the leader is not underlinable or already matches.
            set
            {
                bool isUnderlined = false;
                IAnnotationConnectPointTag tag = null;

                if (!IsLeaderUnderlinable(this, out isUnderlined, out tag))
                {
                    return;
                }

                // Status is already as desired
                if (isUnderlined == value)
                    return;

                IAnnotationConnectPointTag newTag = null;
                if (tag is LeftUnderlineTopLine)
                {
                    newTag = LeftBelowTopLine.StandardTag;
                }
                else if (tag is LeftBelowTopLine)
                {
                    newTag = LeftUnderlineTopLine.StandardTag;
                }
                else if (tag is LeftUnderlineBottomLine)
                {
                    newTag = LeftBelowBottomLine.StandardTag;
                }
                else if (tag is LeftBelowBottomLine)
                {
                    newTag = LeftUnderlineBottomLine.StandardTag;
                }
                else if (tag is RightUnderlineTopLine)
                {
                    newTag = RightBelowTopLine.StandardTag;
                }
                else if (tag is RightBelowTopLine)
                {
                    newTag = RightUnderlineTopLine.StandardTag;
                }
                else if (tag is RightUnderlineBottomLine)
                {
                    newTag = RightBelowBottomLine.StandardTag;
                }
                else if (tag is RightBelowBottomLine)
                {
                    newTag = RightUnderlineBottomLine.StandardTag;
                }
                if (newTag == null)
                    return;
                SetLeaderParentConnectTag(this, newTag);
            }
        }

        #endregion // IEvaluation

        IList<IMoniker<IAnnotationLeaderPoint>> GetPointMonikerList()
        {
            return Definition.Points;
        }

        /// <summary>
        /// Gets the size of the styles for this leader
        /// </summary>
        public double StartArrowEffectiveLength 
        {
            // With no terminator, sizes read 0 and overrides read null. Writing an override does
            // nothing when there is no terminator.
            get
            {
                return null == StartTerminator ? 0 : StartTerminator.ArrowEffectiveLength;
            }
        }

        public double StartArrowEffectiveWidth
        {
            get
            {
                return null == StartTerminator ? 0 : StartTerminator.ArrowEffectiveWidth;
            }
        }

        public double StartTerminatorEffectiveSize
        {
            get
            {
                return null == StartTerminator ? 0 : StartTerminator.TerminatorEffectiveSize;
            }
        }

        public double? EndArrowOverrideLength
        {
            get
            {
                return null == EndTerminator ? (double?)null : EndTerminator.ArrowOverrideLength;
            }
            set
            {
                if (null != EndTerminator)
                    EndTerminator.ArrowOverrideLength = value;
            }
        }

        public double EndArrowEffectiveLength
        {
            get
            {
                return null == EndTerminator?0.0:EndTerminator.ArrowEffectiveLength;
            }
        }
        
        public double? EndArrowOverrideWidth
        {
            get
            {
                return null == EndTerminator ? (double?)null : EndTerminator.ArrowOverrideWidth;
            }
            set
            {
                if (null != EndTerminator)
                    EndTerminator.ArrowOverrideWidth = value;
            }
        }

        public double EndArrowEffectiveWidth
        {
            get
            {
                return null == EndTerminator?0.0:EndTerminator.ArrowEffectiveWidth;
            }
        }

        public double? EndTerminatorOverrideSize
        {
            get
            {
                return null == EndTerminator ? (double?)null : EndTerminator.TerminatorOverrideSize;
            }
            set
            {
                if (null != EndTerminator)
                    EndTerminator.TerminatorOverrideSize = value;
            }
        }

        public double EndTerminatorEffectiveSize
        {
            get
            {
                return null == EndTerminator?0.0:EndTerminator.TerminatorEffectiveSize;
            }
            
        }

        /// <summary>
        /// The value is computed once and cached until Update. Under a feature control frame symbol
        /// it comes from the frame and its feature, and is otherwise read from the definition.
        /// </summary>
        public bool AllAround
        {
            get
            {
                if (!this.allAround.HasValue)
                {
                    // Use the parent info.
                    if (Parent is IFeatureControlFrameSymbol symbol && symbol.FeatureControlFrame != null)
                    {
                        allAround = symbol.FeatureControlFrame.AllAround ||
                                    symbol.FeatureControlFrame.AllOver ||
                                    (symbol.FeatureControlFrame.Feature is IAllAroundFeature) ||
                                    (symbol.FeatureControlFrame.Feature is IAllOverFeature);
                    }
                    else   // this leader is NOT directly attached to a Feature Control Frame; either it's attached to a detached symbol or it's by itself
                    {
                        allAround = Definition.AllAround;
                    }
                }
                return allAround.Value;
            }
            // Under a feature control frame symbol, only the cache changes. The next Update
            // recomputes the value from the frame, so the set does not persist there.
            set
            { 
                if ((!this.allAround.HasValue || this.allAround.Value != value))
                {
                    this.allAround = value;

                    if (!(Parent is IFeatureControlFrameSymbol))
                    {
                        Definition.AllAround = value;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the first start shoulder point in point order, or null when there is none.
        /// </summary>
        public IStartShoulderLeaderPoint StartShoulderLeaderPoint
        {
            get
            {
                foreach (IStartShoulderLeaderPoint temp in WalkPoints<IStartShoulderLeaderPoint>())
                {
                    return temp;
                }

                return null;
            }
        }

        public IList<IAnnotationLeaderPoint> Points
        {
            get 
            {
                if(null == pointList)
                    pointList = new EvaluationList<IAnnotationLeaderPoint>(Context, GetPointMonikerList);

                return pointList; 
            }
        }
        
        public IEnumerable<TAnnotationLeaderPoint> WalkPoints<TAnnotationLeaderPoint>() where TAnnotationLeaderPoint : class, IAnnotationLeaderPoint
        {
            foreach (var item in Points)
                if (item is TAnnotationLeaderPoint annotationPoint)
                    yield return annotationPoint;
        }

        /// <summary>
        /// The start terminator is the first terminal point in list order and the end terminator is
        /// the last one. With a single terminal point, both are the same point. With none, the
        /// index is -1 and the terminator is null.
        /// </summary>
        public int StartTerminatorIndex
        {
            get
            {
                int count = Points.Count;
                for ( int i = 0; i < count; ++i )
                {
                    if (Points[i] is ITerminalLeaderPoint)
                        return i;
                }
                return -1;
            }
        }

        public ITerminalLeaderPoint StartTerminator
        {
            get
            {
                int count = Points.Count;
                for ( int i = 0; i < count; ++i )
                {
                    if (Points[i] is ITerminalLeaderPoint terminalPoint)
                        return terminalPoint;
                }
                return null;
            }
        }
        
        public int EndTerminatorIndex
        {
            get
            {
                int count = Points.Count;
                for ( int i = count-1; i >= 0; --i )
                {
                    if (Points[i] is ITerminalLeaderPoint)
                        return i;
                }
                return -1;
            }
        }

        public ITerminalLeaderPoint EndTerminator
        {
            get
            {
                int count = Points.Count;
                for ( int i = count-1; i >= 0; --i )
                {
                    if (Points[i] is ITerminalLeaderPoint terminalPoint)
                        return terminalPoint;
                }
                return null;
            }
        }

        /// <summary>
        /// SmartShape is an aggregate over the start/end terminators intended for the
        /// UI's leader tab. The tab shows the smart shape of the __start__ terminator, so we return that.
        /// </summary>
        public LeaderTerminatorShape EffectiveSmartShape
        {
            get
            {
                var result = StartTerminator;
                if (result != null)
                {
                    return result.EffectiveSmartShape;
                }
                // Otherwise provide the default setting
                return LeaderTerminatorShape.Line;
            }
            
        }
        
        /// <summary>
        /// Style is an aggregate over the start/end terminators intended for the
        /// UI's leader tab. The tab shows the style of the __start__ terminator, so we return that.
        /// </summary>
        public LeaderTerminatorStyle StartStyle 
        {
            get
            {
                var terminalPoint = StartTerminator;
                if (terminalPoint == null)
                    return LeaderTerminatorStyle.None;

                return terminalPoint.TerminatorStyle;
            }
            set
            {
                var terminalPoint = StartTerminator;
                if (terminalPoint == null)
                    return;

                terminalPoint.TerminatorStyle = value;
            }
        }

        /// <summary>
        /// Style of the __end__ terminator.
        /// </summary>
        public LeaderTerminatorStyle EndStyle 
        {
            get
            {
                var terminalPoint = EndTerminator;
                if (terminalPoint == null)
                    return LeaderTerminatorStyle.None;

                return terminalPoint.TerminatorStyle;
            }
            set
            {
                var terminalPoint = EndTerminator;
                if (terminalPoint == null)
                    return;

                terminalPoint.TerminatorStyle = value;
            }
        }

        /// <summary>
        /// Temporary properties for the convert leader styles tool. Get only,
        /// verifier can use these to verify that the styles have been converted.
        /// </summary>
        public LeaderTerminatorStyle StartStyleAsRendered
        {
            get
            {
                var terminalPoint = StartTerminator;
                if (terminalPoint == null)
                    return LeaderTerminatorStyle.None;

                return terminalPoint.EffectiveTerminatorStyle;
            }
        }

        /// <summary>
        /// Temporary properties for the convert leader styles tool. Get only,
        /// verifier can use these to verify that the styles have been converted.
        /// </summary>
        public LeaderTerminatorStyle EndStyleAsRendered
        {
            get
            {
                var terminalPoint = EndTerminator;
                if (terminalPoint == null)
                    return LeaderTerminatorStyle.None;

                return terminalPoint.EffectiveTerminatorStyle;
            }
        }

        [System.Diagnostics.Conditional("DEBUG")]
        void DebugSetUpdatingPolyline(bool value)
        {
        }

        [Conditional("DEBUG")]
        void DebugCheckUpdatingPolyline()
        {
        }

        /// <summary>
        /// Projects the given leader segment onto the parent plane and intersects it with the
        /// trim boundary. On success, result is a segment from the original start point to the
        /// first intersection found. If it fails, returns false and result gets set to null.
        /// </summary>
        static bool TryTrimLineSegmentToBoundary(IPlane parentPlane, LineSegment segment, IList<ITrimmedCurve> trimBoundary , out LineSegment result)
        {
            // Both planar points must form a valid line after projection. A segment that runs
            // along the plane normal collapses to a single point and is rejected.
            result = null;
    
            // Do some checking before wasting any time intersecting stuff.
            if (segment == null || trimBoundary == null || parentPlane == null) 
                return false;
            
            // First we're going to make sure the line is valid, by projecting both points on to the plane.
            Point3D proj1 = parentPlane.ProjectPoint(segment.StartPoint).Point;
            Point3D proj2 = parentPlane.ProjectPoint(segment.EndPoint).Point;

            // If we're not valid, stop.
            if (!LineSegment.IsValidLine(proj1, proj2))
                return false;
           
            // Create our projected segment.
            LineSegment projectedSegment = new LineSegment(proj1, proj2);
           
            // Loop through whatever is in our boundary
            foreach (ITrimmedCurve trimmingCurve in trimBoundary)
            {
                // Project our planar trim curve onto our parent plane.
                ITrimmedCurve boundary = ProjectionHelper.ProjectTrimmedCurve(trimmingCurve, parentPlane);

                // Make sure we are returning a valid curve, and not making garbage
                if (boundary != null)
                {
                    // Get our intersection points, between the projected line segment, and the projected outside boundary.
                    ICollection<ICurveCurveIntPoint> intersections = TrimHelper.IntersectCurves(projectedSegment, boundary);

                    // Only the first intersection returned for the first boundary curve that hits
                    // is used. Later curves and further intersections are ignored. The result
                    // keeps the unprojected start point but ends at the projected intersection.
                    if (intersections != null && intersections.Count >= 1)
                    {
                        // If we got a point, assume we're the only one, and set the end point of our given segment to it.
                        if (CollectionHelper.GetFirstMember(intersections) is ICurveCurveIntPoint intersectionPoint)
                        {
                            result = new LineSegment(segment.StartPoint, intersectionPoint.Point);
                            return true;
                        }
                    }
                }
            }
            // Also reached when every boundary curve fails to project or none of them meets the
            // segment.
            return false;
        }

        /// <summary>
        /// Builds the leader's points in list order and caches the array until Update clears it.
        /// Only the last point, and only when it is an IExternalTerminalLeaderPoint with a trimming
        /// boundary, is replaced by the first intersection of the final segment with that boundary.
        /// Every other point keeps its own Location.
        /// </summary>
        public Point3D[] GetPolyline()
        {
            CheckUpdate();
            if (cachedPolyline == null)
            {
                int count = Points.Count;
                var pointArray = new Point3D[count];
                for (int i = 0; i < count; ++i)
                {
                    var currentPoint = Points[i];

                    // If it's our external point
                    if (i == count - 1 && currentPoint is IExternalTerminalLeaderPoint trimmablePoint)
                    {
                        // Attempt to get our boundary
                        if (trimmablePoint.TryGetTrimmingBoundary(out var trimmableTarget, out var parentPlane))
                        {
                            // Create a segment from the last 2 points in the point array. Since the external point
                            // hasn't been set, the last 2 points are the 2nd to last, and the location of the last.
                            // Make sure they actually form a valid line, ie.: they're not the exact same point.
                            if (LineSegment.IsValidLine(pointArray[i - 1], currentPoint.Location))
                            {
                                // The previous entry of pointArray is used rather than Points[i -
                                // 1].Location, so the segment starts where the polyline already
                                // ends. When count is 1, i - 1 is -1 and indexing pointArray
                                // throws. The trimming path therefore assumes at least two points.
                                LineSegment unTrimmedSegment = new LineSegment(pointArray[i - 1], currentPoint.Location);
                            
                                // Everything seems valid, attempt to trim the end
                                if (TryTrimLineSegmentToBoundary(parentPlane, unTrimmedSegment, trimmableTarget,
                                        out LineSegment trimmedSegment))
                                {
                                    // We found our point, set it and exit the for loop.
                                    pointArray[i] = trimmedSegment.EndPoint;
                                    // The break leaves the loop before the assignment below runs,
                                    // so the trimmed end point is kept. Since this is the last
                                    // index, no later points are skipped.
                                    break;
                                }
                            }
                        }
                    }
                    // This is reached for every point that was not trimmed, including an external
                    // last point whose boundary, line check or intersection failed. In those cases
                    // the untrimmed location is drawn.
                    pointArray[i] = currentPoint.Location;
                }
               
                cachedPolyline = pointArray;
            }
            return cachedPolyline;
        }

        [NonSerialized]
        private Box box = Box.Empty;

        /// <summary>
        /// With an identity transform, the box is cached in the field and cleared by Update. For
        /// any other transform, the box is rebuilt from the same polyline each call, and trans
        /// itself is never applied to the points. A nonzero extension inflates the result, but only
        /// when the box is not empty.
        /// </summary>
        public Box GetBoundingBox(Matrix trans, double extension)
        {
            Box result = Box.Empty;

            if (trans.IsIdentity)
            {
                CheckUpdate();
                if (this.box.IsEmpty)
                {
                    // The cache is filled only when the field is empty. If a polyline has no
                    // points, the new box may stay empty and be rebuilt on every call.
                    this.box = new Box();
                    foreach (Point3D item in GetPolyline())
                        this.box = this.box.Include(item);
                }
                result = this.box;
            }
            else
            {
                Box localBox;
                localBox = new Box();
                foreach (Point3D item in GetPolyline())
                    localBox = localBox.Include(item);
                result = localBox;
            }

            if (!result.IsEmpty && !Accuracy.EqualDoubles(extension, 0.0))
                result.Inflate(extension);

            return result;
        }
        public Box GetSceneBox(Matrix transf)
        {
            return this.GetBoundingBox(transf, 0.0);
        }

        #region IHasViewSpaceValues Interface
        /// <summary>
        /// Returns the CosmeticSpace flag of the Annotation this leader is a part of. It this leader is 
        /// not a part of an annotation, this property returns the default value.
        /// </summary>
        /// <returns>CosmeticSpace Flag</returns>
        public CosmeticSpaceType CosmeticSpace
        {
            get
            {
                // A leader outside any annotation reports the default cosmetic space, which allows
                // scaling.
                var annotation = GetParent<IAnnotation>();
                return null == annotation ? CosmeticSpaceType.Default : annotation.CosmeticSpace;
            }
        }

        /// <summary>
        /// This method scales the argument member and overrides in cosmetic space. 
        /// If their parent(annotation) is in model space then we don't override 
        /// any of the size properties. This method is primarily used when the UI scaling is changed
        /// </summary>
        /// <param name="scale">the scale factor to apply to the internal members</param>
        public void ScaleViewSpaceValues(double scale, bool force)
        {
            if (this.CosmeticSpace != CosmeticSpaceType.Default)
            {
                return;
            }
            LengthArgument.IsPositive("scale", scale);

            if (Accuracy.EqualDoubles(scale, 1))
            {
                return; // no-op
            }

            foreach (var point in Walk.Filter<ITerminalLeaderPoint>(Points))
            {
                if (point.ArrowOverrideLength != null)
                {
                    point.ArrowOverrideLength = scale * point.ArrowOverrideLength.Value;
                }
                if (point.ArrowOverrideWidth != null)
                {
                    point.ArrowOverrideWidth = scale * point.ArrowOverrideWidth.Value;
                }
                if (point.TerminatorOverrideSize != null)
                {
                    point.TerminatorOverrideSize = scale * point.TerminatorOverrideSize.Value;
                }
            }
        }

        /// <summary>
        /// Always true for leaders because they do not support scaling
        /// </summary>
        public bool AreViewSpaceValuesIndependent
        {
            get
            {
                return true;
            }
        }
        #endregion

        #region IObjectHasChangesTypeToReject Implementation

        /// <summary>
        /// This object is editable so it doesn't matter.
        /// </summary>
        public bool Editable
        {
            get
            {
                return true;
            }
        }

        #endregion

        public Box GetBoundingBox(Matrix trans)
        {
            return GetBoundingBox(trans, 0);
        }
    }
}
