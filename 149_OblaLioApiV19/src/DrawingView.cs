/*
 * Wraps an internal drawing view in a public scripting API object and converts between the two
 * forms. Wrap and Unwrap move single objects and collections across that boundary, and every
 * member reaches the internal view through the Subject property. Reads run through
 * RemoteObject.Result with read access on any thread, and writes run through RemoteObject.Execute
 * with write access on the main thread. Boundary, section, scale, style and name properties turn
 * API value objects into calls on internal helpers. The two rendering methods project the view's
 * sketch curves onto the sheet plane, and the colour variant adds a colour for each curve.
 */
namespace OblaLio.Api.V19 {
    using OblaLio.Api.V19.Geometry;
    using OblaLio.Api.V20.Scripting;
    using OblaLio.Collections;
    using OblaLio.Drawing;
    using OblaLio.Geometry;
    using OblaLio.Modeler;
    using OblaLio.UserInterface;
    using System;
    using System.Collections.Generic;
    using System.CodeDom.Compiler;
    using System.Diagnostics.CodeAnalysis;
    
    
    /// <summary>
    /// Public wrapper for one drawing view on a drawing sheet. It also carries layer and visibility
    /// state through IHasLayer.
    /// </summary>
    public class DrawingView : Instance, IDrawingView, IHasLayer {
        
        /// <summary>
        /// Internal, so code outside the assembly gets instances through Wrap or the nested Creator
        /// rather than by constructing them.
        /// </summary>
        internal DrawingView(OblaLio.Drawing.IDrawingView subject) : 
                base(subject) {
        }
        
        /// <summary>
        /// Resolved through Unwrap on every access instead of being held in a field. "this" is
        /// passed as the argument name because the wrapper itself is the object being unwrapped.
        /// </summary>
        private OblaLio.Drawing.IDrawingView Subject {
            get {
                return DrawingView.Unwrap("this", this);
            }
        }

        /// <summary>
        /// The cast throws InvalidCastException if Instance.Wrap returns some other wrapper type. A
        /// null result passes through the cast as null.
        /// </summary>
        internal static DrawingView Wrap(OblaLio.Drawing.IDrawingView subject) {
            return ((DrawingView)(Instance.Wrap(subject)));
        }
        
        /// <summary>
        /// Converts each element with the single-object Wrap into a new array. The array satisfies
        /// both ICollection and IList, so this overload and the IList one share one implementation.
        /// </summary>
        internal static System.Collections.Generic.ICollection<DrawingView> Wrap(System.Collections.Generic.ICollection<OblaLio.Drawing.IDrawingView> subjects) {
            return OblaLio.Collections.CollectionHelper.ToArray(subjects, new System.Converter<OblaLio.Drawing.IDrawingView, DrawingView>(DrawingView.Wrap));
        }
        
        internal static System.Collections.Generic.IList<DrawingView> Wrap(System.Collections.Generic.IList<OblaLio.Drawing.IDrawingView> subjects) {
            return OblaLio.Collections.CollectionHelper.ToArray(subjects, new System.Converter<OblaLio.Drawing.IDrawingView, DrawingView>(DrawingView.Wrap));
        }
        
        internal static OblaLio.Drawing.IDrawingView Unwrap(string argName, DrawingView wrapper) {
            return ((OblaLio.Drawing.IDrawingView)(Instance.Unwrap(argName, wrapper)));
        }
        
        /// <summary>
        /// Unwraps each element under the same argument name, so every element reports against the
        /// one caller parameter.
        /// </summary>
        internal static System.Collections.Generic.ICollection<OblaLio.Drawing.IDrawingView> Unwrap(string argName, System.Collections.Generic.ICollection<DrawingView> wrappers) {
            return OblaLio.Collections.CollectionHelper.ToArray(wrappers, delegate(DrawingView wrapper) {
                        return DrawingView.Unwrap(argName, wrapper);
                    });
        }
        
        internal static System.Collections.Generic.IList<OblaLio.Drawing.IDrawingView> Unwrap(string argName, System.Collections.Generic.IList<DrawingView> wrappers) {
            return OblaLio.Collections.CollectionHelper.ToArray(wrappers, delegate(DrawingView wrapper) {
                        return DrawingView.Unwrap(argName, wrapper);
                    });
        }
        
        /// <summary>
        /// Typed on the concrete wrapper. The explicit interface version below builds the same
        /// moniker from the same subject, typed on IDrawingView.
        /// </summary>
        public Moniker<DrawingView> Moniker {
            get {
                return OblaLio.Api.V19.Moniker<DrawingView>.GetMoniker(this.Subject);
            }
        }
        
        Moniker<IDrawingView> IDrawingView.Moniker {
            get {
                return OblaLio.Api.V19.Moniker<IDrawingView>.GetMoniker(this.Subject);
            }
        }

        /// <summary>
        /// The wrapper answers as its own master, and its Original below is null.
        /// </summary>
        DrawingView IDrawingView.Master {
            get {
                return this;
            }
        }
        
        IDrawingView IDrawingView.Original {
            get {
                return null;
            }
        }
        
        /// <summary>
        /// Hides the base overloads with new and casts the base result to IDrawingView. The cast
        /// throws if the base returns an occurrence of another kind.
        /// </summary>
        public new IDrawingView GetOccurrence(System.Collections.Generic.IList<Instance> instancePath) {
            return ((IDrawingView)(base.GetOccurrence(instancePath)));
        }
        
        public new IDrawingView GetOccurrence(Instance instance) {
            return ((IDrawingView)(base.GetOccurrence(instance)));
        }
        
        public new IDrawingView GetOccurrence(IDocObject companionOcc) {
            return ((IDrawingView)(base.GetOccurrence(companionOcc)));
        }
        
        /// <summary>
        /// Shared instance that holds the creation logic called by the three static Create methods.
        /// </summary>
        private static DrawingViewStatic Static {
            get {
                return DrawingViewStatic.Instance;
            }
        }
        
        /// <summary>
        /// Takes the base child list and appends the layout grid when the view has one. A view
        /// without a grid returns the base list unchanged.
        /// </summary>
        protected override System.Collections.Generic.List<IDocObject> Children {
            get {
                System.Collections.Generic.List<IDocObject> retval = base.Children;
                LayoutGrid layoutGrid = this.LayoutGrid;
                if ((layoutGrid != null)) {
                    retval.Add(layoutGrid);
                }
                return retval;
            }
        }
        
        /// <summary>
        /// Parts are answered from Content, and layout grids from the LayoutGrid property. Both
        /// results are filtered by the requested type, and every other type falls back to the base
        /// lookup.
        /// </summary>
        protected override IDocObject[] GetChildren(System.Type childType) {
            if (TypeHelper.IsType<IPart>(childType)) {
                return DocObjectHelper.Filter(CollectionHelper.Collection(this.Content), childType);
            }
            if (TypeHelper.IsType<ILayoutGrid>(childType)) {
                LayoutGrid layoutGrid = this.LayoutGrid;
                // A view without a layout grid gives the shared empty array rather than null.
                if ((layoutGrid == null)) {
                    return EmptyArray<IDocObject>.Default;
                }
                return DocObjectHelper.Filter(CollectionHelper.Collection(layoutGrid), childType);
            }
            return base.GetChildren(childType);
        }
        
        /// <summary>
        /// All three factories pass their arguments straight to DrawingViewStatic. Argument checks
        /// and the actual creation happen there.
        /// </summary>
        public static DrawingView CreateGeneralView(DrawingSheet parent, Part part, OblaLio.Api.V19.Geometry.Matrix projection, OblaLio.Api.V19.Geometry.PointUV location) {
            return DrawingView.Static.CreateGeneralView(parent, part, projection, location);
        }
        
        public static DrawingView CreateProjectedView(DrawingView sourceView, OblaLio.Api.V19.Geometry.PointUV location) {
            return DrawingView.Static.CreateProjectedView(sourceView, location);
        }
        
        public static DrawingView CreateDetailView(DrawingView sourceView, OblaLio.Api.V19.Geometry.PointUV location) {
            return DrawingView.Static.CreateDetailView(sourceView, location);
        }
        
        public AlignedViewAspect AlignedView {
            get {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate() {
                            return AlignedViewAspect.GetAspect(this.Subject);
                        });
            }
        }
        
        public DetailViewAspect DetailView {
            get {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate() {
                            return DetailViewAspect.GetAspect(this.Subject);
                        });
            }
        }
        
        /// <summary>
        /// Maps to the internal IsReorientable flag. The Projection setter checks the same flag
        /// before changing the orientation.
        /// </summary>
        public bool IsOrientable {
            get {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate() {
                            return this.Subject.IsReorientable;
                        });
            }
        }
        
        /// <summary>
        /// Reads only the rotation element of the orientation transform. Any translation in that
        /// transform does not appear in the returned matrix.
        /// </summary>
        public OblaLio.Api.V19.Geometry.Matrix Projection {
            get {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate() {
                            return OblaLio.Api.V19.Geometry.Matrix.Wrap(this.Subject.Orientation.Transform.RotationElement);
                        });
            }
            set {
                // Validated on the caller's thread before the main-thread write is queued. A
                // matrix that is not a projection therefore fails without touching the view.
                Argument.MatrixIsProjection("value", value);
                RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Main, delegate() {
                            OblaLio.Drawing.IDrawingView @this = this.Subject;
                            // Checked inside the write delegate, so orientability is tested
                            // against the state of the view at the moment of writing.
                            if ((@this.IsReorientable == false)) {
                                throw new System.InvalidOperationException("The view is not orientable.");
                            }
                            @this.Orientation.SetAbsoluteOrientation(
                                OblaLio.Api.V19.Geometry.Matrix.Unwrap("value", value));
                        });
            }
        }
        
        /// <summary>
        /// Calls TryFlipSectionedView with false. A false result becomes an
        /// InvalidOperationException, so a view that cannot be flipped is reported rather than
        /// silently left as it is.
        /// </summary>
        public void Reverse() {
            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Main, delegate() {
                        if ((DrawingViewHelper.TryFlipSectionedView(this.Subject, false) == false)) {
                            throw new System.InvalidOperationException("It was not possible to reverse the view.");
                        }
                    });
        }
        
        public OblaLio.Api.V19.Geometry.BoxUV Extent {
            get {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate() {
                            OblaLio.Drawing.IDrawingView view = this.Subject;
                            // The bounding box is taken with the identity matrix. Only its X and Y
                            // ranges are used below, and Z is dropped.
                            OblaLio.Geometry.Box box = view.GetBoundingBox(OblaLio.Geometry.Matrix.Identity);
                            // An empty box, for example a view with no visible geometry, is
                            // replaced by a zero-size box at the view origin mapped through
                            // TransformToSheet. If that maps to (0.1, 0.2, 0), Extent is the
                            // interval [0.1, 0.1] by [0.2, 0.2].
                            if (box.IsEmpty) {
                                box = new OblaLio.Geometry.Box((view.TransformToSheet * OblaLio.Geometry.Point3D.Origin));
                            }
                            OblaLio.Geometry.Point3D min = box.Min;
                            OblaLio.Geometry.Point3D max = box.Max;
                            return OblaLio.Api.V19.Geometry.BoxUV.Create(OblaLio.Api.V19.Geometry.Interval.Create(min.X, max.X), OblaLio.Api.V19.Geometry.Interval.Create(min.Y, max.Y));
                        });
            }
        }
        
        /// <summary>
        /// The scale belongs to the view that determines it, found by ScaleSourceView. A value is
        /// returned only when that view's option is AsSpecifiedByUser. No determinant view, and
        /// every other option, give null.
        /// </summary>
        public DrawingViewScale ViewScale {
            get {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate() {
                            OblaLio.Drawing.DrawingView sourceView = this.ScaleSourceView;
                            if ((sourceView == null)) {
                                return null;
                            }
                            OblaLio.Drawing.ViewScaleOptions temp = sourceView.Scaling.ScaleOption;
                            switch (temp) {
                                case OblaLio.Drawing.ViewScaleOptions.AsSpecifiedByUser:
                                    return DrawingViewScaleHelper.GetDrawingViewScale(sourceView);
                                case OblaLio.Drawing.ViewScaleOptions.FormedFromOtherViews:
                                    return null;
                                case OblaLio.Drawing.ViewScaleOptions.AsOther:
                                    return null;
                                default:
                                    return null;
                            }
                        });
            }
            // A view with no determinant view ignores the assignment. Null links the scale to the
            // sheet, and any other value sets an independent scale from the value's user text.
            set {
                RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Main, delegate() {
                            OblaLio.Drawing.IDrawingView sourceView = this.ScaleSourceView;
                            if ((sourceView == null)) {
                                return;
                            }
                            if ((value == null)) {
                                DrawingViewHelper.SetDrawingViewScaleLinkedToSheet(sourceView);
                            }
                            else {
                                DrawingViewHelper.SetDrawingViewScaleIndependentCommand(sourceView, DrawingViewScaleHelper.GetUserText(value));
                            }
                        });
            }
        }
        
        /// <summary>
        /// The result of FindDeterminantView is cast to the concrete internal DrawingView class. A
        /// null result stays null, and callers test for that.
        /// </summary>
        private OblaLio.Drawing.DrawingView ScaleSourceView {
            get {
                return ((OblaLio.Drawing.DrawingView)(DrawingViewHelper.FindDeterminantView(this.Subject)));
            }
        }
        
        /// <summary>
        /// Null means the view follows its parent's rendering mode. Otherwise the internal mode is
        /// converted to the public style.
        /// </summary>
        public Nullable<DrawingViewStyle> Style {
            get {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate() {
                            OblaLio.Drawing.IDrawingView @this = this.Subject;
                            if (@this.UseParentRenderingMode) {
                                return new Nullable<DrawingViewStyle>();
                            }
                            return new Nullable<DrawingViewStyle>(DrawingViewStyleHelper.ToExternal(@this.RenderingMode));
                        });
            }
            set {
                RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Main, delegate() {
                            OblaLio.Drawing.IDrawingView @this = this.Subject;
                            // Assigning null returns the view to its parent's rendering. A value
                            // sets an independent mode converted back by DrawingViewStyleHelper.
                            if ((value.HasValue == false)) {
                                @this.SetRenderingToParent();
                                return;
                            }
                            @this.SetIndependentRenderingMode(DrawingViewStyleHelper.ToInternal(value.Value));
                        });
            }
        }
        
        /// <summary>
        /// Null when the view has no outer region, or the region has no boundary curve. Otherwise
        /// the region's attachment point becomes the anchor and the boundary's trimmed curves
        /// become the profile.
        /// </summary>
        public DrawingViewBoundary Boundary {
            get {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate() {
                            OblaLio.Drawing.IViewRegion region = this.ViewRegion;
                            if (((region == null) 
                                        || (region.BoundaryCurve == null))) {
                                return null;
                            }
                            IDerivedPointGeometry derivation = region.RegionAttachmentPoint;
                            return new DrawingViewBoundary(new DerivedPoint(this.Subject.Context, derivation), OblaLio.Api.V19.Geometry.TrimmedCurve.Wrap(region.BoundaryCurve.GetTrimmedCurves()));
                        });
            }
            set {
                RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Main, delegate() {
                            // Null removes the boundary. Any other value is applied through
                            // SetBoundary, which can throw ArgumentException for an unusable
                            // profile.
                            if ((value == null)) {
                                this.RemoveBoundary();
                                return;
                            }
                            this.SetBoundary(value.AnchorPoint, value.Profile);
                        });
            }
        }
        
        /// <summary>
        /// Removal only sets the boundary type to None. The view region object and its curve are
        /// left in place.
        /// </summary>
        private void RemoveBoundary() {
            this.Subject.BoundaryType = OblaLio.Drawing.ClippingBoundaryType.None;
        }
        
        /// <summary>
        /// Turns an API profile and anchor into the view's clipping region. Each curve is mapped
        /// from paper space into boundary-curve space, projected onto the XY plane, and collected
        /// into one composite curve. The curve and anchor are then stored on the outer region,
        /// which is created if missing. The result must give a clipping sheet body that passes the
        /// strongest modeler check. Each rejection is reported as the same "Invalid clipping
        /// profile." ArgumentException.
        /// </summary>
        private void SetBoundary(DerivedPoint anchorPoint, ICollection<OblaLio.Api.V19.Geometry.ITrimmedCurve> profile) {
            ICollection<OblaLio.Geometry.ITrimmedCurve> profileCurves = OblaLio.Api.V19.Geometry.TrimmedCurve.Unwrap("profile", profile);
            if ((ClippingHelper.IsValidClippingProfile(profileCurves) == false)) {
                throw new System.ArgumentException("Invalid clipping profile.");
            }
            OblaLio.Drawing.IDrawingView view = this.Subject;
            IDerivedPointGeometry anchorPointDerivation = anchorPoint.Subject;
            // The anchor is evaluated in the view's context and cast to IHasOrigin to read its
            // point. That model-space point is then taken to paper coordinates by
            // TransformToSheet.
            OblaLio.Geometry.Point3D anchorPointLocation = ((OblaLio.Geometry.IHasOrigin)(anchorPointDerivation.GetDerivedGeometry(view.Context, false))).Origin;
            OblaLio.Geometry.Point3D paperAnchor = (view.TransformToSheet * anchorPointLocation);
            // The transform comes from the paper anchor, so the same profile gives different
            // boundary placement for different anchor points.
            OblaLio.Geometry.Matrix trans = OblaLio.Drawing.ViewRegion.CreatePaperToBoundaryCurveTransform(view, paperAnchor);
            OblaLio.Modeler.CompositeCurve compositeCurve = new OblaLio.Modeler.CompositeCurve();
            foreach (OblaLio.Geometry.ITrimmedCurve untransformedclippingProfilePart in profileCurves) {
                OblaLio.Geometry.ITrimmedCurve part = OblaLio.Geometry.TrimmedCurve.Create(untransformedclippingProfilePart, trans);
                // Projection can fail and return null, for example for a curve that collapses onto
                // XY. That case is rejected as an invalid profile rather than being left out of
                // the boundary.
                part = OblaLio.Modeler.DefaultModeler.Modeler.ProjectTrimmedCurve(part, OblaLio.Geometry.Plane.PlaneXY);
                if ((part == null)) {
                    throw new System.ArgumentException("Invalid clipping profile.");
                }
                compositeCurve.TrimmedCurves.Add(part);
            }
            // An existing outer region is reused, so setting a boundary twice replaces its curve
            // rather than adding a second region.
            OblaLio.Drawing.IViewRegion viewRegion = (this.ViewRegion != null) ? this.ViewRegion : OblaLio.Drawing.ViewRegion.Create(view);
            viewRegion.BoundaryCurve = compositeCurve;
            viewRegion.RegionAttachmentPoint = anchorPointDerivation;
            OblaLio.Drawing.DrawingViewOrientationType orientationType = view.OrientationType;
            // Only detail views, flipped or not, need a presentation and a source view. A
            // presentation is created only when none on the sheet already refers to this view,
            // which avoids duplicates.
            if (((orientationType == OblaLio.Drawing.DrawingViewOrientationType.Detail) 
                        || (orientationType == OblaLio.Drawing.DrawingViewOrientationType.DetailFlipped))) {
                if ((this.DetailViewPresentation == null)) {
                    DrawingViewHelper.CreateDetailViewPresentationText(OblaLio.DetailViewPresentation.Create(view.Parent, view));
                }
                viewRegion.SourceView = view.Orientation.SingleDeterminantView;
            }
            OblaLio.Modeler.ISolidBody overallClippingSheetBody;
            // Both a failed lookup and a successful lookup that yields no body count as an invalid
            // profile.
            if ((viewRegion.TryGetOverallClippingSheetBody(out overallClippingSheetBody) == false)) {
                throw new System.ArgumentException("Invalid clipping profile.");
            }
            if ((overallClippingSheetBody == null)) {
                throw new System.ArgumentException("Invalid clipping profile.");
            }
            // The check runs inside the body's modeler partition. The using block disposes the
            // SetPartition scope even when the check fails and the exception is thrown.
            using (OblaLio.Modeler.SetPartition setPartition = new OblaLio.Modeler.SetPartition(((OblaLio.Modeler.IModelerBase)(OblaLio.Modeler.DefaultModeler.Modeler)).GetPartition(overallClippingSheetBody))) {
                if ((((OblaLio.Modeler.ISolidBodyInternal)(overallClippingSheetBody)).Check(ModelerCheckLevel.Strongest, false, null) == false)) {
                    throw new System.ArgumentException("Invalid clipping profile.");
                }
            }
            // Notes on the view are refreshed only after every check has passed. A rejected
            // profile skips the refresh.
            DrawingViewHelper.RefreshDrawingViewNotes(view);
        }
        
        /// <summary>
        /// Null when TryGetOuterRegion reports no outer region. Boundary and SetBoundary both use
        /// this null to tell "no region" apart from an existing one.
        /// </summary>
        internal OblaLio.Drawing.IViewRegion ViewRegion {
            get {
                OblaLio.Drawing.IViewRegion result;
                if ((this.Subject.TryGetOuterRegion(out result) == false)) {
                    return null;
                }
                return result;
            }
        }
        
        private IDetailViewPresentation DetailViewPresentation {
            get {
                OblaLio.Drawing.IDrawingView subject = this.Subject;
                // Searches every detail view presentation on the parent sheet and returns the
                // first that refers to this view, or null if none does.
                return System.Linq.Enumerable.FirstOrDefault(subject.Parent.GetChildren<IDetailViewPresentation>(), delegate(IDetailViewPresentation pres) {
                            return (pres.DetailView == subject);
                        });
            }
        }
        
        public DrawingViewSection Section {
            get {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate() {
                            // Works on MasterDetailSource, so reading the section of a detail view
                            // reports the section of the view it was detailed from.
                            OblaLio.Drawing.IDrawingView view = this.Subject.MasterDetailSource;
                            OblaLio.ICrossSection crossSection;
                            if ((view.TryGetOuterSection(out crossSection) == false)) {
                                return null;
                            }
                            // Only planar cross sections yield a cutting plane. For any other kind
                            // the section is returned with a null plane.
                            OblaLio.IPlanarCrossSection planarCrossSection = crossSection as OblaLio.IPlanarCrossSection;
                            DerivedPlane sectionPlane = null;
                            if ((planarCrossSection != null)) {
                                OblaLio.IDerivedPlanarGeometry derivation = planarCrossSection.SectionPlaneDerivation;
                                OblaLio.Geometry.IPlane derivedPlane = derivation.GetDerivedGeometry(view.Context, false);
                                // When the stored derivation no longer evaluates in the view's
                                // context, a free plane built from the recorded section plane
                                // takes its place. The returned section then still has a usable
                                // plane.
                                if ((derivedPlane == null)) {
                                    derivation = new OblaLio.FreePlane(planarCrossSection.SectionPlane);
                                }
                                sectionPlane = new DerivedPlane(view.Context, derivation);
                            }
                            // A view with area sections is reported as Partial, and every other
                            // sectioned view as Total.
                            DrawingViewSectionType type = ((view.HasAreaSections == true) 
                                        ? DrawingViewSectionType.Partial
                                        : DrawingViewSectionType.Total);
                            DrawingView arrowsView = DrawingView.Wrap(DrawingView.GetArrowsView(view));
                            return new DrawingViewSection(sectionPlane, type, arrowsView, view.SectionName);
                        });
            }
            set {
                RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Main, delegate() {
                            OblaLio.Drawing.IDrawingView view = this.Subject.MasterDetailSource;
                            // Null clears the outer region's cross section on the master detail
                            // source, not on a detail view itself.
                            if ((value == null)) {
                                view.SetOuterRegionCrossSection(null);
                                return;
                            }
                            DrawingView arrowsView = value.ArrowsView;
                            // Checked inside the write delegate, so an arrows view from another
                            // document fails before any command runs.
                            if ((arrowsView.Document != this.Document)) {
                                throw new System.ArgumentException("The arrows view does not belong to the same document.", "value");
                            }
                            System.String sectionName = value.Name;
                            // The name is checked for uniqueness only when it is non-empty and
                            // differs from the current name. Reassigning a view's own name is
                            // therefore allowed. The lookup runs on view.Parent.Parent, one level
                            // above the sheet.
                            if (((string.IsNullOrEmpty(sectionName) == false) 
                                        && ((sectionName != view.SectionName) 
                                        && (DrawingViewNameHelper.GetSectionNameOwner(view.Parent.Parent, sectionName, out var _) == true)))) {
                                throw new System.ArgumentException("There is an existing section view with the specified name.", "value");
                            }
                            // The conversion runs as a command in the active window. Total is
                            // passed as true and Partial as false.
                            OblaLio.Commands.ConvertToCrossSectionalViewCommand.Execute(OblaLio.UserInterface.InteractionWindow.ActiveWindow, view, DrawingView.Unwrap("arrowsView", arrowsView), value.CuttingPlane.Subject, (value.Type == DrawingViewSectionType.Total));
                            // The name is applied after the command. An empty or null name leaves
                            // whatever section name the view has once the command has run.
                            if ((string.IsNullOrEmpty(sectionName) == false)) {
                                view.SectionName = sectionName;
                            }
                        });
            }
        }
        
        /// <summary>
        /// Linear scan of the cross-section arrows on the section view's sheet. The first arrow
        /// naming this section view supplies the arrows view, and null means no arrow matches.
        /// </summary>
        private static OblaLio.Drawing.IDrawingView GetArrowsView(OblaLio.Drawing.IDrawingView sectionView) {
            foreach (OblaLio.Drawing.ICrossSectionArrow arrow in sectionView.Parent.GetChildren<OblaLio.Drawing.ICrossSectionArrow>()) {
                if ((arrow.CrossSectionView == sectionView)) {
                    return arrow.ArrowView;
                }
            }
            return null;
        }
        
        public LayoutGrid LayoutGrid {
            get {
                // Null when CarGridHelper finds no grid presentation for the view. Children and
                // GetChildren both rely on that null.
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate() {
                            OblaLio.ICarGridPresentation carGridPresentation;
                            if ((OblaLio.UserInterface.CarGridHelper.TryGetCarGridPresentation(this.Subject, out carGridPresentation) == false)) {
                                return null;
                            }
                            return OblaLio.Api.V19.LayoutGrid.Wrap(carGridPresentation);
                        });
            }
        }
        
        public int ViewNumber {
            get {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate() {
                            // The view number is the view's structure tree seed number.
                            return this.Subject.StructureTreeSeedNumber;
                        });
            }
        }
        
        public string LongName {
            get {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate() {
                            return DrawingViewNameHelper.GetLongName(this.Subject);
                        });
            }
        }
        
        public string ShortName {
            get {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate() {
                            return DrawingViewNameHelper.GetShortName(this.Subject);
                        });
            }
        }
        
        /// <summary>
        /// Picks the display-name kind from the names the helper reports. A non-empty shortName
        /// becomes a custom name carrying that text. Otherwise showPrefix chooses the long form
        /// when true and the short form when false.
        /// </summary>
        public DrawingViewDisplayName DisplayName {
            get {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate() {
                            System.String longName;
                            System.String shortName;
                            bool showPrefix;
                            System.String annotationText;
                            bool hasCustomName;
                            DrawingViewNameHelper.GetDrawingViewNames(this.Subject, out longName, out shortName, out showPrefix, out annotationText, out hasCustomName);
                            DrawingViewDisplayName temp;
                            if ((string.IsNullOrEmpty(shortName) == false)) {
                                temp = new CustomDisplayName(this, shortName);
                            }
                            else {
                                if (showPrefix) {
                                    temp = new LongDisplayName(this);
                                }
                                else {
                                    temp = new ShortDisplayName(this);
                                }
                            }
                            return temp;
                        });
            }
            set {
                // Null is rejected on the caller's thread, before any main-thread work is queued.
                Argument.ObjectIsNotNull("value", value);
                RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Main, delegate() {
                            OblaLio.Drawing.IDrawingView view = this.Subject;
                            CustomDisplayName CustomDisplayName = value as CustomDisplayName;
                            if ((CustomDisplayName != null)) {
                                // A custom name is stored as the structure tree name override. The
                                // long and short forms clear the override to an empty string and
                                // differ only in the show-prefix flag.
                                view.StructureTreeNameOverride = CustomDisplayName.Name;
                            }
                            else {
                                // A value that is none of the three known kinds matches no branch
                                // and changes nothing.
                                if ((value is LongDisplayName)) {
                                    view.StructureTreeNameOverride = string.Empty;
                                    view.StructureTreeShowPrefix = true;
                                }
                                else {
                                    if ((value is ShortDisplayName)) {
                                        view.StructureTreeNameOverride = string.Empty;
                                        view.StructureTreeShowPrefix = false;
                                    }
                                }
                            }
                        });
            }
        }
        
        /// <summary>
        /// The base template is cast to Part. Any other template type throws InvalidCastException.
        /// </summary>
        public new Part Template {
            get {
                return ((Part)(base.Template));
            }
        }
        
        /// <summary>
        /// Runs on the main thread because the rendering is taken from the active window's selected
        /// scene. That window must be showing this view's sheet, or ArgumentException is thrown.
        /// </summary>
        public DrawingViewRendering GetRendering(DrawingViewStyle styleWhenShaded) {
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Main, delegate() {
                        OblaLio.Drawing.IDrawingView drawingView = this.Subject;
                        OblaLio.UserInterface.IInteractionWindow window = OblaLio.UserInterface.InteractionWindow.ActiveWindow;
                        if ((window.Object != drawingView.Parent)) {
                            throw new System.ArgumentException("This method requires the active window to be of the subject.");
                        }
                        OblaLio.Drawing.DrawingViewRendering drawingViewRendering = drawingView.GetRendering(true, DrawingViewStyleHelper.ToInternal(styleWhenShaded), ((OblaLio.Drawing.DrawingScene)(window.SelectedView)), true);
                        // Maps curves out of the view's orientation space into sheet space: the
                        // inverse orientation is applied first, then TransformToSheet. The sheet's
                        // plane is then the target of the projection.
                        OblaLio.Geometry.Matrix trans = (drawingView.TransformToSheet
                                    * drawingView.OrientationTransformation.Inverse);
                        OblaLio.Geometry.IPlane plane = ((IPlanarEvaluation)(drawingView.Parent)).Plane;
                        // Body batches merge body and section curves for each line class. Hatch
                        // and clip batches each come from a single rendering.
                        return new DrawingViewRendering {
                            Body = new RenderingBatch {
                                Thick = DrawingView.WrapProjected(drawingViewRendering.Body.VisibleThick, drawingViewRendering.Section.VisibleThick, trans, plane),
                                Thin = DrawingView.WrapProjected(drawingViewRendering.Body.VisibleThin, drawingViewRendering.Section.VisibleThin, trans, plane),
                                Hidden = DrawingView.WrapProjected(drawingViewRendering.Body.Hidden, drawingViewRendering.Section.Hidden, trans, plane),
                            },
                            Hatch = new RenderingBatch {
                                Thick = DrawingView.WrapProjected(drawingViewRendering.Hatch.VisibleThick, trans, plane),
                                Thin = DrawingView.WrapProjected(drawingViewRendering.Hatch.VisibleThin, trans, plane),
                                Hidden = DrawingView.WrapProjected(drawingViewRendering.Hatch.Hidden, trans, plane),
                            },
                            Clip = new RenderingBatch {
                                Thick = DrawingView.WrapProjected(drawingViewRendering.Clip.VisibleThick, trans, plane),
                                Thin = DrawingView.WrapProjected(drawingViewRendering.Clip.VisibleThin, trans, plane),
                                Hidden = DrawingView.WrapProjected(drawingViewRendering.Clip.Hidden, trans, plane),
                            },
                        };
                    });
        }
        
        /// <summary>
        /// Same preconditions and transform as GetRendering. Each projected curve is also paired
        /// with a colour, resolved against the parent sheet as the visual override source.
        /// </summary>
        public DrawingViewColorRendering GetColorRendering(DrawingViewStyle styleWhenShaded) {
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Main, delegate() {
                        OblaLio.Drawing.IDrawingView drawingView = this.Subject;
                        OblaLio.UserInterface.IInteractionWindow window = OblaLio.UserInterface.InteractionWindow.ActiveWindow;
                        if ((window.Object != drawingView.Parent)) {
                            throw new System.ArgumentException("This method requires the active window to be of the subject.");
                        }
                        OblaLio.Drawing.DrawingViewRendering drawingViewRendering = drawingView.GetRendering(true, DrawingViewStyleHelper.ToInternal(styleWhenShaded), ((OblaLio.Drawing.DrawingScene)(window.SelectedView)), true);
                        OblaLio.Geometry.Matrix trans = (drawingView.TransformToSheet
                                    * drawingView.OrientationTransformation.Inverse);
                        OblaLio.Geometry.IPlane plane = ((IPlanarEvaluation)(drawingView.Parent)).Plane;
                        IHasVisualOverride overrider = Subject.Parent;
                        return new DrawingViewColorRendering {
                            Body = new ColorRenderingBatch {
                                Thick = DrawingView.WrapProjectedColor(overrider, drawingViewRendering.Body.VisibleThick, drawingViewRendering.Section.VisibleThick, trans, plane),
                                Thin = DrawingView.WrapProjectedColor(overrider, drawingViewRendering.Body.VisibleThin, drawingViewRendering.Section.VisibleThin, trans, plane),
                                Hidden = DrawingView.WrapProjectedColor(overrider, drawingViewRendering.Body.Hidden, drawingViewRendering.Section.Hidden, trans, plane),
                            },
                            Hatch = new ColorRenderingBatch {
                                Thick = DrawingView.WrapProjectedColor(overrider, drawingViewRendering.Hatch.VisibleThick, trans, plane),
                                Thin = DrawingView.WrapProjectedColor(overrider, drawingViewRendering.Hatch.VisibleThin, trans, plane),
                                Hidden = DrawingView.WrapProjectedColor(overrider, drawingViewRendering.Hatch.Hidden, trans, plane),
                            },
                            Clip = new ColorRenderingBatch {
                                Thick = DrawingView.WrapProjectedColor(overrider, drawingViewRendering.Clip.VisibleThick, trans, plane),
                                Thin = DrawingView.WrapProjectedColor(overrider, drawingViewRendering.Clip.VisibleThin, trans, plane),
                                Hidden = DrawingView.WrapProjectedColor(overrider, drawingViewRendering.Clip.Hidden, trans, plane),
                            },
                        };
                    });
        }

        /// <summary>
        /// When one rendering is null the other is used alone, and two nulls give an empty result.
        /// Only when both are present are their sketch curves concatenated.
        /// </summary>
        private static ICollection<OblaLio.Api.V19.Geometry.ITrimmedCurve> WrapProjected(OblaLio.UserInterface.IRendering renderingA, OblaLio.UserInterface.IRendering renderingB, OblaLio.Geometry.Matrix trans, OblaLio.Geometry.IPlane plane) {
            if ((renderingA == null)) {
                return DrawingView.WrapProjected(renderingB, trans, plane);
            }
            if ((renderingB == null)) {
                return DrawingView.WrapProjected(renderingA, trans, plane);
            }
            return DrawingView.WrapProjected(System.Linq.Enumerable.Concat(renderingA.Sketch.SketchCurves, renderingB.Sketch.SketchCurves), trans, plane);
        }
        
        /// <summary>
        /// A null rendering yields the shared empty collection rather than null, so callers can
        /// always enumerate the result.
        /// </summary>
        private static ICollection<OblaLio.Api.V19.Geometry.ITrimmedCurve> WrapProjected(OblaLio.UserInterface.IRendering rendering, OblaLio.Geometry.Matrix trans, OblaLio.Geometry.IPlane plane) {
            if ((rendering != null)) {
                return DrawingView.WrapProjected(rendering.Sketch.SketchCurves, trans, plane);
            }
            return EmptyCollection<OblaLio.Api.V19.Geometry.ITrimmedCurve>.Default;
        }
        
        private static ICollection<OblaLio.Api.V19.Geometry.ITrimmedCurve> WrapProjected(IEnumerable<OblaLio.Sketch.ISketchCurve> sketchCurves, OblaLio.Geometry.Matrix trans, OblaLio.Geometry.IPlane plane) {
            // Takes each sketch curve's trimmed curve, drops point curves, transforms and projects
            // the rest onto the plane, drops failed projections, then wraps the survivors. ToArray
            // runs the whole chain immediately, inside the caller's RemoteObject delegate, rather
            // than when the result is later enumerated.
            return System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Select(System.Linq.Enumerable.Where(System.Linq.Enumerable.Select(System.Linq.Enumerable.Where(System.Linq.Enumerable.Select(sketchCurves, delegate(OblaLio.Sketch.ISketchCurve sketchCurve) {
                            return sketchCurve.TrimmedCurve;
                        }), delegate(OblaLio.Geometry.ITrimmedCurve segment) {
                            return (segment.GetGeometry<OblaLio.Geometry.IPointCurve>() == null);
                        }), delegate(OblaLio.Geometry.ITrimmedCurve segment) {
                            return ProjectionHelper.ProjectTrimmedCurve(OblaLio.Geometry.TrimmedCurve.Create(segment, trans), plane);
                        }), delegate(OblaLio.Geometry.ITrimmedCurve segment) {
                            return (segment != null);
                        }), new System.Func<OblaLio.Geometry.ITrimmedCurve, OblaLio.Api.V19.Geometry.ITrimmedCurve>(OblaLio.Api.V19.Geometry.TrimmedCurve.Wrap)));
        }
        
        /// <summary>
        /// Same null handling as the uncoloured pair overload, with the overrider passed through
        /// for colour lookup.
        /// </summary>
        private static IDictionary<OblaLio.Api.V19.Geometry.ITrimmedCurve, System.Drawing.Color> WrapProjectedColor(IHasVisualOverride overrider, OblaLio.UserInterface.IRendering renderingA, OblaLio.UserInterface.IRendering renderingB, OblaLio.Geometry.Matrix trans, OblaLio.Geometry.IPlane plane) {
            if ((renderingA == null)) {
                return DrawingView.WrapProjectedColor(overrider, renderingB, trans, plane);
            }
            if ((renderingB == null)) {
                return DrawingView.WrapProjectedColor(overrider, renderingA, trans, plane);
            }
            return DrawingView.WrapProjectedColor(overrider, System.Linq.Enumerable.Concat(renderingA.Sketch.SketchCurves, renderingB.Sketch.SketchCurves), trans, plane);
        }
        
        private static IDictionary<OblaLio.Api.V19.Geometry.ITrimmedCurve, System.Drawing.Color> WrapProjectedColor(IHasVisualOverride overrider, OblaLio.UserInterface.IRendering rendering, OblaLio.Geometry.Matrix trans, OblaLio.Geometry.IPlane plane) {
            if ((rendering != null)) {
                return DrawingView.WrapProjectedColor(overrider, rendering.Sketch.SketchCurves, trans, plane);
            }
            // A null rendering yields the shared empty dictionary rather than null.
            return EmptyDictionary<OblaLio.Api.V19.Geometry.ITrimmedCurve, System.Drawing.Color>.Default;
        }
        
        private static IDictionary<OblaLio.Api.V19.Geometry.ITrimmedCurve, System.Drawing.Color> WrapProjectedColor(IHasVisualOverride overrider, IEnumerable<OblaLio.Sketch.ISketchCurve> sketchCurves, OblaLio.Geometry.Matrix trans, OblaLio.Geometry.IPlane plane) {
            // Filters, transforms and projects exactly like the uncoloured pipeline. Each
            // surviving curve is then keyed with its colour, which AppearanceHelper resolves from
            // the sketch curve and the overrider. Dictionary.Add throws ArgumentException if two
            // wrapped curves compare equal as keys.
            Dictionary<OblaLio.Api.V19.Geometry.ITrimmedCurve, System.Drawing.Color> result = new Dictionary<OblaLio.Api.V19.Geometry.ITrimmedCurve, System.Drawing.Color>();
            foreach (OblaLio.Sketch.ISketchCurve sketchCurve in sketchCurves) {
                OblaLio.Geometry.ITrimmedCurve segment = sketchCurve.TrimmedCurve;
                // Point curves are skipped before the transform, as in the uncoloured path.
                if ((segment.GetGeometry<OblaLio.Geometry.IPointCurve>() == null)) {
                    segment = ProjectionHelper.ProjectTrimmedCurve(OblaLio.Geometry.TrimmedCurve.Create(segment, trans), plane);
                    if ((segment != null)) {
                        result.Add(OblaLio.Api.V19.Geometry.TrimmedCurve.Wrap(segment), AppearanceHelper.GetColor(sketchCurve, overrider));
                    }
                }
            }
            return result;
        }
        
        /// <summary>
        /// The base parent is cast to DrawingSheet. The explicit IDrawingView.Parent below returns
        /// this same typed value.
        /// </summary>
        public new DrawingSheet Parent {
            get {
                return ((DrawingSheet)(base.Parent));
            }
        }
        
        IDrawingSheet IDrawingView.Parent {
            get {
                return this.Parent;
            }
        }
        
        /// <summary>
        /// The base content is cast to IPart. GetChildren uses this when parts are requested.
        /// </summary>
        public new IPart Content {
            get {
                return ((IPart)(base.Content));
            }
        }
        
        public Layer Layer {
            get {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate() {
                            return LayerHelper.GetLayer(this.Subject);
                        });
            }
            set {
                RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Main, delegate() {
                            LayerHelper.SetLayer(this.Subject, value);
                        });
            }
        }
        
        /// <summary>
        /// IsVisible gives the evaluated result as a plain bool. Visibility below gives the
        /// nullable stored setting, both resolved against the parent sheet.
        /// </summary>
        public bool IsVisible {
            get {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate() {
                            return VisibilityHelper.IsVisible(this.Subject, this.Parent);
                        });
            }
        }
        
        public Nullable<bool> Visibility {
            get {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate() {
                            return VisibilityHelper.GetVisible(this.Subject, this.Parent);
                        });
            }
            // The nullable value is passed straight to VisibilityHelper, so null is forwarded as a
            // valid setting rather than rejected.
            set {
                RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Main, delegate() {
                            VisibilityHelper.SetVisible(this.Subject, this.Parent, value);
                        });
            }
        }
        
        /// <summary>
        /// The layer default is this view's own Visibility setting, read on each access.
        /// </summary>
        Nullable<bool> IHasLayer.DefaultVisibility {
            get {
                return this.Visibility;
            }
        }

        /// <summary>
        /// Tagged with ExtensionAttribute for the internal drawing view type. CreateWrapper casts
        /// the evaluation to that type, which throws if it is another kind, and builds a new
        /// wrapper around it.
        /// </summary>
        [ExtensionAttribute(typeof(OblaLio.Drawing.IDrawingView))]
        internal class Creator : WrapperCreator<IEvaluation, IDocObject> {
            
            public override IDocObject CreateWrapper(IEvaluation subject) {
                return new DrawingView(((OblaLio.Drawing.IDrawingView)(subject)));
            }
        }
    }
}
