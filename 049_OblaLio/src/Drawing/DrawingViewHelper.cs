/*
 * Static helpers for drawing sheets and the views on them. They find aligned sub-views and views
 * that share a cross section, flip a sectioned view and put its section arrow back on its old end
 * points, and decide whether a selection can be split, published or toggled. They also measure
 * model bounding boxes through render lists, copy model dimensions onto sheets, draw detail-view
 * boundaries, keep each view's label note current, move views while re-solving placement
 * relationships, and move views between sheets. Most edits run through
 * ChangeDrawingViewPropertySafely or SetPropertyCommand, so watchers and undoable commands wrap
 * each change. ConvertToModelSpace strips drawing-view occurrences back to the model objects they
 * show.
 */
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Numeric;
using OblaLio.SessionCore;
using OblaLio.UserInterface;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text.RegularExpressions;

namespace OblaLio.Drawing
{
    public static class DrawingViewHelper
    {
        public const bool DoQuickReject = false;

        /// <summary>
        /// Applies a named view's stored entity visibility to a drawing view. It acts only when the
        /// named view's parent is a part and that part is the drawing view's root part master. Any
        /// null input, a parent that is not a part, a different master, a named view without entity
        /// visibility, or a missing attribute table makes it a silent no-op.
        /// </summary>
        public static void TryRestoreNamedViewOnDrawingView(INamedView view, IDrawingView drawingView)
        {
            if (view == null || drawingView == null)
            {
                return;
            }

            // A named view owned by anything other than a part is ignored here.
            IPart namedViewMaster = view.Parent as IPart;
            if (namedViewMaster == null)
            {
                return;
            }

            if (view.HasEntityVisibility)
            {
                IPart masterPart = drawingView.RootPartMaster;
                IPart displayedPart = drawingView.RootPart;

                // The visibility table is keyed against the named view's master part, so it is
                // applied only to a view of that same master. A view of another model returns at
                // once.
                if (masterPart == null || masterPart != namedViewMaster)
                {
                    return;
                }

                // The stored table is re-keyed against this drawing view. The objects that can
                // take visibility are gathered from the displayed root part, not from the master,
                // so the overrides land on what the view actually shows.
                IDictionary<InstanceMonikerList, Dictionary<ObjectId, bool?>> viewVisibilityTable = NamedView.GetViewVisibilityTable(view.EntityVisibilityTable, drawingView);
                IList<IHasVisibility> hasVisibilityObjects = NamedProjectionView.GetVisibilityObjects(displayedPart);

                // Overrides are stored on the drawing view's parent through IHasVisualOverride;
                // the direct cast throws if the parent does not implement it. A null attribute
                // table stops the restore.
                IAttributeTable attributeTable = ((IHasVisualOverride)drawingView.Parent).DemandAttributeTable();
                if (attributeTable == null)
                {
                    return;
                }

                // A missing RestoreBehavior falls back to the enum's default through
                // GetValueOrDefault. The same parent object is passed both as the override owner
                // and as the table's host.
                NamedView.ApplyEntityVisibilityTable(
                    attributeTable,
                    viewVisibilityTable,
                    hasVisibilityObjects,
                    view.RestoreBehavior.GetValueOrDefault(),
                    (IHasVisualOverride)drawingView.Parent,
                    true);
            }
        }

        /// <summary>
        /// Creates one aligned drawing view for every section chunk key of the composite section
        /// except key 0, and returns those the factory actually created. Null arguments or a
        /// missing chunk dictionary give the shared empty collection. Example: chunk keys -1, 0 and
        /// 2 yield at most two new views, for -1 and for 2; a factory refusal for one key just
        /// leaves it out.
        /// </summary>
        public static ICollection<IDrawingView> CreateAlignedViews(ICompositeCrossSection xsec, IDrawingView xsecView)
        {
            if (xsec == null || xsecView == null || xsec.SectionChunksDictionary == null)
            {
                return EmptyCollection<IDrawingView>.Default;
            }

            LazyList<IDrawingView> resultViews = new LazyList<IDrawingView>();

            foreach (int chunkIndex in xsec.SectionChunksDictionary.Keys)
            {
                if (chunkIndex != 0)
                {
                    IDrawingView view = CreateAlignedView(chunkIndex, xsec, xsecView);

                    if (view != null)
                    {
                        resultViews.Add(view);
                    }
                }
            }

            return resultViews.List;
        }

        /// <summary>
        /// Asks the factory for an aligned view on xsecView's sheet and, if one comes back, sets it
        /// up as the composite-section view for chunk index. Returns null when the factory
        /// declines. xsecView must not be null, since its Parent is read before anything else.
        /// </summary>
        public static IDrawingView CreateAlignedView(int index, ICompositeCrossSection xsec, IDrawingView xsecView)
        {
            IDrawingView view = DrawingViewFactory.TryCreateAlignedView(index, xsecView.Parent, xsecView);
            if (view == null)
            {
                return null;
            }

            DrawingViewFactory.SetupCompositeCrossSectionView(view, xsec, null, index, xsecView, false);
            return view;
        }

        /// <summary>
        /// Deletes every aligned sub-view that refers to xSecView through a view region. When
        /// xSecView is itself an aligned sub-view nothing is deleted. A null view is ignored.
        /// </summary>
        public static void TryDeleteAllSubViews(IDrawingView xSecView)
        {
            if (xSecView == null)
            {
                return;
            }

            if (!xSecView.IsAlignedSectionSubView)
            {
                // The sub-views are gathered into a collection in full before the first Delete
                // runs, so deleting does not happen while the back-references are being walked.
                ICollection<IDrawingView> subViews = GetAllAlignedSubViews(xSecView);

                foreach (IDrawingView subView in subViews)
                {
                    subView.Delete();
                }
            }
        }

        /// <summary>
        /// A view counts as an aligned sub-view when the region referring to the principal view has
        /// an AlignedSectionIndex. The next method applies the opposite test, so together they
        /// split the back-references into two disjoint groups.
        /// </summary>
        public static ICollection<IDrawingView> GetAllAlignedSubViews(IDrawingView principalView)
        {
            return GetAllViewsReferencingThis(principalView, v => v.Definition.AlignedSectionIndex != null);
        }

        public static ICollection<IDrawingView> GetAllNonAlignedViewsReferencingThis(IDrawingView principalView)
        {
            return GetAllViewsReferencingThis(principalView, v => v.Definition.AlignedSectionIndex == null);
        }

        /// <summary>
        /// Principal views are those whose outer region shows the section with no aligned index.
        /// </summary>
        public static ICollection<IDrawingView> GetAllPrincipalViewsWithCrossSection(IDrawing drawing, ICrossSection xsec)
        {
            return GetAllViewsWithCrossSection(drawing, xsec, (v => v.Definition.AlignedSectionIndex == null));
        }

        /// <summary>
        /// Aligned sub-views showing the section are those whose region has an aligned index of any
        /// value.
        /// </summary>
        public static ICollection<IDrawingView> GetAllAlignedSubViewsWithCrossSection(IDrawing drawing, ICrossSection xsec)
        {
            return GetAllViewsWithCrossSection(drawing, xsec, (v => v.Definition.AlignedSectionIndex != null));
        }

        /// <summary>
        /// Narrows to sub-views whose aligned index equals index exactly. Signs count: a sub-view
        /// at -2 does not match 2.
        /// </summary>
        public static ICollection<IDrawingView> GetAllAlignedSubViewsWithCrossSectionByIndex(IDrawing drawing, ICrossSection xsec, int index)
        {
            return GetAllViewsWithCrossSection(drawing, xsec, (v => v.Definition.AlignedSectionIndex != null && v.Definition.AlignedSectionIndex.Value == index));
        }

        /// <summary>
        /// Scans every view on every sheet of the drawing and keeps the outer regions whose cross
        /// section has the same Id as xsec. It then filters those regions with predicate and
        /// returns each surviving region's parent view. Matching is by Id, not by reference. Views
        /// without an outer region, or whose region has no section, are skipped. Null drawing or
        /// section gives the shared empty collection.
        /// </summary>
        private static ICollection<IDrawingView> GetAllViewsWithCrossSection(IDrawing drawing, ICrossSection xsec, Predicate<IViewRegion> predicate)
        {
            if (xsec == null || drawing == null)
            {
                return EmptyCollection<IDrawingView>.Default;
            }

            List<IViewRegion> allViewRegions = new List<IViewRegion>();
            foreach (IDrawingSheet sheet in drawing.Sheets)
            {
                foreach (IDrawingView view in sheet.Views)
                {
                    IViewRegion regionView;
                    if (view.TryGetOuterRegion(out regionView))
                    {
                        ICrossSection pXsec = regionView.CrossSection;
                        if (pXsec != null && pXsec.Id == xsec.Id)
                        {
                            allViewRegions.Add(regionView);
                        }
                    }
                }
            }

            // Second pass: apply the caller's filter to the collected regions. Regions whose
            // Parent is null are dropped rather than added.
            LazyList<IDrawingView> resultViews = new LazyList<IDrawingView>();
            foreach (IViewRegion view in allViewRegions)
            {
                if (view == null)
                {
                    continue;
                }

                if (predicate(view))
                {
                    IDrawingView parent = view.Parent;
                    if (parent != null)
                    {
                        resultViews.Add(parent);
                    }
                }
            }

            return resultViews.List;
        }

        /// <summary>
        /// Finds view regions that hold a ViewRegionToDrawingViewReferenceType back-reference to
        /// principalView, filters them with predicate, and returns the views that own them. A null
        /// view, a null result or no back-references give the shared empty collection. Null regions
        /// and regions without a parent are skipped.
        /// </summary>
        private static ICollection<IDrawingView> GetAllViewsReferencingThis(IDrawingView principalView, Predicate<IViewRegion> predicate)
        {
            if (principalView == null)
            {
                return EmptyCollection<IDrawingView>.Default;
            }

            ICollection<IViewRegion> regionViews = principalView.Context.GetBackReferences<IViewRegion, ViewRegionToDrawingViewReferenceType>(principalView.Id);
            if (regionViews == null || regionViews.Count < 1)
            {
                return EmptyCollection<IDrawingView>.Default;
            }

            LazyList<IDrawingView> resultViews = new LazyList<IDrawingView>();

            foreach (IViewRegion view in regionViews)
            {
                if (view == null)
                {
                    continue;
                }

                if (predicate(view))
                {
                    IDrawingView parent = view.Parent;
                    if (parent != null)
                    {
                        resultViews.Add(parent);
                    }
                }
            }

            return resultViews.List;
        }

        /// <summary>
        /// Resets an arrow using its own arrow view and cross-section view. It returns quietly when
        /// the arrow or either view is missing.
        /// </summary>
        public static void ResetCrossSectionArrow(ICrossSectionArrow arrow)
        {
            if (arrow == null)
            {
                return;
            }

            IDrawingView arrowView = arrow.ArrowView;
            if (arrowView == null)
            {
                return;
            }

            IDrawingView crossSectionView = arrow.CrossSectionView;
            if (crossSectionView == null)
            {
                return;
            }

            ResetCrossSectionArrow(arrow, arrowView, crossSectionView);
        }

        /// <summary>
        /// Recomputes the arrow's left and right extent offsets and its depth from the two views
        /// and the arrow view's detail settings. If CrossSectionArrow cannot derive the starting
        /// parameters, the arrow is left as it was.
        /// </summary>
        public static void ResetCrossSectionArrow(ICrossSectionArrow arrow, IDrawingView arrowView, IDrawingView sectionView)
        {
            if (arrow == null || arrowView == null || sectionView == null)
            {
                return;
            }

            // Both sides start with the same extent, taken from the SectionLineLength setting of
            // the arrow view, so a reset arrow is symmetric.
            double leftExtent = DetailSettingsHelper.GetSettings(arrowView).SectionLineLength;
            double rightExtent = leftExtent;

            Vector leftOffset;
            Vector rightOffset;
            Vector leftExtentOffset;
            Vector rightExtentOffset;
            double sectionIntoViewPlaneThickness;

            // The derivation also fills the thickness of the section into the view plane, which
            // becomes the arrow's Depth below.
            if (!CrossSectionArrow.TryGetInitialCrossSectionArrowParameters(arrowView, sectionView, leftExtent, rightExtent, out leftOffset, out rightOffset, out leftExtentOffset, out rightExtentOffset, out sectionIntoViewPlaneThickness))
            {
                return;
            }

            arrow.Definition.SideParamVersion = 1;
            arrow.LeftExtentOffsetR4 = leftExtentOffset;
            arrow.RightExtentOffsetR4 = rightExtentOffset;
            arrow.Depth = sectionIntoViewPlaneThickness;
        }

        /// <summary>
        /// After a composite section is flipped, this puts the arrow's side offsets back on the old
        /// end points. It finds the composite segments inside the arrow view's box, brings the
        /// first and last segment into sheet space, and projects oldLeft and oldRight onto the
        /// lines of both. Each end segment must contain exactly one of the two projections; the
        /// pairing that lies on the segments is then applied. Returns false on any missing input, a
        /// deleted or invalid arrow, a non-line end segment, or old points that do not straddle the
        /// ends this way.
        /// </summary>
        public static bool TryRestoreCompositeCrossSectionArrowEndPoints(ICrossSectionArrow arrow, Point3D oldLeft, Point3D oldRight, IPlane oldLeftPlane, IPlane oldRightPlane)
        {
            if (arrow == null || !arrow.IsValid)
            {
                return false;
            }

            ICompositeCrossSection xsec = arrow.GetCrossSection<ICompositeCrossSection>();
            if (xsec == null)
            {
                return false;
            }

            IDrawingView arrowView = arrow.ArrowView;
            if (arrowView == null || arrowView.IsDeleted)
            {
                return false;
            }

            // get the breaks in model space
            Box boundingBox = arrowView.GetBoundingBox(Matrix.Identity);
            // The box is taken in the view's own space with the identity matrix and then carried
            // into model space, because the composite segments are looked up against model-space
            // extents. An empty box means there is nothing to match against.
            boundingBox = arrowView.TransformToModel * boundingBox;
            if (boundingBox.IsEmpty)
            {
                return false;
            }

            IPlane sectionPlane;
            if (!arrow.TryGetSectionPlaneInSectionSpace(out sectionPlane))
            {
                return false;
            }

            // The segments come back in order along the section: the first is treated as the left
            // end and the last as the right end.
            CompositeSegment[] segments = xsec.GetCompositeSegments(boundingBox, sectionPlane);

            if (segments == null || segments.Length < 1)
            {
                return false;
            }

            // transform back to sheet space
            Matrix modelToSheet = arrowView.TransformToSheet;
            // With a single segment, left and right are the same segment, and the two exclusive
            // tests below both run against it.
            CompositeSegment leftSegment = segments[0];
            CompositeSegment rightSegment = segments[segments.Length - 1];

            // The names say sheet space, but these still hold model-space geometry until the
            // TrimmedCurve.Create and CreateTransformedCopy calls below apply modelToSheet.
            ITrimmedCurve leftCurveInSheetSpace = leftSegment.Curve;
            IPlane leftPlaneInSheetSpace = leftSegment.Plane;
            ITrimmedCurve rightCurveInSheetSpace = rightSegment.Curve;
            IPlane rightPlaneInSheetSpace = rightSegment.Plane;

            // Each end segment needs both its curve and its plane; if either is missing there is
            // nothing to project onto.
            if (leftCurveInSheetSpace == null || rightCurveInSheetSpace == null || leftPlaneInSheetSpace == null || rightPlaneInSheetSpace == null)
            {
                return false;
            }

            leftCurveInSheetSpace = TrimmedCurve.Create(leftCurveInSheetSpace, modelToSheet);
            rightCurveInSheetSpace = TrimmedCurve.Create(rightCurveInSheetSpace, modelToSheet);
            leftPlaneInSheetSpace = leftPlaneInSheetSpace.CreateTransformedCopy(modelToSheet);
            rightPlaneInSheetSpace = rightPlaneInSheetSpace.CreateTransformedCopy(modelToSheet);

            // see if old points are different sides
            ILine infLeftCurve = leftCurveInSheetSpace.GetCurve<ILine>();
            ILine infRightCurve = rightCurveInSheetSpace.GetCurve<ILine>();

            // Only straight end segments are handled. If either end curve does not give a line,
            // the method returns false.
            if (infLeftCurve == null || infRightCurve == null)
            {
                return false;
            }

            // Each old point is projected onto the infinite lines of both end segments: a1 and a2
            // are oldLeft and oldRight on the left line, b1 and b2 the same points on the right
            // line. The projections are then tested against the bounded segments.
            Point3D a1 = infLeftCurve.ProjectPoint(oldLeft).Point;
            Point3D b1 = infRightCurve.ProjectPoint(oldLeft).Point;

            Point3D a2 = infLeftCurve.ProjectPoint(oldRight).Point;
            Point3D b2 = infRightCurve.ProjectPoint(oldRight).Point;

            // The left segment must contain exactly one of a1 and a2. If it holds neither or both,
            // the side of each old point is ambiguous and the restore is refused. Example: oldLeft
            // lands inside the left segment and oldRight outside it, so a1 is the left point.
            if ((!leftCurveInSheetSpace.ContainsPoint(a1) && !leftCurveInSheetSpace.ContainsPoint(a2)) ||
                (leftCurveInSheetSpace.ContainsPoint(a1) && leftCurveInSheetSpace.ContainsPoint(a2)))
            {
                return false;
            }

            // The same exclusive test for the right segment, using b1 and b2.
            if ((!rightCurveInSheetSpace.ContainsPoint(b1) && !rightCurveInSheetSpace.ContainsPoint(b2)) ||
                (rightCurveInSheetSpace.ContainsPoint(b1) && rightCurveInSheetSpace.ContainsPoint(b2)))
            {
                return false;
            }

            // restore the offsets
            if (leftCurveInSheetSpace.ContainsPoint(a1))
            {
                // When a1 lies on the left segment, oldLeft stays left and oldRight, as b2, goes
                // right. Otherwise the old points have changed sides, so a2 (oldRight) is used on
                // the left and b1 (oldLeft) on the right.
                arrow.TrySetSideOffsets(a1, b2);
            }
            else
            {
                arrow.TrySetSideOffsets(a2, b1);
            }

            // True reports that a consistent pairing was found and handed to TrySetSideOffsets.
            return true;
        }

        /// <summary>
        /// For a simple arrow, tries to make its two end points equal oldStart and oldEnd again, in
        /// either order. If they already match, it returns false without changes. Otherwise it sets
        /// the left side to oldStart, updates the arrow, looks where oldStart ended up, puts oldEnd
        /// on the free side, updates again, and reports whether the final ends equal the old pair
        /// in either order.
        /// </summary>
        private static bool TryRestoreCrossSectionArrowEndPoints(ICrossSectionArrow arrow, Point3D oldStart, Point3D oldEnd)
        {
            if (arrow == null || !arrow.IsValid)
            {
                return false;
            }

            CrossSectionArrowData data = arrow.Data;
            if (data == null)
            {
                return false;
            }

            Point3D leftStart = data.LeftArrowEnd;
            Point3D rightStart = data.RightArrowEnd;

            // Already matching in either orientation counts as nothing to restore. It returns
            // false, so the caller's nested transaction is not committed.
            if ((rightStart == oldEnd && leftStart == oldStart) || (leftStart == oldEnd && rightStart == oldStart))
            {
                return false;
            }

            // Update is needed after each offset change so that arrow.Data holds the new geometry
            // before it is read again.
            arrow.TrySetLeftSideOffset(oldStart);
            arrow.Update();

            data = arrow.Data;
            if (data == null)
            {
                return false;
            }

            // If setting the left offset put oldStart on the right end, the sides are swapped
            // after the flip, so the left side is free and takes oldEnd. Otherwise oldEnd goes to
            // the right side.
            if (data.RightArrowEnd == oldStart)
            {
                arrow.TrySetLeftSideOffset(oldEnd);
            }
            else
            {
                arrow.TrySetRightSideOffset(oldEnd);
            }

            arrow.Update();
            data = arrow.Data;
            if (data == null)
            {
                return false;
            }

            leftStart = data.LeftArrowEnd;
            rightStart = data.RightArrowEnd;

            // Success is judged on the data read after the second update, in either orientation,
            // since the arrow may have placed the points on opposite sides.
            return (rightStart == oldEnd && leftStart == oldStart) || (leftStart == oldEnd && rightStart == oldStart);
        }

        /// <summary>
        /// Flips the viewing direction of view's master detail source. For a single-region section
        /// view it first finds the arrow of the outer section and saves its end points, side planes
        /// and, for a composite arrow, the section's parameter line. Inside one transaction it then
        /// turns a standard view half round, switches a projected view to the opposite side, or
        /// flips an auxiliary view's relationship. After that it restores the arrow's end points,
        /// reversing composite segments first, and commits. On the normal path the view and its
        /// aligned sub-views are updated at the end.
        /// </summary>
        public static bool TryFlipSectionedView(IDrawingView view, bool moveView)
        {
            if (view == null || view.IsDeleted)
            {
                return false;
            }

            // From here on the flip acts on view.MasterDetailSource, not on the view passed in.
            view = view.MasterDetailSource;

            if (view == null)
            {
                return false;
            }

            IDrawingSheet sheet = view.Parent;
            if (sheet == null)
            {
                return false;
            }

            IDrawing drawing = sheet.Parent;
            if (drawing == null)
            {
                return false;
            }

            IPlane arrowPlane = null;

            ICrossSectionArrow arrow = null;
            Point3D? crossSectionArrowLeft = null;
            Point3D? crossSectionArrowRight = null;

            IPlane arrowLeftPlane = null;
            IPlane arrowRightPlane = null;
            ILine paramLine = null;

            if (view.IsSingleRegionSectionView)
            {
                ICrossSection xsec;
                if (view.TryGetOuterSection(out xsec))
                {
                    // The arrow can lie on any sheet of the drawing, so every sheet is searched
                    // for a live arrow of the same cross section object.
                    foreach (IDrawingSheet drawingSheet in drawing.Sheets)
                    {
                        foreach (ICrossSectionArrow crossSectionArrow in drawingSheet.GetChildren<ICrossSectionArrow>())
                        {
                            if (crossSectionArrow != null && !crossSectionArrow.IsDeleted && crossSectionArrow.CrossSection == xsec)
                            {
                                arrow = crossSectionArrow;
                                break;
                            }
                        }
                    }
                }

                if (arrow != null)
                {
                    CrossSectionArrowData crossSectionArrowData = arrow.Data;

                    // For a composite arrow the parameter line is saved before the flip, so it can
                    // be compared with the one afterwards to tell whether the section direction
                    // reversed.
                    if (arrow.IsComposite)
                    {
                        ICompositeCrossSection compXsec = arrow.GetCrossSection<ICompositeCrossSection>();
                        if (compXsec == null)
                        {
                            return false;
                        }

                        paramLine = compXsec.ParamLine;
                    }

                    // The old end points and side planes are saved now, before the orientation
                    // change moves them. They drive the restore after the flip.
                    if (crossSectionArrowData != null)
                    {
                        arrowPlane = crossSectionArrowData.SectionPlane;

                        // get the associated arrow
                        crossSectionArrowLeft = crossSectionArrowData.LeftArrowEnd;
                        crossSectionArrowRight = crossSectionArrowData.RightArrowEnd;

                        arrowLeftPlane = crossSectionArrowData.LeftPlane;
                        arrowRightPlane = crossSectionArrowData.RightPlane;
                    }
                }
            }

            bool result = false;

            // The orientation change and the arrow restore share this outer transaction, which is
            // committed only when a flip was actually applied.
            using (Transaction transaction = new Transaction())
            {
                // useCommand and refresh are both false, so the delegate runs directly inside this
                // transaction and no scene refresh is requested here. The delegate sets result,
                // which decides what happens after the call.
                ChangeDrawingViewPropertySafely(
                    view,
                    innerView =>
                    {
                        DrawingViewOrientationType type = innerView.OrientationType;
                        // A standard view is turned by pi about an axis through the origin. The
                        // axis is the cross product of the arrow's section normal and the sheet
                        // normal, so it lies in both planes. When the two normals are parallel the
                        // product is zero and the section plane's X direction is used instead.
                        // With no arrow the view turns about the Y axis.
                        if (type == DrawingViewOrientationType.Standard)
                        {
                            Direction axis = Direction.Zero;
                            if (arrowPlane != null)
                            {
                                axis = Direction.Cross(arrowPlane.DirZ, sheet.Plane.DirZ);
                                if (axis.IsZero)
                                {
                                    axis = arrowPlane.DirX;
                                }
                            }
                            else
                            {
                                axis = Direction.DirY;
                            }

                            // The rotation is multiplied in front of the current orientation
                            // transform, so the half turn comes after the existing orientation.
                            Matrix xform = Matrix.CreateRotationAboutAxis(new Line(Point3D.Origin, axis), Math.PI) * innerView.Orientation.Transform;

                            innerView.Orientation.SetAbsoluteOrientation(xform);
                            result = true;
                        }
                        else if (type == DrawingViewOrientationType.TopProjected || type == DrawingViewOrientationType.BottomProjected || type == DrawingViewOrientationType.LeftProjected || type == DrawingViewOrientationType.RightProjected)
                        {
                            // Projected views flip by switching to the opposite projection: top
                            // and bottom swap, left and right swap. moveView is passed on to the
                            // helper. Its return value is not checked; any of these four types
                            // counts as flipped.
                            if (type == DrawingViewOrientationType.TopProjected)
                            {
                                DrawingViewInternalHelper.TryChangeOrientationTypeFromProjected(innerView, type, DrawingViewOrientationType.BottomProjected, moveView);
                            }
                            else if (type == DrawingViewOrientationType.BottomProjected)
                            {
                                DrawingViewInternalHelper.TryChangeOrientationTypeFromProjected(innerView, type, DrawingViewOrientationType.TopProjected, moveView);
                            }
                            else if (type == DrawingViewOrientationType.LeftProjected)
                            {
                                DrawingViewInternalHelper.TryChangeOrientationTypeFromProjected(innerView, type, DrawingViewOrientationType.RightProjected, moveView);
                            }
                            else if (type == DrawingViewOrientationType.RightProjected)
                            {
                                DrawingViewInternalHelper.TryChangeOrientationTypeFromProjected(innerView, type, DrawingViewOrientationType.LeftProjected, moveView);
                            }

                            result = true;
                        }
                        else if (type == DrawingViewOrientationType.Auxiliary)
                        {
                            // An auxiliary view flips through its orientation relationship. If
                            // that fails, result stays false and the outer transaction is not
                            // committed.
                            if (OrientationRelationshipHelper.TryFlipAuxViewRelationShip(innerView.Orientation))
                            {
                                result = true;

                                // we might want to update the placement option as well
                                if (moveView)
                                {
                                    // The view is moved only when it has a single determinant view
                                    // and an aligned placement relationship. The new user position
                                    // is the centre of the determinant's box in X and Y plus the
                                    // offset computed from the determinant to this view.
                                    IDrawingView determinant = innerView.Orientation.SingleDeterminantView;

                                    if (determinant != null && DrawingViewInternalHelper.HasAlignedPlacementRelationship(innerView))
                                    {
                                        Vector vec;
                                        Box determinantBox, thisBox;

                                        if (DrawingViewInternalHelper.TryGetOffsetFromDeterminantViewToProjectedView(determinant, innerView, out determinantBox, out thisBox, out vec))
                                        {
                                            Point3D temp = new Point3D(determinantBox.Center[0], determinantBox.Center[1], 0.0);
                                            innerView.Placement.UserPosition = temp + vec;
                                        }
                                    }
                                }
                            }
                        }
                    },
                    false,
                    false,
                    String.Empty);

                // With no flip, the outer transaction is left uncommitted and the arrow is not
                // touched.
                if (result)
                {
                    if (arrow != null)
                    {
                        // Simple arrows: the end-point restore runs in a nested transaction that
                        // is committed only if the restore succeeded.
                        if (!arrow.IsComposite)
                        {
                            if (crossSectionArrowLeft.HasValue && crossSectionArrowRight.HasValue)
                            {
                                using (Transaction transaction2 = new Transaction())
                                {
                                    if (TryRestoreCrossSectionArrowEndPoints(arrow, crossSectionArrowLeft.Value, crossSectionArrowRight.Value))
                                    {
                                        transaction2.Commit();
                                    }
                                }
                            }
                        }
                        else
                        {
                            // If the arrow is composite we need to also reverse the order of the composite segments in the arrow
                            if (crossSectionArrowLeft.HasValue && crossSectionArrowRight.HasValue && arrowLeftPlane != null && arrowRightPlane != null)
                            {
                                // The section is read again after the flip, so its new parameter
                                // line can be compared with the saved one.
                                ICompositeCrossSection compXsec = arrow.GetCrossSection<ICompositeCrossSection>();
                                if (compXsec == null)
                                {
                                    return false;
                                }

                                ILine newParamLine = compXsec.ParamLine;

                                // The segments are reversed first, so the arrow's end segments are
                                // already in the new order when the old end points are matched
                                // against them.
                                if (drawing.TryReverseCompositeSegments(paramLine, newParamLine, compXsec))
                                {
                                    using (Transaction transaction2 = new Transaction())
                                    {
                                        if (TryRestoreCompositeCrossSectionArrowEndPoints(arrow, crossSectionArrowLeft.Value, crossSectionArrowRight.Value, arrowLeftPlane, arrowRightPlane))
                                        {
                                            transaction2.Commit();
                                        }
                                    }
                                }
                                else
                                {
                                    // A failed reversal returns false before the outer transaction
                                    // commits and before the views are updated.
                                    return false;
                                }
                            }
                        }
                    }

                    transaction.Commit();
                }
            }

            // update the view
            view.Update();

            // update all, because different model views affect the title
            foreach (IDrawingView alignedView in GetAllAlignedSubViews(view))
            {
                alignedView.Update();
            }

            return result;
        }

        /// <summary>
        /// When the composite section's parameter line now points opposite to the saved one, this
        /// rebuilds its segments in reverse order. Each new segment takes its break location, step
        /// type, arc radius and break parameter from its old neighbour, negated, because a break
        /// sits between two segments and its sign flips with the direction. For aligned sections
        /// whose chunk keys changed, each aligned sub-view's section index and auxiliary
        /// relationship index are also negated. Returns true when no reversal was needed.
        /// </summary>
        private static bool TryReverseCompositeSegments(this IDrawing drawing, ILine oldParamLine, ILine newParamLine, ICompositeCrossSection compositeSection)
        {
            // Frozen sections and missing inputs are refused.
            if (drawing == null || oldParamLine == null || newParamLine == null || compositeSection == null || compositeSection.IsFrozen)
            {
                return false;
            }

            Direction sectionDirection = newParamLine.Direction;

            // If the direction did not reverse, nothing is changed and the result is true.
            if (sectionDirection.IsOppositeTo(oldParamLine.Direction))
            {
                int segmentCount = compositeSection.Segments.Length;
                if (segmentCount < 1)
                {
                    return false;
                }

                // gather a little data
                List<double?> lastEvaluatedIntersections = CrossSectionArrow.GetBreakParams(compositeSection);
                // The chunk keys are saved before the rewrite so they can be compared with the
                // keys the section produces after Update.
                IDictionary<int, Pair<int, int>> sectionChunkDictionaryBefore = compositeSection.SectionChunksDictionary;
                if (sectionChunkDictionaryBefore == null)
                {
                    return false;
                }

                // The keys are copied into a set, so the comparison below uses the old key values
                // whatever the dictionary holds after Update.
                Set<int> chunkKeysBefore = new Set<int>(sectionChunkDictionaryBefore.Keys);
                Set<int> chunkKeysAfter;

                // calculate new breaks
                List<ISectionSegment> newSegments = new List<ISectionSegment>();
                List<double?> newIntersections = new List<double?>();
                // Example with three segments S0, S1, S2 and breaks b0, b1, b2: the new list is a
                // copy of S2 with -b1, a copy of S1 with -b0, then a copy of S0 keeping b0
                // unchanged. Step types move the same way, and radii and break parameters are
                // negated too.
                for (int i = 0; i < segmentCount; i++)
                {
                    ISectionSegment segment = compositeSection.Segments[segmentCount - i - 1];
                    // The break parameter list is indexed like Segments, so it must hold at least
                    // segmentCount entries.
                    double? breakParam = lastEvaluatedIntersections[segmentCount - i - 1];

                    double breakLocation = segment.BreakLocation;
                    SectionStepType stepType = segment.StepType;
                    double? radius = segment.ArcRadius;

                    // Every new segment except the last takes its neighbour's values, negated. A
                    // null radius or break parameter stays null.
                    if (((segmentCount - i - 2) >= 0))
                    {
                        breakLocation = -compositeSection.Segments[segmentCount - i - 2].BreakLocation;
                        stepType = compositeSection.Segments[segmentCount - i - 2].StepType;
                        radius = (compositeSection.Segments[segmentCount - i - 2].ArcRadius == null ? (double?)null : -(double)(compositeSection.Segments[segmentCount - i - 2].ArcRadius));
                        breakParam = (lastEvaluatedIntersections[segmentCount - i - 2] == null ? (double?)null : -(double)(lastEvaluatedIntersections[segmentCount - i - 2]));
                    }

                    // The copy is made from the segment in reversed order, with the three values
                    // chosen above.
                    ISectionSegment newSegment = segment.GetCopy(breakLocation, stepType, radius);

                    newSegments.Add(newSegment);
                    newIntersections.Add(breakParam);
                }

                // Segments and break parameters are assigned together before Update, so the
                // section re-evaluates them as one matching pair.
                compositeSection.Segments = newSegments.ToArray();
                compositeSection.LastEvaluatedValidIntersections = newIntersections.ToArray();

                compositeSection.Update();

                // A non-aligned section has no sub-views to renumber, so it is done.
                if (!compositeSection.IsAligned)
                {
                    return true;
                }

                // if aligned, then need to flip the aligned sections as well
                sectionChunkDictionaryBefore = compositeSection.SectionChunksDictionary;
                if (sectionChunkDictionaryBefore == null)
                {
                    return false;
                }

                // The chunk keys before and after are compared. A changed count is a failure, and
                // identical keys mean the sub-views' indices still fit, so no renumbering is
                // needed.
                chunkKeysAfter = new Set<int>(sectionChunkDictionaryBefore.Keys);

                if (chunkKeysBefore.Count != chunkKeysAfter.Count)
                {
                    return false;
                }

                if (CollectionHelper.Equals<int>(chunkKeysBefore, chunkKeysAfter))
                {
                    return true;
                }

                // Otherwise each aligned sub-view's chunk index is negated to mirror the reversal;
                // for example, a sub-view for chunk 2 becomes chunk -2. Its auxiliary relationship
                // is replaced by a copy with the negated index. A sub-view missing a region,
                // index, orientation or relationship ends the loop with false, and the sub-views
                // changed before it stay changed.
                foreach (IDrawingView alignedView in GetAllAlignedSubViewsWithCrossSection(drawing, compositeSection))
                {
                    IViewRegion viewRegion;
                    if (!alignedView.TryGetOuterRegion(out viewRegion))
                    {
                        return false;
                    }

                    if (!viewRegion.Definition.AlignedSectionIndex.HasValue)
                    {
                        return false;
                    }

                    viewRegion.Definition.AlignedSectionIndex = -viewRegion.Definition.AlignedSectionIndex.Value;

                    IOrientationElement orientation = alignedView.Orientation;
                    if (orientation == null)
                    {
                        return false;
                    }

                    IAlignedSectionViewAuxiliaryViewRelationship auxRelationship = null;
                    if (!orientation.TryGetOrientationRelationship<IAlignedSectionViewAuxiliaryViewRelationship>(out auxRelationship))
                    {
                        return false;
                    }

                    IAlignedSectionViewAuxiliaryViewRelationship newRelationship = auxRelationship.GetCopy(-auxRelationship.SectionIndex);

                    if (newRelationship == null)
                    {
                        return false;
                    }

                    // The relationship list becomes a single-item list holding only the new
                    // relationship, so any other relationships it held are dropped.
                    orientation.Relationships = ListHelper.Create<IOrientationViewRelationship>(newRelationship);
                }

                return true;
            }

            return true;
        }

        /// <summary>
        /// Puts the flip command first in the context menu when the window shows a drawing sheet
        /// and its preselection or single selection leads to a section arrow with a live
        /// cross-section view.
        /// </summary>
        public static void TryAddFlipViewingDirectionMenuItem(IInteractionWindow window, MenuEventArgs e)
        {
            if (!(window.RootContext is IDrawingSheetContext))
            {
                return;
            }

            IDrawingView view;
            ICrossSectionArrow arrow;
            if (TryExtractSingleSectionedViewFromSelection((window.RootContext).PreselectionOrSingleSelection, out view, out arrow))
            {
                e.InsertMenuItem(0, "FlipViewingDirection");
            }
        }

        /// <summary>
        /// Gets cross-section arrows from the selection through CarGridHelper and returns the first
        /// one with its cross-section view. Both outs are cleared on entry. The arrow out can be
        /// set even when the result is false because the view is missing or deleted.
        /// </summary>
        public static bool TryExtractSingleSectionedViewFromSelection(IEvaluation input, out IDrawingView view, out ICrossSectionArrow arrow)
        {
            view = null;
            arrow = null;

            if (input == null || input.IsDeleted)
            {
                return false;
            }

            ICollection<ICrossSectionArrow> arrows;
            if (CarGridHelper.TryGetCrossSectionArrowsFromEvaluation(CarGridHelper.ExtractArrowsFromArrows, input, out arrows))
            {
                // When several arrows are found, only the first is used.
                arrow = arrows.GetFirstMember();
                if (arrow == null || arrow.IsDeleted)
                {
                    return false;
                }

                view = arrow.CrossSectionView;

                return view != null && !view.IsDeleted;
            }

            return false;
        }

        /// <summary>
        /// Returns the preselected or single-selected object when it is a live drawing view. For
        /// any other selection view is null or a deleted view and the result is false.
        /// </summary>
        public static bool TryGetSingleDrawingViewSelection(IInteractionWindow window, out IDrawingView view)
        {
            view = null;

            if (window == null)
            {
                return false;
            }

            if (window.RootContext == null)
            {
                return false;
            }

            view = window.RootContext.PreselectionOrSingleSelection as IDrawingView;

            return view != null && !view.IsDeleted;
        }

        /// <summary>
        /// The same as the drawing-view version, but for a cross section; the out parameter called
        /// view receives the ICrossSection.
        /// </summary>
        public static bool TryGetSingleSectionSelection(IInteractionWindow window, out ICrossSection view)
        {
            view = null;

            if (window == null)
            {
                return false;
            }

            if (window.RootContext == null)
            {
                return false;
            }

            view = window.RootContext.PreselectionOrSingleSelection as ICrossSection;

            return view != null && !view.IsDeleted;
        }

        /// <summary>
        /// Adds the rule that the selected view must be a single-region section view.
        /// </summary>
        public static bool TryGetSingleSectionedDrawingViewSelection(IInteractionWindow window, out IDrawingView view)
        {
            if (!TryGetSingleDrawingViewSelection(window, out view))
            {
                return false;
            }

            return view.IsSingleRegionSectionView;
        }

        /// <summary>
        /// Inserts the publish-section item at index when the active window's selection passes the
        /// publish check. The check reads InteractionWindow.ActiveWindow; the window argument is
        /// used only for the null and sheet-context tests.
        /// </summary>
        public static void TryAddPublishSectionMenuItem(IInteractionWindow window, MenuEventArgs e, int index)
        {
            if (window == null || e == null)
            {
                return;
            }

            if (!(window.RootContext is IDrawingSheetContext))
            {
                return;
            }

            ICollection<IDrawingView> selectedViews;
            if (TryGetValidSelectionForPublishSection(InteractionWindow.ActiveWindow, out selectedViews))
            {
                e.InsertMenuItem(index, "PublishSection");
            }
        }

        /// <summary>
        /// Inserts the split-section item when the active window's selection point can split a
        /// section in the non-aligned way. The out values are computed only to answer that question
        /// and are then dropped.
        /// </summary>
        public static void TryAddSplitSectionMenuItem(IInteractionWindow window, MenuEventArgs e, int index)
        {
            if (window == null || e == null)
            {
                return;
            }

            if (!(window.RootContext is IDrawingSheetContext))
            {
                return;
            }

            ICrossSectionArrow arrow;
            int leftOrRightPlanePathToDragged;
            int address;
            Point3D splitLocation;
            Point3D newLocation;

            if (TryGetValidSelectionForSplitSection(false, InteractionWindow.ActiveWindow, out arrow, out leftOrRightPlanePathToDragged, out address, out splitLocation, out newLocation))
            {
                e.InsertMenuItem(index, "SplitSection");
            }
        }

        /// <summary>
        /// The same as above with isAligned true, for the aligned split command.
        /// </summary>
        public static void TryAddSplitAlignedSectionMenuItem(IInteractionWindow window, MenuEventArgs e, int index)
        {
            if (window == null || e == null)
            {
                return;
            }

            if (!(window.RootContext is IDrawingSheetContext))
            {
                return;
            }

            ICrossSectionArrow arrow;
            int leftOrRightPlanePathToDragged;
            int address;
            Point3D splitLocation;
            Point3D newLocation;

            if (TryGetValidSelectionForSplitSection(true, InteractionWindow.ActiveWindow, out arrow, out leftOrRightPlanePathToDragged, out address, out splitLocation, out newLocation))
            {
                e.InsertMenuItem(index, "SplitAlignedSection");
            }
        }

        /// <summary>
        /// Public entry point: it resets every out, refuses a null window or context, and passes
        /// the window's preselection-or-single-selection point to the private overload.
        /// </summary>
        public static bool TryGetValidSelectionForSplitSection(bool isAligned, IInteractionWindow window, out ICrossSectionArrow arrow, out int index, out int address, out Point3D splitLocation, out Point3D newLocation)
        {
            splitLocation = Point3D.Origin;
            newLocation = Point3D.Origin;

            index = address = -1;

            if (window == null)
            {
                arrow = null;
                return false;
            }

            if (window.RootContext == null)
            {
                arrow = null;
                return false;
            }

            return TryGetValidSelectionForSplitSection(isAligned, (window.RootContext).PreselectionOrSingleSelectionPoint, out arrow, out index, out address, out splitLocation, out newLocation);
        }

        /// <summary>
        /// Decides whether the selected point lies on something that can be split and, if so, where
        /// the new break point goes. A simple arrow qualifies when it is valid, its section plane
        /// normal is perpendicular to Z, and its section is planar. A composite break-line handle
        /// qualifies for non-aligned splits on a segment that is not aligned, and for aligned
        /// splits only on the first or last segment. index and address stay -1 for simple arrows
        /// and carry the handle's Index and SegmentIndex for composite ones.
        /// </summary>
        private static bool TryGetValidSelectionForSplitSection(bool isAligned, SelectionPoint preselectionOrSingleSelection, out ICrossSectionArrow arrow, out int index, out int address, out Point3D splitLocation, out Point3D newLocation)
        {
            arrow = null;
            index = address = -1;
            splitLocation = Point3D.Origin;
            newLocation = Point3D.Origin;

            // A saved point is required, because the split location is taken from the selection's
            // ApproximatePoint.
            if (preselectionOrSingleSelection.IsEmpty || !preselectionOrSingleSelection.HasSavedPoint)
            {
                return false;
            }

            splitLocation = preselectionOrSingleSelection.ApproximatePoint.Value;

            arrow = preselectionOrSingleSelection.Target as ICrossSectionArrow;

            if (arrow != null)
            {
                // we can split only simple arrows
                if (arrow.IsComposite)
                {
                    return false;
                }

                if (!arrow.IsValid)
                {
                    return false;
                }

                index = address = -1;

                CrossSectionArrowData data = arrow.Data;

                if (data == null || data.SectionPlane == null)
                {
                    return false;
                }

                // A section plane whose normal is not perpendicular to Z is not seen edge-on in
                // the sheet, so it has no line to split.
                if (!data.SectionPlane.DirZ.IsPerpendicularTo(Direction.DirZ))
                {
                    // arrow is parallel to view
                    return false;
                }

                IPlanarCrossSection planarXSec = arrow.GetCrossSection<IPlanarCrossSection>();

                if (planarXSec == null)
                {
                    return false;
                }

                IPlane planarSectionPlane = planarXSec.Plane;

                if (planarSectionPlane == null)
                {
                    return false;
                }

                IDrawingView view = arrow.ArrowView;
                if (view == null || view.IsDeleted)
                {
                    return false;
                }

                // For a simple arrow the axis runs between the upper-left and upper-right contour
                // end points. The model-space origin that picks the side is the planar section
                // plane's origin.
                return GetNewSplitLocation(isAligned, data.SectionPlane, splitLocation, data.UpperLeftContourEndPoint, data.UpperRightContourEndPoint, view, planarSectionPlane.Origin, out newLocation);
            }

            // Composite arrows are split through a handle on one of their segments, not through
            // the arrow itself.
            ICrossSectionArrowSegmentHandle compositeHandle = preselectionOrSingleSelection.Target as ICrossSectionArrowSegmentHandle;

            if (compositeHandle != null)
            {
                arrow = compositeHandle.Parent;

                if (arrow == null || !arrow.IsValid)
                {
                    return false;
                }

                // Only break-line handles can be split.
                if (compositeHandle.Type != CompositeSegmentType.BreakLine)
                {
                    return false;
                }

                index = compositeHandle.Index;
                address = compositeHandle.SegmentIndex;

                if (address < 0)
                {
                    return false;
                }

                ICompositeCrossSection compXsec = arrow.GetCrossSection<ICompositeCrossSection>();

                if (compXsec == null || compXsec.IsFrozen)
                {
                    return false;
                }

                Pair<Point3D, Point3D>?[] segmentPoints = compXsec.LastEvaluatedValidSegmentPoints;

                // The evaluated point table must reach the segment index. A null entry means that
                // segment has no evaluated point, and the split is refused.
                if (segmentPoints == null || segmentPoints.Length < address - 1 || address < 0)
                {
                    return false;
                }

                Pair<Point3D, Point3D>? evaluatedPoint = segmentPoints[address];

                if (!evaluatedPoint.HasValue)
                {
                    return false;
                }

                Point3D intersectionPoint = Point3D.Origin;

                // The handle's end location is used as start and its start location as end. In
                // GetNewSplitLocation the axis vector runs from end to start, and its direction
                // decides which side the new point goes to.
                Point3D start = compositeHandle.EndLocation;
                Point3D end = compositeHandle.StartLocation;

                ISectionSegment[] segments = compXsec.Segments;
                if (segments == null || address >= segments.Length)
                {
                    return false;
                }

                IDrawingView arrowView = arrow.ArrowView;

                // Non-aligned split: aligned segments cannot be split this way, and the side test
                // uses the first evaluated point of the segment in model space.
                if (!isAligned)
                {
                    // get the breakline intersection point on this segment in model space
                    if (segments[address] is AlignedSegment)
                    {
                        return false;
                    }

                    intersectionPoint = evaluatedPoint.Value.First;
                }
                else
                {
                    // In the case of cutting the left-most or right-most segment of an aligned composite section, we need
                    // to draw a swooping arrow rather than using the pattern in a composite section. In both cases, it is 
                    // crucial to not create a composite arrow! It is impossible to do so correctly and results in unexpected bugs. 
                    if (address != 0 && address != (segments.Length - 1))
                    {
                        return false;
                    }

                    // Cutting the first segment of an aligned section swaps start and end, so the
                    // axis and the side test run from the other end of the handle.
                    if (address == 0)
                    {
                        // if we are cutting the left-most (most top can be left or right depending on UV) segment, the arrow start and end
                        // points are swapped port aligned sections
                        Variables.Swap(ref start, ref end);
                    }

                    // if we are aligned, we want the model over the axis for aligned segments (ignoring the offsets for the view)
                    intersectionPoint = arrowView.TransformToModel * end;
                }


                // create a drag plane perpendicular to axis with the same normal as the view, through the intersection point
                return GetNewSplitLocation(isAligned, compositeHandle.Plane, splitLocation, start, end, arrowView, intersectionPoint, out newLocation);
            }

            // Any other selected target cannot be split.
            return false;
        }

        /// <summary>
        /// Computes the point a new break is dragged to, starting from splitLocation on the axis
        /// from startPt to endPt. The model-space origin, taken into the sheet, is projected onto a
        /// line through splitLocation's foot on the axis to find which side of the split it lies
        /// on. The new point then steps towards that side and against the section plane normal.
        /// Aligned splits step half the axis length along the combined direction; others step one
        /// unit along the axis and a sixth of its length against the normal. Returns false for a
        /// degenerate axis or a zero step.
        /// </summary>
        private static bool GetNewSplitLocation(bool isAligned, IPlane sectionPlane, Point3D splitLocation, Point3D startPt, Point3D endPt, IDrawingView arrowView, Point3D modelSpaceOrigin, out Point3D newLocation)
        {
            newLocation = Point3D.Origin;

            if (sectionPlane == null || arrowView == null || arrowView.IsDeleted)
            {
                return false;
            }

            // axisDirection points from endPt to startPt. Its length sets the step size below, and
            // its direction is the along-axis part of the step.
            Vector axisDirection = startPt - endPt;

            // Coincident or otherwise invalid end points give no usable axis, so no split.
            if (!LineSegment.IsValidLine(startPt, endPt))
            {
                return false;
            }

            // we define the drag plane as the plane through the split location normal to the axis
            LineSegment axis = new LineSegment(startPt, endPt);

            // find on which side our point is
            // negative is towards the start, positive towards the end
            double intersectionPointParam = new Line(axis.Axis.ProjectPoint(splitLocation).Point, axis.Direction).ProjectPoint(arrowView.TransformToSheet * modelSpaceOrigin).Param;

            // The sign of the parameter picks the side. Example: -0.3 gives -1 and 2.5 gives +1; a
            // parameter of exactly zero counts as positive.
            double direction = -1.0;
            if (intersectionPointParam < 0.0)
            {
                direction = -1.0;
            }
            else
            {
                direction = 1.0;
            }

            // if we are aligned, we need to add exactly the gap so that the new aligned middle segment has its ends where the center of the left/right segments are
            double magnitude = axisDirection.Magnitude;

            // Example for an aligned split with a 10-unit axis: the step is 5, taken along the
            // normalised sum of the signed axis direction and the reversed section normal. A zero
            // half-length refuses the split.
            if (isAligned)
            {
                magnitude = magnitude / 2;

                if (Accuracy.LengthIsZero(magnitude))
                {
                    return false;
                }

                // make a direction to the gap by removing the current direction from the input one
                Point3D startAxisPoint = splitLocation;
                Vector closerEndDirection = axisDirection.Direction * direction;
                Vector gapDirection = closerEndDirection.Direction - sectionPlane.DirZ;
                newLocation = startAxisPoint + gapDirection.Direction * magnitude;
            }
            else
            {
                // else we add something less than 1/3 of the size to make a smooth-ish arrow
                magnitude = magnitude / 6;

                if (Accuracy.LengthIsZero(magnitude))
                {
                    return false;
                }

                // Example for a non-aligned split with a 12-unit axis: the new point is one unit
                // along the axis towards the chosen side plus 2 units against the section normal.
                newLocation = splitLocation + axisDirection.Direction * direction - sectionPlane.DirZ * magnitude;
            }

            return true;
        }

        /// <summary>
        /// Overload with no filter.
        /// </summary>
        public static bool TryGetUniqueSetOfViewsFromSelection(ICollection<IEvaluation> selection, out ICollection<IDrawingView> views)
        {
            return TryGetUniqueSetOfViewsFromSelection(selection, null, out views);
        }

        /// <summary>
        /// Collects the distinct drawing views in the selection that pass filter. One item that is
        /// not a drawing view fails the whole call, and so does a selection whose views are all
        /// filtered out. views is the shared empty collection for null or empty input, and
        /// otherwise a Set, so duplicates are kept once. After a failure views can still hold the
        /// views seen before the failing item.
        /// </summary>
        public static bool TryGetUniqueSetOfViewsFromSelection(ICollection<IEvaluation> selection, Predicate<IDrawingView> filter, out ICollection<IDrawingView> views)
        {
            views = EmptyCollection<IDrawingView>.Default;

            if (selection == null || selection.Count < 1)
            {
                return false;
            }

            views = new Set<IDrawingView>();
            foreach (IEvaluation eEval in selection)
            {
                IDrawingView view = eEval as IDrawingView;
                if (view != null)
                {
                    if (filter == null || filter(view))
                    {
                        ((Set<IDrawingView>)views).Add(view);
                    }
                }
                else
                {
                    return false;
                }
            }

            return views.Count > 0;
        }

        /// <summary>
        /// Same as the unfiltered overload.
        /// </summary>
        public static bool TryGetViewSelectionSet(ICollection<IEvaluation> selection, out ICollection<IDrawingView> views)
        {
            return TryGetUniqueSetOfViewsFromSelection(selection, out views);
        }

        /// <summary>
        /// Accepts only views whose valid projection label type is not None.
        /// </summary>
        public static bool TryGetValidSelectionForToggleViewShowLabel(ICollection<IEvaluation> selection, out ICollection<IDrawingView> views)
        {
            return TryGetUniqueSetOfViewsFromSelection(selection, (view) =>
            {
                return view != null && view.ValidProjectionViewLabelType != DrawingView.ProjectionViewLabelType.None;
            }, out views);
        }

        /// <summary>
        /// Accepts only views that can have a projection arrow.
        /// </summary>
        public static bool TryGetValidSelectionForToggleViewShowArrow(ICollection<IEvaluation> selection, out ICollection<IDrawingView> views)
        {
            return TryGetUniqueSetOfViewsFromSelection(selection, (view) =>
            {
                return view != null && view.CanHaveProjectionArrow;
            }, out views);
        }

        /// <summary>
        /// Accepts only views whose alignment type is Independent.
        /// </summary>
        public static bool TryGetValidSelectionForToggleViewLocked(ICollection<IEvaluation> selection, out ICollection<IDrawingView> views)
        {
            return TryGetUniqueSetOfViewsFromSelection(selection, (view) =>
            {
                return view != null && view.AlignmentType == DrawingViewAlignmentType.Independent;
            }, out views);
        }

        /// <summary>
        /// Requires a drawing-sheet context and then checks the window's whole selection, not just
        /// the single selection.
        /// </summary>
        public static bool TryGetValidSelectionForPublishSection(IInteractionWindow window, out ICollection<IDrawingView> views)
        {
            views = EmptyCollection<IDrawingView>.Default;

            if (window == null)
            {
                return false;
            }

            if (window.RootContext == null)
            {
                return false;
            }

            if (!(window.RootContext is IDrawingSheetContext))
            {
                return false;
            }

            return TryGetValidSelectionForPublishSection(window.RootContext.Selection, out views);
        }

        /// <summary>
        /// A view shows an external model when its root part master's document differs from the
        /// view's own document. RootPartMaster is read without a null check, so it must be set.
        /// </summary>
        public static bool IsViewToExternalModel(IDrawingView view)
        {
            if (view == null)
            {
                return false;
            }

            return view.Context.Document != view.RootPartMaster.Context.Document;
        }

        /// <summary>
        /// Every selected item must map to a view: either a single-region section view of this
        /// document's model, or a cross-section arrow (the item itself or a parent) whose section
        /// view is of this document's model. One item that fits neither fails the whole selection.
        /// Items that name the same view add it once, since views is a Set.
        /// </summary>
        private static bool TryGetValidSelectionForPublishSection(ICollection<IEvaluation> selection, out ICollection<IDrawingView> views)
        {
            views = EmptyCollection<IDrawingView>.Default;

            if (selection == null || selection.Count < 1)
            {
                return false;
            }

            views = new Set<IDrawingView>();
            foreach (IEvaluation eval in selection)
            {
                IDrawingView view = eval as IDrawingView;
                if (view != null && !IsViewToExternalModel(view) && view.IsSingleRegionSectionView)
                {
                    ((Set<IDrawingView>)views).Add(view);
                    continue;
                }

                // try to get parent arrow
                ICrossSectionArrow arrow = eval.GetParentOrSelf<ICrossSectionArrow>();

                if (arrow != null && !IsViewToExternalModel(arrow.CrossSectionView))
                {
                    ((Set<IDrawingView>)views).Add(arrow.CrossSectionView);
                    continue;
                }

                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns the arrows on the view's sheet whose ArrowView is this view. Arrows that only
        /// name it as their CrossSectionView are not included. A deleted view or sheet gives the
        /// shared empty collection.
        /// </summary>
        public static ICollection<ICrossSectionArrow> GetAllArrowsOnView(IDrawingView view)
        {
            if (view == null || view.IsDeleted)
            {
                return EmptyCollection<ICrossSectionArrow>.Default;
            }

            IDrawingSheet sheet = view.Parent;
            if (sheet == null || sheet.IsDeleted)
            {
                return EmptyCollection<ICrossSectionArrow>.Default;
            }

            List<ICrossSectionArrow> arrows = new List<ICrossSectionArrow>();
            foreach (ICrossSectionArrow child in sheet.GetChildren<ICrossSectionArrow>())
            {
                if (child.ArrowView == view)
                {
                    arrows.Add(child);
                }
            }

            return arrows;
        }

        /// <summary>
        /// Sets the presentation's note scale override when its tallest note's text height falls
        /// outside the range from the fixed minimum text size to a tenth of the sheet height. The
        /// override is that height divided by the middle of the range. Example: with a sheet height
        /// of 100, the upper bound is 10; if the minimum is m, the middle is m + (10 - m)/2, and a
        /// note 20 high gets an override of 20 divided by that middle.
        /// </summary>
        private static void TryAddScaleOverrideForNotes(IDimensionPresentation dimPresentation, IDrawingView drawingView)
        {
            INote tallestNote = null;
            double tallest = Double.MinValue;
            const double minTextSize = 0.0277777777777777777777777777777777777777777777777778 / ModelerLengthFactor.Inches;

            // The height is read through IHasPaperSize on the view's parent sheet; the direct cast
            // throws if the parent does not implement it.
            double sheetHeight = ((IHasPaperSize)drawingView.Parent).Height;
            double scaledTextSize = sheetHeight / 10;
            double optimalScaledTextSize = minTextSize + ((scaledTextSize - minTextSize) / 2);

            #region find tallest note on paper
            // For notes of equal height the first one found is kept. With no notes, tallestNote
            // stays null and nothing changes.
            foreach (INote note in dimPresentation.Notes)
            {
                double noteTextSize = note.NoteText.Height;

                if (noteTextSize > tallest)
                {
                    tallest = noteTextSize;
                    tallestNote = note;
                }
            }
            #endregion

            //paper size is constant 1/36
            //normal size is dimpresent Note text size
            //change scaleOverride so max scaled text size is 1/10 of sheet height
            if (tallestNote != null)
            {
                double paperSize = tallest;

                // Heights inside the range leave any existing override as it is.
                if (paperSize < minTextSize || paperSize > scaledTextSize)
                {
                    double ScaleOverride = paperSize / optimalScaledTextSize;

                    dimPresentation.NoteScaleOverride = ScaleOverride;
                }
            }
        }

        /// <summary>
        /// The Conditional attribute keeps calls to this method only in DEBUG builds; elsewhere
        /// they are removed at compile time.
        /// </summary>
        [Conditional("DEBUG")]
        private static void ValidatePresentation(IDimensionPresentation dimPresent)
        {
            if (dimPresent == null)
            {
                return;
            }

            foreach (INote testNote in dimPresent.UnversionedNoteDataTable.Keys)
            {
            }
        }

        /// <summary>
        /// On a sheet, the annotation plane is the sheet's plane, and both the parent and the
        /// parent occurrence are the sheet itself. A null sheet gives false with every out null.
        /// </summary>
        public static bool TryGetAnnotationPlaneAndParentFromSheetContext(IDrawingSheet parent, out IFramedEvaluation annotationParentOcc, out IFramedEvaluation annotationParent, out IPlane annotationPlane)
        {
            if (parent == null)
            {
                annotationPlane = null;
                annotationParent = null;
                annotationParentOcc = null;
                return false;
            }

            annotationPlane = parent.Plane;
            annotationParent = parent;
            annotationParentOcc = parent;

            return true;
        }

        /// <summary>
        /// Takes the sheet from the context; sheetContext must not be null.
        /// </summary>
        public static bool TryGetAnnotationPlaneAndParentFromSheetContext(IDrawingSheetContext sheetContext, out IFramedEvaluation leaderParentOcc, out IFramedEvaluation leaderParent, out IPlane leaderPlane)
        {
            return TryGetAnnotationPlaneAndParentFromSheetContext(sheetContext.Sheet, out leaderParentOcc, out leaderParent, out leaderPlane);
        }

        /// <summary>
        /// Copies a model dimension onto the view's sheet. It refuses when a valid presentation of
        /// the same dimension exists on any sheet, moves the model presentation's non-implicit
        /// notes onto the dimension, and creates a presentation tied to the view's annotation
        /// moniker. It then checks the measured value, places each note at the same fraction along
        /// the new dimension curve as on the old one, deletes a stale invalid presentation found
        /// earlier, and adjusts note scaling. Any failed step returns false.
        /// </summary>
        public static bool TryShowDimensionInView(
            IDrawingView drawingView,
            IDimensionPresentation modelPresentation,
            out IDimensionPresentation dimPresentation)
        {
            dimPresentation = null;

            IDrawingSheet sheet = drawingView.Parent;
            IFramedEvaluation parentOcc;
            IFramedEvaluation parent;
            IPlane plane;

            //find plane of dimension
            if (!TryGetAnnotationPlaneAndParentFromSheetContext(sheet, out parentOcc, out parent, out plane))
            {
                return false;
            }

            #region Delete Dimpresentations already visible in this view
            //If modelPresentation already exists on this sheet and is pointing to the same dimension
            IDimensionPresentation oldDimPresentation = null;

            // A valid presentation of the same dimension anywhere in the drawing blocks the call.
            // An invalid one is remembered and deleted only if the new one succeeds; the inner
            // search of that sheet stops at it.
            foreach (IDrawingSheet tempSheet in sheet.Parent.Sheets)
            {
                foreach (IDimensionPresentation testPresentation in tempSheet.GetChildren<IDimensionPresentation>())
                {
                    if (testPresentation.Dimension == modelPresentation.Dimension)
                    {
                        oldDimPresentation = testPresentation;

                        if (!testPresentation.IsValid)
                        {
                            break;
                        }

                        return false;
                    }
                }
            }
            #endregion

            #region Upgrade non-implicit Notes to Implicit in dimension
            // Notes that are not implicit and have a definition are collected, to be moved from
            // the presentation onto the dimension itself.
            LazyList<IDefinition> orphanNotes = new LazyList<IDefinition>();

            foreach (INote note in modelPresentation.GetChildren<INote>())
            {
                if (note is IImplicitNote)
                {
                    continue;
                }

                IDefinition def = (IDefinition)note.Definition;
                if (def == null)
                {
                    continue;
                }

                orphanNotes.Add(def);
            }

            if (orphanNotes.Count > 0)
            {
                // An empty dictionary is passed as the first argument. The model presentation is
                // updated after the move so that its note children reflect it.
                AnnotationUpgradeHelper.TryMoveNotesFromDimensionPresentationToDimension(
                    EmptyDictionary<Guid, int>.Default, 
                    modelPresentation.Context.Document, 
                    orphanNotes.List );
                
                modelPresentation.Update();
            }
            #endregion

            //in special case of dimension, no need for other presentations
            if (modelPresentation.Dimension.Items.Count == 1)
            {
                // A single-item dimension passes the view's moniker once with null as the second
                // view; otherwise the moniker is passed for both.
                dimPresentation = DimensionPresentation.Create(parent, modelPresentation.Dimension, ((IHasMoniker<IAnnotationView>)drawingView).Moniker, null);
            }
            else
            {
                dimPresentation = DimensionPresentation.Create(parent, modelPresentation.Dimension, ((IHasMoniker<IAnnotationView>)drawingView).Moniker, ((IHasMoniker<IAnnotationView>)drawingView).Moniker);
            }

            //didn't create a valid representation with these inputs
            if (dimPresentation == null || !dimPresentation.IsValid)
            {
                return false;
            }
            
            // Geometry is calculated in full model units and our viewscaling makes the drawn
            // geometry differ from actual if viewscale != 1.  So we multiply by inverse viewscale
            // to get approximate-the-same geometry in ordinal model space.
            object geometry = dimPresentation.CalculateGeometry();
            // Angles are compared as they are, since view scale does not change an angle. Lengths
            // are first divided by the view scale. Example: a 50 mm edge in a view at scale 0.5
            // measures 25 on the sheet, and 25 × (1/0.5) = 50 matches the dimension's value.
            if ( geometry is IAngularDimensionGeometry )
            {
                if ( !Accuracy.EqualAngles(dimPresentation.CalculateGeometry().Value, dimPresentation.Dimension.Value ))
                {
                    return false;
                }
            }
            else if ( !Accuracy.EqualLengths(dimPresentation.CalculateGeometry().Value * (1.0/drawingView.Scale), dimPresentation.Dimension.Value ))
            {
                return false;
            }

            //get the model notes and new notes
            IEnumerable<INote> newNotes = dimPresentation.GetChildren<INote>();
            IEnumerable<INote> oldNotes = modelPresentation.GetChildren<INote>();

            INote newNote = null;

            // Only the first new note is taken, to check that the new presentation has notes at
            // all; the loop below works per model note.
            foreach( INote tmpNote in newNotes )
            {
                newNote = tmpNote;
                break;
            }

            if ( newNote == null)
            {
                return false;
            }

            Point3D textPosition = modelPresentation.TextPosition;

            //get positional instructions from modelPresentation and translate to drawingView space
            dimPresentation.PositionInstruction = modelPresentation.PositionInstruction.CreateTransformedCopy(drawingView.TransformToSheet.ScaleElement);


            //moving the notes into position; (not done when dimensions are placed out of context)
            foreach (INote oldNote in modelPresentation.Dimension.GetChildren<INote>() )
            {
                // For each note of the dimension, the cached implicit note on both the model
                // presentation and the new one must exist with a dimension-curve frame, or the
                // whole call fails.
                IImplicitNote modifyNote = modelPresentation.CachedImplicitNotes[oldNote];
                if (modifyNote == null)
                {
                    return false;
                }

                IDimensionCurveNoteFrame modifyNoteFrame = modifyNote.EvaluatedFrame as IDimensionCurveNoteFrame;
                if (modifyNoteFrame == null)
                {
                    return false;
                }

                IImplicitNote notCompleteNote = dimPresentation.CachedImplicitNotes[oldNote];
                if (notCompleteNote == null)
                {
                    return false;
                }

                IDimensionCurveNoteFrame notCompleteNoteFrame = notCompleteNote.EvaluatedFrame as IDimensionCurveNoteFrame;
                if (notCompleteNoteFrame == null)
                {
                    return false;
                }

                // Half the width is added along the frame's DirX and half the height removed along
                // DirY, which gives the box centre when the frame origin is the top-left corner of
                // the note.
                Point3D  oldPointModelSpace = modifyNote.Frame.Origin + 0.5 * modifyNote.Width * modifyNote.Frame.DirX - 0.5 * modifyNote.Height * modifyNote.Frame.DirY;
                Point3D oldPointSheetSpace;

                Matrix transform = drawingView.TransformToSheet;
                // A line through that point along the note's normal is carried into sheet space
                // and cut with the annotation plane, giving the note's point on the sheet.
                ILine oldPointInDrawingSpace = (new Line(oldPointModelSpace, modifyNote.Frame.DirZ)).CreateTransformedCopy(transform);

                plane.TryGetPointInPlane(oldPointInDrawingSpace, out oldPointSheetSpace);

                //get Dim trimmed curve
                ITrimmedCurve oldTrimCurve = modelPresentation.DimensionCurve;
                if (oldTrimCurve == null)
                {
                    return false;
                }

                // The note's offset is read as a parameter on the old curve's interval and divided
                // by the span to give a fraction. Example: parameter 3 on a span of 12 gives 0.25,
                // and the new note is placed at 0.25 of the new curve's span.
                double param = modifyNoteFrame.GetIntervalOffset(modifyNote).GetParameter(oldTrimCurve.Interval);
                if (oldTrimCurve.Interval.IsEmpty)
                {
                    return false;
                }

                double proportion = param / oldTrimCurve.Interval.Span;

                //get new Dim trimmed curve
                ITrimmedCurve newTrimCurve = dimPresentation.DimensionCurve;
                if (newTrimCurve == null)
                {
                    return false;
                }

                newTrimCurve.ProjectPointToCurve(oldPointSheetSpace);

                //set note frame to correct proportion on new curve
                notCompleteNote.EvaluatedFrame = new LeaderCurveNoteFrame(
                    notCompleteNote,
                    dimPresentation,
                    new SymmetricIntervalOffset(newTrimCurve.Interval, newTrimCurve.Interval.Span * proportion),
                    notCompleteNoteFrame
                    );                
            }

            //calling this function returns false if there is a problem with the dimPresentation
            if (!dimPresentation.IsValid)
            {
                return false;
            }

            // The stale invalid presentation is removed only after the new one has proved valid.
            if (oldDimPresentation != null)
            {
                oldDimPresentation.Delete();
            }

            TryAddScaleOverrideForNotes(dimPresentation, drawingView);

            return true;
        }

        /// <summary>
        /// Requires an active drawing-sheet context in the window, then delegates to the overload
        /// without a window.
        /// </summary>
        public static bool TryShowDimensionInView(
            IInteractionWindow window,
            IDrawingView drawingView,
            IDimensionPresentation modelPresentation,
            out IDimensionPresentation dimPresentation)
        {
            dimPresentation = null;

            IDrawingSheetContext sheetContext = window.GetActiveContext<IDrawingSheetContext>();
            if (sheetContext == null)
            {
                return false;
            }

            IDrawingSheet sheet = sheetContext.Sheet;
            IDrawingSheet temp = drawingView.Parent;

            return TryShowDimensionInView(drawingView, modelPresentation, out dimPresentation);
        }

        /// <summary>
        /// Maps a picked object to the space dimensions are stored in. An object not shown through
        /// a drawing view is returned as it is, with the identity transform and no view. Otherwise
        /// the view is taken from the occurrence path, which must be exactly one level deep; the
        /// root model becomes the view's root part master and the transform is the view's sheet
        /// transform. On failure every out is cleared.
        /// </summary>
        public static bool TryConvertToDimensionSpace(
            IEvaluation pickedEval,
            IEvaluation pickedRootModel,
            out IEvaluation dimensionSpaceEval,
            out IEvaluation dimensionSpaceRootModel,
            out Matrix dimensionToDisplayTransform,
            out IDrawingView view)
        {
            IList<IInstance> dimensionToDisplayPath = null;

            dimensionSpaceEval = ConvertToModelSpace(pickedEval, out dimensionToDisplayPath);

            if (dimensionSpaceEval == pickedEval)
            {
                dimensionSpaceRootModel = pickedRootModel;
                dimensionToDisplayTransform = Matrix.Identity;
                view = null;

                return true;
            }

            if (!TryGetViewFromPathToModelSpace(dimensionToDisplayPath, out view))
            {
                dimensionSpaceRootModel = null;
                dimensionSpaceEval = null;
                dimensionToDisplayTransform = Matrix.Identity;
                view = null;

                return false;
            }

            dimensionSpaceRootModel = view.RootPartMaster;
            dimensionToDisplayTransform = view.TransformToSheet;
            return true;
        }

        /// <summary>
        /// Accepts a part directly or the root part of a design; anything else gives null.
        /// </summary>
        public static IPart ViewModelToRootPart(IEvaluation eval)
        {
            if (eval is IPart)
            {
                return (IPart)eval;
            }

            if (eval is IDesign)
            {
                return ((IDesign)eval).RootPart;
            }

            return null;
        }

        /// <summary>
        /// Measures the view's root part master with the view's sheet, without clipping.
        /// </summary>
        public static Box GetModelBoundingBox(IDrawingView view, Matrix trans)
        {
            return GetModelBoundingBox(view.RootPartMaster, trans, view.Parent);
        }

        /// <summary>
        /// The clipped variant for the same part and sheet.
        /// </summary>
        public static Box GetClippedModelBoundingBox(IDrawingView view, Matrix trans)
        {
            return GetClippedModelBoundingBox(view.RootPartMaster, trans, view.Parent);
        }

        /// <summary>
        /// The part's box with no sheet, so no sheet's overrides or settings apply to its sketches.
        /// </summary>
        public static Box GetModelBoundingBox(IPart part, Matrix trans)
        {
            return GetModelBoundingBox(part, trans, null);
        }

        /// <summary>
        /// Builds a temporary render list for the model-space part under trans through a pseudo
        /// view, then measures it. The list is already built with trans, so it is measured with the
        /// identity matrix to avoid applying trans twice. A null part gives Box.Empty.
        /// </summary>
        public static Box GetModelBoundingBox(IPart part, Matrix trans, IDrawingSheet sheet)
        {
            if (part == null)
            {
                return Box.Empty;
            }

            // The part is taken out of any drawing-view occurrence first, so the box is that of
            // the model itself.
            part = ConvertToModelSpace(part);
            IAbstractView partView = new PsuedoViewForGetRenderList(part, trans);
            RenderList renderList = null;
            RenderListBuildData buildData = new RenderListBuildData(partView, part, EmptyArray<IComponent>.Default, trans, null, null);

            // renderList starts as null, so the rebuild creates a new list, seeded from any
            // incomplete list registered for the pseudo view's id.
            RebuildRenderList(part.Context.Document, buildData, partView.PersistentId, ref renderList);

            return GetModelBoundingBox(renderList, Matrix.Identity, sheet, false);
        }

        /// <summary>
        /// Same as above, but measures the clipped body displays where there are any.
        /// </summary>
        public static Box GetClippedModelBoundingBox(IPart part, Matrix trans, IDrawingSheet sheet)
        {
            if (part == null)
            {
                return Box.Empty;
            }

            part = ConvertToModelSpace(part);
            IAbstractView partView = new PsuedoViewForGetRenderList(part, trans);
            RenderList renderList = null;
            RenderListBuildData buildData = new RenderListBuildData(partView, part, EmptyArray<IComponent>.Default, trans, null, null);

            RebuildRenderList(part.Context.Document, buildData, partView.PersistentId, ref renderList);

            return GetClippedModelBoundingBox(renderList, Matrix.Identity, sheet, false);
        }

        /// <summary>
        /// Passes a fresh empty update state and body box, so the body-box cache of the general
        /// method is not shared between calls.
        /// </summary>
        public static Box GetModelBoundingBox(RenderList renderList, Matrix additionalTrans, IDrawingSheet sheet, bool convertToModel)
        {
            Box modelBoxtemp;
            Box unclippedBodyBox = Box.Empty;
            BodyDisplayUpdateState unclippedModelBoxUpdateState = BodyDisplayUpdateState.Empty;

            GetModelBoundingBox(
                renderList, 
                additionalTrans, 
                sheet, 
                convertToModel, 
                GetUnclippedBodyBoundingBox,
                ref unclippedModelBoxUpdateState,
                ref unclippedBodyBox,
                out modelBoxtemp);

            return modelBoxtemp;
        }

        /// <summary>
        /// The clipped counterpart, with the same fresh state.
        /// </summary>
        public static Box GetClippedModelBoundingBox(RenderList renderList, Matrix additionalTrans, IDrawingSheet sheet, bool convertToModel)
        {
            Box modelBoxtemp;
            Box unclippedBodyBox = Box.Empty;
            BodyDisplayUpdateState unclippedModelBoxUpdateState = BodyDisplayUpdateState.Empty;

            GetModelBoundingBox(
                renderList, 
                additionalTrans, 
                sheet, 
                convertToModel, 
                GetClippedBodyBoundingBox, 
                ref unclippedModelBoxUpdateState,
                ref unclippedBodyBox,
                out modelBoxtemp);

            return modelBoxtemp;
        }

        /// <summary>
        /// Signature for measuring one render part item's bodies under its total transform; the
        /// unclipped and clipped getters below match it.
        /// </summary>
        public delegate Box BodyBoundingBoxGetter(bool convertToModel, RenderPartItem partItem, Matrix totalTrans);

        /// <summary>
        /// Joins a cached body box with the sketch and annotation boxes of every part. The body box
        /// is recomputed through bBoxGetter only when the render list's update state differs from
        /// the state the caller passed in, and that state is updated afterwards. Sketches and
        /// model-space datum annotations are measured on every call. The result is the union of
        /// both boxes.
        /// </summary>
        public static void GetModelBoundingBox(RenderList renderList, Matrix additionalTrans, IDrawingSheet sheet, bool convertToModel,
                                BodyBoundingBoxGetter bBoxGetter,
                                ref BodyDisplayUpdateState unclippedModelBoxUpdateState, ref Box unclippedBodyBox, out Box unclippedModelBox)
        {
            bool needBodyBoundingBoxUpdateState;
            Box tmpBox = new Box();

            // Matching states mean the caller's unclippedBodyBox is still current and is reused
            // unchanged; otherwise it is reset and rebuilt in the loop.
            if (renderList.OverallBodyDisplayAndOrientationUpdateState == unclippedModelBoxUpdateState)
            {
                needBodyBoundingBoxUpdateState = false;
            }
            else
            {
                needBodyBoundingBoxUpdateState = true;
                unclippedBodyBox = new Box();
            }

            foreach (RenderPartItem partItem in renderList.Parts)
            {
                // additionalTrans is applied outside each part's own transform.
                Matrix totalTrans = additionalTrans * partItem.Transform;

                if (needBodyBoundingBoxUpdateState)
                {
                    unclippedBodyBox += bBoxGetter(convertToModel, partItem, totalTrans);
                }

                // Sketches and datum notes come from the part's master. A missing or deleted
                // master adds nothing.
                IPart tmpPart = partItem.Part.GetMaster<IPart>();
                if (tmpPart != null && !tmpPart.IsDeleted)
                {
                    tmpBox += DesignScene.GetSinglePartSketchBoundingBox(tmpPart, totalTrans, true, sheet, sheet);

                    foreach (IDatum datum in tmpPart.Datums)
                    {
                        foreach (IAnnotation datumNote in datum.GetChildren<IAnnotation>())
                        {
                            // Only annotations that live in model space are counted.
                            if (datumNote.CosmeticSpace == CosmeticSpaceType.ModelSpace)
                            {
                                tmpBox += datumNote.GetBoundingBox(totalTrans);
                            }
                        }
                    }
                }
            }

            unclippedModelBox = Box.Unite(unclippedBodyBox, tmpBox);
            // Storing the current state lets the next call with the same ref variables skip the
            // body pass.
            unclippedModelBoxUpdateState = renderList.OverallBodyDisplayAndOrientationUpdateState;
        }

        /// <summary>
        /// Joins the boxes of all bodies and meshes of one part item under its total transform.
        /// </summary>
        public static Box GetUnclippedBodyBoundingBox(bool convertToModel, RenderPartItem partItem, Matrix totalTrans)
        {
            Box modelBoxtemp = new Box();

            foreach (RenderBodyItem bodyItem in partItem.Bodies)
            {
                modelBoxtemp += GetUnclippedBox(convertToModel, bodyItem, totalTrans);
            }

            foreach (RenderBodyItem meshItem in partItem.Meshes)
            {
                modelBoxtemp += GetMeshBox(convertToModel, meshItem, totalTrans);
            }

            return modelBoxtemp;
        }

        /// <summary>
        /// A mesh counts only when it is live and has an actual body display; its master transform
        /// is applied inside totalTrans.
        /// </summary>
        private static Box GetMeshBox(bool convertToModel, RenderBodyItem meshItem, Matrix totalTrans)
        {
            IMesh meshObj = meshItem.Evaluation as IMesh;
            if (meshObj != null && !meshObj.IsDeleted)
            {
                BodyDisplay bodyDisp = meshItem.ActuialBodyDisplay;
                if (bodyDisp != null)
                {
                    return bodyDisp.GetBoundingBox(totalTrans * meshObj.MasterTransform);
                }
            }

            return Box.Empty;
        }

        /// <summary>
        /// Prefers the scene's body display for the body, converted to model space when asked, and
        /// falls back to the display stored on the render item. An item with neither gives an empty
        /// box.
        /// </summary>
        private static Box GetUnclippedBox(bool convertToModel, RenderBodyItem bodyItem, Matrix totalTrans)
        {
            IBodyDisplay bodyDisp = null;
            IDesignBody body = bodyItem.Body;

            if (body != null && !body.IsDeleted)
            {
                if (convertToModel)
                {
                    body = ConvertToModelSpace(body);
                }

                bodyDisp = GraphicsSceneContext.GetBodyDisplay(body);
            }

            if (bodyDisp == null) //tries to get optimized disp
            {
                bodyDisp = bodyItem.BodyDisplay;
            }

            if (bodyDisp != null)
            {
                return bodyDisp.GetBoundingBox(totalTrans);
            }
            else
            {
                return Box.Empty;
            }
        }

        /// <summary>
        /// Bodies shown through a clipped proxy are measured by the proxy's actual display; other
        /// bodies use the unclipped measurement. Meshes are measured unclipped in every case.
        /// </summary>
        public static Box GetClippedBodyBoundingBox(bool convertToModel, RenderPartItem partItem, Matrix totalTrans)
        {
            Box modelBoxtemp = new Box();

            foreach (RenderBodyItem bodyItem in partItem.Bodies)
            {
                ClippedDesignDisplay.ClippedBodyDisplayProxy bodyProxy = bodyItem.BodyDisplay as ClippedDesignDisplay.ClippedBodyDisplayProxy;

                if (bodyProxy != null)
                {
                    // A proxy with no actual display adds nothing, rather than falling back to the
                    // unclipped box.
                    IBodyDisplay bodyDisplay = bodyProxy.GetActualBodyDisplay(false);

                    if (bodyDisplay != null)
                    {
                        modelBoxtemp += bodyDisplay.GetBoundingBox(totalTrans);
                    }
                }
                else
                {
                    modelBoxtemp += GetUnclippedBox(convertToModel, bodyItem, totalTrans);
                }
            }

            foreach (RenderBodyItem meshItem in partItem.Meshes)
            {
                modelBoxtemp += GetMeshBox(convertToModel, meshItem, totalTrans);
            }

            return modelBoxtemp;
        }

        /// <summary>
        /// Rebuild entry point without a re-entrancy flag from the caller.
        /// </summary>
        public static void RebuildRenderList(IDocument doc, RenderListBuildData data, PersistentId persistentId, ref RenderList renderList)
        {
            bool inUpdate = false;
            RebuildRenderList(doc, data, persistentId, ref renderList, ref inUpdate);
        }

        /// <summary>
        /// Rebuild entry point that shares the caller's re-entrancy flag.
        /// </summary>
        public static void RebuildRenderList(IDocument doc, RenderListBuildData data, PersistentId persistentId, ref RenderList renderList, ref bool inUpdate)
        {
            RebuildOrInitializeRenderList(doc, data, persistentId, true, ref renderList, ref inUpdate);
        }

        /// <summary>
        /// Initialize entry point: a null list is created and seeded, but the build step below is
        /// skipped unless a list already existed.
        /// </summary>
        public static void InitializeRenderList(IDocument doc, RenderListBuildData data, PersistentId persistentId, ref RenderList renderList)
        {
            bool inUpdate = false;
            RebuildOrInitializeRenderList(doc, data, persistentId, false, ref renderList, ref inUpdate);
        }

        /// <summary>
        /// Makes renderList match data. A null list is created and seeded from any incomplete
        /// render list registered for the document and persistent id. An existing list is marked
        /// for update when it was built from partial data and full data are now offered. If an
        /// update is needed or the build data are not compatible, and no build is running, a new
        /// list is built and replaces the old one. On a rebuild of the same drawing view it shares
        /// section bodies with the old list.
        /// </summary>
        private static void RebuildOrInitializeRenderList(IDocument doc, RenderListBuildData data, PersistentId persistentId, bool rebuild, ref RenderList renderList, ref bool inUpdate)
        {
            // An existing list always takes the rebuild path, so rebuild=false matters only when
            // the list is null.
            if (renderList != null)
            {
                rebuild = true;
            }

            if (renderList == null)
            {
                renderList = new RenderList(null);
                RenderListIncomplete renderListIncomplete;

                TargetId<PersistentId> id = new TargetId<PersistentId>(doc, persistentId);
                if (GraphicsSceneContext.RenderListsIncomplete.TryGetValue(id, out renderListIncomplete))
                {
                    renderList.BuildRenderList(renderListIncomplete, data);
                }
            }
            else if (renderList.BuildData != null && renderList.BuildData.HasPartialData && !data.HasPartialData && !renderList.NeedUpdate)
            {
                // Old partial data with new complete data forces an update even when the data look
                // compatible.
                renderList.NeedUpdate = true;
            }

            if (renderList.NeedUpdate || !data.IsCompatibleWith(renderList.BuildData))
            {
                // inUpdate stops re-entry: a nested call during a build leaves the list as it is,
                // and the finally block clears the flag even if the build throws.
                if (!inUpdate)
                {
                    try
                    {
                        inUpdate = true;

                        // The new list is built into a temporary seeded from the current one, so
                        // the old list stays usable until the swap.
                        RenderList tempRenderList = new RenderList(renderList);

                        //get the view with possible auto update pref and call the correct buildrenderlist
                        if (rebuild)
                        {
                            // we rebuild the render list so we force all body displays to be reloaded without setting their dirty flag
                            bool clippedDisplayDirty = TryResetClippedBodyDisplay(data.View);

                            IDrawingView asDrawingView = data.View as IDrawingView;
                            // Clipping is requested for data without a drawing view and for
                            // drawing views that have a clipping boundary.
                            tempRenderList.BuildRenderList(data, asDrawingView == null || asDrawingView.BoundaryType != ClippingBoundaryType.None);

                            if (asDrawingView != null)
                            {
                                // Section bodies are shared only when the previous list was built
                                // for this same view, and only for the first cross section in the
                                // view's table that has a section result.
                                if (renderList.BuildData != null && renderList.BuildData.View == asDrawingView)
                                {
                                    IDictionary<ICrossSection, IViewCrossSectionInfo> crossSectionInfoTable = asDrawingView.CrossSectionInfoTable;
                                    if (crossSectionInfoTable.Count > 0)
                                    {
                                        ICrossSection xSec = crossSectionInfoTable.Keys.GetFirstMember();
                                        IDesignSection designSection;
                                        if (DrawingSectionDatabase.Instance.TryGetResult(asDrawingView, xSec, out designSection))
                                        {
                                            tempRenderList.TryShareVisibleBodySectionList(renderList, designSection, RenderPasses.RenderSections);
                                        }
                                    }
                                }
                            }

                            // The old list is emptied before the reference is replaced by the new
                            // one.
                            renderList.Clear();

                            // DirtyFlags.ClippedBodyDisplay is only set when a render list rebuild is requested
                            renderList = tempRenderList;
                            // When the clipped display was dirty, the post-processing context is
                            // invalidated and updated at once with the new list.
                            if (clippedDisplayDirty && asDrawingView != null)
                            {
                                IPostProcessingRenderingContext ppContext = asDrawingView.GetPostProcessingContext(false);
                                if (ppContext != null)
                                {
                                    // the body display is dirty, force an update to prevent the daisy effect
                                    ppContext.Invalidate(true);
                                    ppContext.Update(renderList, RenderingModeQualityFlags.FixedPassCount2D);
                                }
                            }
                        }
                    }
                    finally
                    {
                        inUpdate = false;
                    }
                }
            }
        }

        /// <summary>
        /// Reads and clears the dirty flag of the view's clipped body display, and reports the
        /// value it had. Views that are not drawing views give false.
        /// </summary>
        private static bool TryResetClippedBodyDisplay(IAbstractView abstractView)
        {
            IDrawingView view = abstractView as IDrawingView;

            if (view == null)
            {
                return false;
            }

            bool isDirty = false;

            // reset the force passes
            ClippedDesignDisplay clippedDisplay = SessionClippedBodyDisplayTable.Instance.DemandResult(view);
            if (clippedDisplay != null)
            {
                isDirty = clippedDisplay.IsDirty;
                clippedDisplay.IsDirty = false;
            }

            return isDirty;
        }

        /// <summary>
        /// Centres the note's first paragraph, sets its font size to the default text height times
        /// the detail-name ratio, and appends a reference showing the detail view's name. The same
        /// size is then applied to the whole selection so the inserted reference gets it too. The
        /// note's first run must be a regular text run; otherwise regularTextRun is null and the
        /// insert throws.
        /// </summary>
        public static void CreateDetailViewNameTextReference(INote note, IDrawingView detailView)
        {
            Argument.IsNotNull("detailView", detailView);
            IDetailSettings settings = DetailSettingsHelper.GetSettings(note);

            IList<ITextParagraph> paragraphs = note.NoteText.Paragraphs;
            IRegularTextRun regularTextRun = paragraphs[0].Runs[0] as IRegularTextRun;

            #region Set Alignment
            //set up note alignment
            paragraphs[0].Properties.TextAlign = TextAlignType.Center;
            #endregion

            #region Set Font
            //set the font height
            note.NoteText.SelectAll();

            // Example: a default text height of 3.5 and a ratio of 2 give a font size of 7.
            paragraphs[0].Properties.TextProperties.FontSize = settings.DefaultTextHeight * settings.DetailViewNameTextHeightRatio;
            #endregion

            regularTextRun.InsertReference(-1, new DrawingViewDetailNameTextReference(detailView), false, false);

            #region Set Font
            //set the font height
            note.NoteText.SelectAll();

            // The size is set again through the selection after the reference is inserted, so the
            // new run carries it as well.
            FontProperties textToSet = new FontProperties();
            textToSet.FontSize = settings.DefaultTextHeight * settings.DetailViewNameTextHeightRatio;
            note.NoteText.ChangeSelectionFontProperties(textToSet);

            note.NoteText.ClearSelection();
            #endregion
        }

        /// <summary>
        /// Creates a note under the presentation, fills it with the detail-name reference, gives it
        /// a DetailViewBoundaryFrame built from 0.5, 0 and the text's width, and updates the
        /// presentation.
        /// </summary>
        public static INote CreateDetailViewPresentationTextNote(IDetailViewPresentation presentation)
        {
            Argument.IsNotNull("presentation", presentation);

            INote note = Note.Create(presentation);
            CreateDetailViewNameTextReference(note, presentation.DetailView);
            note.EvaluatedFrame = new DetailViewBoundaryFrame(0.5, 0, note.NoteText.Width, null);
            presentation.Update();

            return note;
        }

        /// <summary>
        /// Same as above when the caller does not need the note.
        /// </summary>
        public static void CreateDetailViewPresentationText(IDetailViewPresentation presentation)
        {
            INote note = DrawingViewHelper.CreateDetailViewPresentationTextNote(presentation);
        }

        /// <summary>
        /// Boundary shape: circular when the presentation has a circle boundary, rectangular
        /// otherwise.
        /// </summary>
        private enum DetailViewPresentationType
        {
            Circular,
            Rectangular
        }

        /// <summary>
        /// Produces the polylines, trimmed curves and arrow heads that draw a detail view's
        /// boundary. With no note, or when the note is placed inside the detail view, the whole
        /// circle or every boundary curve is output. Otherwise the boundary is cut where it runs
        /// under the note's box: for a circle the longer arc is kept and trimmed for arrow heads at
        /// both ends; for a rectangle each side is cut at the box, with arrow heads at the cuts.
        /// Results are appended to the caller's collections, which are not cleared.
        /// </summary>
        public static void MakeDetailViewPresentationDisplay(IHasDetailViewDisplay presentation, IPlane plane,
                                            INote textNote, ICollection<Point3D[]> lineChains,
                                            ICollection<ArrowHeadDisplay> arrowHeads,
                                            ICollection<ITrimmedCurve> outputTrimCurves)
        {
            // The note's boundary frame gives which curve of the path the note sits on and the
            // fraction along it.
            double? detailBoundaryNeedsThisParam = null;
            int tmpIndex = 0;
            CompositeCurve pathOfIntersection = presentation.CompositeCurve;

            if (pathOfIntersection == null)
            {
                return;
            }

            bool useTextDimForClosure = true;
            IDetailViewBoundaryFrame boundaryFrame = null;

            if (textNote != null)
            {
                boundaryFrame = textNote.EvaluatedFrame as IDetailViewBoundaryFrame;

                if (boundaryFrame != null)
                {
                    useTextDimForClosure = boundaryFrame.UseNominalTextBox;
                    tmpIndex = boundaryFrame.TrimmedCurveIndex;

                    // An out-of-range curve index is clamped to the last curve, and an empty path
                    // stops drawing. Example: index 5 on a four-curve path uses curve 3.
                    if (tmpIndex >= pathOfIntersection.TrimmedCurves.Count || tmpIndex < 0)
                    {
                        tmpIndex = pathOfIntersection.TrimmedCurves.Count - 1;
                        if (tmpIndex < 0)
                        {
                            return;
                        }
                    }

                    detailBoundaryNeedsThisParam = boundaryFrame.Proportion;
                }
                else
                {
                    // A note whose frame is not a boundary frame draws nothing.
                    return;
                }

                if (detailBoundaryNeedsThisParam == null)
                {
                    return;
                }
            }

            DetailViewPresentationType type = DetailViewPresentationType.Circular;
            IDetailSettings settings = DetailSettingsHelper.GetSettings(presentation);
            double arrowLength = settings.LeaderArrowLength;
            double width = settings.LeaderArrowWidth;

            TextSideConnectPointLocation termSide = TextSideConnectPointLocation.Left;
            bool notesOnArrow = (termSide == TextSideConnectPointLocation.AboveArrow) || (termSide == TextSideConnectPointLocation.BelowArrow);

            // Maps plane coordinates to sheet coordinates; the inverse brings boundary points into
            // the plane so the note can be offset there.
            Matrix placementTransform = Matrix.CreateTransformToFrame(plane.Origin, plane.DirX, plane.DirY);
            Matrix placementTransformInverse = placementTransform.Inverse;

            ICircle boundary = presentation.CircleBoundary;
            // Without a circle boundary the presentation is drawn as a rectangle along the path.
            if (boundary == null)
            {
                if (pathOfIntersection != null)
                {
                    type = DetailViewPresentationType.Rectangular;
                }
                else
                {
                    return;
                }
            }

            double? scale = null;
            Matrix scaleMatrix = null;
            double? beforeTextWidth = null;
            Point3D? leftPoint = null;
            double? positionOfGap = null;
            Point3D? rightPoint = null; //in sheetspace;

            if (textNote != null)
            {
                // Note measurements are scaled from text units into model units by the note's
                // model scale.
                scale = textNote.TransformToModelScale;
                scaleMatrix = Matrix.CreateScaleAboutPoint(scale.Value, Point3D.Origin);
                beforeTextWidth = textNote.NoteText.IntrinsicWidth * scale;
                double? textHeight = textNote.NoteText.Height * scale;
                leftPoint = scaleMatrix * PlanarDimensionDisplayHelper.GetLeftConnectPoint(textNote.NoteText, termSide);
                rightPoint = scaleMatrix * PlanarDimensionDisplayHelper.GetRightConnectPoint(textNote.NoteText, termSide);
                positionOfGap = PlanarDimensionDisplayHelper.GetTextTopToDimensionLineDistance(notesOnArrow, textNote, leftPoint.Value, DimensionTolerance.None, useTextDimForClosure);
            }

            Point3D? drawToHere = null;
            Point3D? startPoint = null;
            ICurveEvaluation startCurveEvaluation = null;
            ICurveEvaluation endCurveEvaluation = null;
            ITrimmedCurve tmpCurve = null;
            ITrimmedCurve tmpCurve2 = null;
            Direction? tempDir = null;
            Direction? tempDir2 = null;

            ITrimmedCurve trimmedCurve = null;

            switch (type)
            {
                case DetailViewPresentationType.Circular:
                    trimmedCurve = new TrimmedCurve(boundary, new Interval(0, System.Math.PI * 2.0));
                    break;
                case DetailViewPresentationType.Rectangular:
                    trimmedCurve = pathOfIntersection.TrimmedCurves[tmpIndex];
                    break;
                default:
                    return;
            }

            if (textNote != null)
            {
                Point3D clipPointTemp = trimmedCurve.EvalProportion(detailBoundaryNeedsThisParam.Value).Point;
                Point3D notePoint = placementTransformInverse * clipPointTemp;

                notePoint.X -= (beforeTextWidth.Value / 2.0);
                notePoint.Y += positionOfGap.Value;

                Point3D noteStartPoint = placementTransform * notePoint;
            }

            switch (type)
            {
                case DetailViewPresentationType.Circular:
                    // Circle with no break: the whole circle is drawn and no arrow heads are
                    // added.
                    if (settings.DetailViewNotePlacementOnBoundary == DetailViewNoteBoundaryPlacement.NotePlacedInDetailView
                        || textNote == null)
                    {
                        //have boundary for circular detail view
                        lineChains.Add(trimmedCurve.GetPolyline(GraphicsSceneContext.TessellationQuality));
                        outputTrimCurves.Add(trimmedCurve);
                        return;
                    }

                    if (textNote == null)
                    {
                        break;
                    }

                    //use rect dim curve truncation function
                    PlanarDimensionDisplayHelper.TrimDimensionCurveByRectangle(trimmedCurve, textNote, textNote.TransformToModel, out startPoint, out drawToHere, out startCurveEvaluation, out endCurveEvaluation);

                    #region Perform closure on circular detailview

                    ITrimmedCurve arcCurve = null;
                    bool arcIsFlipped = false;

                    // The circle is cut where it enters and leaves the note box. Both arcs between
                    // the two cut points are built and the longer one is kept as the visible
                    // boundary; arcIsFlipped records that it runs from drawToHere back to
                    // startPoint.
                    if (startPoint != null && drawToHere != null)
                    {
                        Arc initArc = new Arc(boundary.Origin, startPoint.Value, drawToHere.Value, plane.DirZ);
                        Arc flippedArc = new Arc(boundary.Origin, drawToHere.Value, startPoint.Value, plane.DirZ);

                        if (initArc.Length > flippedArc.Length)
                        {
                            arcCurve = initArc;
                        }
                        else
                        {
                            arcCurve = flippedArc;
                            arcIsFlipped = true;
                        }
                    }
                    else
                    {
                        // If the note does not cut the circle at two points, nothing is drawn.
                        return;
                    }


                    ITrimmedCurve leftCurve = null;
                    ITrimmedCurve rightCurve = null;

                    double radius = boundary.Radius;

                    ITrimmedCurve blankCurve = null;

                    // The arrow length becomes an angle on the circle through the chord formula
                    // 2·asin(L/2r), which needs L ≤ 2r. Example: L = 2 and r = 2 give 2·asin(0.5)
                    // = π/3.
                    if (arrowLength / 2.0 / radius <= 1.0)
                    {
                        double arrowLengthCurveAngle = 2.0 * AngleHelper.Asin(arrowLength / 2.0 / radius);

                        // tmpCurve is the whole kept arc. leftCurve and rightCurve are its first
                        // and last arrowLengthCurveAngle of angle; together with the arrow
                        // directions they let TryTrimArrowsForClosedBlank cut the arc back for the
                        // arrow heads.
                        tmpCurve = new TrimmedCurve(arcCurve.Curve, new Interval(arcCurve.Interval.Start, arcCurve.Interval.End));

                        if (arcIsFlipped == false)
                        {
                            tmpCurve2 = TrimmedCurve.Create(arcCurve.Curve, new Interval(arcCurve.Interval.Start, arcCurve.Interval.Start + arrowLengthCurveAngle));
                            leftCurve = tmpCurve2;
                            tempDir = (tmpCurve2.EndPoint - tmpCurve2.StartPoint).Direction;

                            tmpCurve2 = TrimmedCurve.Create(arcCurve.Curve, new Interval(arcCurve.Interval.End - arrowLengthCurveAngle, arcCurve.Interval.End));
                            rightCurve = tmpCurve2;
                            tempDir2 = (tmpCurve2.StartPoint - tmpCurve2.EndPoint).Direction;

                            if (PlanarDimensionDisplayHelper.TryTrimArrowsForClosedBlank
                                (settings.DefaultFillStyle, settings.DefaultFillStyle, plane,
                                arrowLength, width, arrowLength, width,
                                arcCurve.StartPoint, arcCurve.EndPoint, tempDir.Value, tempDir2.Value,
                                leftCurve, rightCurve, tmpCurve, out blankCurve))
                            {
                                lineChains.Add(blankCurve.GetPolyline(GraphicsSceneContext.TessellationQuality));
                                outputTrimCurves.Add(blankCurve);
                            }
                            else
                            {
                                // If trimming fails, nothing more is drawn, not even the arrow
                                // heads.
                                return;
                            }
                        }
                        else
                        {
                            // For a flipped arc the end pieces come from the opposite ends and are
                            // reversed, and the arc's end and start points are passed swapped, so
                            // left and right follow the visible order.
                            tmpCurve2 = TrimmedCurve.Create(arcCurve.Curve, new Interval(arcCurve.Interval.End - arrowLengthCurveAngle, arcCurve.Interval.End).Reverse);
                            leftCurve = tmpCurve2;
                            tempDir = (tmpCurve2.EndPoint - tmpCurve2.StartPoint).Direction;

                            tmpCurve2 = TrimmedCurve.Create(arcCurve.Curve, new Interval(arcCurve.Interval.Start, arcCurve.Interval.Start + arrowLengthCurveAngle).Reverse);
                            rightCurve = tmpCurve2;
                            tempDir2 = (tmpCurve2.StartPoint - tmpCurve2.EndPoint).Direction;

                            //find blank curve
                            if (PlanarDimensionDisplayHelper.TryTrimArrowsForClosedBlank
                                (settings.DefaultFillStyle, settings.DefaultFillStyle, plane,
                                arrowLength, width, arrowLength, width,
                                arcCurve.EndPoint, arcCurve.StartPoint, tempDir.Value, tempDir2.Value,
                                leftCurve, rightCurve, tmpCurve, out blankCurve))
                            {
                                lineChains.Add(blankCurve.GetPolyline(GraphicsSceneContext.TessellationQuality));
                                outputTrimCurves.Add(blankCurve);
                            }
                            else
                            {
                                return;
                            }
                        }
                    }
                    else
                    {
                        // When the arrow is longer than the circle's diameter, no arc is output;
                        // only the arrow directions are taken from the arc's end tangents.
                        if (arcIsFlipped == false)
                        {
                            tempDir = arcCurve.Evaluate(arcCurve.Interval.Start).Tangent;
                            tempDir2 = -arcCurve.Evaluate(arcCurve.Interval.End).Tangent;
                        }
                        else
                        {
                            tempDir = -arcCurve.Evaluate(arcCurve.Interval.End).Tangent;
                            tempDir2 = arcCurve.Evaluate(arcCurve.Interval.Start).Tangent;
                        }
                    }

                    #endregion
                    break;
                case DetailViewPresentationType.Rectangular:

                    #region Rectangular Detail Presentation
                    Point3D? startPoint2 = null;
                    Point3D? lineChainEnd = null;
                    ICurveEvaluation temp = null;
                    ICurveEvaluation temp2 = null;
                    List<ITrimmedCurve> curves = new List<ITrimmedCurve>();

                    // Rectangle with no break: every boundary curve is output as it is.
                    if (settings.DetailViewNotePlacementOnBoundary == DetailViewNoteBoundaryPlacement.NotePlacedInDetailView
                        || textNote == null)
                    {
                        //have boundary for rectangular detail view
                        foreach (ITrimmedCurve curve in pathOfIntersection.TrimmedCurves)
                        {
                            lineChains.Add(curve.GetPolyline(GraphicsSceneContext.TessellationQuality));
                            outputTrimCurves.Add(curve);
                        }

                        return;
                    }

                    if (textNote != null)
                    {
                        ITrimmedCurve currentCurve = null;

                        // Each side of the rectangle is tested against the note box. A fresh list
                        // per side collects the pieces that stay visible.
                        for (int index = 0; index < pathOfIntersection.TrimmedCurves.Count; index++)
                        {
                            currentCurve = pathOfIntersection.TrimmedCurves[index];
                            curves = new List<ITrimmedCurve>();

                            PlanarDimensionDisplayHelper.TrimDimensionCurveByRectangle(currentCurve, textNote, textNote.TransformToModel, out startPoint2, out lineChainEnd, out temp, out temp2);

                            #region Add arrows for boundaryCheck
                            Point3D leftPoint2;
                            Point3D rightPoint2;
                            Point3D otherCorner1;
                            Point3D otherCorner2;

                            // The corners of the note's nominal text box in model space give the
                            // bounds for the inside test below.
                            textNote.NoteText.GetNominalTextBox(0.25, textNote.TransformToModel, out otherCorner1,
                                out rightPoint2, out leftPoint2, out otherCorner2);

                            double boxXLeft = leftPoint2.X;
                            double boxYDown = leftPoint2.Y;
                            double boxXRight = rightPoint2.X;
                            double boxYUp = rightPoint2.Y;

                            // withinBox says whether the side's end point lies inside the note
                            // box. For a side cut only once it decides which end piece is kept.
                            bool withinBox = (currentCurve.EndPoint.X >= boxXLeft) && (currentCurve.EndPoint.X <= boxXRight) && (currentCurve.EndPoint.Y >= boxYDown) && (currentCurve.EndPoint.Y <= boxYUp);

                            // A side cut twice keeps both outer pieces, each shortened by one
                            // arrow length back from its cut point so the arrow head fills the
                            // gap.
                            if (startPoint2 != null && lineChainEnd != null)
                            {
                                drawToHere = lineChainEnd;
                                startPoint = startPoint2;

                                tempDir2 = (currentCurve.EndPoint - currentCurve.StartPoint).Direction;
                                tempDir = (currentCurve.StartPoint - currentCurve.EndPoint).Direction;

                                curves.Add(new LineSegment(currentCurve.StartPoint, startPoint.Value + (tempDir.Value * arrowLength)));
                                curves.Add(new LineSegment(currentCurve.EndPoint, drawToHere.Value + (tempDir2.Value * arrowLength)));
                            }
                            else if (startPoint2 != null)
                            {
                                // A side cut once: the first such cut becomes startPoint and a
                                // later one becomes drawToHere. If the side ends inside the box,
                                // the piece from its start is kept; otherwise the piece from its
                                // end. Each piece stops one arrow length short of the cut.
                                if (startPoint == null)
                                {
                                    startPoint = startPoint2;

                                    if (withinBox == true)
                                    {
                                        tempDir = (currentCurve.StartPoint - currentCurve.EndPoint).Direction;
                                        curves.Add(new LineSegment(currentCurve.StartPoint, startPoint.Value + (tempDir.Value * arrowLength)));
                                    }
                                    else
                                    {
                                        tempDir = (currentCurve.EndPoint - currentCurve.StartPoint).Direction;
                                        curves.Add(new LineSegment(currentCurve.EndPoint, startPoint.Value + (tempDir.Value * arrowLength)));
                                    }
                                }
                                else
                                {
                                    drawToHere = startPoint2;

                                    if (withinBox == true)
                                    {
                                        tempDir2 = (currentCurve.StartPoint - currentCurve.EndPoint).Direction;
                                        curves.Add(new LineSegment(currentCurve.StartPoint, drawToHere.Value + (tempDir2.Value * arrowLength)));
                                    }
                                    else
                                    {
                                        tempDir2 = (currentCurve.EndPoint - currentCurve.StartPoint).Direction;
                                        curves.Add(new LineSegment(currentCurve.EndPoint, drawToHere.Value + (tempDir2.Value * arrowLength)));
                                    }
                                }
                            }
                            else
                            {
                                // A side the note does not touch is kept whole.
                                curves.Add(currentCurve);
                            }
                            #endregion

                            foreach (ITrimmedCurve tmpTriCurve in curves)
                            {
                                lineChains.Add(tmpTriCurve.GetPolyline(GraphicsSceneContext.TessellationQuality));
                                outputTrimCurves.Add(tmpTriCurve);
                            }
                        }
                    }

                    break;
                #endregion
                default:
                    return;
            }

            // An arrow head is added at each cut point with the direction saved for it; 0 and 1
            // are passed for the start and end heads.
            if (startPoint != null)
            {
                ArrowHeadDisplay.TryCreateAddArrowHeadDisplay(arrowHeads, startPoint.Value, tempDir.Value,
                                            arrowLength, width, 0,
                                            settings.DefaultFillStyle,
                                            LeaderTerminatorShape.FullBladed);
            }

            if (drawToHere != null)
            {
                ArrowHeadDisplay.TryCreateAddArrowHeadDisplay(arrowHeads, drawToHere.Value, tempDir2.Value,
                        arrowLength, width, 1,
                        settings.DefaultFillStyle,
                        LeaderTerminatorShape.FullBladed);
            }
        }

        /// <summary>
        /// Localized strings from the project resources, exposed for labels, menus and undo names.
        /// </summary>
        public static string FromFormattedTranslatedString
        {
            get { return Properties.Resources.FromFormattedString; }
        }

        public static string FromFormattedTranslatedStringTwoArgs
        {
            get { return Properties.Resources.FromFormattedStringTwoArgs; }
        }

        public static string OrientationTypeGeneralString
        {
            get { return Properties.Resources.OrientationTypeGeneral; }
        }

        public static string OrientationTypeProjectedString
        {
            get { return Properties.Resources.OrientationTypeProjected; }
        }

        public static string OrientationTypeTopProjectedString
        {
            get { return Properties.Resources.OrientationTypeTopProjected; }
        }

        public static string OrientationTypeBottomProjectedString
        {
            get { return Properties.Resources.OrientationTypeBottomProjected; }
        }

        public static string OrientationTypeLeftProjectedString
        {
            get { return Properties.Resources.OrientationTypeLeftProjected; }
        }

        public static string OrientationTypeRightProjectedString
        {
            get { return Properties.Resources.OrientationTypeRightProjected; }
        }

        public static string DrawingViewClippingPartialString
        {
            get { return Properties.Resources.ClippingPartial; }
        }

        public static string DrawingViewClippingDetailString
        {
            get { return Properties.Resources.ClippingDetail; }
        }

        public static string DrawingViewAuxString
        {
            get { return Properties.Resources.DrawingViewAuxString; }
        }

        public static string DrawingViewProjectedString
        {
            get { return Properties.Resources.DrawingViewProjectedString; }
        }

        public static string StructureTreeOverrideNameString
        {
            get { return Properties.Resources.StructureTreeOverrideName; }
        }

        public static string ViewNameString
        {
            get { return Properties.Resources.ViewName; }
        }

        public static string ShowPrefixInStructureTreeString
        {
            get { return Properties.Resources.ShowPrefixInStructureTree; }
        }

        /// <summary>
        /// Undo labels for editing a view's override name, prefix setting and name.
        /// </summary>
        public static string ChangeOverrideUndoTag
        {
            get { return Properties.Resources.ChangeOverrideName; }
        }

        public static string ChangeShowPrefixUndoTag
        {
            get { return Properties.Resources.ChangeShowPrefix; }
        }

        public static string ChangeNameUndoTag
        {
            get { return Properties.Resources.ChangeName; }
        }


        /// <summary>
        /// A model counts as empty when it has no bodies and its sketches give an empty box. A null
        /// part, or one with no model-space root, also counts as empty.
        /// </summary>
        public static bool IsEmptyModel(IPart part)
        {
            if (part == null)
            {
                return true;
            }

            IPart rootPart = ConvertToModelSpace(part);
            if (rootPart == null)
            {
                return true;
            }

            // Any body ends the test at once, without measuring sketches.
            foreach (INominalBody body in rootPart.WalkAllBodies)
            {
                return false;
            }

            // Sketches are measured only when the part has no bodies.
            Box modelBox = DesignScene.GetPartSketchBoundingBox(rootPart, Matrix.Identity, true, null, null);

            return modelBox.IsEmpty;
        }

        /// <summary>
        /// Yields the drawing views among the views the annotation refers to, skipping views that
        /// are not drawing views.
        /// </summary>
        private static IEnumerable<IDrawingView> WalkViewRelatedAnnotationAttachedViews(IHasDrawingViewReferences viewRelated)
        {
            if (viewRelated != null)
            {
                IList<IAnnotationView> views = viewRelated.Views;
                if (views != null)
                {
                    foreach (IAnnotationView view in views)
                    {
                        IDrawingView dView = view as IDrawingView;
                        if (dView != null)
                        {
                            yield return dView;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Yields the views of the determinants of the annotation's frame when that frame is
        /// relative to a reference. Frames that are not relative to one yield nothing.
        /// </summary>
        private static IEnumerable<IDrawingView> WalkAnnotationFrameAttachedViews(IAnnotation annotation)
        {
            if (annotation != null)
            {
                IEvaluatedAnnotationFrame frame = annotation.EvaluatedFrame;
                if (frame == null)
                {
                    yield break;
                }

                if (!frame.IsRelativeToReference(annotation))
                {
                    yield break;
                }

                ICollection<IEvaluation> determinants = frame.Determinants(annotation);
                if (determinants == null)
                {
                    yield break;
                }

                foreach (IEvaluation eval in determinants)
                {
                    IDrawingView view = TryGetView(eval);

                    if (view != null)
                    {
                        yield return view;
                    }
                }
            }
        }

        /// <summary>
        /// Yields the views of a leader point's determinants; nulls and objects without a view are
        /// skipped.
        /// </summary>
        public static IEnumerable<IDrawingView> WalkLeaderPointAttachedViews(IAnnotationLeaderPoint point)
        {
            if (point != null)
            {
                ICollection<IEvaluation> evalDs = point.Determinants;
                if (evalDs == null)
                {
                    yield break;
                }

                foreach (IEvaluation eval in evalDs)
                {
                    if (eval != null)
                    {
                        IDrawingView view = TryGetView(eval);

                        if (view != null)
                        {
                            yield return view;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Walks every point of the leader in order.
        /// </summary>
        private static IEnumerable<IDrawingView> WalkLeaderAttachedViews(ILeader leader)
        {
            if (leader != null)
            {
                foreach (IAnnotationLeaderPoint point in leader.Points)
                {
                    foreach (IDrawingView dView in WalkLeaderPointAttachedViews(point))
                    {
                        yield return dView;
                    }
                }
            }
        }

        /// <summary>
        /// Handles an annotation that is itself a leader, and otherwise walks its child leaders.
        /// </summary>
        private static IEnumerable<IDrawingView> WalkLeaderAttachedViews(IAnnotationBase annotationBase)
        {
            ILeader leader = annotationBase as ILeader;
            if (leader != null)
            {
                foreach (IDrawingView dView in WalkLeaderAttachedViews(leader))
                {
                    yield return dView;
                }
            }
            else
            {
                ICollection<ILeader> possibleLeadersColl = annotationBase.GetChildren<ILeader>();
                foreach (ILeader possibleLeader in possibleLeadersColl)
                {
                    foreach (IDrawingView dView in WalkLeaderAttachedViews(possibleLeader))
                    {
                        yield return dView;
                    }
                }
            }
        }

        /// <summary>
        /// Yields the views an annotation is attached to, from three sources in turn: its view
        /// references, its frame's determinants, then its leaders. A view can appear more than once
        /// when several sources name it. Enumeration is lazy, so later sources are walked only
        /// while the caller keeps iterating.
        /// </summary>
        public static IEnumerable<IDrawingView> WalkAnnotationAttachedViews(IEvaluation eval)
        {
            if (eval != null)
            {
                IHasDrawingViewReferences viewRelated = eval as IHasDrawingViewReferences;

                IAnnotation annotation = eval as IAnnotation;

                IAnnotationBase annotationBase = eval as IAnnotationBase;

                if (viewRelated != null)
                {
                    foreach (IDrawingView aView in WalkViewRelatedAnnotationAttachedViews(viewRelated))
                    {
                        yield return aView;
                    }
                }

                if (annotation != null)
                {
                    foreach (IDrawingView aView in WalkAnnotationFrameAttachedViews(annotation))
                    {
                        yield return aView;
                    }
                }

                if (annotationBase != null)
                {
                    foreach (IDrawingView aView in WalkLeaderAttachedViews(annotationBase))
                    {
                        yield return aView;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the first attached view in that order, or null; only that first view is
        /// computed.
        /// </summary>
        public static IDrawingView GetFirstAnnotationAttachedView(IEvaluation eval)
        {
            foreach (IDrawingView view in WalkAnnotationAttachedViews(eval))
            {
                if (view != null)
                {
                    return view;
                }
            }

            return null;
        }

        /// <summary>
        /// Finds the view that shows an object: first the view of its occurrence, then a
        /// drawing-view parent.
        /// </summary>
        public static IDrawingView TryGetView(this IEvaluation eval)
        {
            if (eval == null)
            {
                return null;
            }

            IDrawingView view = eval.TryGetViewOfOccurrence(true);
            if (view != null)
            {
                return view;
            }

            return eval.GetParent<IDrawingView>();
        }

        /// <summary>
        /// Model-space conversion without collecting the path.
        /// </summary>
        public static IEvaluation ConvertToModelSpace(IEvaluation obj)
        {
            IList<IInstance> path;
            return ConvertToModelSpace(obj, false, out path);
        }

        /// <summary>
        /// Model-space conversion that also returns the drawing-view masters it passes through.
        /// </summary>
        public static IEvaluation ConvertToModelSpace(IEvaluation obj, out IList<IInstance> pathToMaster)
        {
            return ConvertToModelSpace(obj, true, out pathToMaster);
        }

        /// <summary>
        /// Keeps replacing an occurrence whose root instance is a drawing view with its original,
        /// until the object is no longer shown through a drawing view. With wantPath, the master of
        /// each drawing view passed is appended in the order they are met. Example: an edge seen
        /// through one view gives back the model edge and a one-item path holding that view's
        /// master.
        /// </summary>
        private static IEvaluation ConvertToModelSpace(IEvaluation obj, bool wantPath, out IList<IInstance> pathToMaster)
        {
            pathToMaster = null;
            while (obj != null)
            {
                IOccurrence occ = obj as IOccurrence;
                if (occ == null || !(occ.RootInstance is IDrawingView))
                {
                    break;
                }

                if (wantPath)
                {
                    if (pathToMaster == null)
                    {
                        pathToMaster = new List<IInstance>();
                    }

                    pathToMaster.Add(occ.RootInstance.GetMaster<IInstance>());
                }

                obj = occ.Original;
            }

            // With wantPath, an object that was never inside a drawing view gets the shared empty
            // list rather than null.
            if (wantPath && pathToMaster == null)
            {
                // Assuming that it is quicker to just check for the empty list with == reference comparison.
                pathToMaster = EmptyList<IInstance>.Default;
            }

            return obj;
        }

        /// <summary>
        /// For an occurrence shown through a drawing view, the root part is the view's displayed
        /// root part; anything else uses the object's model-space part. Null or deleted objects
        /// fail.
        /// </summary>
        public static bool TryGetRootPart(this IEvaluation obj, out IPart rootPart)
        {
            if (obj == null || obj.IsDeleted)
            {
                rootPart = null;

                return false;
            }

            IOccurrence occ = obj as IOccurrence;
            if (occ != null)
            {
                IDrawingView dView = occ.RootInstance as IDrawingView;
                if (dView != null)
                {
                    rootPart = dView.RootPart;

                    return rootPart != null;
                }
            }

            rootPart = Part.GetModelSpace(obj);

            return rootPart != null;
        }

        /// <summary>
        /// Typed model-space conversion without a path.
        /// </summary>
        public static TEvaluation ConvertToModelSpace<TEvaluation>(this TEvaluation obj)
            where TEvaluation : class, IEvaluation
        {
            IList<IInstance> path;
            return ConvertToModelSpace<TEvaluation>(obj, false, out path);
        }

        /// <summary>
        /// Typed model-space conversion with a path.
        /// </summary>
        public static TEvaluation ConvertToModelSpace<TEvaluation>(this TEvaluation obj, out IList<IInstance> pathToMaster)
            where TEvaluation : class, IEvaluation
        {
            return ConvertToModelSpace<TEvaluation>(obj, true, out pathToMaster);
        }

        /// <summary>
        /// Typed copy of the loop above. If an original is not of type TEvaluation, the as cast
        /// gives null and the result is null.
        /// </summary>
        private static TEvaluation ConvertToModelSpace<TEvaluation>(TEvaluation obj, bool wantPath, out IList<IInstance> pathToMaster)
            where TEvaluation : class, IEvaluation
        {
            pathToMaster = null;
            while (obj != null)
            {
                IOccurrence occ = obj as IOccurrence;
                if (occ == null || !(occ.RootInstance is IDrawingView))
                {
                    break;
                }

                if (wantPath)
                {
                    if (pathToMaster == null)
                    {
                        pathToMaster = new List<IInstance>();
                    }

                    pathToMaster.Add(occ.RootInstance.GetMaster<IInstance>());
                }

                obj = occ.Original as TEvaluation;
            }

            if (wantPath && pathToMaster == null)
            {
                // Assuming that it is quicker to just check for the empty list with == reference comparison.
                pathToMaster = EmptyList<IInstance>.Default;
            }

            return obj;
        }

        /// <summary>
        /// Converts to model space and then, when the object comes from another context than the
        /// drawing, maps it to its occurrence in the drawing's standard component for its root
        /// part. If there is no such component, the model-space object is returned.
        /// </summary>
        public static TEvaluation ConvertToModelOrStandardComponentSpace<TEvaluation>(IDrawing drawing, TEvaluation obj)
            where TEvaluation : class, IEvaluation
        {
            if (obj == null)
            {
                return null;
            }

            obj = ConvertToModelSpace<TEvaluation>(obj);
            if (drawing != null && obj.Context != drawing.Context)
            {
                IPart rootPart = Part.GetModelSpace(obj);
                IStandardComponent comp;
                if (rootPart != null && drawing.TryGetStandardComponent(rootPart, out comp))
                {
                    obj = comp.GetOccurrence(obj);
                }
            }

            return obj;
        }

        /// <summary>
        /// True if any object is deleted, or, when a sheet is given, if any object lies on a
        /// different sheet. Objects whose sheet cannot be found do not count as on another sheet.
        /// The sequence is enumerated twice.
        /// </summary>
        public static bool AnyDeletedOrOnAnotherSheet<TEvaluation>(IEnumerable<TEvaluation> evals, IDrawingSheet sheet)
            where TEvaluation : class, IEvaluation
        {
            if (evals == null)
            {
                return false;
            }

            // If all elements are not deleted, only then do we check the sheets
            foreach (TEvaluation eval in evals)
            {
                if (eval.IsDeleted)
                {
                    return true;
                }
            }

            if (sheet != null)
            {
                foreach (TEvaluation eval in evals)
                {
                    IDrawingSheet evalSheet;
                    if (eval.TryGetSheet(out evalSheet))
                    {
                        if (evalSheet != sheet)
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// True as soon as one object is deleted; a null sequence gives false.
        /// </summary>
        public static bool AnyDeleted<TEvaluation>(IEnumerable<TEvaluation> evals)
            where TEvaluation : class, IEvaluation
        {
            if (evals == null)
            {
                return false;
            }

            foreach (TEvaluation eval in evals)
            {
                if (eval.IsDeleted)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Only a one-step path is handled, and its single instance must be a drawing view. Null,
        /// empty or longer paths give false with a null view.
        /// </summary>
        public static bool TryGetViewFromPathToModelSpace(IList<IInstance> path, out IDrawingView view)
        {
            if (path == null || path.Count < 1)
            {
                view = null;
                return false;
            }
            else if (path.Count == 1)
            {
                view = path[0] as IDrawingView;
                return view != null;
            }

            // not yet supported
            view = null;
            return false;
        }

        /// <summary>
        /// Applies a sheet-space transform to several views. A pure translation is handled as a
        /// move in the sheet plane, so placement relationships are solved again. Any other
        /// transform is combined with each view's sheet transform and written directly. Null or
        /// identity does nothing.
        /// </summary>
        public static void TransformViews(ICollection<IDrawingView> views, Matrix relativeTransInSheetSpace)
        {
            if (relativeTransInSheetSpace == null || relativeTransInSheetSpace.IsIdentity)
            {
                return;
            }

            // special case just moving
            if (relativeTransInSheetSpace.IsTranslation(false))
            {
                // make sure we have to do something
                Vector translation = relativeTransInSheetSpace.Translation.RemoveComponent(Direction.DirZ);

                // The Z part is removed first, so a translation along Z alone does nothing.
                if (!translation.Direction.IsZero)
                {
                    MoveView(views, translation);

                    return;
                }
            }
            // general transform case
            else
            {
                // First collect the transformed orientations, then do all the actual transformations, since the transformation
                // of some views might affect the relative transformation of the others.
                List<Pair<IDrawingView, Matrix>> modifiedTransforms = new List<Pair<IDrawingView, Matrix>>(views.Count);
                foreach (IDrawingView view in views)
                {
                    modifiedTransforms.Add(new Pair<IDrawingView, Matrix>(view, relativeTransInSheetSpace * view.TransformToSheet));
                }

                foreach (Pair<IDrawingView, Matrix> viewXformPair in modifiedTransforms)
                {
                    ((ITransformInstance)viewXformPair.First).Transform = viewXformPair.Second;
                }
            }
        }

        /// <summary>
        /// Moves views by a translation as one command, while watching annotation placements on the
        /// sheet of the first non-null view. Duplicates are removed before the move. An empty
        /// collection or a zero translation does nothing.
        /// </summary>
        public static void MoveView(ICollection<IDrawingView> views, Vector translation)
        {
            if (views == null || views.Count < 1)
            {
                return;
            }

            if (translation == Vector.Zero)
            {
                return;
            }

            IDrawingSheet sheetToWatchOn = null;
            foreach (IDrawingView view in views)
            {
                if (view != null)
                {
                    sheetToWatchOn = view.Parent;
                    break;
                }
            }

            ICollection<IDrawingView> uniqueViews = CollectionHelper.GetUniqueMembers(views);
            using (WatchAnnotationPlacementRelativeToLeaderAttachViews watcher = new WatchAnnotationPlacementRelativeToLeaderAttachViews(sheetToWatchOn))
            {
                Session.Current.ExecuteCommand(Properties.Resources.ChangeViewOrientation, new Task(new MoveViewSetTask(uniqueViews, translation).Task));
                watcher.Commit();
            }
        }

        /// <summary>
        /// Holds the views and translation so the move can be handed to the command as a delegate
        /// with no parameters.
        /// </summary>
        private class MoveViewSetTask
        {
            private readonly ICollection<IDrawingView> uniqueViews;
            private readonly Vector translation;

            public MoveViewSetTask(ICollection<IDrawingView> uniqueViews, Vector translation)
            {
                this.uniqueViews = uniqueViews;
                this.translation = translation;
            }

            public void Task()
            {
                MoveViewSet(uniqueViews, translation);
            }
        }

        /// <summary>
        /// One placement relationship to solve: dependentView is placed from determinantView
        /// through relationship. depth orders the solving, so views further from the moved set are
        /// solved later. parentView is the view whose relationship list it came from and is used
        /// when testing two relationships for being parallel.
        /// </summary>
        internal class NewtonPlacementRelationship
        {
            internal IDrawingView dependentView;
            internal IDrawingView determinantView;
            internal IDrawingView parentView;
            internal IPlacementViewRelationship relationship;
            internal int depth;
            internal int Depth
            {
                get { return depth; }
                set { depth = value; }
            }

            internal NewtonPlacementRelationship(IDrawingView dependentView, IPlacementViewRelationship relationship, IDrawingView determinantView, int depth,
                IDrawingView parentView)
            {
                this.dependentView = dependentView;
                this.relationship = relationship;
                this.determinantView = determinantView;
                this.depth = depth;
                this.parentView = parentView;
            }
        }

        /// <summary>
        /// Moves a set of views and snaps the views tied to them by aligned placement
        /// relationships. Target positions start as each moved view's position plus the
        /// translation. The relationships are then sorted by depth and solved one dependent view at
        /// a time, each using positions already worked out. Finally every stored position is
        /// written as a user position. With no relationships the views are just translated.
        /// </summary>
        private static void MoveViewSet(ICollection<IDrawingView> viewSet, Vector translation)
        {
            List<NewtonPlacementRelationship> placeRelationships = new List<NewtonPlacementRelationship>();
            DrawingViewHelper.CollectDeterminantsAndRelationships(viewSet, placeRelationships);

            if (placeRelationships.Count < 1)
            {
                // There are no driving views, attached by placement relationships, so we don't need to snap to them.
                TranslateSelectedViews(viewSet, translation);
                return;
            }

            // Sorting by depth puts views nearer the moved set first, and then by dependent Id so
            // that all relationships of one dependent sit next to each other;
            // ReverseSnapOneDependent relies on that grouping.
            placeRelationships.Sort(
                delegate(NewtonPlacementRelationship relationA, NewtonPlacementRelationship relationB)
                {
                    // First compare the depths.
                    if (relationA.depth != relationB.depth)
                    {
                        return relationA.depth - relationB.depth;
                    }

                    // If the depths are the same, then compare the dependent views.
                    if (relationA.dependentView == relationB.dependentView)
                    {
                        // For safety, we should compare the other members of the relationships. If the views are the same, then
                        // all of the other members should be the same, since a view can have just one placement relationship.
                        // So if the views are the same, then the relationships must be the same, and the sort comparison can
                        // return zero.
                        return 0;
                    }

                    // If the views are the same depth but different views, then compare their Id's to ensure a well-ordered set.
                    return relationA.dependentView.Id.CompareTo(relationB.dependentView.Id);
                });

            // Dictionary containing all of the intermediate positions for the dependent views.
            IDictionary<IDrawingView, Point3D> newPositions = new Dictionary<IDrawingView, Point3D>(viewSet.Count + placeRelationships.Count);

            // Moved views get their target positions first, so dependents snap against where the
            // moved views will be.
            foreach (IDrawingView movedView in viewSet)
            {
                newPositions[movedView] = movedView.Placement.Position + translation;
            }

            // The index advances by the number of relationships of one dependent, as returned by
            // ReverseSnapOneDependent.
            for (int i = 0; i < placeRelationships.Count; )
            {
                int newI;
                ReverseSnapOneDependent(placeRelationships, newPositions, i, out newI);
                i = newI;
            }

            foreach (KeyValuePair<IDrawingView, Point3D> pair in newPositions)
            {
                pair.Key.Placement.UserPosition = pair.Value;
            }
        }

        /// <summary>
        /// A position solved during this move is used instead of the view's current placement.
        /// </summary>
        private static Point3D GetNewPosition(IDrawingView view, IDictionary<IDrawingView, Point3D> newPositions)
        {
            Point3D position;
            if (newPositions.TryGetValue(view, out position))
            {
                return position;
            }

            return view.Placement.Position;
        }

        /// <summary>
        /// Newton problem for a dependent view with several relationships. The unknowns are its X
        /// and Y; each snap distance reported by a relationship is a residual, with its X and Y
        /// derivatives in the Jacobian. At most two residuals are filled, matching the two
        /// unknowns.
        /// </summary>
        internal class MoveViewSolver : DefaultNewtonHelper
        {
            internal IDrawingView movedView;
            internal IList<NewtonPlacementRelationship> placeRelationships;
            internal int startIndex;
            internal int endIndex;
            internal IDictionary<IDrawingView, Point3D> newPositions;

            internal MoveViewSolver(IDrawingView movedView, IList<DrawingViewHelper.NewtonPlacementRelationship> placeRelationships,
                                        int startIndex, int endIndex, IDictionary<IDrawingView, Point3D> newPositions)
            {
                this.movedView = movedView;
                this.placeRelationships = placeRelationships;
                this.startIndex = startIndex;
                this.endIndex = endIndex;
                this.newPositions = newPositions;
            }

            public override void Calculate(double[] x, double[] fvec, double[,] fjac)
            {
                // Clear the arrays before we fill them in.
                Array.Clear(fjac, 0, fjac.Length);
                Array.Clear(fvec, 0, fvec.Length);

                int distanceIndex = 0;
                for (int i = startIndex; i <= endIndex; i++)
                {
                    // The same trial point is used for every relationship in the group, and
                    // determinant views use their solved positions where there are any.
                    Point3D dependentPoint = new Point3D(x[0], x[1], 0.0);

                    foreach (SnapDistance snap in placeRelationships[i].relationship.SnapDistances(placeRelationships[i].determinantView.Placement,
                                                                                                    DrawingViewHelper.GetNewPosition(placeRelationships[i].determinantView, newPositions),
                                                                                                    dependentPoint))
                    {
                        // Any snap beyond the second is ignored.
                        if (distanceIndex >= 2)
                        {
                            break;
                        }

                        fvec[distanceIndex] = snap.distance;
                        fjac[distanceIndex, 0] = snap.dDistDX;
                        fjac[distanceIndex, 1] = snap.dDistDY;

                        ++distanceIndex;
                    }
                }
            }

            public override int MaxIteration
            {
                get
                {
                    // The Newton-solvers can get expensive for multiple reverse snaps, depending on the orientation of the views and the determinant
                    // views, since the tangent space jacobeans may be highly curved, with second derivatives as large as the first.

                    // If we iterate too many times on each snap, then the solution is dragged off course, or a failed snap is declared as the computation
                    // gets more complex.

                    // The spacing, however, is chosen as a heuristic, since it is expected to be small if it isn't just one step away from a linear solution.

                    const int maxIterationCount = 5;
                    return maxIterationCount;
                }
            }
        }

        /// <summary>
        /// Solves the dependent view of the group that starts at startIndex and returns the index
        /// after the group. A single relationship is solved by projecting the dependent's target
        /// position onto it; several are solved by Newton, starting from the view's current
        /// position.
        /// </summary>
        private static void ReverseSnapOneDependent(List<NewtonPlacementRelationship> placeRelationships,
                                                        IDictionary<IDrawingView, Point3D> newPositions,
                                                        int startIndex, out int newStartIndex)
        {
            // Example: dependents A, A, B at indices 0, 1, 2 with startIndex 0 give newStartIndex
            // 2, so the group is A's two relationships.
            newStartIndex = startIndex + 1;
            while (newStartIndex < placeRelationships.Count && placeRelationships[newStartIndex].dependentView == placeRelationships[startIndex].dependentView)
            {
                ++newStartIndex;
            }

            if (newStartIndex == startIndex + 1)
            {
                // With only one relationship, the backwards ProjectPoint evaluation is simple.
                Point3D newPoint = placeRelationships[startIndex].relationship.ProjectPoint(placeRelationships[startIndex].determinantView.Placement,
                                                                                            GetNewPosition(placeRelationships[startIndex].determinantView, newPositions),
                                                                                            GetNewPosition(placeRelationships[startIndex].dependentView, newPositions));

                // Save the result for use with other relationships.
                newPositions[placeRelationships[startIndex].dependentView] = newPoint;
            }
            else
            {
                // For a more difficult multiple reverse snap, use a Newton-Raphson solver.
                double[] solution = new double[2];

                solution[0] = placeRelationships[startIndex].dependentView.Placement.Position[0];
                solution[1] = placeRelationships[startIndex].dependentView.Placement.Position[1];

                // Only a converged solve changes anything. The solved X and Y go into the
                // dependent's user position, keeping its Z.
                if (Newton.Solve(new MoveViewSolver(placeRelationships[startIndex].dependentView, placeRelationships, startIndex, newStartIndex - 1,
                                                                                newPositions), solution) == NewtonResult.NewtonConverged)
                {
                    // Save the result for use with other relationships.
                    Point3D tempPoint = placeRelationships[startIndex].dependentView.Placement.UserPosition;
                    tempPoint[0] = solution[0];
                    tempPoint[1] = solution[1];
                    placeRelationships[startIndex].dependentView.Placement.UserPosition = tempPoint;
                }
            }
        }

        /// <summary>
        /// Plain translation, used when no view outside the set is tied to the moved views.
        /// </summary>
        private static void TranslateSelectedViews(ICollection<IDrawingView> viewSet, Vector translation)
        {
            foreach (IDrawingView selView in viewSet)
            {
                selView.Placement.UserPosition += translation;
            }
        }

        /// <summary>
        /// Starts a depth-first walk from each moved view at depth 0, sharing one visit stack
        /// across all of them.
        /// </summary>
        private static void CollectDeterminantsAndRelationships(ICollection<IDrawingView> views, IList<NewtonPlacementRelationship> placeRelationships)
        {
            IVisitStack<IDrawingView> visitStack = new VisitStack<IDrawingView>();

            foreach (IDrawingView view in views)
            {
                CollectDeterminantsAndRelationships(view, views, placeRelationships, visitStack, 0);
            }
        }

        /// <summary>
        /// Depth-first walk over aligned placement relationships. For a view not yet seen, each
        /// determinant outside the moved set gets a reversed relationship, so that determinant
        /// becomes the view to snap, and the walk continues into it at depth + 1. A determinant
        /// inside the set adds the forward relationship only when this view is outside the set. A
        /// view seen again from outside the set has its relationship depths raised, and if any rose
        /// its determinants are walked again.
        /// </summary>
        private static void CollectDeterminantsAndRelationships(IDrawingView thisView, ICollection<IDrawingView> views, IList<NewtonPlacementRelationship> placeRelationships,
                                                                IVisitStack<IDrawingView> stack, int depth)
        {
            switch (stack.GetVisitStatus(thisView))
            {
                // Already visiting this node, must be visiting the determinant views in the loop below.
                // We want to walk each node once only, and in a depth-first order.
                case VisitStatus.Visiting:
                    // A view already on the stack is skipped, which stops the walk from looping
                    // round cycles.
                    break;
                // Already visited this node, probably as a determinant view below. Just adjust the depth
                case VisitStatus.Visited:
                    {
                        // A moved view seen again needs nothing more.
                        if (views.Contains(thisView))
                        {
                            // All of our determinant views are also in the moved set,
                            // therefore the current view's placement relationship isn't needed;
                            // no action required

                            break;
                        }
                        else
                        {
                            // The view is marked as visiting again while its determinants are
                            // walked a second time, and marked visited afterwards.
                            stack.SetVisiting(thisView);

                            if (IncreaseRelationshipDepth(thisView, placeRelationships, depth))
                            {
                                foreach (IPlacementViewRelationship relationship in thisView.Placement.Relationships)
                                {
                                    if (relationship is IAlignedPlacementRelationship)
                                    {
                                        foreach (IDrawingView determinantView in relationship.Determinants<IDrawingView>(thisView.Placement))
                                        {
                                            if (!views.Contains(determinantView))
                                            {
                                                CollectDeterminantsAndRelationships(determinantView, views, placeRelationships, stack, depth + 1);
                                            }
                                        }
                                    }
                                }
                            }

                            stack.SetVisited(thisView);
                            break;
                        }
                    }

                // Not yet visited or visiting this node.
                case VisitStatus.NotVisitedOrVisiting:
                    {
                        // First visit: mark the view as visiting so a cycle back to it stops at
                        // the Visiting case.
                        stack.SetVisiting(thisView);
                        bool thisViewInViews = views.Contains(thisView);

                        foreach (IPlacementViewRelationship relationship in thisView.Placement.Relationships)
                        {
                            if (relationship is IAlignedPlacementRelationship)
                            {
                                foreach (IDrawingView determinantView in relationship.Determinants<IDrawingView>(thisView.Placement))
                                {
                                    if (views.Contains(determinantView))
                                    {
                                        // The placement relationships get calculated in a depth-first order, so only
                                        // add the current relationship, not the determinant relationships.
                                        if (!thisViewInViews)
                                        {
                                            // thisView is outside the moved set but placed from a
                                            // moved view, so thisView is the one to snap.
                                            AddRelationship(thisView, relationship, determinantView, placeRelationships, depth, thisView);
                                        }
                                    }
                                    else
                                    {
                                        // Reversed direction: the determinant that does not move
                                        // is snapped to thisView, and the walk goes on from it.
                                        AddRelationship(determinantView, relationship, thisView, placeRelationships, depth, thisView);

                                        CollectDeterminantsAndRelationships(determinantView, views, placeRelationships, stack, depth + 1);
                                    }
                                }
                            }
                        }

                        stack.SetVisited(thisView);
                        break;
                    }
            }
        }

        /// <summary>
        /// Adds a relationship for dependentView unless it already has a parallel one, or two or
        /// more non-parallel ones. The new entry takes the largest depth among the dependent's
        /// entries. When other non-parallel entries exist, all of them are raised to that depth so
        /// they sort into one group. Example: a dependent with one entry at depth 2 that gets a
        /// non-parallel one at depth 1 stores the new entry at depth 2.
        /// </summary>
        private static void AddRelationship(IDrawingView dependentView, IPlacementViewRelationship relationship, IDrawingView determinantView,
            IList<NewtonPlacementRelationship> placeRelationships, int depth, IDrawingView parentView)
        {
            int count = 0;
            int maxDepth = depth;
            bool isParallel = false;

            for (int i = 0; i < placeRelationships.Count; i++)
            {
                if (placeRelationships[i].dependentView == dependentView)
                {
                    maxDepth = Math.Max(maxDepth, placeRelationships[i].depth);

                    if (placeRelationships[i].relationship.IsParallelTo(placeRelationships[i].parentView, relationship, parentView))
                    {
                        isParallel = true;
                    }
                    else
                    {
                        count++;
                    }
                }
            }

            // This relationship can't be snapped if we already have 2 relationships with the
            // dependentView that are not parallel.
            // It might be possible that a 1st determent was added to the set, and later a 2nd
            // determinant is found that is parallel to the 1st: then we can only snap to the
            // 1st, since the 2nd is parallel to the 1st.
            if (count <= 1 && !isParallel)
            {
                placeRelationships.Add(new NewtonPlacementRelationship(dependentView, relationship, determinantView, maxDepth, parentView));
            }

            // Increase the depth of all other relationships for this dependentView to this maxDepth as to not
            // calculate it before a diffrent determinantView is calculated; and could cause an inaccurate snap.
            if (count > 0)
            {
                for (int i = 0; i < placeRelationships.Count; i++)
                {
                    if (placeRelationships[i].dependentView == dependentView)
                    {
                        placeRelationships[i].Depth = maxDepth;
                    }
                }
            }
        }

        /// <summary>
        /// Raises every entry of the view that is shallower than depth up to it, and reports
        /// whether any changed.
        /// </summary>
        private static bool IncreaseRelationshipDepth(IDrawingView view, IList<NewtonPlacementRelationship> placeRelationships, int depth)
        {
            bool increased = false;
            for (int i = 0; i < placeRelationships.Count; i++)
            {
                if (placeRelationships[i].dependentView == view && placeRelationships[i].depth < depth)
                {
                    placeRelationships[i].depth = depth;
                    increased = true;
                }
            }

            return increased;
        }




        /// <summary>
        /// Collects the arrows on the view's sheet that are drawn in the view or that define it,
        /// each only once.
        /// </summary>
        private static ICollection<ICrossSectionArrow> GetAllCrossSectionArrows(IDrawingView view)
        {
            IDrawingSheet sheet = view.Parent;
            if (sheet == null)
            {
                return EmptyCollection<ICrossSectionArrow>.Default;
            }

            List<ICrossSectionArrow> values = new List<ICrossSectionArrow>();
            foreach (ICrossSectionArrow arrow in sheet.GetChildren<ICrossSectionArrow>())
            {
                if (arrow.ArrowView == view)
                {
                    if (!values.Contains(arrow))
                    {
                        values.Add(arrow);
                    }
                }
                else
                {
                    if (arrow.CrossSectionView == view)
                    {
                        if (!values.Contains(arrow))
                        {
                            values.Add(arrow);
                        }
                    }
                }
            }

            return values;
        }

        /// <summary>
        /// Upgrades each arrow's stored data before a view property changes.
        /// </summary>
        private static void TryUpgradeCrossSectionArrows(ICollection<ICrossSectionArrow> arrows)
        {
            foreach (ICrossSectionArrow arrow in arrows)
            {
                CrossSectionArrow.TryUpgradeData(arrow);
            }
        }

        /// <summary>
        /// Runs workerDelegate on spinView inside a placement watcher for the view's sheet, after
        /// upgrading the data of the arrows linked to the view. With useCommand the change runs as
        /// a SetPropertyCommand named commandName; otherwise it runs directly in the caller's
        /// context. With refresh, the active window's scene is refreshed afterwards, first bringing
        /// the world up to date if a command left it out of date.
        /// </summary>
        public static void ChangeDrawingViewPropertySafely(IDrawingView spinView, SetPropertyDelegate<IDrawingView> workerDelegate, bool useCommand, bool refresh, string commandName)
        {
            using (WatchViewPlacementsRelativeToViewBoundingBoxes placementWatcher = new WatchViewPlacementsRelativeToViewBoundingBoxes(spinView.Parent))
            {
                ICollection<ICrossSectionArrow> crossSectionArrows = DrawingViewHelper.GetAllCrossSectionArrows(spinView);
                if (crossSectionArrows.Count > 0)
                {
                    // Might need to upgrade aligned projected/auxiliary views depending on changes
                    DrawingViewHelper.TryUpgradeCrossSectionArrows(crossSectionArrows);
                }

                if (useCommand)
                {
                    SetPropertyCommand<IDrawingView>.Execute(spinView, workerDelegate, commandName);
                }
                else
                {
                    workerDelegate(spinView);
                }

                placementWatcher.Commit();
            }

            if (refresh)
            {
                if (InteractionWindow.ActiveWindow != null)
                {
                    if (Session.Current.InCommandAndWorldIsOutOfDate)
                    {
                        Session.Current.UpdateWorldInCommand(null);
                    }

                    InteractionWindow.ActiveWindow.ActiveView.UpdateScene(UpdateSceneType.RefreshContainerOrRebuild, false, false);
                }
            }
        }

        /// <summary>
        /// LinkedToParent makes the view follow its parent's rendering, any other valid mode is set
        /// as an independent system mode, and an invalid mode changes nothing.
        /// </summary>
        public static void SetDrawingViewRenderingMode(IDrawingView mainView, DrawingViewRenderingModes mode)
        {
            SetPropertyDelegate<IDrawingView> workerDelegate =
                delegate(IDrawingView view)
                {
                    if (mode == DrawingViewRenderingModes.LinkedToParent)
                    {
                        view.SetRenderingToParent();
                    }
                    else if (mode.IsValid)
                    {
                        view.SetIndependentRenderingMode(mode.SystemRenderingMode.Value);
                    }
                };

            SetPropertyCommand<IDrawingView>.Execute(mainView, workerDelegate, Properties.Resources.ChangeViewRenderingStyle);
        }

        public static string ChangeViewAlignment
        {
            get { return Properties.Resources.ChangeViewAlignment; }
        }

        public static string ChangeViewScale
        {
            get { return Properties.Resources.ChangeViewScale; }
        }

        /// <summary>
        /// Sets an independent scale from user text. The inner call runs its own command with
        /// refresh inside this one.
        /// </summary>
        public static void SetDrawingViewScaleIndependentCommand(IDrawingView mainView, string userText)
        {
            SetPropertyDelegate<IDrawingView> workerDelegate =
                delegate(IDrawingView view)
                {
                    ChangeDrawingViewPropertySafely(mainView, innerView => innerView.Scaling.SetIndependent(userText), true, true, null);
                };

            SetPropertyCommand<IDrawingView>.Execute(mainView, workerDelegate, ChangeViewScale);
        }

        /// <summary>
        /// Renames the view; the undo label is built from the old and new names.
        /// </summary>
        public static void SetDrawingViewDetailNameCommand(IDrawingView mainView, string userText)
        {
            SetPropertyDelegate<IDrawingView> workerDelegate = view => view.ViewName = userText;
            SetPropertyCommand<IDrawingView>.Execute(mainView, workerDelegate, String.Format(Properties.Resources.RenameCommandName, mainView.ViewName, userText));
        }

        /// <summary>
        /// Sets the projection label; the undo label is built from the old and new labels.
        /// </summary>
        public static void SetDrawingViewProjectionNameCommand(IDrawingView mainView, string userText)
        {
            SetPropertyDelegate<IDrawingView> workerDelegate = view => view.ProjectionViewLabel = userText;
            SetPropertyCommand<IDrawingView>.Execute(mainView, workerDelegate, String.Format(Properties.Resources.RenameCommandName, mainView.ProjectionViewLabel, userText));
        }

        /// <summary>
        /// Renames a cross section inside a command. Empty text throws a command exception, an
        /// unchanged name returns quietly, and a name already owned by a section under the same
        /// parent throws.
        /// </summary>
        public static void SetCrossSectionNameCommand(ICrossSection mainSection, string userText)
        {
            string sectionName = String.Empty;
            SetPropertyDelegate<ICrossSection> workerDelegate =
                delegate(ICrossSection section)
                {
                    if (String.IsNullOrEmpty(userText))
                    {
                        throw CommandException.Create(Properties.Resources.CannotRenameToEmptyString);
                    }

                    CaptionHelper.TryGetName(section, out sectionName);

                    if (sectionName.Equals(userText))
                    {
                        // no need to change the name
                        return;
                    }

                    ICrossSection owner;
                    if (DrawingViewNameHelper.GetSectionNameOwner(mainSection.Parent, userText, out owner))
                    {
                        throw CommandException.Create(Properties.Resources.ExistingViewName);
                    }

                    CaptionHelper.SetName(section, userText, false, true);
                };

            SetPropertyCommand<ICrossSection>.Execute(mainSection, workerDelegate, String.Format(Properties.Resources.RenameCommandName, sectionName, userText));
        }

        /// <summary>
        /// Scale text is used when present; otherwise the numeric scale is applied.
        /// </summary>
        public static void SetDrawingViewScaleIndependentCommand(IDrawingView mainView, ScaleValuePair scaleValue)
        {
            if (!String.IsNullOrEmpty(scaleValue.ScaleText))
            {
                SetDrawingViewScaleIndependentCommand(mainView, scaleValue.ScaleText);
                return;
            }
            SetDrawingViewScaleIndependentCommand(mainView, scaleValue.Scale);
        }

        /// <summary>
        /// Sets an independent numeric scale, through the same nested command pattern as the text
        /// version.
        /// </summary>
        public static void SetDrawingViewScaleIndependentCommand(IDrawingView mainView, double scale)
        {
            SetPropertyDelegate<IDrawingView> workerDelegate =
                delegate(IDrawingView view)
                {
                    ChangeDrawingViewPropertySafely(mainView, innerView => innerView.Scaling.SetIndependent(scale), true, true, null);
                };

            SetPropertyCommand<IDrawingView>.Execute(mainView, workerDelegate, Properties.Resources.ChangeViewScale);
        }

        /// <summary>
        /// Links the view's scale to the sheet's.
        /// </summary>
        public static void SetDrawingViewScaleLinkedToSheet(IDrawingView mainView)
        {
            SetPropertyDelegate<IDrawingView> workerDelegate =
                delegate(IDrawingView view)
                {
                    ChangeDrawingViewPropertySafely(mainView, innerView => innerView.Scaling.SetLinkedToSheet(), true, true, null);
                };

            SetPropertyCommand<IDrawingView>.Execute(mainView, workerDelegate, Properties.Resources.ChangeViewScaleType);
        }

        /// <summary>
        /// Orientation change with no known old orientation.
        /// </summary>
        public static void SetDrawingViewOrientation(IDrawingView mainView, Matrix orientation)
        {
            SetDrawingViewOrientation(mainView, null, orientation);
        }

        /// <summary>
        /// Animates the view to the rotation part of orientation inside one command, starting from
        /// oldOrientation when one is given.
        /// </summary>
        public static void SetDrawingViewOrientation(IDrawingView mainView, Matrix oldOrientation, Matrix orientation)
        {
            SetPropertyDelegate<IDrawingView> workerDelegate =
                delegate(IDrawingView view)
                {
                    DrawingViewSpinProxy proxy = new DrawingViewSpinProxy(view, oldOrientation);
                    proxy.AnimateProjectionCommand(orientation.RotationElement, false);
                };

            bool isSpinningDrawingViewDebugKeySet = DebugKeys.ContainsKey("SpinningDrawingView");
            try
            {
                SetPropertyCommand<IDrawingView>.Execute(
                    mainView,
                    workerDelegate,
                    Properties.Resources.ChangeViewOrientation);
            }
            finally
            {
            }
        }

        /// <summary>
        /// Applies a named projection: it works out the matrix in the view's context, restores the
        /// named view's entity visibility if it has a view, then animates to the matrix. A null
        /// matrix leaves the view unchanged.
        /// </summary>
        public static void SetDrawingViewOrientationMode(IDrawingView mainView, NamedProjectionView projectionView)
        {
            SetPropertyDelegate<IDrawingView> workerDelegate =
                delegate(IDrawingView view)
                {
                    DrawingViewSpinProxy proxy = new DrawingViewSpinProxy(view);
                    Matrix mat = projectionView.GetProjection(mainView.Context);
                    if (mat == null)
                    {
                        return;
                    }

                    if (projectionView.ViewEval != null)
                    {
                        TryRestoreNamedViewOnDrawingView(projectionView.ViewEval, view);
                    }

                    proxy.AnimateProjectionCommand(mat, false);
                };

            bool isSpinningDrawingViewDebugKeySet = DebugKeys.ContainsKey("SpinningDrawingView");
            try
            {
                SetPropertyCommand<IDrawingView>.Execute(
                    mainView,
                    workerDelegate,
                    Properties.Resources.ChangeViewOrientation);
            }
            finally
            {
            }
        }

        /// <summary>
        /// None removes the outer cross section, Area clears the side flip on total sections, and
        /// Total sets the side flip on area sections. A missing view or an unknown choice throws
        /// inside the command.
        /// </summary>
        public static void SetDrawingViewSectionTypeCommand(IDrawingView inView, DrawingViewCrossSectionChoice type)
        {
            SetPropertyDelegate<IDrawingView> workerDelegate =
                delegate(IDrawingView view)
                {
                    if (view == null || view.IsDeleted)
                    {
                        throw Error.UnexpectedCaseException("bad view");
                    }

                    switch (type)
                    {
                        case DrawingViewCrossSectionChoice.None:
                            view.SetOuterRegionCrossSection(null);
                            break;
                        case DrawingViewCrossSectionChoice.Area:
                            #region Deals with already-assigned totalsection and sets sideflip to null
                            foreach (IViewCrossSectionInfo info in view.CrossSectionInfoTable.Values)
                            {
                                if (info.IsTotalSection)
                                {
                                    info.SideFlip = null;
                                }
                            }
                            #endregion
                            break;
                        case DrawingViewCrossSectionChoice.Total:
                            #region Convert all AreaSections to TotalSections
                            foreach (IViewCrossSectionInfo info in view.CrossSectionInfoTable.Values)
                            {
                                if (info.IsAreaSection)
                                {
                                    info.SideFlip = true;
                                }
                            }

                            #endregion
                            break;
                        default:
                            throw Error.UnexpectedCaseException("unknown DrawingViewCrossSectionChoice " + type);
                    }
                };


            SetPropertyCommand<IDrawingView>.Execute(
                inView,
                workerDelegate,
                Properties.Resources.ChangeViewSectionType);
        }

        /// <summary>
        /// Follows scale determinants until it reaches a view whose scale is independent or linked
        /// to the sheet, which is the view that sets the scale. Returns null if a view in the chain
        /// has no determinant.
        /// </summary>
        public static IDrawingView FindDeterminantView(IDrawingView drawingView)
        {
            IDrawingView det = drawingView;

            while (det.Scaling.ScaleOption != ViewScaleOptions.Independent && det.Scaling.ScaleOption != ViewScaleOptions.LinkedToSheet)
            {
                if (det.Scaling.DeterminantView == null)
                {
                    return null;
                }

                det = det.Scaling.DeterminantView;
            }

            return det;
        }

        /// <summary>
        /// The same walk, but if the chain leaves the starting view's sheet it stops at the last
        /// view on that sheet.
        /// </summary>
        public static IDrawingView FindDeterminantViewOnSameSheet(IDrawingView drawingView)
        {
            if (drawingView == null)
            {
                return null;
            }

            IDrawingView currentView = drawingView;
            while (currentView.Scaling.ScaleOption != ViewScaleOptions.Independent
                   && currentView.Scaling.ScaleOption != ViewScaleOptions.LinkedToSheet)
            {
                IDrawingView determinantView = currentView.Scaling.DeterminantView;
                if (determinantView == null)
                {
                    return null;
                }

                if (determinantView.Parent != drawingView.Parent)
                {
                    return currentView;
                }

                currentView = determinantView;
            }

            return currentView;
        }

        /// <summary>
        /// Returns the note's reference runs of type TReference whose reference is this exact view.
        /// </summary>
        public static ICollection<IReferenceTextRun> GetReferenceTextRuns<TReference>(INote note, IDrawingView view)
            where TReference : class, ITextReference
        {
            ICollection<IReferenceTextRun> matchingRuns = TextHelper.GetReferenceTextRuns<TReference>(note);
            if (matchingRuns == null || matchingRuns.Count < 1)
            {
                return EmptyCollection<IReferenceTextRun>.Default;
            }

            List<IReferenceTextRun> returnedList = new List<IReferenceTextRun>();
            foreach (IReferenceTextRun run in matchingRuns)
            {
                ITextReference textReference = run.TextReference;
                if (textReference != null && textReference.Reference == view)
                {
                    returnedList.Add(run);
                }
            }

            return returnedList;
        }

        /// <summary>
        /// Walks the note's text positions from 1, jumping over each regular run's length plus one.
        /// When the run at a position is refRun, index is one less than that position.
        /// </summary>
        private static bool FindRun(INote note, IReferenceTextRun refRun, out int index)
        {
            index = -1;
            int i = 1;
            while (true)
            {
                ITextPosition pos = note.NoteText.GetPosition(i);
                if (!pos.IsValid)
                {
                    break;
                }

                IRegularTextRun rrun;
                int offset;
                if (pos.GetRunInfo(out rrun, out offset))
                {
                    if (rrun == refRun)
                    {
                        index = i - 1;

                        return true;
                    }

                    i += rrun.TextLength + 1;
                }
                else
                {
                    i++;
                }
            }

            return false;
        }

        /// <summary>
        /// Stands for each reference run when note text is flattened for regex matching, so a
        /// reference takes exactly one character there.
        /// </summary>
        private static readonly string referenceTextRunPlaceHolder = '\u2550'.ToString();

        /// <summary>
        /// Flattens each paragraph into plain text, with one placeholder per reference run and a
        /// newline per permanent line break, and runs the regex on it. A run of any other kind
        /// makes the call return false.
        /// </summary>
        private static bool FindInNote(INote note, Regex regex, out MatchCollection matches)
        {
            matches = null;

            if (regex == null)
                return false;

            string occupiedNoteText = String.Empty;
            int i = 1;
            foreach (ITextParagraph textParagraph in note.NoteText.Paragraphs)
            {
                foreach (ITextRun textRun in textParagraph.Runs)
                {
                    if (textRun is IReferenceTextRun)
                    {
                        occupiedNoteText += referenceTextRunPlaceHolder;
                    }
                    else if (textRun is ILineBreakTextRun)
                    {
                        ILineBreakTextRun textRunAsLinebreak = (ILineBreakTextRun)textRun;
                        if (textRunAsLinebreak.Permanent)
                        {
                            occupiedNoteText += "\n";
                        }
                    }
                    else
                    {
                        IRegularTextRun asRegularRun = textRun as IRegularTextRun;
                        if (asRegularRun == null)
                        {
                            return false;
                        }

                        occupiedNoteText += asRegularRun.Text;
                    }
                }

                matches = regex.Matches(occupiedNoteText);

                i += occupiedNoteText.Length;
                occupiedNoteText = String.Empty;
            }

            return true;
        }


        /// <summary>
        /// Adds a scale reference for the view unless the note already has one. In one-line layout
        /// it appends the reference in parentheses and, when a separating text is set, inserts that
        /// text before them, with a leading space if the note already had text. In other layouts
        /// the reference goes on a new line after the scale text.
        /// </summary>
        private static bool TryAddScaleField(INote note, IDrawingView view)
        {
            if (GetReferenceTextRuns<DrawingViewScaleTextReference>(note, view).Count > 0)
            {
                return false;
            }

            IText text = note.NoteText;
            IDetailSettings settings = DetailSettingsHelper.GetSettings(note);


            IList<ITextParagraph> paragraphs = text.Paragraphs;


            if (settings.DetailViewNoteLayout == DetailViewNoteLayout.OneLine)
            {
                bool noSeperatingTextSpecified = String.IsNullOrEmpty(settings.DetailViewNoteScaleText);

                int i = text.TextLength;

                text.InsertText(-1, "(");
                text.InsertReference(-1, new DrawingViewScaleTextReference(view));
                text.InsertText(-1, ")");

                string space = (i > 0) ? " " : String.Empty;

                if (!noSeperatingTextSpecified)
                {
                    text.InsertText(-4, space + settings.DetailViewNoteScaleText + " ");
                }
            }
            else
            {
                if (text.TextLength > 0)
                {
                    text.InsertText(-1, "\n");
                }

                text.InsertReference(-1, new DrawingViewScaleTextReference(view));
                text.InsertText(-2, settings.DetailViewNoteScaleText + " ");
            }

            return true;
        }

        /// <summary>
        /// Removes the view's reference run of type T together with the label text before it. It
        /// searches the flattened text for regexStr and, where the run after a match is the view's
        /// reference, deletes from the match start to one past its end plus padding. If no match is
        /// followed by the reference, only the reference run itself is deleted. Returns false only
        /// when the note has no such reference.
        /// </summary>
        private static bool TryRemoveFieldFromNote<T>(INote note, IDrawingView view, String regexStr, int padding) where T : class, ITextReference
        {
            ICollection<IReferenceTextRun> matchingRuns = GetReferenceTextRuns<T>(note, view);
            if (matchingRuns.Count == 0)
            {
                return false;
            }

            IReferenceTextRun referenceRun = matchingRuns.GetFirstMember();

            Regex regex = new Regex(regexStr, RegexOptions.IgnoreCase | RegexOptions.Multiline);
            MatchCollection matches;

            if (FindInNote(note, regex, out matches))
            {
                foreach (Match m in matches)
                {
                    // Regex indices start at 0 and text positions start at 1, hence the +1.
                    int indexStart = 1 + m.Index;
                    int indexEnd = indexStart + m.Length;

                    ITextPosition start = note.NoteText.GetPosition(indexStart);
                    ITextPosition end = note.NoteText.GetPosition(indexEnd);

                    IRegularTextRun paddingRun;
                    int paddingOffset;
                    end.GetRunInfo(out paddingRun, out paddingOffset);
                    IReferenceTextRun targetRun = note.NoteText.GetNextTextRun(paddingRun) as IReferenceTextRun;

                    if (targetRun != null && matchingRuns.Contains(targetRun))
                    {
                        // padding lengthens the deletion past the reference; the one-line layout
                        // passes 1.
                        note.NoteText.SetSelection(start, note.NoteText.GetPosition(indexEnd + 1 + padding));
                        note.NoteText.DeleteSelected();
                        note.NoteText.ClearSelection();

                        return true;
                    }
                }
            }

            int nAlmostStart;
            if (FindRun(note, referenceRun, out nAlmostStart))
            {
                note.NoteText.SetSelection(note.NoteText.GetPosition(nAlmostStart), note.NoteText.GetPosition(nAlmostStart + referenceRun.TextLength));
                note.NoteText.DeleteSelected();
                note.NoteText.ClearSelection();
            }

            return true;
        }

        /// <summary>
        /// Puts the detail prefix and a detail-name reference at the start of the note, separated
        /// from existing text by a space in one-line layout or a newline otherwise. Each piece is
        /// inserted at position 1 in reverse order, so the text reads prefix, reference, separator,
        /// old text.
        /// </summary>
        private static bool TryAddDetailNameField(INote note, IDrawingView view)
        {
            if (GetReferenceTextRuns<DrawingViewDetailNameTextReference>(note, view).Count > 0)
            {
                return false;
            }

            IText text = note.NoteText;
            IDetailSettings settings = DetailSettingsHelper.GetSettings(note);

            IList<ITextParagraph> paragraphs = text.Paragraphs;
            int textLength = text.TextLength;

            if (settings.DetailViewNoteLayout == DetailViewNoteLayout.OneLine)
            {
                if (textLength > 0)
                {
                    text.InsertText(1, " ");
                }

                text.InsertReference(1, new DrawingViewDetailNameTextReference(view));
                text.InsertText(1, settings.DetailViewNoteDetailText + " ");
            }
            else
            {
                if (textLength > 0)
                {
                    text.InsertText(1, "\n");
                }

                text.InsertReference(1, new DrawingViewDetailNameTextReference(view));
                text.InsertText(1, settings.DetailViewNoteDetailText + " ");
            }

            return true;
        }

        /// <summary>
        /// The same pattern for the projected or auxiliary name. It refuses if either kind of
        /// projected-name reference exists, and aux chooses the auxiliary or projected prefix.
        /// </summary>
        private static bool TryAddProjectionNameField(INote note, IDrawingView view, bool aux)
        {
            if (GetReferenceTextRuns<DrawingViewProjectedNameContainerTextReference>(note, view).Count > 0)
            {
                return false;
            }

            if (GetReferenceTextRuns<DrawingViewProjectedNameTextReference>(note, view).Count > 0)
            {
                return false;
            }

            IText text = note.NoteText;
            IDetailSettings settings = DetailSettingsHelper.GetSettings(note);

            IList<ITextParagraph> paragraphs = text.Paragraphs;
            int textLength = text.TextLength;

            if (settings.DetailViewNoteLayout == DetailViewNoteLayout.OneLine)
            {
                if (textLength > 0)
                {
                    text.InsertText(1, " ");
                }

                ITextReference reference;
                DrawingViewProjectedNameContainerTextReference.CreateProjectedNameContainerTextReference(view, text, 1, out reference);
                text.InsertText(1, (aux ? settings.AuxiliaryViewLabelPrefix : settings.ProjectedViewLabelPrefix) + " ");
            }
            else
            {
                if (textLength > 0)
                {
                    text.InsertText(1, "\n");
                }

                ITextReference reference;
                DrawingViewProjectedNameContainerTextReference.CreateProjectedNameContainerTextReference(view, text, 1, out reference);
                text.InsertText(1, (aux ? settings.AuxiliaryViewLabelPrefix : settings.ProjectedViewLabelPrefix) + " ");
            }

            return true;
        }

        /// <summary>
        /// The same pattern for the section name; it also refuses when the view has no section
        /// name.
        /// </summary>
        private static bool TryAddSectionNameField(INote note, IDrawingView view)
        {
            if (GetReferenceTextRuns<DrawingViewSectionNameContainerTextReference>(note, view).Count > 0)
            {
                return false;
            }

            if (String.IsNullOrEmpty(view.SectionName))
            {
                return false;
            }

            IText text = note.NoteText;
            IDetailSettings settings = DetailSettingsHelper.GetSettings(note);

            IList<ITextParagraph> paragraphs = text.Paragraphs;
            int textLength = text.TextLength;

            if (settings.DetailViewNoteLayout == DetailViewNoteLayout.OneLine)
            {
                if (textLength > 0)
                {
                    text.InsertText(1, " ");
                }

                ITextReference reference;
                DrawingViewSectionNameContainerTextReference.CreateSectionNameContainerTextReference(view, text, 1, out reference);
                text.InsertText(1, settings.DefaultSectionNameNotePrefix + " ");
            }
            else
            {
                if (textLength > 0)
                {
                    text.InsertText(1, "\n");
                }

                ITextReference reference;
                DrawingViewSectionNameContainerTextReference.CreateSectionNameContainerTextReference(view, text, 1, out reference);
                text.InsertText(1, settings.DefaultSectionNameNotePrefix + " ");
            }

            return true;
        }

        /// <summary>
        /// Refresh that keeps the note's current placement.
        /// </summary>
        public static void RefreshDrawingViewNotes(IDrawingView view)
        {
            RefreshDrawingViewNotes(view, false);
        }

        /// <summary>
        /// Keeps the label note under a view in step with the view: scale when the scale is
        /// independent, detail name for detail views, section name for sectioned views that are not
        /// detail views, and the projected or auxiliary name only when neither section nor detail
        /// applies. A note is created when a field is needed and none exists. Each field is then
        /// added or removed, and a note left empty with no field needed is deleted. Aligned section
        /// sub-views are skipped.
        /// </summary>
        public static void RefreshDrawingViewNotes(IDrawingView view, bool forceDiscardCurrentPlacementHack)
        {
            if (view == null || view.IsAlignedSectionSubView)
            {
                return;
            }

            // Only the first note that refers to the view is maintained.
            ICollection<INote> notes = Note.GetNotesReferencingThis(view, view.Parent);

            INote foundNote = null;

            foreach (INote note in notes)
            {
                foundNote = note;
                break;
            }

            IDetailSettings settings = DetailSettingsHelper.GetSettings(view);

            bool scaleOverride = false;
            bool detailOverride = false;
            bool crossSectionOverride = false;
            bool isProjection = false;
            bool isAux = false;

            IViewRegion thisRegion;

            if (view.Scaling.ScaleOption == ViewScaleOptions.Independent)
            {
                scaleOverride = true;
            }

            if (view.TryGetOuterRegion(out thisRegion) && thisRegion.CrossSection != null && !view.IsDetailView)
            {
                crossSectionOverride = true;
            }

            if (view.IsDetailView)
            {
                detailOverride = true;
            }

            if (!crossSectionOverride && !detailOverride)
            {
                if (view.ShowProjectedViewLabel && view.ValidProjectionViewLabelType == DrawingView.ProjectionViewLabelType.Projected)
                {
                    isProjection = true;
                }

                if (view.ShowProjectedViewLabel && view.ValidProjectionViewLabelType == DrawingView.ProjectionViewLabelType.Auxiliary)
                {
                    isAux = true;
                }
            }

            // A new note is created offset from the view's bottom, given the detail-name font
            // size, emptied and centred, so the fields added below start in an empty paragraph.
            if ((scaleOverride || detailOverride || crossSectionOverride || isProjection || isAux) && foundNote == null)
            {

                IEvaluatedAnnotationFrameRelativeToView viewFrame = EvaluatedAnnotationFrameRelativeToViewFactory.CreateFrameOffsetFromViewBottom(view);
                if (viewFrame == null)
                {
                    return;
                }

                INote createdNote;
                CreateNoteCommand.Execute(view.Parent, viewFrame, null, out createdNote);
                foundNote = createdNote;
                SessionCore.SessionCore.UpdateDocument(view.Document, false);

                createdNote.NoteText.SelectAll();

                FontProperties textToSet = new FontProperties();
                textToSet.FontSize = settings.DefaultTextHeight * settings.DetailViewNameTextHeightRatio;
                createdNote.NoteText.ChangeSelectionFontProperties(textToSet);

                createdNote.NoteText.ClearSelection();

                createdNote.NoteText.SelectAll();
                createdNote.NoteText.DeleteSelected();
                createdNote.NoteText.ClearSelection();
                createdNote.NoteText.Paragraphs[0].Properties.TextAlign = TextAlignType.Center;
            }
            else
            {
                if (foundNote == null)
                {
                    return;
                }
                // An existing note is backed up before editing. With
                // forceDiscardCurrentPlacementHack its frame is reset to the default offset from
                // the view's bottom.
                foundNote.Backup();

                if (forceDiscardCurrentPlacementHack)
                {
                    IEvaluatedAnnotationFrameRelativeToView viewFrame = EvaluatedAnnotationFrameRelativeToViewFactory.CreateFrameOffsetFromViewBottom(view);
                    foundNote.EvaluatedFrame = viewFrame;
                }
            }

            String regxStr = String.Empty;
            int padding = 0;

            // In one-line layout the scale field is in parentheses, so the removal pattern gains
            // the escaped parenthesis and one extra character of padding.
            if (settings.DetailViewNoteLayout == DetailViewNoteLayout.OneLine)
            {
                regxStr = @"\(";
                padding = 1;
            }

            if (scaleOverride)
            {
                TryAddScaleField(foundNote, view);
            }
            else
            {
                TryRemoveFieldFromNote<DrawingViewScaleTextReference>(foundNote, view, "scale " + regxStr, padding);
            }

            if (detailOverride)
            {
                TryAddDetailNameField(foundNote, view);
            }
            else
            {
                TryRemoveFieldFromNote<DrawingViewDetailNameTextReference>(foundNote, view, "detail ", 0);
            }

            if (crossSectionOverride)
            {
                TryAddSectionNameField(foundNote, view);
            }
            else
            {
                TryRemoveFieldFromNote<DrawingViewSectionNameContainerTextReference>(foundNote, view, "section ", 0);
            }

            if (isAux)
            {
                TryAddProjectionNameField(foundNote, view, true);
            }
            else if (isProjection)
            {
                TryAddProjectionNameField(foundNote, view, false);
            }
            else
            {
                // The projected label may be stored as a container reference or as a plain
                // projected-name reference; the second kind is tried only when the first is not
                // present.
                if (!TryRemoveFieldFromNote<DrawingViewProjectedNameContainerTextReference>(foundNote, view, "(" + settings.ProjectedViewLabelPrefix + " |" + settings.AuxiliaryViewLabelPrefix + " |aux |view )", 0))
                {
                    TryRemoveFieldFromNote<DrawingViewProjectedNameTextReference>(foundNote, view, "(" + settings.ProjectedViewLabelPrefix + " |" + settings.AuxiliaryViewLabelPrefix + " |aux |view )", 0);
                }
            }

            foundNote.NoteText.UpdateLayout();

            if (foundNote != null && !crossSectionOverride && !detailOverride && !scaleOverride && !isProjection && !isAux && foundNote.NoteText.TextLength == 0)
            {
                foundNote.Delete();
            }
        }

        /// <summary>
        /// Creates the name note for one side of a section arrow. It needs a non-empty section view
        /// box and an outer region with a cross section on the view's master detail source, then
        /// fills the note with a section-name reference at the detail-name size. With an engineer
        /// licence, the automatic setting on and a computable description, it also shows the car
        /// grid description and places the note again using the frame's initial offset.
        /// </summary>
        public static INote MakeSectionArrowDrawingViewNote(ICrossSectionArrow arrow, bool isLeft, IInteractionWindow window)
        {
            // We take into account the possibility that things might be deleted
            // for some reason still.
            if (arrow == null)
            {
                return null;
            }

            Box modelTemp;

            // With a window, the box is measured with render data for that window; without one the
            // view's own box is used.
            if (window == null)
            {
                modelTemp = arrow.CrossSectionView.GetBoundingBox(Matrix.Identity);
            }
            else
            {
                modelTemp = arrow.CrossSectionView.GetBoundingBox(new RenderListBuildData(arrow.CrossSectionView, window), Matrix.Identity);
            }

            if (modelTemp.IsEmpty)
            {
                return null;
            }

            IViewRegion outerRegion;
            if (!arrow.CrossSectionView.MasterDetailSource.TryGetOuterRegion(out outerRegion))
            {
                return null;
            }

            if (outerRegion.CrossSection == null)
            {
                return null;
            }

            IDetailSettings settings = DetailSettingsHelper.GetSettings(arrow);
            DrawingViewSectionArrowsFrame frame = new DrawingViewSectionArrowsFrame(arrow, isLeft, settings.DefaultTextHeight);
            INote createdNote;
            CreateNoteCommand.Execute(arrow.Parent, frame, null, out createdNote);

            SessionCore.SessionCore.UpdateDocument(arrow.CrossSectionView.Document, false);

            IText noteText = createdNote.NoteText;
            noteText.SelectAll();
            noteText.DeleteAll();
            noteText.InsertReference(1, new DrawingViewSectionNameTextReference(outerRegion.CrossSection), false, false);
            noteText.SelectAll();
            FontProperties textAttributes = new FontProperties();
            double noteTextHeight = settings.DefaultTextHeight * settings.DetailViewNameTextHeightRatio;
            textAttributes.FontSize = noteTextHeight;
            noteText.ChangeSelectionFontProperties(textAttributes);
            noteText.ClearSelection();
            noteText.UpdateLayout();
            createdNote.Update();

            // The width is read before the description reference is added, so placement uses the
            // width of the name alone.
            double noteWidth = createdNote.Width;

            if (License.Instance.IsEngineer && UserSettings.Default.CarGridSettings.AutomaticallyShowCarGridDescription && arrow.CanComputeCarGridDescription)
            {
                // Transactionless ok because this is called from a Command (i.e., commands always add to a transaction)
                // CarGridContainerTextReference are rebuilt with the latest description every time the text is build, and therefore
                // are not serialized. Permanent discription carrier will be added on report generation.
                arrow.ShowCarGridDescription = true;

                // Create a new carGridtextReference and add it to the noteText
                ITextReference newReference;
                CarGridContainerTextReference.TryCreateCarGridContainerTextReference(arrow, createdNote, isLeft, noteText, -1, noteTextHeight, settings, false, out newReference);

                // Place the note, which is remembering its calculated InitialOffset, so lets
                // use that to re-place everything now that the textreference is over in there
                CarGridContainerTextReference.TryPlaceArrowNoteWithCarGridDescription(arrow, createdNote, settings, isLeft, noteWidth, frame.InitialOffset);
            }

            return createdNote;
        }

        /// <summary>
        /// Carries hatch settings from one plane to another. It builds points on the source plane
        /// along the hatch direction and across it at the phase offset and one spacing further,
        /// transforms them, and projects each along dirZ onto the target plane. The new spacing is
        /// the distance between the two across points, the phase is the fractional part of the
        /// offset over that spacing, and the angle is that of the hatch direction in the target
        /// plane. The exclude and ignore flags are copied. Returns false if a projection or the
        /// angle fails.
        /// </summary>
        public static bool TransformHatchCosmetics(IPlane sourcePlane, Matrix transform, IHatchCosmetics sourceCosmetics, Direction dirZ, IPlane targetPlane,
                                                    out bool exclude, out bool ignoreHatchLines2, out double angle2, out double spacing2, out double phase2)
        {
            ignoreHatchLines2 = sourceCosmetics.IgnoreHatchLines;
            exclude = sourceCosmetics.Exclude;
            double angle = sourceCosmetics.Angle;
            double spacing = sourceCosmetics.Spacing;
            double phase = sourceCosmetics.Phase;
            double center = spacing * phase;
            Point3D p = sourcePlane.Origin;
            Vector yOffset = Math.Cos(angle) * sourcePlane.DirX + Math.Sin(angle) * sourcePlane.DirY;
            Point3D p1 = p + yOffset;
            Vector xOffset = -Math.Sin(angle) * sourcePlane.DirX + Math.Cos(angle) * sourcePlane.DirY;
            Point3D pS = p + center * xOffset;
            Point3D pE = p + (center + spacing) * xOffset;
            Point3D pT = transform * p;
            Point3D p1T = transform * p1;
            Point3D pST = transform * pS;
            Point3D pET = transform * pE;
            ILine lien = new Line(pT, dirZ);
            ILine line1 = new Line(p1T, dirZ);
            ILine lineS = new Line(pST, dirZ);
            ILine lineE = new Line(pET, dirZ);
            angle2 = 0.0;
            spacing2 = 0.0;
            phase2 = 0.0;
            if (targetPlane.TryGetPointInPlane(lien, out p) &&
                targetPlane.TryGetPointInPlane(line1, out p1) &&
                targetPlane.TryGetPointInPlane(lineS, out pS) &&
                targetPlane.TryGetPointInPlane(lineE, out pE))
            {
                spacing2 = (pE - pS).Magnitude;
                // Example: after the transform the across points are 3 apart and the first is 4
                // from the origin, so spacing2 is 3 and phase2 is 4/3 minus 1, about 0.33.
                phase2 = (pS - p).Magnitude / spacing2;
                phase2 = phase2 - (int)phase2;
                if (AngleHelper.GetAngle(targetPlane, targetPlane.Origin + (p1 - p), out angle2))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Checks every cross section of the body's view for an intersection with the body and
        /// returns the first one found.
        /// </summary>
        public static bool TryGetBodyIntersections(INominalBody body, out ICrossSectionBodyIntersection bodyIntersection)
        {
            IDrawingView view = TryGetView(body);
            bodyIntersection = null;
            if (view != null && view.CrossSectionInfoTable.Count > 0)
            {
                foreach (ICrossSection xSec in view.CrossSectionInfoTable.Keys)
                {
                    IViewCrossSectionInfo info;
                    if (view.CrossSectionInfoTable.TryGetValue(xSec, out info) && info.TryGetCrossSectionBodyIntersection(body, out bodyIntersection))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Overload for callers that don't need the message.
        /// </summary>
        public static bool CanSetSheetOfView(IDrawingView view, IDrawingSheet sheet)
        {
            string msg;

            return CanSetSheetOfView(view, sheet, out msg);
        }

        /// <summary>
        /// Allows a move only between sheets of the same context and drawing, and only to a
        /// different sheet. Unless multi-model drawings are enabled, every root part master of the
        /// target sheet must be the view's own, and a sheet with none passes. msg explains a
        /// refusal; moving to the current sheet fails with an empty message.
        /// </summary>
        public static bool CanSetSheetOfView(IDrawingView view, IDrawingSheet sheet, out string msg)
        {
            if (view == null || sheet == null)
            {
                msg = String.Format(Properties.Resources.CannotMoveViewToSheet, DrawingViewNameHelper.GetDrawingViewNameForStructureView(view), (sheet == null ? String.Empty : sheet.Label));
                return false;
            }

            if (view.Context != sheet.Context)
            {
                msg = String.Format(Properties.Resources.CannotMoveViewToSheet, DrawingViewNameHelper.GetDrawingViewNameForStructureView(view), sheet.Label);
                return false;
            }

            // to the same drawing only
            if (view.GetParent<IDrawing>() != sheet.GetParent<IDrawing>())
            {
                msg = String.Format(Properties.Resources.CannotMoveViewToSheet, DrawingViewNameHelper.GetDrawingViewNameForStructureView(view), sheet.Label);
                return false;
            }

            if (view.Parent == sheet)
            {
                msg = String.Empty;
                return false;
            }

            if (!IncubatorOptions.AllowMultimodelDrawings)
            {
                foreach (IPart part in sheet.RootPartMasters)
                {
                    if (view.RootPartMaster != part)
                    {
                        msg = String.Format(Properties.Resources.CannotMoveViewToSheet, DrawingViewNameHelper.GetDrawingViewNameForStructureView(view), sheet.Label);
                        return false;
                    }
                }
            }

            msg = String.Empty;
            return true;
        }

        /// <summary>
        /// A single view gets its own name in the label; otherwise the number of views is used.
        /// </summary>
        public static string GetSetSheetOfViewCommandName(IDrawingSheet sheet, IList<IDrawingView> views)
        {
            IDrawingView view;
            if (views.TryGetSingleMember(out view))
            {
                return GetSetSheetOfViewCommandName(sheet, view);
            }

            return String.Format(Properties.Resources.MoveViewsToSheet, (views == null ? 0 : views.Count), (sheet == null ? String.Empty : sheet.Label));
        }

        public static string GetSetSheetOfViewCommandName(IDrawingSheet sheet, IDrawingView view)
        {
            return String.Format(Properties.Resources.MoveViewToSheet, DrawingViewNameHelper.GetDrawingViewNameForStructureView(view), (sheet == null ? String.Empty : sheet.Label));
        }

        /// <summary>
        /// Moves views and all their aligned sub-views to sheet, each as its own command and in
        /// definition-tree order, then fixes alignments that now cross sheets. Views already on the
        /// sheet are skipped.
        /// </summary>
        public static void SetSheetOfViews(IDrawingSheet sheet, IList<IDrawingView> views)
        {
            List<IDrawingView> movedViews = new List<IDrawingView>(views);
            foreach (IDrawingView view in views)
            {
                movedViews.AddRange(GetAllAlignedSubViews(view));
            }

            // Sorting by position in the definition tree gives a fixed, repeatable order for the
            // moves.
            movedViews.Sort(CompareViews);

            // Save the Set of Sheets where the Views come from
            Set<IDrawingSheet> oldSheets = new Set<IDrawingSheet>();
            foreach (IDrawingView view in movedViews)
            {
                if (view.Parent != sheet)
                {
                    oldSheets.Add(view.Parent);
                    SetSheetOfView(view, sheet);
                }
            }

            FixViewAlignmentsAfterSheetChange(oldSheets, views);
        }

        /// <summary>
        /// Orders definitions by position in the tree: siblings by their index in the parent's
        /// child list, roots by Id, and null before anything else. Definitions with different
        /// parents are compared through their parents; when depths differ, one side reaches null
        /// first and sorts first.
        /// </summary>
        private static int CompareDefs(IDefinition def1, IDefinition def2)
        {
            if (def1 == def2)
            {
                return 0;
            }

            if (def1 == null)
            {
                return -1;
            }

            if (def2 == null)
            {
                return 1;
            }

            IDefinition parent1 = def1.Parent;
            IDefinition parent2 = def2.Parent;

            if (parent1 == parent2)
            {
                if (parent1 == null)
                {
                    return def1.Id.CompareTo(def2.Id);
                }

                int index1 = parent1.ChildIds.IndexOf(def1.Id);
                int index2 = parent2.ChildIds.IndexOf(def2.Id);
                return index1.CompareTo(index2);
            }

            return CompareDefs(parent1, parent2);
        }

        private static int CompareViews(IDrawingView view1, IDrawingView view2)
        {
            if (view1 == view2)
            {
                return 0;
            }

            return CompareDefs(view1.Definition, view2.Definition);
        }

        /// <summary>
        /// Works out corrected alignments for every view on the old sheets and for every moved
        /// view, then applies all of them at the end, so changing one view does not alter the
        /// answers for the others.
        /// </summary>
        private static void FixViewAlignmentsAfterSheetChange(Set<IDrawingSheet> oldSheets, IList<IDrawingView> views)
        {
            // Fix cross-sheet alignments to be independent.
            List<Pair<IDrawingView, DrawingViewAlignmentType>> viewAlignmentTypes = new List<Pair<IDrawingView, DrawingViewAlignmentType>>();
            Set<IDrawingView> moveViews = new Set<IDrawingView>(views);

            // Walk the old sheets
            foreach (IDrawingSheet oldSheet in oldSheets)
            {
                foreach (IDrawingView oldView in oldSheet.Views)
                {
                    DrawingViewAlignmentType? correctAlignment = GetCorrectedAlignment(oldView, moveViews);
                    if (correctAlignment != null)
                    {
                        viewAlignmentTypes.Add(new Pair<IDrawingView, DrawingViewAlignmentType>(oldView, correctAlignment.Value));
                    }
                }
            }

            // Walk the new views, list alignment first
            foreach (IDrawingView newView in moveViews)
            {
                DrawingViewAlignmentType? correctAlignment = GetCorrectedAlignment(newView, moveViews);
                if (correctAlignment != null)
                {
                    viewAlignmentTypes.Add(new Pair<IDrawingView, DrawingViewAlignmentType>(newView, correctAlignment.Value));
                }
            }

            // Loop through correctAlignments and change 
            foreach (Pair<IDrawingView, DrawingViewAlignmentType> viewCorrectAlignment in viewAlignmentTypes)
            {
                viewCorrectAlignment.First.AlignmentType = viewCorrectAlignment.Second;
            }
        }

        /// <summary>
        /// Throws a command exception with the reason when the move is not allowed, then re-parents
        /// the view through ChangeDrawingViewPropertySafely as a command without refresh.
        /// </summary>
        private static void SetSheetOfView(IDrawingView view, IDrawingSheet sheet)
        {
            string msg;
            if (!CanSetSheetOfView(view, sheet, out msg))
            {
                throw CommandException.Create(msg);
            }

            if (view.Parent == sheet)
            {
                return;
            }

            ChangeDrawingViewPropertySafely(view, new SetSheetTask(sheet).Task, true, false, GetSetSheetOfViewCommandName(sheet, view));
        }

        /// <summary>
        /// Returns the alignment a view should have after a sheet move, or null to leave it. An
        /// independent projected or auxiliary view tied to a moved view becomes aligned again when
        /// its determinant is on the same sheet, alignment is allowed, and their relative rotation
        /// is about an axis in the sheet perpendicular to the line between their origins. An
        /// aligned view whose placement determinant is missing, or is on another sheet after a move
        /// involving either view, becomes independent.
        /// </summary>
        private static DrawingViewAlignmentType? GetCorrectedAlignment(IDrawingView view, Set<IDrawingView> movedViews)
        {
            switch (view.AlignmentType)
            {
                case DrawingViewAlignmentType.Independent:
                    DrawingViewOrientationType orientationType = view.OrientationType;
                    if (orientationType == DrawingViewOrientationType.Projected
                        || orientationType == DrawingViewOrientationType.Auxiliary
                        || orientationType == DrawingViewOrientationType.TopProjected
                        || orientationType == DrawingViewOrientationType.BottomProjected
                        || orientationType == DrawingViewOrientationType.LeftProjected
                        || orientationType == DrawingViewOrientationType.RightProjected)
                    {
                        IDrawingView determinantView = view.Orientation.SingleDeterminantView;
                        // Views with no part in the move keep their alignment.
                        if (!movedViews.Contains(determinantView) && !movedViews.Contains(view))
                        {
                            return null;
                        }

                        Direction rotationAxis;
                        if (determinantView.Parent == view.Parent
                            && view.ValidNewAlignmentType(DrawingViewAlignmentType.Aligned)
                            && (determinantView.Orientation.Transform * view.Orientation.Transform.Inverse).TryGetRotationAxis(out rotationAxis))
                        {
                            Point3D determinantOrigin = (determinantView.TransformToSheet * Point3D.Origin).To2D;
                            Point3D viewOrigin = (view.TransformToSheet * Point3D.Origin).To2D;
                            Direction offsetDirection = (determinantOrigin - viewOrigin).Direction;

                            // the views stay aligned if they rotate about an axis in the sheet that is perpendicular to their offset
                            if (!rotationAxis.IsParallelTo(determinantView.Parent.Plane.DirZ) && rotationAxis.IsPerpendicularTo(offsetDirection))
                            {
                                return DrawingViewAlignmentType.Aligned;
                            }
                        }
                    }

                    break;
                case DrawingViewAlignmentType.Aligned:
                    IDrawingView placementDeterminant = view.Placement.SingleDeterminantView;
                    if (placementDeterminant == null)
                    {
                        return DrawingViewAlignmentType.Independent;
                    }

                    if (placementDeterminant.Parent == view.Parent)
                    {
                        return null;
                    }

                    if (!movedViews.Contains(placementDeterminant) && !movedViews.Contains(view))
                    {
                        return null;
                    }

                    return DrawingViewAlignmentType.Independent;
                default:
                    throw Error.UnexpectedCaseException("Unknown view.AlignmentType " + view.AlignmentType.ToString());
            }

            return null;
        }

        /// <summary>
        /// Re-parents a view to sheet and takes along the annotations on the old sheet that are
        /// attached to it and the detail presentations whose detail view is sourced from it.
        /// </summary>
        private class SetSheetTask
        {
            private readonly IDrawingSheet sheet;

            public SetSheetTask(IDrawingSheet sheet)
            {
                this.sheet = sheet;
            }

            public void Task(IDrawingView view)
            {
                IDrawingSheet oldSheet = view.Parent;

                // Parent must be done first because the Constraint manager
                // likes everything to be placed already
                view.Parent = sheet;

                // Attached items are found with GetFirstAnnotationAttachedView, so an annotation
                // moves only when this view is the first view it is attached to.
                LazyList<IEvaluation> reparentEvals = new LazyList<IEvaluation>();

                // Collect the annotations attached to the view manually
                foreach (IEvaluation annotationOrPoint in oldSheet.GetChildren<IEvaluation>())
                {
                    if (GetFirstAnnotationAttachedView(annotationOrPoint) == view)
                    {
                        reparentEvals.Add(annotationOrPoint);
                    }
                }

                foreach (IDetailViewPresentation detPresent in oldSheet.GetChildren<IDetailViewPresentation>())
                {
                    IViewRegion region;
                    if (detPresent.DetailView.TryGetOuterRegion(out region))
                    {
                        if (region.SourceView == view)
                        {
                            reparentEvals.Add(detPresent);
                        }
                    }
                }

                foreach (IEvaluation eval in reparentEvals)
                {
                    // Only items still directly under the old sheet are moved.
                    if (eval.Parent == oldSheet)
                    {
                        eval.Parent = sheet;
                    }
                }
            }
        }
    }
}
