/*
 * Evaluates a datum feature symbol annotation: a label with a leader whose placement frame comes
 * from its own frame, from a master annotation, or from the first note and arrowheads of a
 * dimension presentation. Most derived values are cached lazily in nullable fields and cleared
 * together by Update, and the Frame and Presentation getters call CheckUpdate before using their
 * caches. The Frame getter also produces the leader that the Presentation getter then uses, so
 * Presentation reads Frame before it builds. Create builds the definition from monikers, sets font
 * and color, and attaches the dimension's first note to the new symbol. AdjustConnectionTag moves
 * the leaders' connect tags to whichever bottom corner of the frame lies nearer to the first
 * leader's next point.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using OblaLio.Geometry;
using Frame = OblaLio.Geometry.Frame;

#endregion

// ReSharper disable once CheckNamespace
namespace OblaLio.Annotations
{
    public class DatumFeatureSymbol : Annotation, IDatumFeatureSymbol
    {
        /// <summary>
        /// Label box in plane coordinates scaled to model units; null means it must be recomputed
        /// on the next read.
        /// </summary>
        private BoxUV? planeBox;

        /// <summary>
        /// Side output of the Frame getter that Presentation later uses; the Frame getter resets it
        /// to null on each recompute, and it stays null when the base frame is used.
        /// </summary>
        private IDatumFeatureSymbolLeader datumFeatureSymbolLeader;
        /// <summary>
        /// For this and the other nullable caches below, null means not yet computed; Update resets
        /// all of them at once.
        /// </summary>
        private bool? isSuppressed;
        private IDatumFeature datumFeature;
        private IDimensionPresentation dimensionPresentation;
        private IDatumFeatureSymbolPresentation presentation;
        private bool? attachedToLeader;


        // ReSharper disable once UnusedMember.Global
        #pragma warning disable 0618
        public static IDatumFeatureSymbol Create(IEvaluation parent, IDatumFeature datumFeature, IDimensionPresentation dimensionPresentation, IEvaluatedAnnotationFrame frame)
        {
            // parent, datumFeature and frame must be non-null; dimensionPresentation may be null,
            // and then the definition gets a null dimension moniker and no note is attached.
            Argument.IsNotNull("parent", parent);
            Argument.IsNotNull("datumFeature", datumFeature);
            Argument.IsNotNull("frame", frame);

            // The definition stores monikers rather than objects, and the evaluation is resolved
            // through the parent's context.
            var def = new DatumFeatureSymbolDef(parent.Definition, datumFeature.Moniker, dimensionPresentation?.Moniker, frame);
            var evaluation = def.GetEvaluation(parent.Context) as DatumFeatureSymbol;
            // Set Font
            evaluation.Label.SetFontProperties(new FontProperties(TextParagraphProperties.DefaultParagraphProperties.TextProperties));
            // Settings supply the creation color that becomes the master override color below.
            IDetailSettings settings = DetailSettingsHelper.GetSettings(evaluation);
            // Set Attachment Color
            FontProperties fp = new FontProperties { Color = Color.Empty };
            // ReSharper disable once PossibleNullReferenceException
            evaluation.SetFontProperties(fp);
            evaluation.MasterOverrideColor = settings.AnnotationCreationColor;
            if (dimensionPresentation != null)
            {
                // The notes are copied into a list so they can be indexed; only the first note is
                // attached, which is the note
                // TryGetFrameFromDimensionPresentationMasterNoteOrMasterAnnotation later expects
                // to be the master.
                List<INote> notes = new List<INote>(dimensionPresentation.Notes);
                if (notes.Count > 0)
                {
                    notes[0].Attach(evaluation);
                }
            }
            return evaluation;
        }
        #pragma warning restore 0618

        /// <summary>
        /// The base receives whether the definition refers to a dimension presentation.
        /// </summary>
        protected internal DatumFeatureSymbol(IEvalContext context, IDatumFeatureSymbolDef def)
            : base(context, def, def.DimensionPresentationMoniker is not null)
        {
        }

        public override void AdjustConnectionTag()
        {
            IParentTerminalLeaderPoint parentTerminalLeaderPoint = null;
            IAnnotationLeaderPoint nextPoint = null;
            // Stays true when there is no parent terminal point, but nothing changes in that case
            // because nextPoint stays null.
            bool isSourceOnUnderlineBottomLine = true;
            IList<ILeader> leaders = GetChildren<ILeader>();
            if (leaders.Count > 0)
            {
                ILeader leader = leaders[0];
                parentTerminalLeaderPoint = leader.WalkPoints<IParentTerminalLeaderPoint>().FirstOrDefault();
                if (parentTerminalLeaderPoint != null)
                {
                    // True when the first leader currently connects at the left underline tag.
                    isSourceOnUnderlineBottomLine = LeftUnderlineBottomLine.StandardTag.Equals(parentTerminalLeaderPoint.ConnectTag);
                    IList<IAnnotationLeaderPoint> points = leader.Points;
                    // When the terminal point is the last point of the leader, nextPoint stays
                    // null and the tags are left alone.
                    int i = points.IndexOf(parentTerminalLeaderPoint);
                    if (i + 1 < points.Count)
                    {
                        nextPoint = points[i + 1];
                    }
                }
                if (parentTerminalLeaderPoint != null && nextPoint != null)
                {
                    IFrame frame = Frame;
                    Plane plane = new Plane(frame.Origin, frame.DirX, frame.DirY);
                    // The next point is projected into the frame plane and moved into the same
                    // screen space as the frame corners so that distances can be compared.
                    Point3D nextPointInPlane = TransformFromModel * plane.ProjectPoint(nextPoint.Location).Point;

                    Point3D leftSideBottomPointInSrceen = TransformFromModel * Presentation.LeftBottomFrameCorner;
                    // Takes X from the right-top corner and Y and Z from the left-bottom corner,
                    // so both points lie on the bottom edge.
                    Point3D rightSideBottomPointInScreen = new Point3D((TransformFromModel*Presentation.RightTopFrameCorner).X, leftSideBottomPointInSrceen.Y, leftSideBottomPointInSrceen.Z);

                    // Example: left corner (0,0), right corner (10,0), next point (2,5) give
                    // distances of about 5.39 and 9.43, so isLeftSide is true.
                    bool isLeftSide = (leftSideBottomPointInSrceen - nextPointInPlane).Magnitude < (rightSideBottomPointInScreen - nextPointInPlane).Magnitude;
                    // Only a mismatch changes anything: a source on the left tag with the next
                    // point nearer the right moves to the right-side bottom, and the reverse case
                    // moves to the left-side bottom.
                    if (isLeftSide != isSourceOnUnderlineBottomLine)
                    {
                        ITextConnectPointTag connectTag = TextConnectPointTagHelper.CreateSideConnectTag(
                                isSourceOnUnderlineBottomLine ? TextConnectPointEdge.RightSideBottom : TextConnectPointEdge.LeftSideBottom,
                                TextSideConnectPointLocation.Centered
                        );
                        LeaderHelper.TryChangeParentConnectTag(parentTerminalLeaderPoint, connectTag);
                        // Starts at 1 because the first leader was already changed; leaders
                        // without a parent terminal point are skipped.
                        for (int i = 1; i < leaders.Count; ++i)
                        {
                            parentTerminalLeaderPoint = leaders[i].WalkPoints<IParentTerminalLeaderPoint>().FirstOrDefault();
                            if (parentTerminalLeaderPoint != null)
                            {
                                LeaderHelper.TryChangeParentConnectTag(parentTerminalLeaderPoint, connectTag);
                            }
                        }
                    }
                }
            }
        }

        public override BoxUV PlaneBox
        {
            get
            {
                if (!planeBox.HasValue)
                {
                    // The box is cached until Update clears planeBox, so a later label change is
                    // reflected here after Update.
                    Double currentScale = TransformToModelScale;
                    // Example: scale 2, origin (1,3), width 4 and height 1 give U in [2,10] and V
                    // in [6,8].
                    Double minU = currentScale * Label.Origin.X;
                    Double minV = currentScale * Label.Origin.Y;
                    Double width = currentScale * Label.Width;
                    Double height = currentScale * Label.Height;

                    planeBox = new BoxUV(new Interval(minU, minU + width), new Interval(minV, minV + height));
                }
                return planeBox.Value;
            }
        }

        public override void SetFrame(IFrame frame, double? selectionEps)
        {
            base.SetFrame(frame, selectionEps);
            // Moving the frame can change which bottom corner is nearer to the leader, so the tags
            // are re-evaluated after the base call.
            AdjustConnectionTag();
        }

        public override IFrame Frame
        {
            get
            {
                CheckUpdate();
                if (cachedFrame is null)
                {
                    // Cleared so that a leader from an earlier frame is not reused; the base-frame
                    // branch leaves it null.
                    datumFeatureSymbolLeader = null;
                    IAnnotation master;
                    // The base frame is used only when there is neither a dimension presentation
                    // nor a master.
                    if (DimensionPresentation == null && !TryGetMaster(out master))
                    {
                        cachedFrame = base.Frame;
                    }
                    else
                    {
                        // Update clears the cached datum feature, dimension presentation,
                        // presentation and suppression state before the frame is derived from the
                        // master or the dimension.
                        Update();
                        // The master path is tried first; if it fails, geometry is computed from
                        // the dimension presentation, which itself falls back to the world frame.
                        if (!TryGetFrameFromDimensionPresentationMasterNoteOrMasterAnnotation(out cachedFrame, out datumFeatureSymbolLeader))
                        {
                            cachedFrame = FrameFromDimensionPresentation(out datumFeatureSymbolLeader);
                        }
                    }
                }
                return cachedFrame;
            }
            set => base.Frame = value;
        }

        public override IEnumerable<IAnnotationConnectPointTag> ConnectPointTags
        {
            // No tags are listed, yet TryEvaluateOuterPoint still answers the two underline tags.
            get { yield break; }
        }

        public override bool TryEvaluateOuterPoint(IAnnotationConnectPointTag tag, out Point3D point)
        {
            // Each point lies at the leader end, offset perpendicular to the leader within the
            // frame plane by half the length of the bottom frame edge.
            IDatumFeatureSymbolLeader leader = Presentation.Leader;
            Direction dir1 = (leader.EndPoint - leader.StartPoint).Direction;
            // A zero-length leader has no direction, so no point can be placed.
            if (dir1.IsZero)
            {
                return TryGetHelper.Failed(out point);
            }

            // The cross product with the frame normal is zero when the leader is parallel to that
            // normal.
            Direction dir2 = Vector.Cross(Frame.DirZ, dir1).Direction;
            if (dir2.IsZero)
            {
                return TryGetHelper.Failed(out point);
            }

            // Example: bottom corners 6 apart give an offset of 3 on each side of the leader end.
            Double distance = (Presentation.LeftBottomFrameCorner - Presentation.RightBottomFrameCorner).Magnitude / 2;
            if (tag.Equals(LeftUnderlineBottomLine.StandardTag))
            {
                point = leader.EndPoint - distance * dir2;
                return true;
            }

            if (tag.Equals(RightUnderlineBottomLine.StandardTag))
            {
                point = leader.EndPoint + distance * dir2;
                return true;
            }

            return TryGetHelper.Failed(out point);
        }

        public override bool TryEvaluateInnerPoint(IAnnotationConnectPointTag tag, out Point3D point)
        {
            // Inner and outer points are the same for this symbol.
            return TryEvaluateOuterPoint(tag, out point);
        }

        public override bool TryEvaluateNormal(IAnnotationConnectPointTag tag, out Direction direction)
        {
            // No normal is defined for any tag.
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
                // Each polyline becomes line segments, skipping consecutive duplicate points so
                // that no zero-length segment is produced. Example: [A,B,B,C] yields AB and BC,
                // and polylines with fewer than two points add nothing.
                List<ITrimmedCurve> curves = new List<ITrimmedCurve>();
                foreach (ICollection<Point3D[]> cs in Presentation.LinesCollection)
                {
                    foreach (Point3D[] points in cs)
                    {
                        if (points.Length > 1)
                        {
                            for (int i = 1; i < points.Length; ++i)
                            {
                                if (points[i - 1] != points[i])
                                {
                                    curves.Add(new LineSegment(points[i - 1], points[i]));
                                }
                            }
                        }
                    }
                }
                return curves;
            }
        }

        public bool TryGetFontProperties(out IFontProperties fontProperties)
        {
            // Always succeeds with the font of the whole label text.
            fontProperties = Label.WholeTextIFontProperties;
            return true;
        }

        public void SetFontProperties(IFontProperties fontProperties)
        {
            Label.SetFontProperties(fontProperties);
            // Update drops the cached plane box and presentation so that they are rebuilt with the
            // new font metrics.
            Update();
        }

        public bool TryGetParagraphProperties(out IParagraphProperties paragraphProperties)
        {
            // Paragraph properties are not exposed, and the setter below ignores its argument.
            paragraphProperties = null;
            return false;
        }

        public void SetParagraphProperties(IParagraphProperties paragraphProperties)
        {
        }

        public override void UpdateAnnotationLayout()
        {
        }

        public override bool IsSuppressed
        {
            get
            {
                // Suppressed when the datum feature or its feature cannot be resolved, or when the
                // master's parent is a dimension presentation whose display is not valid. The
                // result is cached until Update, and the setter ignores assignments.
                if (!isSuppressed.HasValue)
                {
                    isSuppressed = false;
                    if (DatumFeature is null || DatumFeature.Feature is null)
                    {
                        isSuppressed = true;
                    }
                    else
                    {
                        IAnnotation annotation;
                        if (TryGetMaster(out annotation) && annotation.Parent is not null)
                        {
                            IDimensionPresentation dimPresentation = annotation.Parent as IDimensionPresentation;
                            if (dimPresentation is not null && !dimPresentation.CalculateDisplay().IsValid)
                            {
                                isSuppressed = true;
                            }
                        }
                    }
                }
                return isSuppressed.Value;
            }
            set
            {
            }
        }

        public override Box GetBoundingBox(Matrix transf, double extension)
        {
            Box boundingBox = GetBoundingBox(transf);
            // Inflation is applied only to a non-empty box; an empty box is returned as is.
            if (!boundingBox.IsEmpty)
            {
                return boundingBox.Inflate(extension);
            }

            return boundingBox;
        }

        public override Box GetBoundingBox(Matrix transf)
        {

            // Reading Presentation may compute the frame and leader first.
            return transf * Presentation.GetBoundingBox;
        }

        public override Box GetSceneBox(Matrix transf)
        {
            // The scene box is the bounding box with no extension.
            return GetBoundingBox(transf, 0.0);
        }

        public override void ScaleViewSpaceValues(double scale, bool force)
        {
        }

        public IMoniker<IDatumFeatureSymbol> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IDatumFeatureSymbol>(sourceContext);
        }

        public IMoniker<IDatumFeatureSymbol> Moniker => GetMoniker<IDatumFeatureSymbol>(Context);

        /// <summary>
        /// Hides the base property with the typed definition; the cast fails if the base definition
        /// has another type.
        /// </summary>
        public new IDatumFeatureSymbolDef Definition => (IDatumFeatureSymbolDef)base.Definition;

        /// <summary>
        /// Adds the update states of the effective units, a non-deleted datum feature and a
        /// non-deleted dimension presentation to this symbol's recorded state.
        /// </summary>
        public new void RecordUpdateState(IUpdateState state)
        {
            base.RecordUpdateState(state);
            IObjectUnits objectUnits = DocumentUnitHelper.GetEffectiveUnitsEval(this);
            if (objectUnits is not null)
            {
                state.AddState(objectUnits.UpdateState);
            }
            IDatumFeature datumFeature = DatumFeature;
            if (datumFeature is not null && !datumFeature.IsDeleted)
            {
                state.AddState(datumFeature.UpdateState);
            }
            IDimensionPresentation dimPre = DimensionPresentation;
            if (dimPre is not null && !dimPre.IsDeleted)
            {
                state.AddState(dimPre.UpdateState);
            }
            IPattern pattern;
            // A datum feature with no determinants and no pattern forces Update, clearing all
            // caches.
            if (datumFeature is not null
                && datumFeature.Determinants.Count == 0
                && !datumFeature.TryGetPattern(out pattern))
            {
                Update();
            }
        }

        /// <summary>
        /// Clears every lazily computed field after the base update; datumFeatureSymbolLeader is
        /// not cleared here but is reset by the Frame getter.
        /// </summary>
        public new void Update()
        {
            base.Update();
            planeBox = null;
            datumFeature = null;
            dimensionPresentation = null;
            presentation = null;
            isSuppressed = null;
            attachedToLeader = null;
        }

        public override IList<TChild> GetChildren<TChild>()
        {
            EvalArgument.IsNotDeleted("this", this);
            // Children are copied into a new list, so callers cannot change the base collection
            // through it; the deleted check runs before any work.
            List<TChild> children = new List<TChild>(base.GetChildren<TChild>());
            CheckUpdate();

            return children;
        }

        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            // The explicit cast throws if the instance is not an ITransformInstance.
            return new DatumFeatureSymbolOcc((ITransformInstance)instance, this);
        }

        /// <summary>
        /// Returns the world frame and a null leader when the datum feature is missing, its master
        /// is not one of the four listed kinds, or the dimension presentation lacks graphics,
        /// arrowheads or notes; otherwise one of three layouts is chosen.
        /// </summary>
        private IFrame FrameFromDimensionPresentation(out IDatumFeatureSymbolLeader datumFeatureSymbolLeader)
        {
            datumFeatureSymbolLeader = null;
            Frame result = OblaLio.Geometry.Frame.World;
            if (DatumFeature is null)
            {
                return result;
            }
            WidthDatumFeature widthDatumFeature = Occurrence.GetMaster(datumFeature) as WidthDatumFeature;
            SphericalSurfaceDatumFeature sphericalSurfaceDatumFeature = Occurrence.GetMaster(datumFeature) as SphericalSurfaceDatumFeature;
            CylindricalSurfaceDatumFeature cylindricalSurfaceDatumFeature = Occurrence.GetMaster(datumFeature) as CylindricalSurfaceDatumFeature;
            PatternDatumFeature patternDatumFeature = Occurrence.GetMaster(datumFeature) as PatternDatumFeature;
            if ((widthDatumFeature is null && sphericalSurfaceDatumFeature is null && cylindricalSurfaceDatumFeature is null && patternDatumFeature is null)
                || DimensionPresentation is null || DimensionPresentation.DimensionGraphics is null || DimensionPresentation.DimensionGraphics.ArrowHeads is null
                || DimensionPresentation.Notes is null || DimensionPresentation.Notes.Count == 0)
            {
                return result;
            }

            // The ascent of the label's first line, in model units, is the unit for every offset
            // below.
            double leaderLength = Label.Paragraphs[0].Lines[0].Ascent * TransformToModelScale;
            IList<ArrowHeadDisplay> arrowHeads = DimensionPresentation.DimensionGraphics.ArrowHeads;
            List<INote> notes = new List<INote>(DimensionPresentation.Notes);
            if (notes[0].IsGeometricTolerance)
            {
                // Example: note origin (0,0), width 8, height 2 and leaderLength 1 put the corner
                // at (3,-2), the source at (3,-4) and the frame origin at (3,-5).
                Point3D rightBottomCornerOfFrameWithourLabel = notes[0].Frame.Origin + 0.375 * notes[0].Width * notes[0].Frame.DirX - notes[0].Height * notes[0].Frame.DirY;
                Direction dirOfPointSideLeader = -notes[0].Frame.DirY;
                Point3D sourcePoint = rightBottomCornerOfFrameWithourLabel + 2.0 * leaderLength * dirOfPointSideLeader;
                result = new Frame(sourcePoint + leaderLength * dirOfPointSideLeader, notes[0].Frame.DirX, notes[0].Frame.DirY);
                datumFeatureSymbolLeader = new DatumFeatureSymbolLeader(datumFeature, result, sourcePoint, sourcePoint, rightBottomCornerOfFrameWithourLabel, FilledTriangle, AttachedToLeader);
                return result;
            }

            if (DimensionPresentation.DimensionGraphics.ArrowHeads.Count == 2)
            {
                Point3D origin = notes[0].Frame.Origin;
                // The arrowhead farther from the note origin becomes pos1; on a tie index 0 is
                // chosen.
                int indexOfFarther = (arrowHeads[0].Position - origin).Magnitude < (arrowHeads[1].Position - origin).Magnitude ? 1 : 0;
                Point3D pos1 = arrowHeads[indexOfFarther].Position;
                Point3D pos2 = arrowHeads[indexOfFarther == 0 ? 1 : 0].Position;
                Direction directionIncludeArrowEnd = (pos1 - pos2).Direction;
                // The leader's centre lies 2 leaderLength beyond the farther arrowhead, continuing
                // away from the nearer one.
                Point3D centerProjectTo = pos1 + 2.0 * leaderLength * directionIncludeArrowEnd;
                int index = -1;
                Direction[] directions = new[]
                {
                    notes[0].Frame.DirX,
                    -notes[0].Frame.DirY,
                    -notes[0].Frame.DirX,
                    notes[0].Frame.DirY,
                };
                double maxPro = 0.0;
                for (int i = 0; i < directions.Length; ++i)
                {
                    double proj = directions[i].UnitVector.GetProjection(directionIncludeArrowEnd);
                    // Picks the note axis most aligned with the arrow direction, keeping the
                    // earlier axis on ties. Example: an arrow direction along minus DirY selects
                    // index 1.
                    if (index < 0 || maxPro < proj)
                    {
                        index = i;
                        maxPro = proj;
                    }
                }
                Point3D projection = centerProjectTo + leaderLength * directions[index];
                // The frame origin lies 2 leaderLength along the chosen axis, and the leader's
                // middle point lies at 1 leaderLength.
                result = new Frame(centerProjectTo + 2.0 * leaderLength * directions[index], notes[0].Frame.DirX, notes[0].Frame.DirY);
                datumFeatureSymbolLeader = new DatumFeatureSymbolLeader(datumFeature, result, projection, centerProjectTo, pos1, FilledTriangle, AttachedToLeader);
                return result;
            }
            if (DimensionPresentation.DimensionGraphics.ArrowHeads.Count == 1)
            {
                // The first two points of the first dimension curve chain give the dimension
                // line's direction.
                Point3D centerDimensionCurveStart = new List<Point3D[]>(DimensionPresentation.DimensionGraphics.DimensionCurveChains)[0][0];
                Point3D centerDimensionCurveEnd = new List<Point3D[]>(DimensionPresentation.DimensionGraphics.DimensionCurveChains)[0][1];
                double directionX = (centerDimensionCurveEnd - centerDimensionCurveStart).GetProjection(notes[0].Frame.DirX);
                // The offset is 0.75 leaderLength along DirX with the sign of the chain's DirX
                // component, so zero counts as negative. Example: leaderLength 2, chain (0,0) to
                // (5,0) give a centre at (6.5,0), a source at (6.5,-4) and a frame origin at
                // (6.5,-6).
                Point3D centerProjectTo = centerDimensionCurveEnd + (0.75 * (directionX > 0.0 ? leaderLength : -leaderLength)) * notes[0].Frame.DirX;
                Direction dirOfPointSideLeader = -notes[0].Frame.DirY;
                Point3D sourcePoint = centerProjectTo + 2.0 * leaderLength * dirOfPointSideLeader;
                result = new Frame(sourcePoint + leaderLength * dirOfPointSideLeader, notes[0].Frame.DirX, notes[0].Frame.DirY);
                datumFeatureSymbolLeader = new DatumFeatureSymbolLeader(datumFeature, result, sourcePoint, sourcePoint, centerProjectTo, FilledTriangle, AttachedToLeader);
                return result;
            }
            // Zero or more than two arrowheads on a non-tolerance note fall back to the world
            // frame.
            return result;
        }

        /// <summary>
        /// With a dimension presentation, the first note is attached as master when none exists
        /// yet, and success then requires that master to be the first note and a frame to come from
        /// it. Without one, any master's frame is used. The leader returned is whatever the field
        /// holds after TryGetFrameFromMaster.
        /// </summary>
        private bool TryGetFrameFromDimensionPresentationMasterNoteOrMasterAnnotation(
            out IFrame frame,
            out IDatumFeatureSymbolLeader datumFeatureSymbolLeader)
        {
            frame = null;
            datumFeatureSymbolLeader = null;
            if (DatumFeature is null)
            {
                return false;
            }
            IAnnotation master;

            if (DimensionPresentation != null)
            {
                var notes = new List<INote>(DimensionPresentation.Notes);
                if (!TryGetMaster(out master) && dimensionPresentation != null && notes.Count > 0)
                {
                    (notes[0].Definition as AnnotationDef).AttachWithoutBackup(((IAnnotation)notes[0]).Moniker, Definition, ((IAnnotation)this).Moniker);
                }
                if (!TryGetMaster(out master))
                {
                    return false;
                }
                if (notes.Count < 1 || notes[0] != master || !TryGetFrameFromMaster(out frame))
                {
                    return false;
                }
                datumFeatureSymbolLeader = this.datumFeatureSymbolLeader;
                return true;
            }
            if (TryGetMaster(out master))
            {
                if (!TryGetFrameFromMaster(out frame))
                {
                    return false;
                }
                datumFeatureSymbolLeader = this.datumFeatureSymbolLeader;
                return true;
            }
            return false;
        }

        public IDatumFeature DatumFeature
        {
            get
            {
                // Only a null cache triggers resolution, so an unresolved moniker is resolved
                // again on each access.
                if (datumFeature is null)
                {
                    datumFeature = Definition.DatumFeatureMoniker.Resolve(Context);
                }
                return datumFeature;
            }
        }

        public IDimensionPresentation DimensionPresentation
        {
            get
            {
                // Without a moniker in the definition this stays null.
                if (dimensionPresentation is null && Definition.DimensionPresentationMoniker is not null)
                {
                    dimensionPresentation = Definition.DimensionPresentationMoniker.Resolve(Context);
                }
                return dimensionPresentation;
            }
        }

        /// <summary>
        /// Label and FilledTriangle live on the definition, so setting FilledTriangle writes to the
        /// definition.
        /// </summary>
        public IText Label => Definition.Label;

        public bool FilledTriangle
        {
            get => Definition.FilledTriangle;
            set => Definition.FilledTriangle = value;
        }

        public IDatumFeatureSymbolPresentation Presentation
        {
            get
            {
                CheckUpdate();
                if (presentation is null)
                {
                    // Frame is read only so that the leader field is filled before the
                    // presentation is built from it.
                    IFrame frame = Frame;
                    presentation = new DatumFeatureSymbolPresentation(this, datumFeatureSymbolLeader:datumFeatureSymbolLeader);
                }

                return presentation;
            }
        }

        public bool AttachedToLeader
        {
            get
            {
                if (!attachedToLeader.HasValue)
                {
                    // GetChildren runs CheckUpdate; the count is cached until Update.
                    attachedToLeader = GetChildren<ILeader>().Count > 0;
                }

                return attachedToLeader.Value;
            }
        }
    }
}
