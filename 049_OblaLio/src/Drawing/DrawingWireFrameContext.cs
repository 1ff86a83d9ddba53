/*
 * Provides the wireframe context for a drawing view, working in sheet space: the model transform
 * is the view's transform to sheet and the view transform is identity. When sectioned wireframe is
 * turned on with a total section, or when the view has a clipping boundary, WalkMBR swaps the
 * default per-body wireframe for scene-specific geometry cut by the view's current total section
 * plane. Update records the plane it built for in formerSectionPlane. IsValid compares the live
 * plane against that record, so a changed section plane invalidates the cached wireframe.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Section;
using OblaLio.UserInterface;
using OblaLio.Xml.Serialization;

namespace OblaLio.Drawing
{
    public class DrawingWireFrameContext : WireFrameContext
    {
        IDrawingView view;
        /// <summary>
        /// Plane recorded by the last Update while sectioned wireframe was on. Update sets it to
        /// null when the flag is off, and IsValid then skips the plane comparison.
        /// </summary>
        IPlane formerSectionPlane;

        bool computeSectionedWireframe;

        /// <summary>
        /// Read fresh from the view on every access, so it reflects the live section state rather
        /// than the value stored in formerSectionPlane.
        /// </summary>
        IPlane CurrentTotalSectionPlane
        {
            get
            {
                return DrawingViewRenderingHelper.GetCurrentTotalSectionPlane(this.view);
            }
        }

        /// <summary>
        /// Views with broken-view cuts take the broken-view clipping setting and colour; every
        /// other view takes the detail-view ones.
        /// </summary>
        public override string ClipEdgesSetting
        {
            get
            {
                return this.view.HasBrokenViewCuts ? UserDetailSettings.BrokenViewClippingEdgesType : UserDetailSettings.DetailViewClippingEdges;
            }
        }

        public override Color ClipEdgesColor
        {
            get
            {
                return this.view.HasBrokenViewCuts ? this.DetailSettings.BrokenViewClippedEdgesColor : this.DetailSettings.DetailViewClippedEdgesColor;
            }
        }

        public override ILayer PostProcessingLayer
        {
            get { return Presentation.GetPresentation(view).DefaultLayer; }
        }

        private ICrossSectionInfo CrossSectionInfo
        {
            get { return DrawingViewRenderingHelper.GetCrossSectionInfo(view); }
        }

        public DrawingWireFrameContext(IDrawingView view)
        {
            this.view = view;
        }

        /// <summary>
        /// Setting the flag only stores it; the effect shows up in the next IsValid, WalkMBR and
        /// Update calls.
        /// </summary>
        public bool ComputeSectionedWireframe
        {
            get { return computeSectionedWireframe; }
            set
            {
                if (computeSectionedWireframe == value)
                    return;
                computeSectionedWireframe = value;
            }
        }

        public override bool IsValid()
        {
            if (!(base.IsValid()))
                return false;

            var currentXsecPlane = this.CurrentTotalSectionPlane;
            // With sectioning on, the cached result is valid only while the current plane is
            // equivalent to the one recorded by the last Update.
            if (this.computeSectionedWireframe)
            {
                if (!OblaLio.Geometry.Plane.Equivalent(currentXsecPlane, formerSectionPlane))
                {
                    return false;
                }
            }
            else
            {

                // With sectioning off, a stored plane still forces a recompute if the plane has
                // changed; a null stored plane leaves the base validity in force.
                if (formerSectionPlane != null)
                {

                    // If the section plane has changed, we need to recompute the wireframe
                    if (!OblaLio.Geometry.Plane.Equivalent(currentXsecPlane, formerSectionPlane)) { return false; }
                }
            }

            return true;
        }

        protected override IEnumerable<MasterNominalBodyWithTransformation> WalkMBR(IComponent[] path,
            INominalBody nomBodyMaster, Matrix transFromMaster, IList<IDisposable> itemsToDispose, Matrix viewRotation, Visibility visibility)
        {
            var sectionPlane = CurrentTotalSectionPlane;

            // The default path is taken only when sectioning is inactive (flag off, no total
            // sections, or no plane) and the view has no clipping boundary. Any clipping boundary
            // forces the scene-specific path, even without a section.
            if ((!this.computeSectionedWireframe || !view.HasTotalSections || sectionPlane == null) && view.BoundaryType == ClippingBoundaryType.None)
            {
                // We aren't in a total cross section and the view isn't clipped, so we should just use the default wireframe generation
                foreach (var body in base.WalkMBR(path, nomBodyMaster, transFromMaster, itemsToDispose, viewRotation, visibility))
                {
                    yield return body;
                }
            }
            else
            {
                // We need to calculate the wireframe of the entire solid body so that we get the clipped lines

                MasterNominalBodyWithTransformation origBody = new MasterNominalBodyWithTransformation(path, nomBodyMaster, transFromMaster.TranslationElement * transFromMaster.RotationElement,-1);
                IDictionary<ITrimmedCurve, ISurface> curveSurfaces;
                // The single body, rebuilt with the translation and rotation of transFromMaster,
                // is passed with the section plane and the model rotation. Any disposables created
                // along the way are added to itemsToDispose.
                var masterNoms = DrawingViewRenderingHelper.ComputeSceneSpecificGeometry(view, CrossSectionInfo, sectionPlane, ListHelper.Create(origBody), ModelTransform.RotationElement, itemsToDispose, false, out curveSurfaces);

                foreach (var masterNom  in masterNoms)
                {
                    masterNom.WireRendering = ((IBodyWithFacesInternal)masterNom.Body).GetWireRendering(RenderingMode.Wire, Matrix.Identity, visibility);

                    // The silhouette curves are taken in view orientation and prepended as a
                    // wrapper, so these view-dependent curves stay attached to the body.
                    IWireRendering leftOverViewCurves = ((IBodyWithFacesInternal)masterNom.Body).GetWireRendering(RenderingMode.SilhouetteEdges, viewRotation * transFromMaster, visibility);
                    
                    masterNom.PrependRenderingWrapper(new DWGExportWireframeRenderingWrapper(masterNom,leftOverViewCurves));
                }
                // Bodies are yielded only after every one has been given its renderings.
                foreach (var body in masterNoms)
                {
                    yield return body;
                }
            }
        }

        public override void Update(RenderList renderList, Matrix sceneProjection, IPlane scenePlane)
        {
            // The plane is captured after the base update, so formerSectionPlane describes the
            // state the new render list was built from.
            base.Update(renderList, sceneProjection, scenePlane);

            // Store the plane that we computed the viewed wireframe for
            if (this.computeSectionedWireframe)
            {
                this.formerSectionPlane = this.CurrentTotalSectionPlane;
            }
            else
            {
                formerSectionPlane = null;
            }
        }

        public override Matrix ModelTransform
        {
            get { return this.view.TransformToSheet; }
        }

        public override Matrix ViewTransform
        {
            get { return Matrix.Identity; }
        }

        public override IAbstractView View
        {
            get { return this.view; }
        }

        protected override void GetPlanarSectionClippingBodyAndPlane(out ISolidBody clipBody, out IPlane plane)
        {
            clipBody = null;
            plane = null;
            // Figure out if we need to do the view clipping
            {
                IPlane clippingPlane;
                // Clipping is set up only when the view has an outer outward section plane;
                // otherwise both outputs stay null.
                if (view.TryGetOuterOutwardSectionPlane(out clippingPlane))
                {
                    if (view.IsCompositeCrossSectionView)
                    {
                        // Don't bother doing any clipping for composite cross section views
                        return;
                    }

                    // The clip body is sized from the view's bounding box taken at the identity
                    // transform.
                    var viewBox = view.GetBoundingBox(Matrix.Identity);

                    // The body and the edge can not clip themselves, so make sure they
                    // get created using the normal partition
                    ISolidBody sectionClipBody = null;
                    using (new SetPartition(Partition.Normal))
                    {
                        sectionClipBody = PlanarSection.CreateSectionClipBody(clippingPlane,
                                                                              viewBox);
                    }

                    clipBody = sectionClipBody;
                    plane = clippingPlane;
                }
            }
        }

        public override IDetailSettings DetailSettings
        {
            get
            {
                return DetailSettingsHelper.GetSettings(this.view);
            }
        }

        protected override StringFormat StringFormat
        {
            get
            {
                // Adds the view and, when present, the recorded plane to the base format. If
                // adding a property throws, the partly filled format is still returned.
                StringFormat stringFormat = base.StringFormat;
                try
                {
                    stringFormat.AddProperty("view", this.view);
                    if (this.formerSectionPlane != null)
                    {
                        stringFormat.AddProperty("formerSectionPlane", this.formerSectionPlane);
                    }
                    return stringFormat;
                }
                catch (Exception)
                {
                    return stringFormat;
                }
            }
        }
    }
}
