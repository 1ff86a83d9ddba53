using System;
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.SheetMetal;

namespace OblaLio.UserInterface
{
    public class DesignHiddenLineContext : HiddenLineContext
    {
        private readonly DesignScene view;

        public DesignHiddenLineContext(DesignScene view)
        {
            this.view = view;
        }

        public override IAbstractView View
        {
            get { return view; }
        }

        public override Matrix ModelTransform
        {
            get { return Matrix.Identity; }
        }

        public override Matrix ViewTransform
        {
            get { return view.Projection; }
        }

        protected override PersistentId PersistentId
        {
            get { return view.PersistentId; }
        }

        public override IDetailSettings DetailSettings
        {
            get { return DetailSettingsHelper.GetSettings(view.RootPart); }
        }

        public override ILayer PostProcessingLayer
        {
            get { return view.RootPart.GetPresentation().DefaultLayer; }
        }

        /// <summary>
        /// Projects a body's wire renderings onto the plane so that picking can find them. lookUp
        /// is shared scratch space between calls and is expected to be empty on entry. It is left
        /// empty again by the final flush.
        /// </summary>
        public static void TryProjectMasterNominalBodyWithTransformation(MasterNominalBodyWithTransformation body, IPlane plane,
            List<BodyRenderingHelper> lookUp, ICollection<ExtendedWireRendering> originalRenderings)
        {
            if (originalRenderings == null)
                return;
            // Only renderings that are not BadSurface count, and the same filter is applied again
            // below. The count sizes InitializeRendering, so the two filters must stay identical.
            // If every rendering is BadSurface, the body is left untouched.
            int count = 0;
            foreach (var extendedWireRendering_i in originalRenderings)
            {
                if (extendedWireRendering_i.Visibility != Visibility.BadSurface)
                    count += 1;
            }
            if (count < 1)
                return;

            INominalForm nominalForm = null;
            ISheetMetalUnfoldInfo unfoldInfo = null;

            var masterNominalBody = body.MasterNominalBody;
            // Only extruded sheet metal parts get unfold info. For every other part, unfoldInfo
            // stays null and the extent-edge test further down is skipped.
            if (masterNominalBody.Parent.Type == PartType.ExtrudedSheetMetal)
            {
                nominalForm = masterNominalBody.Form;
                unfoldInfo = SheetMetalUnfoldInfo.GetUnfoldInfo(masterNominalBody.Parent);
            }

            ITopology lastTopology = null;
            Visibility lastVisibility = default(Visibility);
            body.InitializeRendering(count);

            bool firstTopology = true;
            foreach (var extendedWireRendering in originalRenderings)
            {
                if (extendedWireRendering.Visibility != Visibility.BadSurface)
                {
                    Visibility visibility = extendedWireRendering.Visibility;

                    // BUG 215044 - we need to remove native extent edges so that we don't
                    // show a simplified line rendering in model space that is unpredictable.
                    if (unfoldInfo != null && extendedWireRendering.Topology != null)
                    {
                        var edge = extendedWireRendering.Topology as IEdge;
                        if (edge != null && BodyDisplay.IsEdgeFlatBendExtent(edge, nominalForm, unfoldInfo))
                        {
                            // Flat bend extent edges keep their hint or visible class but are
                            // moved to the logical variants. This keeps them out of the simplified
                            // model-space line rendering while the same edge stays in the output.
                            if (visibility >= Visibility.HiddenRegular)
                            {
                                visibility = Visibility.HiddenFlatBend;
                            }
                            else
                            {
                                visibility = Visibility.VisibleFlatBend;
                            }
                        }
                    }

                    // Renderings of the same topology and visibility are collected in lookUp and
                    // projected together once that run ends, because a single body may hold
                    // several edges under one topology item. A run ends when the topology or the
                    // visibility changes. Renderings with no topology are never collected and are
                    // projected at once on their own.
                    if (firstTopology || (lastTopology == extendedWireRendering.Topology && lastVisibility == visibility))
                    {
                        if (extendedWireRendering.Topology != null)
                        {
                            if (firstTopology)
                            {
                                lastTopology = extendedWireRendering.Topology;
                                lastVisibility = visibility;
                                firstTopology = false;
                            }
                            // The first rendering with a topology only opens the run here. A
                            // null-topology first rendering leaves firstTopology set, so the next
                            // rendering still starts a fresh run.
                            lookUp.Add(new BodyRenderingHelper(extendedWireRendering.Segment, extendedWireRendering.Polyline));
                        }
                        else
                            body.AddRendering(visibility, extendedWireRendering.Segment, extendedWireRendering.Polyline, plane);
                    }
                    else
                    {
                        // Before the new run starts, the run just ended is flushed with the
                        // visibility it was collected under, not with the visibility of the
                        // current rendering.
                        body.AddRendering(lastVisibility, lookUp, plane);
                        // we cannot project the rendering immediately since we need to know if these 
                        // are multiple edges (ie, a multi-edge TopologyDataItem in one Body)
                        // we won't know this until we have the chance to look at the next rendering
                        lastTopology = extendedWireRendering.Topology;
                        lastVisibility = visibility;
                        if (lastTopology != null)
                            lookUp.Add(new BodyRenderingHelper(extendedWireRendering.Segment, extendedWireRendering.Polyline));
                        else
                            body.AddRendering(visibility, extendedWireRendering.Segment, extendedWireRendering.Polyline, plane);
                    }
                }
            }

            //clean up the last entries we may have in the lookUp list
            body.AddRendering(lastVisibility, lookUp, plane);
        }

        // For every master nominal body with transformation, re-add the renderings of its wire rendering.
        // Also lets the visibilities be modified for lines projected onto the flattened body during a sheet metal unfold.
        protected override IList<MasterNominalBodyWithTransformation> PostProcessHLR(IList<MasterNominalBodyWithTransformation> sceneSpecificHLR,
            IPlane plane, IDictionary<ITrimmedCurve, ISurface> detailViewClippingSurface, bool projectHlrResults,
            out bool projectPoly, out ICollection<ITrimmedCurve> partialClippingCurves)
        {
            // The out values are always the same: projectPoly is true and there are no partial
            // clipping curves, whatever the input.
            projectPoly = true;
            partialClippingCurves = OblaLio.Collections.EmptyCollection<ITrimmedCurve>.Default;

            foreach (var masterNominalBody in sceneSpecificHLR)
            {
                IWireRendering wireRendering = masterNominalBody.WireRendering;

                if (wireRendering != null)
                {
                    // BUG 215044 - we need to remove native extent edges so that we don't
                    // show a simplified line rendering in model space that is unpredictable.
                    // This may eventually be better suited to move to the render extraction process.
                    INominalForm nominalForm = null;
                    ISheetMetalUnfoldInfo unfoldInfo = null;

                    var nominalBody = masterNominalBody.MasterNominalBody;
                    if (nominalBody.Parent.Type == PartType.ExtrudedSheetMetal)
                    {
                        nominalForm = nominalBody.Form;
                        unfoldInfo = SheetMetalUnfoldInfo.GetUnfoldInfo(nominalBody.Parent);
                    }

                    ICollection<ExtendedWireRendering> original = wireRendering.ExtendedWireRenderings;
                    // Unlike the projection pass, this count includes BadSurface renderings,
                    // because every rendering is added in this pass.
                    int renderingCount = original.Count;

                    if (renderingCount > 0)
                    {
                        masterNominalBody.InitializeRendering(renderingCount);

                        foreach (var extendedWireRendering in original)
                        {
                            Visibility visibility = extendedWireRendering.Visibility;

                            // BUG 215044 - we need to remove native extent edges so that we don't
                            // show a simplified line rendering in model space that is unpredictable.
                            if (unfoldInfo != null && extendedWireRendering.Topology != null)
                            {
                                var edge = extendedWireRendering.Topology as IEdge;
                                if (edge != null && BodyDisplay.IsEdgeFlatBendExtent(edge, nominalForm, unfoldInfo))
                                {
                                    if (visibility >= Visibility.HiddenRegular)
                                    {
                                        visibility = Visibility.HiddenFlatBend;
                                    }
                                    else
                                    {
                                        visibility = Visibility.VisibleFlatBend;
                                    }
                                }
                            }
                            masterNominalBody.AddRendering(visibility, extendedWireRendering.Segment, extendedWireRendering.Polyline, null);
                        }
                    }
                }
            }

            // Project the renderings from 3d to the 2d topologies/entities
            // as the Entity Selection Model needs this to find renderings under the selection point.
            if (projectHlrResults)
            {
                // there's not a need to guarantee how long this is since it will be cleared out and filled a specific way
                // per MasterNominalBodyWithTransformation.
                var lookUp = new List<BodyRenderingHelper>(32);
                foreach (var body in sceneSpecificHLR)
                {
                    // Projection for smooth edges is at minimum a moderately expensive task.
                    // Since we previousely projected data for all these edges, we just keep it consistent
                    // by only projecting the renderings that need it for this context.
                    if (body.WireRendering != null)
                    {
                        TryProjectMasterNominalBodyWithTransformation(body, plane, lookUp, body.WireRendering.ExtendedWireRenderings);
                    }
                }
            }

            return sceneSpecificHLR;
        }
    }
}
