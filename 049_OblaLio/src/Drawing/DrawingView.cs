/*
 * Works out and caches what a drawing view needs to draw a projection arrow and a projected-view
 * label. GetCanHaveProjectionViewLabel decides whether the view qualifies. TryGetArrowAxis builds
 * the arrow frame and axis from the determinant view. CalculateProjectionArrowData turns that
 * frame and the offsets stored on Definition into arrow chains, a contour rectangle and note
 * frames. Nullable cache fields are filled on first read, after a call to CheckUpdate. Setting
 * ShowProjectionArrow to true stores new offsets through ResetProjectionArrowData. Offsets are
 * stored divided by the arrow view's scale and multiplied by it again when drawn, so the sheet
 * distance stays the same.
 */
using System;
using System.Collections.Generic;
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.SessionCore;
using OblaLio.UserInterface;
 
namespace OblaLio.Drawing
{
    public partial class DrawingView : TransformInstance, IAbstractView, IDeleteStateProvider, IHasVisualOverrideProvider, IDrawingView, IDeleteParent, IEvaluation, IHasMoniker<IEvaluation>, IHasLayer, IHasVisibility, IHasModifiableMasterVisibility, IHasMasterVisibility, IHasLinkedVisibility, IAnnotationView, IComponent, ITransformInstance, IInstance, IHasMoniker<IInstance>, IHasMoniker<ITransformInstance>, IHasMoniker<IComponent>, IBounded, IHasMoniker<IAnnotationView>, IHasViewScale, ISpinnable, IHasMoniker<IDrawingView>, IFramedEvaluation, IHasMoniker<IFramedEvaluation>, IConfigurable, ISelectable, IHighlightable, ISelectionHitComparable, IImplicitAnnotationContainerParent
    {
        /// <summary>
        /// Result of TryGetArrowAxis as a plain flag; null until CanHaveProjectionArrow first reads
        /// it.
        /// </summary>
        private bool? cachedCanHaveProjectionArrow;
        /// <summary>
        /// Cached answer of ValidProjectionViewLabelType; null until that property first computes
        /// it.
        /// </summary>
        private ProjectionViewLabelType? cachedCanHaveProjectionViewLabel;
        /// <summary>
        /// Note texts created on demand by GetText; both are null until first requested and again
        /// after RefreshProjectionArrowTexts.
        /// </summary>
        private IText firstArrowText;
        private IText secondArrowText;

        /// <summary>
        /// Cached output of CalculateProjectionArrowData; the ProjectionArrowData getter fills it
        /// when it is null.
        /// </summary>
        private CachedProjectionArrowData? projectionArrowData;

        #region Projection arrow
        /// <summary>
        /// Fallback side offset; ResetProjectionDataToFallbackValues divides it by the arrow view's
        /// scale before storing it, negated for the left side.
        /// </summary>
        private const double DefaultSideOffset = 0.01;
        private const double DefaultAlongOffset = 0.01;
        private const double DefaultSingleSideOffset = 0;
		private const double DefaultArrowLength = 0.005;

        /// <summary>
        /// Created once by GetProjectionArrow and then reused for this view.
        /// </summary>
        private IDrawingViewProjectionArrow implicitProjectionArrow;
        #endregion

        #region Render list
        private RenderList renderList;
        private RenderListState renderListState;
        /// <summary>
        /// When true, UpdateRenderListNeedsUpdateHack leaves the render list's NeedUpdate flag
        /// alone.
        /// </summary>
        private bool inRenderListUpdate;
        private ObjectId? lastAttributeTableUpdateState;
        private ObjectId? lastStoredSelectionTableUpdateState;
        private ObjectId lastSourceFamilyUpdateState;
        private ObjectId lastDrawingFamilyUpdateState;
        private ObjectId lastPresentationFamilyUpdateState;
        private ObjectId lastDocSettingsFamilyUpdateState;
        private IUpdateState lastXSecInfoUpdateState;
        private IUpdateState lastOrientationUpdateState;
        #endregion

        #region General view caching
        private bool viewUpToDate;
        private ILayer cachedLayer;

        private static bool debugTotalCrossSections;
        private IDrawingViewImplicitAnnotationContainer bendDimensionsContainer;
        private IMoniker<IInstance> cachedInstanceMoniker;
        private IMoniker<ITransformInstance> cachedTransformInstanceMoniker;
        private IMoniker<IComponent> cachedComponentMoniker;
        private IMoniker<IDrawingView> cachedDrawingViewMoniker;
        private DrawingViewCachedDataState cachedDataState;
        /// <summary>
        /// GetText compares its index with this constant, so index 0 selects the first arrow text.
        /// </summary>
        public const int BendDimensionNotesContainer = 0;
        public const int ProjectionArrowContainer = 1;
        #endregion

        #region Clipping
        private ClippingBoundaryType? boundaryType;
        #endregion

        #region Configurations
        private IPart cachedSourcePart;
        private IPartOcc cachedSourceOccurrence;
        private IPart previousMasterSourcePart;
        private List<string> configurations;
        private bool? hasConfigurations;
        private string activeConfiguration;
        private bool? activeConfigurationNameCached;
        private bool? hasActiveConfiguration;
        private bool? hasActiveExplodableConfiguration;
        private bool? isActiveConfigurationExplodable;
        private OblaLio.SessionCore.SessionUpdateState lastSessionUpdateState;
        private OblaLio.SessionCore.SessionUpdateState lastConfigurationSessionUpdateState;
        private IDrawingView detailSourceView;
        private bool? knowsItsDetailSourceView;
        private IDrawingView configurationView;
        private bool? knowsItsConfigurationView;
        #endregion

        #region Boundaries, transforms, and caches
        private OblaLio.Geometry.Box? sheetBoundingBox;
        private OblaLio.Geometry.Box? unclippedSheetBoundingBox;
        private OblaLio.Geometry.Box? untransformedUnclippedModelBox;
        private OblaLio.Geometry.Box? untransformedClippedModelBox;
        private OblaLio.Geometry.Box untransformedUnclippedBodyBox;
        private OblaLio.Geometry.Box untransformedClippedBodyBox;
        private OblaLio.Geometry.Box? sheetClippingBox;
        private OblaLio.Geometry.Box? modelClippingBox;
        private OblaLio.Geometry.Box? modelSceneBox;
        private List<INote> attachedNotes;
        private IOrientationElement cachedOrientation;
        private IPlacementElement cachedPlacement;
        private IScaleElement cachedScaling;
        private IOriginElement cachedOrigin;
        private OblaLio.Geometry.Matrix cachedTransformToSheet;
        private ObjectId prevGlobalDocUpdateState;
        private LazyList<IViewRegionModelBoundaryUpdateState> prevUpdateStates;
        private IPlane cachedOuterInwardSectionPlane;
        private bool? outerInwardSectionPlaneFound;
        private Dictionary<IMoniker<ICrossSection>, IViewCrossSectionInfo> crossSectionInfoTable;
        private double? cachedScale;
        #endregion

        #region Additional User Properties

        /// <summary>
        /// Distance from each arrow start point to its note frame in the two-arrow layout;
        /// ResetProjectionArrowData sets it to the detail settings' default text height.
        /// </summary>
        public double ProjectionNoteOffset
        {
            get { return this.Definition.ProjectionNoteOffset; }
        }

        /// <summary>
        /// Stored only as TextScale, a ratio to Annotation.DefaultTextHeight; setting twice the
        /// default height stores a TextScale of 2, and reading multiplies it back.
        /// </summary>
        public double TextHeight
        {
            get { return Annotation.DefaultTextHeight * TextScale; }
            set
            {
                // Values that Accuracy does not accept as positive lengths are dropped silently,
                // so TextScale never becomes zero or negative through this setter.
                if (!Accuracy.LengthIsPositive(value))
                {
                    return;
                }

                this.Definition.TextScale = value / Annotation.DefaultTextHeight;
            }
        }

        public double TextScale
        {
            get { return this.Definition.TextScale; }
            set { this.Definition.TextScale = value; }
        }

        public bool CanHaveProjectionArrow
        {
            get
            {
                // CheckUpdate runs before the cache is inspected, so any refresh it triggers
                // happens before the cached value is trusted.
                CheckUpdate();

                if (!cachedCanHaveProjectionArrow.HasValue)
                {
                    IFrame arrowFrame;
                    IDrawingView arrowView;
                    ILine axis;

                    // Only the success flag is kept; the axis, frame and view are thrown away and
                    // rebuilt whenever the arrow data is computed.
                    cachedCanHaveProjectionArrow = TryGetArrowAxis(out axis, out arrowFrame, out arrowView);
                }

                return cachedCanHaveProjectionArrow.Value;
            }
        }

        /// <summary>
        /// Auxiliary for an auxiliary orientation, Projected for the other projected types, and
        /// None when GetCanHaveProjectionViewLabel rejects the view.
        /// </summary>
        public ProjectionViewLabelType ValidProjectionViewLabelType
        {
            get
            {
                CheckUpdate();

                if (!cachedCanHaveProjectionViewLabel.HasValue)
                {
                    DrawingViewOrientationType type;
                    IRelativeMatrixViewRelationship relativeRelationship;
                    IAuxiliaryViewRelationship auxiliaryRelationship;
                    ILinkedViewRelationship linkedRelationShip;
                    if (GetCanHaveProjectionViewLabel(out type,
                            out relativeRelationship,
                            out auxiliaryRelationship,
                            out linkedRelationShip))
                    {
                        cachedCanHaveProjectionViewLabel = type == DrawingViewOrientationType.Auxiliary
                            ? ProjectionViewLabelType.Auxiliary
                            : ProjectionViewLabelType.Projected;
                    }
                    else
                    {
                        cachedCanHaveProjectionViewLabel = ProjectionViewLabelType.None;
                    }
                }

                return cachedCanHaveProjectionViewLabel.Value;
            }
        }

        /// <summary>
        /// Accepts Auxiliary, the generic Projected type and the four directional projected types;
        /// every other orientation, including General, gives false.
        /// </summary>
        internal static bool IsProjectedOrAuxiliaryType(DrawingViewOrientationType type)
        {
            switch (type)
            {
                case DrawingViewOrientationType.Auxiliary:
                case DrawingViewOrientationType.BottomProjected:
                case DrawingViewOrientationType.LeftProjected:
                case DrawingViewOrientationType.RightProjected:
                case DrawingViewOrientationType.TopProjected:
                case DrawingViewOrientationType.Projected:
                    
                    return true;
            }
            return false;
        }

        /// <summary>
        /// The view qualifies only if it is not a detail view, its outer region has no cross
        /// section, its orientation data can be read and its orientation type is projected or
        /// auxiliary. The outputs are set first, so each early false leaves General and null
        /// relationships.
        /// </summary>
        private bool GetCanHaveProjectionViewLabel(out DrawingViewOrientationType type,
            out IRelativeMatrixViewRelationship relativeRelationship,
            out IAuxiliaryViewRelationship auxiliaryRelationship,
            out ILinkedViewRelationship linkedRelationShip)
        {
            type = DrawingViewOrientationType.General;
            relativeRelationship = null;
            auxiliaryRelationship = null;
            linkedRelationShip = null;

            if (IsDetailView)
            {
                return false;
            }

            IViewRegion outerRegion;
            // Section views are excluded; when no outer region is found, this check passes and the
            // orientation test decides.
            if (TryGetOuterRegion(out outerRegion) && !object.ReferenceEquals(outerRegion.CrossSection, null))
            {
                return false;
            }

            ICollection<DrawingViewOrientationType> _;
            // The last out value, a collection of orientation types, is not needed here.
            if (!DrawingViewInternalHelper.GetOrientationTypeData(this, out relativeRelationship, out auxiliaryRelationship, out linkedRelationShip, out type, out _))
            {
                return false;
            }

            if (!IsProjectedOrAuxiliaryType(type))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Fails when the view does not qualify for a label, or when no live determinant view can
        /// be found. Also fails when that view's viewing direction has no component in this view's
        /// sheet plane.
        /// </summary>
        private bool TryGetArrowAxis(out ILine axis, out IFrame arrowFrame, out IDrawingView arrowView)
        {
            arrowFrame = null;
            arrowView = null;
            axis = null;

            DrawingViewOrientationType type;
            IRelativeMatrixViewRelationship relativeRelationship;
            IAuxiliaryViewRelationship auxiliaryRelationship;
            ILinkedViewRelationship linkedRelationShip;
            if (!GetCanHaveProjectionViewLabel(out type, out relativeRelationship, out auxiliaryRelationship, out linkedRelationShip))
            {
                return false;
            }

            // A linked relationship takes precedence over an auxiliary one; with only a relative
            // relationship, arrowView stays null and the method returns false.
            if (linkedRelationShip != null)
            {
                arrowView = linkedRelationShip.DeterminantView(Context);
            }
            else if (auxiliaryRelationship != null)
            {
                arrowView = auxiliaryRelationship.DeterminantView(Context);
            }

            if (arrowView == null || arrowView.IsDeleted)
            {
                return false;
            }

            // The determinant view's Z axis is taken to world space and then into this view's
            // sheet space, and its in-sheet part gives the arrow direction. For a sheet-space
            // normal of (0.6, 0, 0.8), dropping Z leaves (0.6, 0, 0), so the unit direction is (1,
            // 0, 0).
            var worldNormalDir = arrowView.TransformToModel * Direction.DirZ;
            var drawingSheetNormalDir = TransformToSheet * worldNormalDir;
            var viewAxisDir = drawingSheetNormalDir.UnitVector.RemoveComponent(Direction.DirZ).Direction;
            // A zero in-plane part means the normal is parallel to the sheet Z axis, so no arrow
            // direction can be drawn on the sheet.
            if (viewAxisDir.IsZero)
                return false;

            // Make sure that the arrows point "away" from the parent view
            viewAxisDir = -viewAxisDir;

            // yDir lies in the sheet plane at right angles to the flipped axis direction and,
            // together with the sheet Z direction, orients the arrow frame.
            var yDir = Direction.Cross(viewAxisDir, Direction.DirZ);
            // The frame origin is the determinant view's model origin in sheet space, flattened
            // onto the XY plane by dropping its Z value.
            arrowFrame = new Frame(Plane.PlaneXY.ProjectPoint(arrowView.TransformToSheet * arrowView.ModelOrigin).Point, yDir, Direction.DirZ);
            axis = new Line(arrowFrame.Origin, arrowFrame.DirZ);
            return true;
        }

        /// <summary>
        /// Each arrow note gets a moniker from this view's definition plus its index, so the two
        /// texts get separate evaluation providers.
        /// </summary>
        private IMoniker<INote> GetParentNoteMoniker(int index)
        {
            return new ProjectionArrowNoteMoniker<INote>(new BasicMoniker<IDrawingView>(Definition), index);
        }

        /// <summary>
        /// Index 0 returns firstArrowText. Every other index, not only 1, shares secondArrowText. Both texts are
        /// created once, with the projected-name reference inserted at position 1, and are kept
        /// until RefreshProjectionArrowTexts drops them.
        /// </summary>
        private IText GetText(int index)
        {
            if (index == BendDimensionNotesContainer)
            {
                if (firstArrowText == null)
                {
                    firstArrowText = Text.MakeText(EvaluationProviderFactory.CreateProvider<INote>(Definition, GetParentNoteMoniker(index)), true, true);
                    firstArrowText.InsertReference(1,
                        new DrawingViewProjectedNameTextReference(this));
                }

                return firstArrowText;
            }

            if (secondArrowText == null)
            {
                secondArrowText = Text.MakeText(EvaluationProviderFactory.CreateProvider<INote>(Definition, GetParentNoteMoniker(index)), true, true);
                secondArrowText.InsertReference(1, new DrawingViewProjectedNameTextReference(this));
            }

            return secondArrowText;
        }

        private void RefreshProjectionArrowTexts()
        {
            firstArrowText = null;
            secondArrowText = null;
        }

        private void RefreshProjectionArrowText(IText text)
        {
        }

        /// <summary>
        /// Returns CachedProjectionArrowData.Empty when there is no axis, no detail settings, no
        /// line style assignment for projection arrows, or no rendered connecting line. Otherwise
        /// it builds either the single-arrow or the two-arrow layout.
        /// </summary>
        private CachedProjectionArrowData CalculateProjectionArrowData()
        {
            IFrame arrowFrame;
            IDrawingView arrowView;
            ILine axis;
            if (!TryGetArrowAxis(out axis, out arrowFrame, out arrowView))
            {
                return CachedProjectionArrowData.Empty;
            }

            var detailSettings = DetailSettingsHelper.GetSettings(arrowView);
            if (detailSettings == null)
            {
                return CachedProjectionArrowData.Empty;
            }

            var arrowViewScale = arrowView.Scale;

            // The arrow bounding box limits the contour rectangle's V extent in the two-arrow
            // layout.
            var arrowPositionBox = CrossSectionArrowHelper.GetArrowBoundingBox(arrowView);

            if (arrowPositionBox.IsEmpty)
            {
                var arrowViewOrigin = arrowView.TransformToSheet * arrowView.ModelOrigin;
                arrowPositionBox = new Box(new[] { arrowViewOrigin + DefaultArrowLength * Direction.DirX + DefaultArrowLength * Direction.DirY + DefaultArrowLength * Direction.DirZ,
                    arrowViewOrigin - DefaultArrowLength * Direction.DirX - DefaultArrowLength * Direction.DirY -
                    DefaultArrowLength * Direction.DirZ });
            }

            var arrowStyle = detailSettings.ProjectionArrowsStyle.Value;
            bool singleArrow = arrowStyle == ProjectionArrowStyle.Single;

            // Stored offsets are per unit of scale, and multiplying by the arrow view's scale
            // gives a sheet distance; an along offset stored as -0.005 at scale 2 puts the point
            // at -0.01 along the axis.
            var pointOnAxis = axis.Evaluate(ProjectionArrowAlongOffset * arrowViewScale).Point;
            // Arrows are placed along a line through pointOnAxis running opposite to the frame's X
            // direction, inside a plane whose Z direction gives the direction the arrow shafts are
            // drawn in.
            var arrowAxis = new Line(pointOnAxis, -arrowFrame.DirX);
            var planeTowardsArrowView = new Plane(pointOnAxis, -arrowFrame.DirX, arrowFrame.DirY);

            IFrame[] noteFrames = null;
            var planeExtent = BoxUV.Empty;

            var arrowSize = detailSettings.SectionLineArrowSize;
            double lineWeight, patternScale;
            double? universalColor;

            // Fills lineWeight, universalColor and patternScale for the projection arrow line
            // type, starting from a thick weight.
            LineStyleHelper.GetEffectiveLineWeightByObjectType(
                arrowView,
                UserDetailSettings.ProjectionArrowType,
                LineWeight.Thick,
                0.0007, // default thick line weight for catch errors
                out lineWeight,
                out universalColor,
                out patternScale);

            LineStyleAssignmentPair lineAssignment;
            if (!detailSettings.TryGetLineStyleAssignment(
                UserDetailSettings.ProjectionArrowType,
                out lineAssignment))
            {
                return CachedProjectionArrowData.Empty;
            }

            var leftArrowChains = new List<Point3D[]>();
            var rightArrowChains = new List<Point3D[]>();
            var contourChains = new List<Point3D[]>();
            var topContourRendering = new List<ILineStyleRenderItem>();

            // Both texts are fetched even for the single style, and both end up in the Text array.
            var leftText = GetText(0);
            var rightText = GetText(1);

            // Single style: one shaft at the single-side offset along the arrow axis, with no
            // right arrow, contour or connecting line; the right arrow points are set to
            // Point3D.Origin.
            if (singleArrow)
            {
                var contourStartLeft = arrowAxis.Evaluate(ProjectionArrowSingleSideOffset * arrowViewScale).Point;
                var contourEndLeft = contourStartLeft - ProjectionArrowLength * planeTowardsArrowView.DirZ;

                noteFrames = new[] { new Frame(contourStartLeft, Direction.DirX, Direction.DirY) };

                leftArrowChains.Add(new[] { contourStartLeft, contourEndLeft });

                // Start and end are the reverse of the chain's order, so the arrow ends at the
                // point on the arrow axis and starts one ProjectionArrowLength away.
                return new CachedProjectionArrowData
                {
                    Axis = axis,
                    ArrowsCount = 1,
                    NoteFrames = noteFrames,
                    ArrowView = arrowView,
                    SectionPlane = planeTowardsArrowView,
                    PlaneExtent = planeExtent,
                    LeftArrowStart = contourEndLeft,
                    LeftArrowEnd = contourStartLeft,
                    RightArrowStart = Point3D.Origin,
                    RightArrowEnd = Point3D.Origin,
                    ArrowSize = arrowSize,
                    LeftArrowChains = CollectionHelper.Create<ICollection<Point3D[]>>(leftArrowChains),
                    RightArrowChains = EmptyCollection<ICollection<Point3D[]>>.Default,
                    ContourChains = EmptyCollection<ICollection<Point3D[]>>.Default,
                    EffectiveTopContourRendering = EmptyArray<ILineStyleRenderItem>.Default,
                    Text = new [] { leftText, rightText },
                    ArrowStyle = arrowStyle
                };
            }

            // Two-arrow style: the left and right side offsets place one start point each along
            // the arrow axis.
            var contourStartLeft0 = arrowAxis.Evaluate(ProjectionArrowLeftSideOffset * arrowViewScale).Point;
            var contourStartRight0 = arrowAxis.Evaluate(ProjectionArrowRightSideOffset * arrowViewScale).Point;

            // shrink the plane extent to the extent of the arrows

            var arrowPositionBoxProjected = BoxUV.GetExtentFromBoundingBoxProjectedOntoAPlane(arrowPositionBox, planeTowardsArrowView, 0);

            var contourStart0OverArrowPosX = planeTowardsArrowView.ProjectPoint(contourStartLeft0).Param;
            var contourStart1OverArrowPosX = planeTowardsArrowView.ProjectPoint(contourStartRight0).Param;

            // CreatePositive receives the two U parameters in whatever order the offsets give
            // them.
            planeExtent = new BoxUV(Interval.CreatePositive(contourStart0OverArrowPosX.U, contourStart1OverArrowPosX.U),
                arrowPositionBoxProjected.IntervalV);

            // Both start points are moved to the upper V edge of the extent, so the two arrows
            // start level with the top of the projected arrow box.
            contourStartLeft0 = planeTowardsArrowView.Evaluate(new ParamUV(contourStart0OverArrowPosX.U, planeExtent.IntervalV.High)).Point;
            contourStartRight0 = planeTowardsArrowView.Evaluate(new ParamUV(contourStart1OverArrowPosX.U, planeExtent.IntervalV.High)).Point;

            // Each shaft runs one ProjectionArrowLength against the plane's Z direction from its
            // start point.
            var contourEndLeft0 = contourStartLeft0 - ProjectionArrowLength * planeTowardsArrowView.DirZ;
            var contourEndRight0 = contourStartRight0 - ProjectionArrowLength * planeTowardsArrowView.DirZ;

            // These half heights and the half widths below move each note frame so the text sits
            // centred on its anchor point.
            var rightTextHalfHeight = (Math.Abs(rightText.NominalBaseLineOffset - rightText.NominalTopLineOffset) + rightText.Height) / 2;
            var leftTextHalfHeight = (Math.Abs(leftText.NominalBaseLineOffset - leftText.NominalTopLineOffset) + leftText.Height) / 2;

            var leftOffset = Direction.DirX * ((leftText.Width * this.Definition.TextScale) / 2);
            var rightOffset = Direction.DirX * ((rightText.Width * this.Definition.TextScale) / 2);

            // The left note is pushed ProjectionNoteOffset along the plane's X direction and the
            // right note the same distance the other way, then each is shifted down by half its
            // height and left by half its width.
            noteFrames = new[] { new Frame(contourStartLeft0 + planeTowardsArrowView.DirX * ProjectionNoteOffset - Direction.DirY * leftTextHalfHeight - leftOffset, Direction.DirX, Direction.DirY),
                                 new Frame(contourStartRight0 - planeTowardsArrowView.DirX * ProjectionNoteOffset - Direction.DirY * rightTextHalfHeight - rightOffset, Direction.DirX, Direction.DirY) };

            leftArrowChains.Add(new[] { contourStartLeft0, contourEndLeft0 });
            rightArrowChains.Add(new[] { contourStartRight0, contourEndRight0 });

            // A closed rectangle of five points: corners (0,0), (1,0), (1,1), (0,1) of the extent,
            // then the first corner again to close it.
            contourChains.Add(new[] { planeTowardsArrowView.Evaluate(planeExtent[0, 0]).Point,
                                      planeTowardsArrowView.Evaluate(planeExtent[1, 0]).Point,
                                      planeTowardsArrowView.Evaluate(planeExtent[1, 1]).Point,
                                      planeTowardsArrowView.Evaluate(planeExtent[0, 1]).Point,
                                      planeTowardsArrowView.Evaluate(planeExtent[0, 0]).Point });

            // The connecting line between the two arrow start points is styled as a projection
            // arrow line; if styling gives null, no arrow data is returned at all.
            var line = LineStyleHelper.GetLineChainsByLineType(Direction.DirZ,
                new[]
                {
                    new[] {contourStartLeft0, contourStartRight0}
                },
                lineWeight, patternScale, universalColor, detailSettings,
                UserDetailSettings.ProjectionArrowType);

            if (line == null)
            {
                return CachedProjectionArrowData.Empty;
            }

            topContourRendering.Add(line);

            return new CachedProjectionArrowData
            {
                Axis = axis,
                ArrowsCount = 2,
                NoteFrames = noteFrames,
                ArrowView = arrowView,
                SectionPlane = planeTowardsArrowView,
                PlaneExtent = planeExtent,
                LeftArrowStart = contourEndLeft0,
                LeftArrowEnd = contourStartLeft0,
                RightArrowStart = contourEndRight0,
                RightArrowEnd = contourStartRight0,
                ArrowSize = arrowSize,
                LeftArrowChains = CollectionHelper.Create<ICollection<Point3D[]>>(leftArrowChains),
                RightArrowChains = CollectionHelper.Create<ICollection<Point3D[]>>(rightArrowChains),
                ContourChains = CollectionHelper.Create<ICollection<Point3D[]>>(contourChains),
                EffectiveTopContourRendering = topContourRendering.ToArray(),
                Text = new[] { leftText, rightText },
                ArrowStyle = arrowStyle
            };
        }

        public CachedProjectionArrowData ProjectionArrowData
        {
            get
            {
                // CheckUpdate runs first so that a stale cache can be dealt with before the stored
                // value is returned.
                CheckUpdate();

                if (!projectionArrowData.HasValue)
                {
                    projectionArrowData = CalculateProjectionArrowData();
                }

                return projectionArrowData.Value;
            }
        }

        /// <summary>
        /// If we encounter a problem setting the parameters, we set default values.
        /// </summary>
        private void ResetProjectionDataToFallbackValues(double scale)
        {
            // Offsets are divided by the scale so that CalculateProjectionArrowData's multiply by
            // the scale gives back the default sheet distance; at scale 2, -0.005 is stored for
            // the left side and drawn at -0.01. The arrow length is not scaled.
            ProjectionArrowLeftSideOffset = -DefaultSideOffset * (1 / scale);
            ProjectionArrowRightSideOffset = DefaultSideOffset * (1 / scale);
            ProjectionArrowSingleSideOffset = DefaultSingleSideOffset * (1 / scale);
            ProjectionArrowAlongOffset = -DefaultAlongOffset * (1 / scale);

            ProjectionArrowLength = DefaultArrowLength;
            this.Definition.ProjectionNoteOffset = Annotation.DefaultTextHeight;
        }

        /// <summary>
        /// Recomputes and stores every arrow placement value from the determinant view's geometry.
        /// It does nothing when the view has no arrow axis or no detail settings, and uses the
        /// fallback values when the extent points or the arrow box cannot be obtained.
        /// </summary>
        private void ResetProjectionArrowData()
        {
            IFrame arrowFrame;
            IDrawingView arrowView;
            ILine axis;
            if (!TryGetArrowAxis(out axis, out arrowFrame, out arrowView))
            {
                return;
            }

            var detailSettings = DetailSettingsHelper.GetSettings(arrowView);
            if (detailSettings == null)
            {
                return;
            }

            var scale = arrowView.Scale;

            Point3D arrowPoint1, arrowPoint2, arrowPointA1, arrowPointA2;
            Point3D[] points;
            // Only the first two extent points are used below, to give the left and right side
            // offsets.
            if (!CrossSectionArrowHelper.TryCalculateInitialExtentPoints(
                arrowView,
                new Plane(arrowFrame.Origin, arrowFrame.DirX, arrowFrame.DirY),
                out arrowPoint1,
                out arrowPoint2,
                out arrowPointA1,
                out arrowPointA2,
                out points))
            {
                ResetProjectionDataToFallbackValues(scale);
                return;
            }

            var arrowPositionBox = CrossSectionArrowHelper.GetArrowBoundingBox(arrowView);

            if (arrowPositionBox.IsEmpty)
            {
                ResetProjectionDataToFallbackValues(scale);
                return;
            }

            double? arrowExtent = null;
            // Takes the lowest axis parameter over the box corners, the box's nearest extent along
            // the axis; the empty box was handled above, so at least one corner sets it.
            foreach (var pt in arrowPositionBox.Corners)
            {
                var paramOnAxis = axis.ProjectPoint(pt).Param;
                if (!arrowExtent.HasValue || arrowExtent.Value > paramOnAxis)
                {
                    arrowExtent = paramOnAxis;
                }
            }

            // The along offset starts one arrow length before that extent; corner parameters 3, 5
            // and 4 with a length of 1 give 2, stored divided by the scale.
            var lengthAtAxis = arrowExtent.Value - detailSettings.ProjectionArrowLength;
            var curveAlongDrawingMetric = new Line(arrowFrame.Origin, arrowFrame.DirX);

            // Side offsets are the parameters of the two extent points projected onto a line
            // through the frame origin along the frame's X direction.
            var offset1 = curveAlongDrawingMetric.ProjectPoint(arrowPoint1).Param;
            var offset2 = curveAlongDrawingMetric.ProjectPoint(arrowPoint2).Param;

            ProjectionArrowLeftSideOffset = offset1 * (1 / scale);
            ProjectionArrowRightSideOffset = offset2 * (1 / scale);
            ProjectionArrowSingleSideOffset = DefaultSingleSideOffset * (1 / scale);
            ProjectionArrowAlongOffset = lengthAtAxis * (1 / scale);
            ProjectionArrowLength = detailSettings.ProjectionArrowLength;
            // Goes through the TextHeight setter, so it becomes a TextScale and is ignored if the
            // product is not a positive length.
            TextHeight = (detailSettings.DefaultTextHeight * detailSettings.DetailViewNameTextHeightRatio);
            this.Definition.ProjectionNoteOffset = detailSettings.DefaultTextHeight;
        }

        public string ProjectionViewLabel
        {
            get { return this.Definition.ProjectionViewLabel; }
            set
            {
                this.Definition.ProjectionViewLabel = value;
                // An empty or null label switches off both the arrow and the projected-view label,
                // since neither has text to show.
                if (string.IsNullOrEmpty(value))
                {
                    ShowProjectionArrow = false;
                    ShowProjectedViewLabel = false;
                }
            }
        }

        /// <summary>
        /// Displays the projection arrow when this view is a projected or auxiliary view;
        /// stays false if it is not capable of doing so.
        /// </summary>
        public bool ShowProjectionArrow
        {
            get { return this.Definition.ShowProjectionArrow; }
            set
            {
                // Asking for an arrow the view cannot have stores false instead, so Definition
                // never records an arrow that cannot be drawn.
                if (value && !CanHaveProjectionArrow)
                {
                    this.Definition.ShowProjectionArrow = false;
                    return;
                }

                this.Definition.ShowProjectionArrow = value;

                if (value)
                {
                    // Each time the arrow is switched on, the stored offsets, length, text height
                    // and note offset are recomputed, replacing earlier values whenever the arrow
                    // axis and detail settings are available.
                    ResetProjectionArrowData();

                    string projectionViewLabel;
                    // A unique name is made only when the label is empty; if no name can be
                    // generated, the label stays empty.
                    if (string.IsNullOrEmpty(ProjectionViewLabel) &&
                        DrawingViewNameHelper.TryGenerateUniqueProjectedViewName(GetParent<IDrawing>(), out projectionViewLabel))
                    {
                        ProjectionViewLabel = projectionViewLabel;
                    }
                }
            }
        }

        public bool ShowProjectedViewLabel
        {
            get { return this.Definition.ShowProjectedViewLabel; }
            set
            {
                // Refuses to show a label on a view that does not qualify and stores false
                // instead.
                if (value && ValidProjectionViewLabelType == ProjectionViewLabelType.None)
                {
                    this.Definition.ShowProjectedViewLabel = false;
                    return;
                }

                this.Definition.ShowProjectedViewLabel = value;

                string projectionViewLabel;
                if (value &&
                    string.IsNullOrEmpty(ProjectionViewLabel) &&
                    DrawingViewNameHelper.TryGenerateUniqueProjectedViewName(GetParent<IDrawing>(), out projectionViewLabel))
                {
                    ProjectionViewLabel = projectionViewLabel;
                }

                // The view's notes are refreshed on every assignment, including false and the
                // refused case above.
                DrawingViewHelper.RefreshDrawingViewNotes(this);
            }
        }

        public double ProjectionArrowLength
        {
            get { return this.Definition.ProjectionArrowLength; }
            set { this.Definition.ProjectionArrowLength = value; }
        }

        public double ProjectionArrowLeftSideOffset
        {
            get { return this.Definition.ProjectionArrowLeftSideOffset; }
            set { this.Definition.ProjectionArrowLeftSideOffset = value; }
        }

        public double ProjectionArrowRightSideOffset
        {
            get { return this.Definition.ProjectionArrowRightSideOffset; }
            set { this.Definition.ProjectionArrowRightSideOffset = value; }
        }

        public double ProjectionArrowSingleSideOffset
        {
            get { return this.Definition.ProjectionArrowSingleSideOffset; }
            set { this.Definition.ProjectionArrowSingleSideOffset = value; }
        }

        public double ProjectionArrowAlongOffset
        {
            get { return this.Definition.ProjectionArrowAlongOffset; }
            set { this.Definition.ProjectionArrowAlongOffset = value; }
        }

        private IDrawingViewProjectionArrow GetProjectionArrow()
        {
            if (implicitProjectionArrow == null)
            {
                implicitProjectionArrow = new DrawingViewProjectionArrow(this);
            }
            return implicitProjectionArrow;
        }

        /// <summary>
        /// Null while the arrow is hidden or the view no longer qualifies; both conditions are
        /// checked on every read.
        /// </summary>
        public IDrawingViewProjectionArrow ProjectionArrow
        {
            get
            {
                if (!ShowProjectionArrow)
                {
                    return null;
                }
                if (!CanHaveProjectionArrow)
                {
                    return null;
                }
                return GetProjectionArrow();
            }
        }

        public bool HandleChildDeletion(IEvaluation child)
        {
            // Deleting an implicit annotation container deletes the whole view, while deleting the
            // projection arrow only hides it; true tells the caller the deletion was handled here.
            if (child is IDrawingViewImplicitAnnotationContainer)
            {
                Delete();
                return true;
            }

            if (child is IDrawingViewProjectionArrow)
            {
                ShowProjectionArrow = false;
                return true;
            }

            // Other children are left for the caller to handle.
            return false;
        }

        #endregion

        #region rendering
        /// <summary>
        /// Marks a valid render list for rebuild when it has no build data or was built with a
        /// master transform different from the current Transform. Returns true only when it set the
        /// flag, and does nothing during a render list update or while an update is already
        /// pending.
        /// </summary>
        private bool UpdateRenderListNeedsUpdateHack()
        {
            if (!inRenderListUpdate && renderListState == RenderListState.Valid && renderList != null && !renderList.NeedUpdate)
            {
                if (renderList.BuildData == null || renderList.BuildData.TransFromMaster != Transform)
                {
                    renderList.NeedUpdate = true;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The parent must implement IHasAttributeTable; returns null when it has no attribute
        /// table, otherwise that table definition's update state.
        /// </summary>
        private ObjectId? GetCurrentAttributeTableUpdateState()
        {
            IAttributeTable attributeTable = ((IHasAttributeTable)Parent).AttributeTable;
            if (attributeTable == null)
            {
                return null;
            }
            return attributeTable.Definition.UpdateState;
        }

        #endregion
    }
}
