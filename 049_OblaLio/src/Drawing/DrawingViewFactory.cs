/*
 * Builds drawing views on sheets and sets up or changes the cross sections that sectional views
 * show. Each view-building path creates a view for a root part and copies visual overrides onto
 * it. It then fills the view's orientation, placement, scaling and origin elements with
 * relationship lists: absolute ones for general views, and ones linked to a determinant view for
 * projected, auxiliary, aligned, detail and broken views. Most paths end by adding an expander
 * when the view's box is empty, then calling DrawingView.PostCreateDrawingViewPerformanceHack,
 * then trying to add a car grid. Projected views choose their side of the determinant from the
 * picked sheet point. Composite section edits run inside a transaction and realign segments when
 * the section's parameter line moves.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

using OblaLio.Geometry;
using OblaLio.UserInterface;
using OblaLio.Collections;
using OblaLio.Annotations;
using OblaLio.SheetMetal;

namespace OblaLio.Drawing
{
    /// <summary>
    /// Stateless: every member is static and works only on the sheets, views and cross sections
    /// passed in. The CreateOrGet helpers near the end are shared by all the view builders.
    /// </summary>
    public static class DrawingViewFactory
    {
        /// <summary>
        /// Attempts to create a carGrid presentation on a view, considering user settings
        /// </summary>
        /// <param name="view">view that carGrid will be attached to</param>
        /// <returns>true if successful, false otherwise</returns>
        public static bool TryAutoCreateCarGrid(IDrawingView view)
        {
            ICarGridPresentation outCarGrid;
            // Uses recalcExtents = false and discards the new presentation handle, so callers only
            // learn whether creation succeeded.
            return TryAutoCreateCarGrid(false, view, out outCarGrid);
        }


        /// <summary>
        /// Attempts to create a carGrid presentation on a view, considering user settings
        /// </summary>
        /// <param name="view">view that carGrid will be attached to</param>
        /// <returns>true if successful, false otherwise</returns>
        public static bool TryAutoCreateCarGrid(bool recalcExtents, IDrawingView view)
        {
            ICarGridPresentation outCarGrid;
            // Passes the caller's recalcExtents flag through and discards the presentation handle.
            return TryAutoCreateCarGrid(recalcExtents, view, out outCarGrid);
        }

        /// <summary>
        /// Attempts to create a carGrid presentation on a view, considering user settings
        /// </summary>
        /// <param name="view">view that carGrid will be attached to</param>
        /// <param name="carGridPresent">if creation is successful, has a handle to the new presentation</param>
        /// <returns>true if successful, false otherwise</returns>
        public static bool TryAutoCreateCarGrid(bool recalcExtents, IDrawingView view, out ICarGridPresentation carGridPresent)
        {
            // Set before the guard so that every early false return leaves the out parameter null.
            carGridPresent = null;
            // No car grid is created when there is no view, when the license is not an engineer
            // license, or when the user setting is Never. In those cases CarGridHelper is never
            // called.
            if (view == null || !License.Instance.IsEngineer || UserSettings.Default.CarGridSettings.AutoCreateMode == CarGridAutoCreateMode.Never)
                return false;

            // Only the Legacy mode turns on legacy creation. Every other mode that passes the
            // guard above goes to the helper with isLegacyMode false.
            bool isLegacyMode = UserSettings.Default.CarGridSettings.AutoCreateMode == CarGridAutoCreateMode.Legacy;
            return CarGridHelper.TryCreateCarGridPresentation(isLegacyMode, recalcExtents, view, out carGridPresent);
        }

        /// <summary>
        /// Copies one view relationship so that it points at new views rather than old ones. The
        /// copy is a typed TRelationship only when the relationship's own remap succeeds and the
        /// result still has the same type. It returns false and a null output for a null input, a
        /// failed remap, or a copy of a different type.
        /// </summary>
        private static bool CreateRemappedRelationshipCopy<TRelationship> (IEvaluation parent, IDictionary<IEvaluation, IEvaluation> oldViewToNewView, TRelationship input, out TRelationship output) where TRelationship : class, IViewRelationship
        {
            output = null;

            if (input == null)
                return false;

            IViewRelationship vout;
            // The remap delegate looks each evaluation up in oldViewToNewView. It returns null
            // both for a null evaluation and for one with no entry, and TryCreateRemappedCopy
            // decides what a null mapping means.
            if (!input.TryCreateRemappedCopy(parent, new RemapEvaluation(evaluation =>
            {
                if (evaluation == null)
                    return null;

                IEvaluation mapped;
                if (oldViewToNewView.TryGetValue(evaluation, out mapped))
                    return mapped;

                return null;

            }), out vout))
                return false;

            // A copy that is not a TRelationship is treated as a failure rather than being passed
            // on with the wrong type.
            output = vout as TRelationship;
            if (output == null)
                return false;

            return true;
        }
        /// <summary>
        /// Clones the relationships of sourceView onto a new view on sheet. Any reference to an old
        /// view is redirected through oldViewToNewView, so a group of views can be copied together
        /// with their links kept. sourceView must have orientation and placement elements, because
        /// both are read without a null check.
        /// </summary>
        public static IDrawingView CreateViewFromView(IDrawingSheet sheet, IPart rootPart, IDrawingView sourceView, IDictionary<IEvaluation, IEvaluation> oldViewToNewView, Point3D sheetPosition)
        {
            // A new view starts from rootPart, not from sourceView's part; only relationships and
            // overrides are taken from the source.
            IDrawingView view = DrawingView.Create(sheet, rootPart);
            AppearanceHelper.CopyVisualOverrides(rootPart, view.RootPart);

            IOrientationElement srcOrientationElement = sourceView.Orientation;
            IList<IOrientationViewRelationship> orientationRelationships = new List<IOrientationViewRelationship>();
            // A relationship whose remapped copy fails is left out, so the new view can end up
            // with fewer orientation relationships than the source.
            foreach (IOrientationViewRelationship rel in srcOrientationElement.Relationships)
            {
                IOrientationViewRelationship newRel;
                if (CreateRemappedRelationshipCopy(srcOrientationElement, oldViewToNewView, rel, out newRel))
                    orientationRelationships.Add(newRel);
            }
            // Replaces the whole relationship list of the new view's existing orientation element
            // with the copied list.
            CreateOrGetOrientationElement(view).Relationships = orientationRelationships;

            IPlacementElement srcPlacementElement = sourceView.Placement;
            IList<IPlacementViewRelationship> placementRelationships = new List<IPlacementViewRelationship>();
            foreach (IPlacementViewRelationship rel in srcPlacementElement.Relationships)
            {
                IPlacementViewRelationship newRel;
                if (CreateRemappedRelationshipCopy(srcPlacementElement, oldViewToNewView, rel, out newRel))
                    placementRelationships.Add(newRel);
            }
            // CreateOrGetPlacementElement already writes sheetPosition to an existing element. The
            // assignment after the list makes sure the position is set whichever branch ran.
            IPlacementElement newPlacementElement = CreateOrGetPlacementElement(view, sheetPosition);
            newPlacementElement.Relationships = placementRelationships;
            newPlacementElement.UserPosition = sheetPosition;

            // Scaling is always linked to the sheet here, even if the source view had independent
            // or linked scaling.
            CreateOrGetGeneralScalingElement(view);

            bool addedLinkedOriginRelationship = false;
            IOriginElement srcOriginElem = sourceView.Origin;
            if (srcOriginElem != null)
            {
                // Only linked origin relationships are carried over. The loop stops at the first
                // relationship that is not linked, or at the first remapped copy that is not
                // linked. It also stops after the first successful copy, so at most one origin
                // relationship is set.
                foreach (IOriginViewRelationship rel in srcOriginElem.Relationships)
                {
                    var lowin = rel as ILinkedOriginViewRelationship;

                    // The first relationship that is not linked ends the search and no later ones
                    // are looked at. The origin then falls back to the model center below.
                    if (lowin == null)
                        break;

                    IOriginViewRelationship newRel;
                    if (CreateRemappedRelationshipCopy(srcOriginElem, oldViewToNewView, rel, out newRel))
                    {
                        var lonew = newRel as ILinkedOriginViewRelationship;
                        if (lonew == null)
                            break;

                        addedLinkedOriginRelationship = true;

                        // The new origin list holds the single remapped linked relationship and
                        // replaces any existing one.
                        CreateOrGetOriginElement(view).Relationships = CollectionHelper.Create<IOriginViewRelationship>(lonew);
                        break;
                    }
                }
            }

            // With no linked origin copied, the view's origin is set to the center of its model
            // bounding box instead.
            if (!addedLinkedOriginRelationship)
                MoveModelCenterToSheetPosition(view);

            // A view whose box is empty gets an expander. Paths that can reuse an existing view
            // check for an expander first.
            if (view.GetBoundingBox(Matrix.Identity).IsEmpty)
                DrawingViewExpander.Create(view);

            // Runs after all elements are configured and before the car grid attempt, matching the
            // order in the other builders.
            DrawingView.PostCreateDrawingViewPerformanceHack(view);

            // The returned view does not depend on this call: a failed car grid attempt is
            // ignored.
            TryAutoCreateCarGrid(view);
            
            return view;
        }

        /// <summary>
        /// Builds a standalone view whose orientation is the fixed matrix trans. Its scaling
        /// follows the sheet and its origin sits at the model's center.
        /// </summary>
        public static IDrawingView CreateGeneralView(IDrawingSheet sheet, IPart rootPart, Matrix trans,
                                                     Point3D sheetPosition)
        {
            IDrawingView view = DrawingView.Create(sheet, rootPart);
            AppearanceHelper.CopyVisualOverrides(rootPart, view.RootPart);

            IOrientationElement orientationElement = CreateOrGetOrientationElement(view);
            CreateOrGetPlacementElement(view, sheetPosition);
            // Despite the name, this replaces the orientation relationships with one
            // AbsoluteMatrixViewRelationship built from trans. Placement relationships are not
            // changed.
            AddGeneralPlacementRelationship(orientationElement, trans);

            CreateOrGetGeneralScalingElement(view);
            // Needs the orientation set first, because the model bounding box it centers on
            // depends on how the view is oriented.
            MoveModelCenterToSheetPosition(view);

            if (view.GetBoundingBox(Matrix.Identity).IsEmpty)
                DrawingViewExpander.Create(view);

            DrawingView.PostCreateDrawingViewPerformanceHack(view);

            TryAutoCreateCarGrid(view);
            return view;
        }

        /// <summary>
        /// Orients the view by the unfolded sheet-metal state of rootPart's master rather than by a
        /// matrix. The remaining steps match CreateGeneralView.
        /// </summary>
        public static IDrawingView CreateSheetMetalUnfoldedView(IDrawingSheet sheet, IPart rootPart, 
                                                                Point3D sheetPosition)
        {
            IDrawingView view = DrawingView.Create(sheet, rootPart);
            AppearanceHelper.CopyVisualOverrides(rootPart, view.RootPart);

            IOrientationElement orientationElement = CreateOrGetOrientationElement(view);
            CreateOrGetPlacementElement(view, sheetPosition);
            // The unfold info comes from the master of the rootPart occurrence. It is used without
            // a null check, so it must exist for that master.
            ISheetMetalUnfoldInfo unfoldInfo = SheetMetalUnfoldInfo.GetUnfoldInfo(Occurrence.GetMaster(rootPart));
            AddSheetMetalUnfoldedPartPlacementRelationship(orientationElement, unfoldInfo);

            CreateOrGetGeneralScalingElement(view);
            MoveModelCenterToSheetPosition(view);

            if (view.GetBoundingBox(Matrix.Identity).IsEmpty)
                DrawingViewExpander.Create(view);

            DrawingView.PostCreateDrawingViewPerformanceHack(view);

            TryAutoCreateCarGrid(view);
            return view;
        }

        /// <summary>
        /// Like CreateGeneralView, but the scale is set to userScale instead of following the
        /// sheet. There is no empty-box expander step.
        /// </summary>
        public static IDrawingView CreateScaledGeneralView(IDrawingSheet sheet, IPart rootPart, Matrix trans,
                                                           Point3D sheetPosition, double userScale)
        {
            IDrawingView view = DrawingView.Create(sheet, rootPart);
            AppearanceHelper.CopyVisualOverrides(rootPart, view.RootPart);

            IOrientationElement orientationElement = CreateOrGetOrientationElement(view);
            CreateOrGetPlacementElement(view, sheetPosition);
            AddGeneralPlacementRelationship(orientationElement, trans);

            // The origin is centered before the independent scale is applied, so the centering
            // uses the model box under the orientation alone.
            MoveModelCenterToSheetPosition(view);

            CreateOrGetIndependentScalingElement(view, userScale);

            DrawingView.PostCreateDrawingViewPerformanceHack(view);
            TryAutoCreateCarGrid(view);
            return view;
        }

        /// <summary>
        /// Builds a view that follows determinantView's orientation but has its own scale and its
        /// own centered origin. It reuses the determinant's cross-hatch cosmetics.
        /// </summary>
        public static IDrawingView CreateDetailView(IDrawingSheet sheet, IDrawingView determinantView,
                                                    Point3D sheetPosition, double scale)
        {
            // The new view is built from the determinant's root part master, while the visual
            // overrides are copied from the determinant's root part occurrence.
            IDrawingView view = DrawingView.Create(sheet, determinantView.RootPartMaster);
            AppearanceHelper.CopyVisualOverrides(determinantView.RootPart, view.RootPart);

            IOrientationElement orientationElement = CreateOrGetOrientationElement(view);
            CreateOrGetPlacementElement(view, sheetPosition);
            AddLinkedOrientationRelationship(orientationElement, determinantView);

            MoveModelCenterToSheetPosition(view);

            CreateOrGetIndependentScalingElement(view, scale);

            view.UseSourceViewCrossHatchCosmetics = true;

            DrawingView.PostCreateDrawingViewPerformanceHack(view);
            TryAutoCreateCarGrid(view);
            return view;
        }

        /// <summary>
        /// Thin wrapper that always starts from a null view, so the result is either a newly built
        /// view or null.
        /// </summary>
        public static IDrawingView CreateProjectedView(IDrawingSheet sheet, IDrawingView determinantView,
                                                       ProjectionPlacement placement, Point3D sheetPosition)
        {
            IDrawingView view = null;
            if(CreateOrSetupProjectedView(sheet, determinantView, placement, sheetPosition, ref view))
                return view;

            return null;
        }

        /// <summary>
        /// When view is null a new view is created for the determinant's root part master. When a
        /// view is given, it is reused only if it shows the same root part master, and false is
        /// returned otherwise without changing it. With a null view the method always returns true.
        /// </summary>
        private static bool CreateOrSetupProjectedView(IDrawingSheet sheet, IDrawingView determinantView, 
                                                   ProjectionPlacement placement, Point3D sheetPosition, 
                                                   ref IDrawingView view)
        {
            if (view == null)
            {
                view = DrawingView.Create(sheet, determinantView.RootPartMaster);
                AppearanceHelper.CopyVisualOverrides(determinantView.RootPart, view.RootPart);
            }
            else if (view.RootPartMaster != determinantView.RootPartMaster)
            {
                return false;
            }
            SetupCreatedProjectedView(determinantView, placement, sheetPosition, view);
            return true;
        }

        /// <summary>
        /// Does the common projected-view setup, then adds an expander only if the view's box is
        /// empty and it has no expander yet. This keeps a reused view from getting a second one. It
        /// returns the given sheetPosition unchanged.
        /// </summary>
        private static Point3D SetupCreatedProjectedView(IDrawingView determinantView, ProjectionPlacement placement, Point3D sheetPosition, 
                                                         IDrawingView view)
        {
            SetupProjectedView(view, determinantView, placement, sheetPosition);

            if (view.GetBoundingBox(Matrix.Identity).IsEmpty)
            {
                IDrawingViewExpander expander = null;
                // Only whether at least one expander child exists matters here, so the loop stops
                // at the first one.
                foreach (IDrawingViewExpander e in view.GetChildren<IDrawingViewExpander>())
                { expander = e; break; }
                if (expander == null)
                    DrawingViewExpander.Create(view);
            }

            DrawingView.PostCreateDrawingViewPerformanceHack(view);

            TryAutoCreateCarGrid(view);

            // false chooses the projected-view label and arrow settings rather than the auxiliary
            // ones.
            TryAutoCreateArrowsAndLabels(view, false);

            return sheetPosition;
        }

        /// <summary>
        /// Attempts to set arrows and labels for a view based on drawing view settings.
        /// </summary>
        /// <param name="view">view to update</param>
        /// <param name="isAux">true for aux view creation, false otherwise</param>
        private static void TryAutoCreateArrowsAndLabels(IDrawingView view, bool isAux)
        {
            // Does nothing without a view or without detail settings. Labels and arrows are only
            // ever switched on here, never turned off.
            if (view == null)
            { return; }

            IDetailSettings settings = DetailSettingsHelper.GetSettings(view);
            if (settings == null)
            { return; }

            // Auxiliary and projected views read separate setting pairs. For example, an auxiliary
            // view with ShowNotesForAuxiliaryViews on and ShowAuxiliaryViewArrows off gets a label
            // but no arrow.
            if (isAux)
            {
                if (settings.ShowNotesForAuxiliaryViews)
                {
                    view.ShowProjectedViewLabel = true;
                }

                if (settings.ShowAuxiliaryViewArrows)
                {
                    view.ShowProjectionArrow = true;
                    return;
                }
            }
            else
            {
                if (settings.ShowNotesForProjectedViews)
                {
                    view.ShowProjectedViewLabel = true;
                }

                if (settings.ShowProjectedViewArrows)
                {
                    view.ShowProjectionArrow = true;
                }
            }
        }



        /// <summary>
        /// determinant may be a drawing view or a geometric selection; the overload below tries
        /// both.
        /// </summary>
        public static IDrawingView TryCreateProjectedView(IDrawingSheet sheet, IEvaluation determinant, Point3D sheetPosition)
        {
            IDrawingView view = null;
            if (TryCreateOrSetupProjectedView(sheet, determinant, sheetPosition, ref view))
                return view;
            return null;
        }

        public static IDrawingView TryCreateProjectedView(IDrawingSheet sheet, IDrawingView determinantView, Point3D sheetPosition)
        {
            IDrawingView view = null;
            if (TryCreateOrSetupProjectedView(sheet, determinantView, sheetPosition, ref view))
                return view;
            return null;
        }

        /// <summary>
        /// Tries an orthographic projection from a drawing view first, and falls back to an
        /// auxiliary view from geometry. On every false path of the first attempt the ref view is
        /// left as passed in, so the fallback sees the caller's value.
        /// </summary>
        public static bool TryCreateOrSetupProjectedView(IDrawingSheet sheet, IEvaluation determinant, Point3D sheetPosition, ref IDrawingView view)
        {
            if (TryCreateOrSetupProjectedView(sheet, determinant as IDrawingView, sheetPosition, ref view))
                return true;
            if (TryCreateOrSetupAuxiliaryView(sheet, determinant as IGeometric, sheetPosition, ref view))
                return true;
            return false;
        }

        /// <summary>
        /// Fails without a sheet or determinant, or when sheetPosition gives no clear side of the
        /// determinant (see TryInferProjectionPlacement).
        /// </summary>
        public static bool TryCreateOrSetupProjectedView(IDrawingSheet sheet, IDrawingView determinantView, Point3D sheetPosition, ref IDrawingView view)
        {
            if (sheet == null)
                return false;

            if (determinantView == null)
                return false;

            ProjectionPlacement placement;
            if (!TryInferProjectionPlacement(determinantView, sheetPosition, out placement))
                return false;

            return CreateOrSetupProjectedView(sheet, determinantView, placement, sheetPosition, ref view);
        }

        /// <summary>
        /// Wraps the setup below with a null starting view, returning the new aligned view or null.
        /// </summary>
        public static IDrawingView TryCreateAlignedView(int index, IDrawingSheet sheet, IDrawingView determinant)
        {
            IDrawingView view = null;
            if (TryCreateOrSetupAlignedView(index, sheet, determinant, ref view))
                return view;

            return null;
        }

        /// <summary>
        /// Sets up an aligned section sub-view of determinantView for the given index. Scaling and
        /// origin are linked to the determinant, orientation comes from an aligned-section
        /// auxiliary relationship, and placement comes from an aligned-section relationship. No car
        /// grid is attempted on this path.
        /// </summary>
        public static bool TryCreateOrSetupAlignedView(int index, IDrawingSheet sheet, IDrawingView determinantView, ref IDrawingView view)
        {
            if (sheet == null)
                return false;

            if (determinantView == null)
                return false;

            if (view == null)
            {
                view = DrawingView.Create(sheet, determinantView.RootPartMaster);
                AppearanceHelper.CopyVisualOverrides(determinantView.RootPart, view.RootPart);
            }
            else if (view.RootPartMaster != determinantView.RootPartMaster)
            {
                return false;
            }

            // Scaling is linked before orientation is assigned, whereas the projected setup also
            // links scaling first.
            CreateOrGetLinkedScalingElement(view, determinantView);

            IList<IOrientationViewRelationship> orientationRelations = new List<IOrientationViewRelationship>();
            orientationRelations.Add(new AlignedSectionViewAuxiliaryViewRelationship(false, determinantView, index));
            CreateOrGetOrientationElement(view).Relationships = orientationRelations;

            IList<IPlacementViewRelationship> placementRelations = new List<IPlacementViewRelationship>();
            placementRelations.Add(new AlignedSectionAlignedRelationship(determinantView));
            // The placement position is reset to the origin, because the aligned relationship, not
            // a user point, decides where this view sits.
            CreateOrGetPlacementElement(view, Point3D.Origin).Relationships = placementRelations;

            LinkModelOriginToDeterminant(view, determinantView);

            CopyRenderingModeFromParent(view, determinantView);

            DrawingView.PostCreateDrawingViewPerformanceHack(view);
            return true;
        }

        /// <summary>
        /// Wraps CreateOrSetupAuxiliaryView with a null view and returns null on failure.
        /// </summary>
        private static IDrawingView CreateAuxiliaryView(IDrawingSheet sheet, IDrawingView determinantView,
                                                        IOrientationViewRelationship relation, Point3D sheetPosition, bool addPlacementRelationships)
        {
            IDrawingView view = null;
            if (CreateOrSetupAuxiliaryView(sheet, determinantView, relation, sheetPosition, addPlacementRelationships,
                                       ref view))
                return view;

            return null;
        }

        /// <summary>
        /// Uses the same create-or-validate rule as CreateOrSetupProjectedView: an existing view
        /// with a different root part master is rejected untouched.
        /// </summary>
        private static bool CreateOrSetupAuxiliaryView(IDrawingSheet sheet, IDrawingView determinantView, IOrientationViewRelationship relation,
                                                       Point3D sheetPosition, bool addPlacementRelationships,
                                                       ref IDrawingView view)
        {
            if (view == null)
            {
                view = DrawingView.Create(sheet, determinantView.RootPartMaster);
                AppearanceHelper.CopyVisualOverrides(determinantView.RootPart, view.RootPart);
            }
            else if (view.RootPartMaster != determinantView.RootPartMaster)
            {
                return false;
            }
            SetupAuxiliaryView(determinantView, relation, sheetPosition, addPlacementRelationships, view);
            return true;
        }

        /// <summary>
        /// Sets up an auxiliary view whose orientation is the single given relation. Scale, origin
        /// and rendering mode follow determinantView. Labels and arrows then come from the
        /// auxiliary-view settings.
        /// </summary>
        private static void SetupAuxiliaryView(IDrawingView determinantView, IOrientationViewRelationship relation, Point3D sheetPosition,
                                               bool addPlacementRelationships, IDrawingView view)
        {
            // The given relation becomes the only orientation relationship and replaces any
            // earlier ones on a reused view.
            CreateOrGetOrientationElement(view).Relationships =
                ListHelper.Create(relation);
            IPlacementElement placement = CreateOrGetPlacementElement(view, sheetPosition);
            // With addPlacementRelationships the view stays aligned along the projection from the
            // determinant. Without it, the placement list is emptied and only the user position
            // from sheetPosition remains.
            if (addPlacementRelationships)
            {
                IList<IPlacementViewRelationship> placementRelationships = new List<IPlacementViewRelationship>();
                placementRelationships.Add(new ProjectionAlignedRelationship(determinantView));
                placement.Relationships = placementRelationships;
            }
            else
            {
                placement.Relationships =
                    EmptyList<IPlacementViewRelationship>.Default;
            }
            CreateOrGetLinkedScalingElement(view, determinantView);
            LinkModelOriginToDeterminant(view, determinantView);

            CopyRenderingModeFromParent(view, determinantView);
            DrawingView.PostCreateDrawingViewPerformanceHack(view);

            TryAutoCreateArrowsAndLabels(view, true);
        }

        /// <summary>
        /// A broken view copies the determinant's orientation, origin and scale by links, and its
        /// placement position is reset to the origin.
        /// </summary>
        public static IDrawingView CreateBrokenView(IDrawingSheet sheet, IDrawingView determinantView)
        {
            IDrawingView view = DrawingView.Create(sheet, determinantView.RootPartMaster);
            AppearanceHelper.CopyVisualOverrides(determinantView.RootPart, view.RootPart);
            AddLinkedOrientationRelationship(CreateOrGetOrientationElement(view), determinantView);
            CreateOrGetPlacementElement(view, Point3D.Origin);
            LinkModelOriginToDeterminant(view, determinantView);
            CreateOrGetLinkedScalingElement(view, determinantView);
            view.UseSourceViewCrossHatchCosmetics = true;

            DrawingView.PostCreateDrawingViewPerformanceHack(view);
            TryAutoCreateCarGrid(view);
            return view;
        }



        /// <summary>
        /// Re-links an existing view to another view's orientation, origin and scale. Its placement
        /// is left unchanged, and nothing happens if either view is null.
        /// </summary>
        public static void LinkViewToView(IDrawingView slave, IDrawingView master)
        {
            if (slave == null || master == null)
                return;

            IList<IOrientationViewRelationship> orientationRelations = new List<IOrientationViewRelationship>();
            orientationRelations.Add(new LinkedViewRelationship(master));
            // Writes to slave.Orientation directly and replaces all its orientation relationships.
            // A view without an orientation element would fail on this line.
            slave.Orientation.Relationships = orientationRelations;

            LinkModelOriginToDeterminant(slave, master);

            CreateOrGetLinkedScalingElement(slave, master);
        }

        /// <summary>
        /// Returns null unless all inputs are present and the cross section yields an auxiliary
        /// relationship at sheetPosition; the point check is turned on.
        /// </summary>
        public static IDrawingView TryCreateAuxiliaryView(IDrawingSheet sheet, ICrossSection crossSection, IDrawingView determinantView,
                                                          Point3D sheetPosition, bool placeGeneral)
        {
            if (sheet == null || crossSection == null || determinantView == null)
                return null;

            ICrossSectionAuxiliaryViewRelationship crossSectionViewAuxRelationShip;
            if (!ValidForAuxiliaryProjection(determinantView, crossSection, sheetPosition, true, out crossSectionViewAuxRelationShip))
                return null;

            // The cross section definition's usage count is raised only while the view is being
            // built. The finally block lowers it again whether creation returns a view, returns
            // null or throws.
            IUsageCount count = crossSection.Definition as IUsageCount;
            try
            {
                count.Increment();
                // placeGeneral is inverted: true means no placement alignment to the determinant.
                return CreateAuxiliaryView(sheet, determinantView, crossSectionViewAuxRelationShip, sheetPosition, !placeGeneral);
            }
            finally
            {
                count.Decrement();
            }   
        }

        /// <summary>
        /// Same checks as TryCreateAuxiliaryView, but reconfigures sectionalView in place. Unlike
        /// that method, it does not compare root part masters or touch the usage count.
        /// </summary>
        public static bool TrySetupAuxiliaryView(IDrawingView sectionalView, ICrossSection crossSection, IDrawingView determinantView,
                                                          Point3D sheetPosition, bool placeGeneral)
        {
            if (sectionalView == null || crossSection == null || determinantView == null)
                return false;

            ICrossSectionAuxiliaryViewRelationship crossSectionViewAuxRelationShip;
            if (!ValidForAuxiliaryProjection(determinantView, crossSection, sheetPosition, true, out crossSectionViewAuxRelationShip))
                return false;

            SetupAuxiliaryView(determinantView, crossSectionViewAuxRelationShip, sheetPosition, !placeGeneral, sectionalView);
            return true;
        }

        private static IDrawingView TryCreateAuxiliaryView(IDrawingSheet sheet, IGeometric iGeometric, Point3D sheetPosition)
        {
            IDrawingView view = null;
            if (TryCreateOrSetupAuxiliaryView(sheet, iGeometric, sheetPosition, ref view))
                return view;
            return null;
        }

        /// <summary>
        /// The determinant view is not passed in; it is taken from the auxiliary relationship
        /// through the sheet's context. The method fails if that lookup gives null.
        /// </summary>
        private static bool TryCreateOrSetupAuxiliaryView(IDrawingSheet sheet, IGeometric iGeometric, Point3D sheetPosition, ref IDrawingView view)
        {
            if (sheet == null)
                return false;

            if (iGeometric == null)
                return false;

            IAuxiliaryViewRelationship auxRelation;
            if (!ValidForAuxiliaryProjection(iGeometric, sheetPosition, out auxRelation))
                return false;

            IDrawingView determinantView1 = auxRelation.DeterminantView(sheet.Context);
            if (determinantView1 == null)
                return false;

            // true always asks for placement alignment along the projection for views made from
            // geometry.
            return CreateOrSetupAuxiliaryView(sheet, determinantView1, auxRelation, sheetPosition, true, ref view);
        }

        /// <summary>
        /// Links a projected view to its determinant. Orientation is the determinant's orientation
        /// plus a projection toward placement, using the sheet's default projection setting.
        /// Placement stays aligned on the shared axis, and origin and rendering mode follow the
        /// determinant.
        /// </summary>
        public static void SetupProjectedView(IDrawingView view, IDrawingView determinantView, ProjectionPlacement placement,
                                              Point3D sheetPosition)
        {
            // The default projection from the view's detail settings is cast to
            // MultiViewProjection. This needs detail settings for the view and a value of that
            // type.
            MultiViewProjection projection = (MultiViewProjection)DetailSettingsHelper.GetSettings(view).DefaultViewProjection;

            CreateOrGetLinkedScalingElement(view, determinantView);

            IList<IOrientationViewRelationship> orientationRelations = new List<IOrientationViewRelationship>();
            orientationRelations.Add(new LinkedViewRelationship(determinantView));
            // Order matters in the list: the link to the determinant comes first and the
            // projection relationship second.
            orientationRelations.Add(OrientationRelationshipFactory.CreateProjectedViewRelationship(placement, projection));
            CreateOrGetOrientationElement(view).Relationships = orientationRelations;

            IList<IPlacementViewRelationship> placementRelations = new List<IPlacementViewRelationship>();
            // Above or below keeps the view vertically aligned with the determinant, and left or
            // right keeps it horizontally aligned. Any other placement value leaves the placement
            // list empty.
            switch (placement)
            {
                case ProjectionPlacement.PlaceAbove:
                case ProjectionPlacement.PlaceBelow:
                    placementRelations.Add(new VerticallyAlignedRelationship(determinantView));
                    break;
                case ProjectionPlacement.PlaceRight:
                case ProjectionPlacement.PlaceLeft:
                    placementRelations.Add(new HorizontallyAlignedRelationship(determinantView));
                    break;
                default:
                    break;
            }
            CreateOrGetPlacementElement(view, sheetPosition).Relationships = placementRelations;

            LinkModelOriginToDeterminant(view, determinantView);

            CopyRenderingModeFromParent(view, determinantView);
        }

        /// <summary>
        /// Either follows the parent rendering mode, as the determinant does, or copies the
        /// determinant's current mode as a fixed independent setting.
        /// </summary>
        private static void CopyRenderingModeFromParent(IDrawingView view, IDrawingView determinantView)
        {
            if (determinantView.UseParentRenderingMode)
            {
                view.SetRenderingToParent();
            }
            else
            {
                view.SetIndependentRenderingMode(determinantView.RenderingMode);
            }
        }

        /// <summary>
        /// Re-targets an existing view as a projection of determinantView, with the side taken from
        /// sheetPosition. It fails without a view or a clear side.
        /// </summary>
        public static bool SetupProjectedViewFromPoint(IDrawingView view, IDrawingView determinantView, Point3D sheetPosition)
        {
            if (view == null)
                return false;

            ProjectionPlacement placement;
            if (!TryInferProjectionPlacement(determinantView, sheetPosition, out placement))
                return false;

            SetupProjectedView(view, determinantView, placement, sheetPosition);
            return true;
        }

        /// <summary>
        /// Works out which side of determinantView the point sheetPosition lies on. It fails when
        /// the point is inside the model box, when the select box is empty, or when the point is
        /// outside both the X and the Y span of the select box, as for a diagonal pick. On failure
        /// placement is PlaceAbove, but it should not be used.
        /// </summary>
        public static bool TryInferProjectionPlacement(IDrawingView determinantView, Point3D sheetPosition, out ProjectionPlacement placement)
        {
            if (determinantView == null)
            {
                placement = ProjectionPlacement.PlaceAbove;
                return false;
            }

            // Picking inside the drawn model gives no projection direction, so such a point is
            // rejected before the wider select box is used.
            Box modelBox = determinantView.GetBoundingBox(Matrix.Identity);
            if (!modelBox.IsEmpty && modelBox.Contains2D(sheetPosition))
            {
                placement = ProjectionPlacement.PlaceAbove;
                return false;
            }

            Box selectBoundingBox = determinantView.GetSelectBoundingBox(Matrix.Identity);

            if (selectBoundingBox.IsEmpty)
            {
                placement = ProjectionPlacement.PlaceAbove;
                return false;
            }

            // The point must share an X or a Y range with the select box. For a box from (0,0) to
            // (4,2), the point (6,1) passes on Y, while (6,5) fails both tests.
            if ((new Interval(selectBoundingBox.Minimum.X, selectBoundingBox.Maximum.X)).Contains(sheetPosition.X) ||
                (new Interval(selectBoundingBox.Minimum.Y, selectBoundingBox.Maximum.Y)).Contains(sheetPosition.Y))
            {
                // Center and offset are flattened to the sheet plane, so only the Z of each cross
                // product below carries a sign.
                Point3D center = selectBoundingBox.Center;
                center[2] = 0;
                Vector toPoint = sheetPosition - center;
                toPoint = new Vector(toPoint.X, toPoint.Y, 0);
                // Each flag tests whether toPoint lies counterclockwise from, or on, a diagonal
                // from the center through a right-hand corner. For the box (0,0)-(4,2) with center
                // (2,1) the diagonals are (2,1) and (2,-1). The point (2,4) gives toPoint (0,3),
                // both flags true, so Above. The point (7,1) gives (5,0), false and true, so
                // Right. The point (-3,1) gives true and false, so Left.
                bool abovePUR = Vector.Cross(selectBoundingBox.GetCorner2D(BoxSide.Right, BoxSide.Top) - center, toPoint).Z > -Accuracy.DoubleAccuracy;
                bool abovePUL = Vector.Cross(selectBoundingBox.GetCorner2D(BoxSide.Right, BoxSide.Bottom) - center, toPoint).Z > -Accuracy.DoubleAccuracy;
                // Both flags false means toPoint is clockwise from both right-hand diagonals; for
                // example (0,-3) in the box above gives Below.
                if (abovePUR == true && abovePUL == true)
                    placement = ProjectionPlacement.PlaceAbove;
                else if (abovePUR == true && abovePUL == false)
                    placement = ProjectionPlacement.PlaceLeft;
                else if (abovePUR == false && abovePUL == true)
                    placement = ProjectionPlacement.PlaceRight;
                else placement = ProjectionPlacement.PlaceBelow;
                return true;
            }

            placement = ProjectionPlacement.PlaceAbove;
            return false;
        }

        public static bool ValidForProjection(IEvaluation selection, out IEvaluation determinant)
        {
            // This overload only wants the yes/no answer and the determinant. Per the holder's
            // HasValue, no projected-view data is filled in.
            Holder<INewProjectedViewData> dummyDataHolder = new Holder<INewProjectedViewData>(false);
            return ValidForProjection(selection, out determinant, ref dummyDataHolder);
        }

        /// <summary>
        /// This holder is created so that it collects data. newViewData receives whatever
        /// ValidForProjection stored, or null.
        /// </summary>
        public static bool ValidForProjection(IEvaluation selection, out IEvaluation determinant, out INewProjectedViewData newViewData)
        {
            Holder<INewProjectedViewData> dataHolder = new Holder<INewProjectedViewData>(true);
            bool result = ValidForProjection(selection, out determinant, ref dataHolder);
            newViewData = dataHolder.Value;
            return result;
        }

        /// <summary>
        /// Classifies a selection for projection. An auxiliary projection from geometry is tried
        /// first and a simple projection from a drawing view second. The selection must be on a
        /// sheet.
        /// </summary>
        private static bool ValidForProjection(IEvaluation selection, out IEvaluation determinant, ref Holder<INewProjectedViewData> holder)
        {
            // Clears any earlier data first, so a false return never leaves stale projected-view
            // data in the holder.
            if (holder.HasValue)
                holder.Value = null;

            if (selection == null)
                return TryGetHelper.Failed(out determinant);

            IAuxiliaryViewRelationship auxRelation;
            IDrawingSheet parentSheet;

            // The returned bool is ignored; a null parentSheet is what rejects selections that are
            // not on a sheet.
            DrawingSheetHelper.TryGetSheet(selection, out parentSheet);

            if (parentSheet == null)
                return TryGetHelper.Failed(out determinant);

            // Uses the form without a point, so only the selection itself is checked, not a pick
            // position.
            if (ValidForAuxiliaryProjection(selection, out auxRelation))
            {
                if (holder.HasValue)
                    holder.Value = new NewerAuxProjectedData(auxRelation, parentSheet, selection);

                determinant = null;

                // determinant ends up as the last geometric determinant listed, or null if there
                // are none, and true is still returned in that case.
                IEnumerable<IGeometric> determinants = auxRelation.Determinants<IGeometric>(parentSheet);

                foreach(IGeometric newDeterminant in determinants)
                {
                    determinant = newDeterminant;
                }

                return true;
            }

            // Reached only when no auxiliary relationship exists. Any drawing view that is not an
            // aligned section sub-view then counts as its own determinant.
            IDrawingView simpleViewSelection;
            if (ValidForSimpleProjection(selection, out simpleViewSelection))
            {
                if (holder.HasValue)
                    holder.Value = new NewSimpleProjectedViewData(simpleViewSelection);

                determinant = simpleViewSelection;
                return true;
            }

            determinant = null;
            return false;
        }

        /// <summary>
        /// Reuses a planar cross section for the same root part master and cutting plane if one
        /// already exists, and creates a new one otherwise. A null rootPartMaster never matches, so
        /// it always leads to a new section.
        /// </summary>
        public static ICrossSection DemandCrossSection(IDrawing parent, IPart rootPartMaster, IDerivedPlanarGeometry cuttingPlane)
        {
            Argument.IsNotNull("null parent", parent);
            Argument.IsNotNull("null cutting plane", cuttingPlane);

            ICrossSection xsec = GetCrossSection(parent, rootPartMaster, cuttingPlane);
            if (xsec != null)
                return xsec;

            xsec = PlanarCrossSection.Create(parent, cuttingPlane);

            return xsec;
        }

        /// <summary>
        /// Scans every view of the drawing that shows rootPartMaster and returns the first planar
        /// cross section, as listed in that view's info table, whose plane derivation equals
        /// cuttingPlane.
        /// </summary>
        public static ICrossSection GetCrossSection(IDrawing parent, IPart rootPartMaster, IDerivedPlanarGeometry cuttingPlane)
        {
            if (parent == null || cuttingPlane == null || rootPartMaster == null)
                return null;

            foreach (IDrawingView view in parent.Views)
            {
                if (view.RootPartMaster == rootPartMaster)
                {
                    // Only planar sections are looked at; composite or other kinds in the table
                    // are skipped by the filter.
                    foreach (IPlanarCrossSection xsec in view.CrossSectionInfoTable.Keys.Filter<IPlanarCrossSection>())
                    {
                        if ((xsec.SectionPlaneDerivation != null) && xsec.SectionPlaneDerivation.Equals(cuttingPlane))
                            return xsec;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Finds or creates the planar section for cuttingPlane, then applies it. A view that is
        /// not inside a drawing is left unchanged.
        /// </summary>
        public static void SetupBasicCrossSectionView(IDrawingView xsecView, IDerivedPlanarGeometry cuttingPlane, bool makeTotalXsec)
        {
            Argument.IsNotNull("view", xsecView);
            Argument.IsNotNull("cuttingPlane", cuttingPlane);

            IDrawing parent = xsecView.GetParent<IDrawing>();
            if (parent == null)
                return;

            ICrossSection crossSection = DemandCrossSection(parent, xsecView.RootPartMaster, cuttingPlane);

            SetupBasicCrossSectionView(xsecView, crossSection, makeTotalXsec);
        }

        /// <summary>
        /// Makes xsec the view's outer region section. With makeTotalXsec it sets the side flip
        /// from the plane's direction, and otherwise it clears the side flip. The same side flip
        /// goes to every view cut-connected to this one.
        /// </summary>
        public static void SetupBasicCrossSectionView(IDrawingView xsecView, ICrossSection xsec, bool makeTotalXsec)
        {
            if (xsec == null)
                return;

            // The cast requires a planar section; a section without a plane is an error here, not
            // a silent no-op.
            IPlane cuttingPlane = ((IPlanarCrossSection)xsec).SectionPlane;
            if (cuttingPlane == null)
                throw Error.UnexpectedCaseException("null plane");

            xsecView.SetOuterRegionCrossSection(xsec);

            bool? flipSide;
            if (makeTotalXsec)
            {
                Direction iso = xsecView.Parent.Plane.DirZ;
                // The side is flipped when the cutting plane normal, taken to sheet space, points
                // against the sheet normal by more than the angle tolerance. A dot product of -1
                // (facing away) flips, while 0 (edge-on) or +1 do not.
                if (Vector.Dot(xsecView.TransformToSheet * cuttingPlane.DirZ, iso) < -Accuracy.AngleAccuracy)
                    flipSide = true;
                else
                    flipSide = false;
            }
            else
            {
                flipSide = null;
            }

            // The set starts with the view itself, and the broken-view helper adds the views
            // connected to it by cuts, so one setting covers all parts of a broken view.
            Set<IDrawingView> views = new Set<IDrawingView>();
            views.Add(xsecView);
            BrokenViewHelper.TryGetAllCutConnectedViews(xsecView, null, views);

            foreach (IDrawingView xview in views)
            {
                // Each view is expected to have an info entry for xsec by now; the indexer result
                // is cast without a check.
                ICrossSectionInfo info = (ICrossSectionInfo)xview.CrossSectionInfoTable[xsec];
                info.SideFlip = flipSide;
            }
        }

        /// <summary>
        /// Builds a new composite section from the principal geometry and segments and makes it the
        /// view's outer section. Only this view's side flip is set, from the same direction test as
        /// the planar case.
        /// </summary>
        public static void SetupCompositeCrossSectionView
            (IDrawingView xsecView, IDerivedPlanarGeometry principalGeometry, ISectionSegment[] segments,
            IMoniker<ITransformInstance> orientationMoniker, bool makeTotalXsec)
        {
            Argument.IsNotNull("view", xsecView);
            Argument.IsNotNull("principalGeometry", principalGeometry);
            Argument.IsNotNull("segments", segments);

            IDrawing parent = xsecView.GetParent<IDrawing>();
            if (parent == null)
                return;

            // A new composite section is created on each call; no existing section is looked up
            // for reuse.
            ICrossSection crossSection = CompositeCrossSection.Create
                (parent, principalGeometry, orientationMoniker, segments, null);
            xsecView.SetOuterRegionCrossSection(crossSection);

            bool? flipSide = null;
            if (makeTotalXsec)
            {
                IPlane cuttingPlane = ((ICompositeCrossSection)crossSection).SectionPlane;
                Direction iso = xsecView.Parent.Plane.DirZ;
                if (Vector.Dot(xsecView.TransformToSheet * cuttingPlane.DirZ, iso) < -Accuracy.AngleAccuracy)
                    flipSide = true;
                else
                    flipSide = false;
            }

            ICrossSectionInfo info = (ICrossSectionInfo)xsecView.CrossSectionInfoTable[crossSection];
            info.SideFlip = flipSide;
        }

        /// <summary>
        /// Short form: no section index, no source view, and notes refresh not suspended.
        /// </summary>
        public static void SetupCompositeCrossSectionView(IDrawingView xsecView, ICrossSection xsec, bool makeTotalXsec)
        {
            SetupCompositeCrossSectionView(xsecView, xsec, makeTotalXsec, null, null, false);
        }

        /// <summary>
        /// makeTotalXsec has three states: null leaves the existing side flip untouched, false
        /// clears it to null, and true computes it from the plane direction.
        /// </summary>
        public static void SetupCompositeCrossSectionView(IDrawingView xsecView, ICrossSection xsec, bool? makeTotalXsec,
            int? sectionIndex, IDrawingView sourceView, bool suspendNotesRefresh)
        {
            if (xsec == null)
                return;

            ICompositeCrossSection compositeXsec = (ICompositeCrossSection)xsec;

            IPlane cuttingPlane = compositeXsec.SectionPlane;
            if (cuttingPlane == null)
                throw Error.UnexpectedCaseException("null plane");

            // The index, source view and suspend flag are passed to the view's own outer-section
            // setup.
            xsecView.SetOuterRegionCrossSection(xsec, sectionIndex, sourceView, suspendNotesRefresh);

            if (makeTotalXsec.HasValue)
            {

                bool? flipSide;
                if (makeTotalXsec.Value)
                {
                    Direction iso = xsecView.Parent.Plane.DirZ;
                    if (Vector.Dot(xsecView.TransformToSheet * cuttingPlane.DirZ, iso) < -Accuracy.AngleAccuracy)
                        flipSide = true;
                    else
                        flipSide = false;
                }
                else
                {
                    flipSide = null;
                }

                ICrossSectionInfo info = (ICrossSectionInfo)xsecView.CrossSectionInfoTable[xsec];
                info.SideFlip = flipSide;
            }
        }

        /// <summary>
        /// Changes the plane derivation of the view's current outer section in place instead of
        /// making a new section. It does nothing if the view is outside a drawing or has no outer
        /// section. That section must be planar, since the cast has no check.
        /// </summary>
        public static void ModifyBasicCrossSectionView(IDrawingView view, IDerivedPlanarGeometry cuttingPlane)
        {
            Argument.IsNotNull("view", view);
            Argument.IsNotNull("cuttingPlane", cuttingPlane);

            if (view.GetParent<IDrawing>() == null)
                return;

            ICrossSection xsec;
            if (!view.TryGetOuterSection(out xsec))
                return;

            IPlanarCrossSection planarCrossSection = (IPlanarCrossSection)xsec;
            planarCrossSection.SetSectionPlaneDerivation(view.Context, cuttingPlane);
        }

        /// <summary>
        /// Short form without remembered break parameters or segment points.
        /// </summary>
        public static bool ModifyCompositeCrossSectionView(IDrawingView view, IDerivedPlanarGeometry principalGeometry,
            ISectionSegment[] segments)
        {
            return ModifyCompositeCrossSectionView(view, principalGeometry, segments, null, null);
        }

        /// <summary>
        /// Changes a composite outer section either by a new principal geometry or by a new segment
        /// array, but not both. All checks run in a transaction that is committed only when the
        /// result still gives closed section loops. When the principal geometry changes the
        /// parameter line without turning it, existing segments are re-oriented and shifted to
        /// follow.
        /// </summary>
        public static bool ModifyCompositeCrossSectionView(IDrawingView view, IDerivedPlanarGeometry principalGeometry,
            ISectionSegment[] segments, double?[] lastBreakParameters,
            Pair<Point3D, Point3D>?[] lastSegmentPoints)
        {
            Argument.IsNotNull("view", view);

            // Exactly one of principalGeometry and segments must be given: both null or both set
            // returns false.
            if (principalGeometry == null && segments == null)
                return false;

            if (principalGeometry != null && segments != null)
                return false;

            // A segment array needs at least two entries.
            if (segments != null && segments.Length < 2)
                return false;

            if (view.GetParent<IDrawing>() == null)
                return false;

            // The view's sheet box is taken to model space. Section segments are evaluated against
            // this box, and an empty box stops the edit.
            Box bounds = view.GetBoundingBox(Matrix.Identity);
            bounds = view.TransformToModel * bounds;
            if (bounds.IsEmpty)
                return false;

            ICrossSection xsec;
            if (!view.TryGetOuterSection(out xsec))
                return false;

            IPlane outwardPlane;
            if (!view.TryGetOuterOutwardSectionPlane(out outwardPlane))
                return false;

            // Only composite sections that are not frozen can be edited here.
            ICompositeCrossSection comp = xsec as ICompositeCrossSection;
            if (comp == null)
                return false;
            if (comp.IsFrozen)
                return false;

            // oldPlane stays null on the segments branch, so the plane-flip check below runs only
            // for a principal geometry change.
            IPlane oldPlane = null;
            try
            {
                // Every return false inside the using block leaves the transaction without
                // reaching Commit.
                using (Transaction apply = new Transaction())
                {
                    // The parameter line from before the edit is the reference for working out how
                    // far segments must shift.
                    ILine oldLine = comp.ParamLine;
                    if (oldLine == null)
                        return false;
                    CompositeSegment[] oldEvaluatedSegments = null;
                    // The old segments are evaluated before the principal geometry is replaced, so
                    // they can be paired with the new evaluation later.
                    if (principalGeometry != null)
                    {
                        oldEvaluatedSegments = comp.GetCompositeSegments(bounds, outwardPlane);
                        oldPlane = comp.SectionPlane;
                        comp.PrincipalPlanarGeometry = principalGeometry;
                    }
                    else if (segments != null)
                    {
                        // With new segments, remembered break parameters and segment points are
                        // applied only when given; null leaves the section's current ones.
                        comp.Segments = segments;
                        if (lastBreakParameters != null)
                            comp.LastEvaluatedValidIntersections = lastBreakParameters;
                        if (lastSegmentPoints != null)
                            comp.LastEvaluatedValidSegmentPoints = lastSegmentPoints;
                    }

                    // Recomputes the section after the change, so the new parameter line and
                    // planes below reflect it.
                    comp.Update();

                    ILine newLine = comp.ParamLine;
                    if (newLine == null)
                        return false;

                    if (comp.SectionPlane == null)
                        return false;

                    if (comp.ProfilePlane == null)
                        return false;

                    if (principalGeometry != null)
                    {
                        // Segments are realigned only when the new parameter line is parallel to
                        // the old one. Any other direction change keeps the segments as they are.
                        if (oldLine.Direction.IsParallelTo(newLine.Direction))
                        {
                            CompositeSegment[] newEvaluatedSegments =  comp.GetCompositeSegments(bounds, outwardPlane);

                            List<ISectionSegment> updatedSegments = new List<ISectionSegment>();
                            bool couldCreateCorrectSegments = false;
                            // Old and new segments are paired by position, so both evaluations
                            // must exist and have the same length. Otherwise the original segments
                            // are kept as they are.
                            if(oldEvaluatedSegments != null && newEvaluatedSegments != null && oldEvaluatedSegments.Length == newEvaluatedSegments.Length)
                            {
                                List<ISectionSegment> sameDirectionSegments = new List<ISectionSegment>();
                                couldCreateCorrectSegments = true;
                                for (int i = 0; i < oldEvaluatedSegments.Length; i++)
                                {
                                    CompositeSegment oldSeg = oldEvaluatedSegments[i];
                                    CompositeSegment newSeg = newEvaluatedSegments[i];
                                    // SectionSegmentIndex maps an evaluated piece back to the
                                    // section segment it came from.
                                    ISectionSegment origSeg = comp.Segments[oldSeg.SectionSegmentIndex];

                                    if(origSeg == null)
                                    {
                                        couldCreateCorrectSegments = false;
                                        break;
                                    }

                                    if(oldSeg.Type != newSeg.Type)
                                    {
                                        couldCreateCorrectSegments = false;
                                        break;
                                    }

                                    // For curve pieces both must be lines. A piece whose line
                                    // turned away from its old direction gets a reversed copy of
                                    // its segment, so segment direction stays consistent with the
                                    // new evaluation. Pieces of other types add nothing to the
                                    // list.
                                    if(oldSeg.Type == CompositeSegmentType.Curve)
                                    {
                                        ITrimmedCurve oldCurve = oldSeg.Curve;
                                        ITrimmedCurve newCurve = newSeg.Curve;
                                        if(oldCurve == null || newCurve == null)
                                        {
                                            couldCreateCorrectSegments = false;
                                            break;
                                        }

                                        ILine oldLine2 = oldCurve.GetCurve<ILine>();
                                        ILine newLine2 = newCurve.GetCurve<ILine>();
                                        if (oldLine2 == null || newLine2 == null)
                                        {
                                            couldCreateCorrectSegments = false;
                                            break;
                                        }

                                        if(oldLine2.Direction.IsParallelTo(newLine2.Direction))
                                        {
                                            sameDirectionSegments.Add(origSeg);
                                        }
                                        else
                                        {
                                            ISectionSegment reversedSeg = origSeg.GetReversedCopy();
                                            if(reversedSeg == null)
                                            {
                                                couldCreateCorrectSegments = false;
                                                break;
                                            }

                                            sameDirectionSegments.Add(reversedSeg);
                                        }
                                    }
                                }

                                if (couldCreateCorrectSegments)
                                {
                                    updatedSegments.AddRange(sameDirectionSegments);
                                }
                            }

                            // Any failed pairing falls back to the section's current segments
                            // unchanged.
                            if(!couldCreateCorrectSegments)
                            {
                                updatedSegments.AddRange(comp.Segments);
                            }

                            // The rebuilt list must have exactly one entry per existing segment.
                            // Otherwise the edit stops without committing.
                            if (updatedSegments.Count != comp.Segments.Length)
                                return false;

                            // offset is the parameter of the new line's origin on the old line.
                            // For example, if the origin moved 5 units along the line, offset is 5
                            // and each segment is copied with -5 along the new line.
                            double offset = oldLine.ProjectPoint(newLine.Origin).Param;
                            List<ISectionSegment> offsetSegments = new List<ISectionSegment>();

                            List<double?> lastBreakParamsToUse = null;

                            if (offset != 0)
                            {
                                foreach (ISectionSegment oldSeg in updatedSegments)
                                {
                                    ISectionSegment offsetCopy = oldSeg.GetOffsetCopy(newLine, -offset);
                                    if (offsetCopy == null)
                                        return false;
                                    offsetSegments.Add(offsetCopy);
                                }

                                // Remembered break parameters are shifted by the same offset only
                                // when there is one per segment. For example, 12 with offset 5
                                // becomes 7, and null entries stay null.
                                var lastParams = comp.LastEvaluatedValidIntersections;
                                if(lastParams != null && lastParams.Length == comp.Segments.Length)
                                {
                                    lastBreakParamsToUse = new List<double?>();
                                    for(int i = 0; i < lastParams.Length; i++)
                                    {
                                        double? param = lastParams[i];
                                        if(param != null)
                                        {
                                            lastBreakParamsToUse.Add(param.Value - offset);
                                            continue;
                                        }

                                        lastBreakParamsToUse.Add(null);
                                    }
                                }
                            }
                            else
                            {
                                offsetSegments.AddRange(updatedSegments);
                            }
                            
                            comp.Segments = offsetSegments.ToArray();

                            if(lastBreakParamsToUse != null)
                            {
                                comp.LastEvaluatedValidIntersections = lastBreakParamsToUse.ToArray();
                            }
                        }

                        // The plane after the update is compared with the old one. A normal that
                        // turns to the opposite direction flips the auxiliary relationship on the
                        // view's master detail source, if there is one, so that view follows the
                        // flip.
                        IPlane newPlane = comp.SectionPlane;
                        if (newPlane == null)
                            return false;
                        if (oldPlane != null)
                        {
                            if (oldPlane.DirZ.IsOppositeTo(newPlane.DirZ))
                            {
                                IDrawingView xsecSourceView = view.MasterDetailSource;
                                if (xsecSourceView != null)
                                    OrientationRelationshipHelper.TryFlipAuxViewRelationShip(xsecSourceView.Orientation);
                            }
                        }

                        // The outward plane is read again because the principal geometry change
                        // can move it, and the loop check below uses it.
                        if (!view.TryGetOuterOutwardSectionPlane(out outwardPlane))
                            return false;
                    }

                    ITrimmedCurve[] outerLoop;
                    ITrimmedCurve[] innerLoops;
                    bool allowMultiBody;
                    // The edit is accepted only if the section still gives closed loop curves
                    // inside the model box; the loops themselves are not used.
                    if (!comp.GetClosedLoopCurves(false, null, bounds, outwardPlane, out outerLoop, out innerLoops,
                        out allowMultiBody))
                        return false;

                    // Reached only after every check passes. This is the only Commit in the
                    // method.
                    apply.Commit();
                }
            }
            finally
            {
                // Runs on every exit, including early returns and exceptions, so the section is
                // recomputed from whatever state the transaction left.
                comp.Update();
            }

            return true;
        }

        /// <summary>
        /// Gives the view the fixed scale userScale. The display format is derived from the sheet's
        /// scale format when that format can represent the value, and a default format is used
        /// otherwise.
        /// </summary>
        public static void CreateOrGetIndependentScalingElement(IDrawingView view, double userScale)
        {
            // The view's parent is cast to IHasModifiableViewScale without a check, so the parent
            // must provide a scale format.
            IScaleFormat format = ((IHasModifiableViewScale)view.Parent).ScaleFormat;
            // A sheet without a scale format falls back to a fractional format before the
            // compatibility attempt.
            if (format == null)
                format = new FractionalScaleFormat(10);

            IScaleFormat newFormat;
            if (!format.TryCreateCompatibleFormat(userScale, out newFormat))
                newFormat = new DefaultScaleFormat();

            // SetIndependent runs whether or not the element was just created, so the new format
            // is always applied.
            if (view.Scaling == null)
                ScaleElement.Create(view, userScale);

            view.Scaling.SetIndependent(userScale, newFormat);
        }

        /// <summary>
        /// Despite its name, this sets the orientation element's relationships to one absolute
        /// matrix relationship and replaces any earlier list.
        /// </summary>
        internal static void AddGeneralPlacementRelationship(IOrientationElement orientationElement, Matrix trans)
        {
            IList<IOrientationViewRelationship> orientationRelations = new List<IOrientationViewRelationship>();
            orientationRelations.Add(
                new AbsoluteMatrixViewRelationship(trans));
            orientationElement.Relationships = orientationRelations;
        }

        /// <summary>
        /// Orients by the unfold info's moniker. unfoldInfo must not be null.
        /// </summary>
        internal static void AddSheetMetalUnfoldedPartPlacementRelationship(IOrientationElement orientationElement,
                                                                            ISheetMetalUnfoldInfo unfoldInfo)
        {
            IList<IOrientationViewRelationship> orientationRelations = new List<IOrientationViewRelationship>();
            orientationRelations.Add(
                new SheetMetalUnfoldedViewRelationship(unfoldInfo.Moniker));
            orientationElement.Relationships = orientationRelations;
        }

        /// <summary>
        /// Replaces the orientation relationships with a single link to determinantView.
        /// </summary>
        internal static void AddLinkedOrientationRelationship(IOrientationElement orientationElement, IDrawingView determinantView)
        {
            IList<IOrientationViewRelationship> orientationRelations = new List<IOrientationViewRelationship>();
            orientationRelations.Add(new LinkedViewRelationship(determinantView));
            orientationElement.Relationships = orientationRelations;
        }

        /// <summary>
        /// Never creates anything despite its name: it returns the view's existing orientation
        /// element and throws if there is none.
        /// </summary>
        internal static IOrientationElement CreateOrGetOrientationElement(IDrawingView view)
        {
            if (view.Orientation == null)
                throw Error.UnexpectedCaseException("null view orientation");

            return view.Orientation;
        }

        /// <summary>
        /// Creates a placement element at sheetPosition when the view has none. An existing element
        /// is reused, and its user position is overwritten with sheetPosition.
        /// </summary>
        internal static IPlacementElement CreateOrGetPlacementElement(IDrawingView view, Point3D sheetPosition)
        {
            Argument.IsNotNull("view", view);

            IPlacementElement currentPlacement = view.Placement;
            if (currentPlacement == null)
                return PlacementElement.Create(view, sheetPosition);

            currentPlacement.UserPosition = sheetPosition;
            return currentPlacement;
        }

        /// <summary>
        /// Returns null for a null view; callers here always pass a non-null view before setting
        /// Relationships.
        /// </summary>
        private static IOriginElement CreateOrGetOriginElement(IDrawingView view)
        {
            if (view == null) return null;
            if (view.Origin == null)
                return OriginElement.Create(view);

            return view.Origin;
        }

        /// <summary>
        /// Either creates a scale element with its default setup, or switches an existing one to
        /// follow the sheet scale.
        /// </summary>
        private static void CreateOrGetGeneralScalingElement(IDrawingView view)
        {
            if (view.Scaling == null)
                ScaleElement.Create(view);
            else view.Scaling.SetLinkedToSheet();
        }

        /// <summary>
        /// Either creates a scale element linked to determinantView, or re-links an existing one to
        /// that view.
        /// </summary>
        private static void CreateOrGetLinkedScalingElement(IDrawingView view, IDrawingView determinantView)
        {
            if (view.Scaling == null)
                ScaleElement.Create(view, determinantView);
            else view.Scaling.SetLinkedToView(determinantView);
        }

        /// <summary>
        /// Puts the view's origin at the center of its model bounding box through an absolute
        /// origin relationship. A null view or an empty box leaves the origin as it was.
        /// </summary>
        public static void MoveModelCenterToSheetPosition(IDrawingView view)
        {
            if (view == null)
                return;

            Box boundingBox = DrawingViewHelper.GetModelBoundingBox(view, Matrix.Identity);

            if (boundingBox.IsEmpty)
                return;

            CreateOrGetOriginElement(view).Relationships = CollectionHelper.Create<IOriginViewRelationship>(
                new AbsoluteOriginViewRelationship(boundingBox.Center));
        }

        /// <summary>
        /// Replaces the view's origin relationships with one link to determinantView, so both views
        /// share their model origin.
        /// </summary>
        internal static void LinkModelOriginToDeterminant(IDrawingView view, IDrawingView determinantView)
        {
            Argument.IsNotNull("view", view);
            Argument.IsNotNull("determinantView", determinantView);

            CreateOrGetOriginElement(view).Relationships = CollectionHelper.Create<IOriginViewRelationship>(
                new LinkedOriginViewRelationship(determinantView));
        }

        /// <summary>
        /// Any drawing view counts, except aligned section sub-views. A selection that is not a
        /// view gives false and a null determinantView.
        /// </summary>
        private static bool ValidForSimpleProjection(IEvaluation selection, out IDrawingView determinantView)
        {
            determinantView = selection as IDrawingView;
            return determinantView != null && !determinantView.IsAlignedSectionSubView;
        }

        /// <summary>
        /// This form checks the pick point.
        /// </summary>
        private static bool ValidForAuxiliaryProjection(IEvaluation selection, Point3D sheetPosition, out IAuxiliaryViewRelationship auxRelation)
        {
            return ValidForAuxiliaryProjection(selection, sheetPosition, true, out auxRelation);
        }

        /// <summary>
        /// This form skips the point check; Point3D.Origin only fills the parameter.
        /// </summary>
        private static bool ValidForAuxiliaryProjection(IEvaluation selection, out IAuxiliaryViewRelationship auxRelation)
        {
            return ValidForAuxiliaryProjection(selection, Point3D.Origin, false, out auxRelation);
        }

        /// <summary>
        /// The factory builds the auxiliary relationship itself. A null result, for an unsuitable
        /// selection or pick point, is the only way to fail.
        /// </summary>
        private static bool ValidForAuxiliaryProjection(IEvaluation selection, Point3D sheetPosition, bool checkPoint, out IAuxiliaryViewRelationship auxRelation)
        {
            auxRelation = OrientationRelationshipFactory.TryCreateAuxiliaryViewRelationship(selection, sheetPosition, checkPoint);
            return auxRelation != null;
        }

        /// <summary>
        /// Same pattern for cross sections: validity means the factory could build a cross-section
        /// auxiliary relationship for arrowView at pickPoint.
        /// </summary>
        private static bool ValidForAuxiliaryProjection(IDrawingView arrowView, ICrossSection crossSection, 
            Point3D pickPoint, bool checkPoint, out ICrossSectionAuxiliaryViewRelationship crossSectionViewAuxRelationShip )
        {
            crossSectionViewAuxRelationShip = OrientationRelationshipFactory.TryCreateCrossSectionAuxiliaryViewRelationship(
                arrowView, crossSection, pickPoint, checkPoint);
            return crossSectionViewAuxRelationShip != null;
        }
    }
}
