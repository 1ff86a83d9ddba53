/*
 * Builds a bolt-circle annotation from a pattern and draws it in the plane of the annotation's
 * planar parent. The circle, the member origins, the member radius and the transform are each
 * resolved through CircularPatternHelper and projected onto that plane. Each is computed lazily on
 * first read, cached in its field, and cleared together by Update. Polylines and TrimmedCurves
 * come from one build step that draws an arc between each pair of neighbouring members, leaving a
 * gap around each member. Most text, layout, bounding-box and connect-point members are empty
 * overrides, so the annotation is described only by its circle and arcs.
 */
namespace OblaLio.Annotations
{
    using System;
    using System.Collections.Generic;
    using OblaLio.Geometry;

    public class BoltCircle : Annotation, IBoltCircle
    {
        /// <summary>
        /// Filled only as a side effect of MakeBoltCirclePolylines, which keeps this list in step
        /// with polylines: one arc per polyline entry.
        /// </summary>
        private List<ITrimmedCurve> trimmedCurves;

        private IPattern pattern;

        private Circle circle;

        private List<Point3D> membersOrigins;

        private double? memberRadius;

        private Matrix transformFromPatternMaster;

        private List<List<Point3D[]>> polylines;

        private ICircle patternCircle;

        /// <summary>
        /// One handle per member index from CircularPatternHelper. The list is rebuilt only by
        /// MakeMembersOrigins, and Update does not clear it.
        /// </summary>
        private List<BoltCircleMemberCenterLineHandle> boltCircleMemberCenterLineHandles =
            new List<BoltCircleMemberCenterLineHandle>();

        /// <summary>
        /// Wraps the pattern in a BoltCircleDef under the parent's definition and evaluates it in
        /// the parent's context. It then gives the result the annotation creation colour from the
        /// detail settings.
        /// </summary>
        public static IBoltCircle Create(IEvaluation parent, IPattern pattern)
        {
          Argument.IsNotNull("parent", parent);
          Argument.IsNotNull("pattern", pattern);
          BoltCircleDef def = new BoltCircleDef(parent.Definition, pattern);
          BoltCircle circle = def.GetEvaluation(parent.Context) as BoltCircle;
          IDetailSettings settings = DetailSettingsHelper.GetSettings(circle);
          circle.MasterOverrideColor = settings.AnnotationCreationColor;
          return circle;
        }

        protected internal BoltCircle(IEvalContext context, IBoltCircleDef def)
            : base(context, def, false)
        {
        }

        /// <summary>
        /// The annotation reports an empty plane box and empty bounding and scene boxes, so
        /// box-based queries find no extent for it.
        /// </summary>
        public override BoxUV PlaneBox
        {
          get
          {
            return BoxUV.Empty;
          }
        }

        /// <summary>
        /// The frame is not stored. The Frame getter always derives it from the circle, so this
        /// setter and the Frame setter do nothing.
        /// </summary>
        public override void SetFrame(IFrame frame, double? selectionEps)
        {
        }

        public override IFrame Frame
        {
          get
          {
            this.CheckUpdate();
            // cachedFrame stays null while there is no circle, so the next read tries again.
            // Update resets it with the other caches.
            if (this.cachedFrame == null)
            {
              ICircle circle = this.Circle;
              if (circle != null)
                this.cachedFrame = new Frame(circle.Origin, circle.DirZ);
            }
            return this.cachedFrame;
          }
          set
          {
          }
        }

        /// <summary>
        /// A bolt circle offers no connect points, so every TryEvaluate and disambiguation query
        /// below returns false with a default out value.
        /// </summary>
        public override IEnumerable<IAnnotationConnectPointTag> ConnectPointTags
        {
          get
          {
            yield break;
          }
        }

        public override bool TryEvaluateOuterPoint(IAnnotationConnectPointTag tag, out Point3D point)
        {
          point = Point3D.Origin;
          return false;
        }

        public override bool TryEvaluateInnerPoint(IAnnotationConnectPointTag tag, out Point3D point)
        {
          point = Point3D.Origin;
          return false;
        }

        public override bool TryEvaluateNormal(IAnnotationConnectPointTag tag, out Direction direction)
        {
          direction = Direction.Zero;
          return false;
        }

        public override bool TryGetDisambiguationTag(IAnnotationConnectPointTag tag, out IAnnotationConnectPointTag disambiguationTag)
        {
          disambiguationTag = null;
          return false;
        }

        public ICollection<ITrimmedCurve> TrimmedCurves
        {
          get
          {
            this.CheckUpdate();
            // The trimmed curves are built by the same call that builds the polylines, so this
            // stores the polylines as well and reads the list that call filled.
            if (this.trimmedCurves == null)
              this.polylines = this.MakeBoltCirclePolylines();
            return this.trimmedCurves;
          }
        }

        public bool TryGetFontProperties(out IFontProperties fontProperties)
        {
          fontProperties = null;
          return false;
        }

        public void SetFontProperties(IFontProperties fontProperties)
        {
        }

        public bool TryGetParagraphProperties(out IParagraphProperties paragraphProperties)
        {
          paragraphProperties = null;
          return false;
        }

        public void SetParagraphProperties(IParagraphProperties paragraphProperties)
        {
        }

        public void IncrementWidthFactor(double increment)
        {
        }

        /// <summary>
        /// Layout means only dropping the cached geometry; it is rebuilt on the next property read.
        /// </summary>
        public override void UpdateAnnotationLayout()
        {
          this.Update();
        }

        public override Box GetBoundingBox(Matrix transf, double extension)
        {
          return Box.Empty;
        }

        public override Box GetBoundingBox(Matrix transf)
        {
          return Box.Empty;
        }

        public override Box GetSceneBox(Matrix transf)
        {
          return Box.Empty;
        }

        public override void ScaleViewSpaceValues(double scale, bool force)
        {
        }

        public IMoniker<IBoltCircle> GetTargetMoniker(IEvalContext sourceContext)
        {
          return base.GetMoniker<IBoltCircle>(sourceContext);
        }

        public IMoniker<IBoltCircle> Moniker
        {
          get
          {
            return base.GetMoniker<IBoltCircle>(this.Context);
          }
        }

        public new IBoltCircleDef Definition
        {
          get
          {
            return (IBoltCircleDef) base.Definition;
          }
        }

        public new IEvaluation Parent
        {
          get
          {
            return base.Parent;
          }
          set
          {
            base.Parent = value;
          }
        }

        /// <summary>
        /// Beyond the base state, this records the pattern while it exists and is not deleted. For
        /// circular patterns it also records every alive face of every member, because those faces
        /// decide the member origins and radius. The effective document units are recorded when
        /// there are any.
        /// </summary>
        public new void RecordUpdateState(IUpdateState state)
        {
          base.RecordUpdateState(state);
          if (this.pattern != null && !((IDeleteStateProvider) this.pattern).IsDeleted)
          {
            state.AddState(((IEvaluation) this.pattern).UpdateState);
            if (PatternBaseHelper.GetGenerator<CircularPatternGenerator>((IPatternBase) this.pattern) != null)
            {
              foreach (IPatternMember member in this.pattern.Members)
              {
                foreach (INominalFace nominalFace in NominalHelper.GetAliveNomFaces((IEnumerable<INominalFace>) member.Faces))
                  state.AddState(((IEvaluation) nominalFace).UpdateState);
              }
            }
          }
          IObjectUnits effectiveUnitsEval = DocumentUnitHelper.GetEffectiveUnitsEval((IEvaluation) this);
          if (effectiveUnitsEval == null)
            return;
          state.AddState(((IEvaluation) effectiveUnitsEval).UpdateState);
        }

        public new void Update()
        {
          // base.Update runs first, then every lazy cache is cleared, so each later property read
          // recomputes from the current pattern and plane.
          base.Update();
          this.pattern = null;
          this.circle = null;
          this.patternCircle = null;
          this.membersOrigins = null;
          // An empty nullable marks the radius as not yet computed. A failed computation also
          // leaves it empty, so it is retried on the next read.
          this.memberRadius = new double?();
          this.transformFromPatternMaster = null;
          this.cachedFrame = null;
          this.polylines = null;
          this.trimmedCurves = null;
        }

        public override IList<TChild> GetChildren<TChild>()
        {
          // The base children are copied first. The center-line handles are added only when the
          // requested type can hold them, such as IBoltCircleMemberCenterLineHandle itself or a
          // base interface of it.
          EvalArgument.IsNotDeleted("this", (IEvaluation) this);
          List<TChild> allChildren = new List<TChild>((IEnumerable<TChild>) base.GetChildren<TChild>());
          this.CheckUpdate();
          if (typeof (TChild).IsAssignableFrom(typeof (IBoltCircleMemberCenterLineHandle)))
          {
            foreach (BoltCircleMemberCenterLineHandle member in this.boltCircleMemberCenterLineHandles)
              allChildren.Add((TChild) (object) member);
          }
          return allChildren;
        }

        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
          return new BoltCircleOcc((ITransformInstance) instance, this);
        }

        IMoniker<IGeometric> IHasMoniker<IGeometric>.GetTargetMoniker(IEvalContext sourceContext)
        {
          return base.GetMoniker<IGeometric>(sourceContext);
        }

        IMoniker<IGeometric> IHasMoniker<IGeometric>.Moniker
        {
          get
          {
            return base.GetMoniker<IGeometric>(this.Context);
          }
        }

        IMoniker<IGeometric> IGeometric.GetTargetMoniker(IEvalContext sourceContext)
        {
          return base.GetMoniker<IGeometric>(sourceContext);
        }

        IMoniker<IGeometric> IGeometric.Moniker
        {
          get
          {
            return base.GetMoniker<IGeometric>(this.Context);
          }
        }

        public bool TryGetGeometry(out IGeometry geometry)
        {
          // The geometry is the projected circle, so this fails whenever MakeCircle returns null.
          geometry = this.Circle;
          return geometry != null;
        }

        TGeometry IGeometric.GetGeometry<TGeometry>()
        {
          return (object) this.Circle as TGeometry;
        }

        public bool IsGeometry<TGeometry>() where TGeometry : class, IGeometry
        {
          return (object) this.Circle is TGeometry;
        }

        public bool IsReversed
        {
          get
          {
            return false;
          }
        }

        public IPattern Pattern
        {
            get
            {
                this.CheckUpdate();
                // The resolved pattern is re-resolved from the definition's moniker if it was
                // never resolved or has since been deleted.
                if (this.pattern == null || ((IDeleteStateProvider) this.pattern).IsDeleted)
                    this.pattern = this.Definition.Pattern.Resolve(this.Context);
                return this.pattern;
            }
        }

        public ICircle Circle
        {
            get
            {
                this.CheckUpdate();
                if (this.circle == null)
                    this.circle = this.MakeCircle();
                return this.circle;
            }
        }

        public IEnumerable<Point3D> MembersOrigins
        {
            get
            {
                this.CheckUpdate();
                if (this.membersOrigins == null)
                    this.membersOrigins = this.MakeMembersOrigins();
                // Null means the origins could not be computed. The sequence is then empty rather
                // than null, and each read tries again.
                if (this.membersOrigins != null)
                {
                    foreach (Point3D membersOrigin in this.membersOrigins)
                        yield return membersOrigin;
                }
            }
        }

        public double MemberRadius
        {
            get
            {
                this.CheckUpdate();
                if (!this.memberRadius.HasValue)
                    this.memberRadius = this.MakeMemberRadius();
                // Reads as 0.0 when the radius cannot be found, which makes the arc gaps in
                // MakeBoltCirclePolylines zero.
                return this.memberRadius.HasValue ? this.memberRadius.Value : 0.0;
            }
        }

        public Matrix TransformFromPatternMaster
        {
            get
            {
                this.CheckUpdate();
                if (this.transformFromPatternMaster == null)
                    this.transformFromPatternMaster = this.MakeTransformFromPatternMaster();
                // Falls back to identity when the pattern gives no transform, so
                // TransformToPatternMaster is then also identity.
                return this.transformFromPatternMaster != null ? this.transformFromPatternMaster : Matrix.Identity;
            }
        }

        public Matrix TransformToPatternMaster
        {
            get
            {
                return this.TransformFromPatternMaster.Inverse;
            }
        }

        public List<List<Point3D[]>> Polylines
        {
            get
            {
                this.CheckUpdate();
                if (this.polylines == null)
                    this.polylines = this.MakeBoltCirclePolylines();
                return this.polylines;
            }
        }

        /// <summary>
        /// Deleting any child deletes the whole annotation and reports the deletion as handled.
        /// </summary>
        public bool HandleChildDeletion(IEvaluation child)
        {
            this.Delete();
            return true;
        }

        private Circle MakeCircle()
        {
          // The pattern circle's centre is projected onto the plane, and the plane's own axes are
          // used. The result therefore always lies in the annotation plane, and its radius is kept
          // because the two planes are parallel.
          IPlane plane = AnnotationOnPlaneFrame.GetPlanarParent(this.Parent).Plane;
          ICircle patternCircle = this.PatternCircle;
          // A pattern whose axis is not parallel to the plane normal gives no circle, and every
          // circle-based result is then empty.
          if (patternCircle == null || !patternCircle.DirZ.IsParallelTo(plane.DirZ))
            return null;
          Point3D point = plane.ProjectPoint(patternCircle.Origin).Point;
          Direction dirX = plane.DirX;
          Direction dirY = plane.DirY;
          Circle circle = new Circle(point, dirX, dirY, patternCircle.Radius);
          return circle;
        }

        private List<Point3D> MakeMembersOrigins()
        {
          // Clearing first means that any early return below leaves no center-line handles.
          this.boltCircleMemberCenterLineHandles.Clear();
          ICircle patternCircle = this.PatternCircle;
          if (patternCircle == null)
            return null;
          IPlane plane = AnnotationOnPlaneFrame.GetPlanarParent(this.Parent).Plane;
          // Uses the same parallel-axis rule as MakeCircle, so origins exist only when the circle
          // can also be drawn.
          if (plane == null || !patternCircle.Plane.DirZ.IsParallelTo(plane.DirZ))
            return null;
          IList<Point3D> memberOrigins;
          int[] pattern;
          if (!CircularPatternHelper.TryGetMemberOrigins(this.Pattern, this.PatternCircle, out memberOrigins, out pattern))
            return null;
          // Each integer in the helper's array becomes one handle. The origins themselves come
          // from memberOrigins and are projected onto the plane.
          foreach (int member in pattern)
            this.boltCircleMemberCenterLineHandles.Add(new BoltCircleMemberCenterLineHandle(this, member));
          List<Point3D> point3DList = new List<Point3D>();
          foreach (Point3D point3D in memberOrigins)
            point3DList.Add(plane.ProjectPoint(point3D).Point);
          return point3DList;
        }

        private double? MakeMemberRadius()
        {
          double memberRadius;
          if (CircularPatternHelper.TryGetPatternMemberRadius(this.Pattern, out memberRadius))
            return new double?(memberRadius);
          return new double?();
        }

        private ICircle PatternCircle
        {
            get
            {
                this.CheckUpdate();
                if (this.patternCircle == null)
                    this.patternCircle = this.MakePatternCircle();
                return this.patternCircle;
            }
        }

        private Matrix MakeTransformFromPatternMaster()
        {
          Matrix matrix;
          if (CircularPatternHelper.TryGetTransformFromPattern(this.Pattern, out matrix))
            return matrix;
          return null;
        }

        private ICircle MakePatternCircle()
        {
          ICircle circle;
          if (!CircularPatternHelper.TryMakeCircle(this.Pattern, out circle))
            return null;
          return circle;
        }

        private List<List<Point3D[]>> MakeBoltCirclePolylines()
        {
            // The trimmed-curve list is replaced before any early return, so with no circle or
            // fewer than two members both results are empty lists.
            this.trimmedCurves = new List<ITrimmedCurve>();
            List<List<Point3D[]>> boltCirclePolylines = new List<List<Point3D[]>>();
            ICircle circle = this.Circle;
            if (circle == null)
                return boltCirclePolylines;
            List<Point3D> membersOrigins = new List<Point3D>(this.MembersOrigins);
            if (membersOrigins.Count < 2)
                return boltCirclePolylines;
            // The directions from the centre to the first two members fix the winding. If the
            // second member lies counterclockwise of the first about circle.DirZ, the cross
            // product points along DirZ and the arcs run about DirZ; otherwise they run about
            // -DirZ. Each arc then goes from a member to the next in list order.
            Direction direction1 = (membersOrigins[0] - circle.Origin).Direction;
            Direction direction2 = (membersOrigins[1] - circle.Origin).Direction;
            Direction direction3 = Vector.Dot(Vector.Cross(direction1, direction2), circle.DirZ) > 0.0 ? circle.DirZ : -circle.DirZ;
            // The angle whose chord equals MemberRadius at this circle's radius. For example, a
            // member radius of 5 on a radius-50 circle gives 2*asin(0.05), which is about 0.100
            // rad or 5.73 degrees.
            double gapAngle = 2.0 * Math.Asin(this.MemberRadius / 2.0 / circle.Radius);
            Matrix rotationAboutAxis1 = Matrix.CreateRotationAboutAxis(new Line(circle.Origin, direction3), gapAngle);
            // Rotating by 2π minus the gap is the same as rotating back by the gap. The start
            // point moves forward off its member and the end point moves backward off the next
            // member.
            Matrix rotationAboutAxis2 = Matrix.CreateRotationAboutAxis(new Line(circle.Origin, direction3), AngleHelper.TwoPi - gapAngle);
            for (int index = 0; index < membersOrigins.Count; ++index)
            {
                int startIndex = index;
                // The last member pairs with the first, so n members give n arcs that close the
                // ring. With two members there are two arcs, one for each half.
                int endIndex = index == membersOrigins.Count - 1 ? 0 : index + 1;
                Arc arc = new Arc(circle.Origin, rotationAboutAxis1 * membersOrigins[startIndex], rotationAboutAxis2 * membersOrigins[endIndex], direction3);
                this.trimmedCurves.Add(arc);
                boltCirclePolylines.Add(new List<Point3D[]>()
      {
        arc.GetPolyline(PolylineAccuracy.Medium)
      });
            }
            return boltCirclePolylines;
        }
    }
}
