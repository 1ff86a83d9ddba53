/*
 * Draws a translucent rectangle on a plane that covers the projected bounds of a set of bodies,
 * and fades it in after each update. Both Update overloads first clear the previous preview. They
 * then pick the plane and color, compute a UV extent from the bodies' bounding box corners, pad it
 * by a fixed number of screen pixels and start the fade animator. Each animator step stores a new
 * alpha and asks the active view to redraw. Render then draws the plane twice from the stored
 * plane, extent, color and alpha, and Clear drops the plane so Render draws nothing.
 */
namespace OblaLio.UserInterface
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Runtime;
    using OblaLio;
    using OblaLio.Collections;
    using OblaLio.Geometry;
    using OblaLio.Modeler;

    internal class PreviewSurface : ICustomRender
    {
        private readonly IInteractionWindow window;
        /// <summary>
        /// Null whenever nothing should be drawn, and Render checks only this field to decide.
        /// </summary>
        private IPlane plane;
        /// <summary>
        /// Rectangle in the plane's UV parameters, already padded by GetInflation when Render reads
        /// it.
        /// </summary>
        private BoxUV extent;

        /// <summary>
        /// Alpha the fade climbs to. The first pass in Render uses a quarter of the current value,
        /// so at full fade that pass gets 15 while the second gets 60.
        /// </summary>
        private const short endAlpha = 60;
        private readonly FadeAnimator fadeAnimator;
        /// <summary>
        /// Written by each animator step and read by Render. Clear does not reset it.
        /// </summary>
        private short currentFadeValue;
        private System.Drawing.Color color;

        /// <summary>
        /// Nothing is shown until Update gives a plane; each update fades the plane in up to
        /// endAlpha.
        /// </summary>
        public PreviewSurface(IInteractionWindow window)
        {
            this.window = window;
            this.extent = BoxUV.Empty;
            this.fadeAnimator = new FadeAnimator(endAlpha);
            // Each animator step writes the new alpha and forces a redraw.
            this.fadeAnimator.Step += this.fadeAnimatorStep;
        }

        public void Update(ICollection<INominalBody> nomBodies, INominalFace nomFace)
        {
            // Clearing first means an empty body collection, or a face without a plane surface,
            // leaves nothing drawn.
            this.Clear();
            if (nomBodies.Count == 0)
                return;

            INominalBody parentBody = nomFace.Parent;
            // The color comes from the face's own parent body, not from the bodies in the
            // collection.
            this.color = AppearanceHelper.GetColor(parentBody, window.VisualOverrides);

            // Null when the face's surface is not a plane. The fade still starts below, but Render
            // then draws nothing.
            this.plane = nomFace.ModelerFace.GetSurface<IPlane>();
            if (this.plane != null)
            {
                if (nomBodies.Count == 0)
                {
                    this.extent = GetExtent(new[] {parentBody}, this.plane);
                }
                else
                {
                    this.extent = GetExtent(nomBodies, this.plane);
                }

                // The padding is in model units and equals 50 screen pixels at the current zoom.
                double inflation = this.GetInflation();
                this.extent = this.extent.Inflate(inflation, inflation);
            }

            this.fadeAnimator.Animate();
        }

        public void Update(ICollection<INominalBody> nomBodies, IPlane plane)
        {
            this.Clear();
            if (nomBodies.Count == 0)
                return;

            this.plane = plane;

            // The first body in the collection sets the color of the whole preview.
            INominalBody parentBody = nomBodies.GetFirstMember();
            this.color = AppearanceHelper.GetColor(parentBody, window.VisualOverrides);

            this.extent = GetExtent(nomBodies, plane);

            double inflation = this.GetInflation();
            this.extent = this.extent.Inflate(inflation, inflation);

            this.fadeAnimator.Animate();
        }

        private static BoxUV GetExtent(IEnumerable<INominalBody> nomBodies, IPlane plane)
        {
            var bounds = default(Box);
            foreach (INominalBody nomBody in nomBodies)
            {
                // Every body's box is united with no transform applied.
                bounds = Box.Unite(bounds, nomBody.GetBoundingBox(Matrix.Identity));
            }

            var extent = BoxUV.Empty;
            // Each corner of the combined box is projected onto the plane, and its UV parameters
            // widen the extent, so the rectangle covers the bodies whatever the plane's
            // orientation.
            foreach (Point3D corner in bounds.Corners)
            {
                extent = BoxUV.Unite(extent, new BoxUV(plane.ProjectPoint(corner).Param));
            }

            return extent;
        }

        public void Clear()
        {
            // Stops further fade steps and the redraws they trigger.
            this.fadeAnimator.Stop();
            this.plane = null;
            this.extent = BoxUV.Empty;
        }

        private void fadeAnimatorStep(object sender, AnimatorEventArgs<short> e)
        {
            // The alpha is the span scaled by the ratio and is not offset by the start value. With
            // a start of 0, an end of 60 and a ratio of 0.5 it is 30.
            this.currentFadeValue = (short)((e.EndValue - e.StartValue) * e.Ratio);
            // Forces the active view to repaint so Render picks up the new alpha.
            window.ActiveView.UpdateScene(UpdateSceneType.Redraw, false, false);
        }

        private ISolidBody CreatePreviewSplitter(INominalFace nomFace)
        {
            ISolidBody solidBody;

            Matrix modelToFace = nomFace.GetTransformFromMaster();
            nomFace = nomFace.GetMaster();

            using (new SetPartition(Partition.Morph))
            {
                solidBody = nomFace.Parent.Form.Body.CopyFaces(Collections.CollectionHelper.Create(nomFace.ModelerFace), null);

                foreach (var chain in solidBody.GetLaminarEdgeChains())
                {
                    var inner_loop = solidBody.EdgeListIsInnerLoop(chain);
                    if (inner_loop != null)
                        inner_loop.Face.RemoveInternalLoop(inner_loop, null);
                }

                if (CanExtendFace(nomFace))
                {
                    if (DefaultModeler.IsAcis)
                    {
                        Box bounds = solidBody.GetBoundingBox(Matrix.Identity);
                        bounds = bounds.Inflate(this.GetInflation());
                        if (!solidBody.ExtendEdgesUpToBox(solidBody.GetLaminarEdgeChains(), bounds, null, out var deadFaces))
                        {
                            solidBody.Reverse(null);
                            solidBody.ExtendEdgesUpToBox(solidBody.GetLaminarEdgeChains(), bounds, null, out deadFaces);
                        }
                        if (deadFaces != null && deadFaces.Count > 0)
                            solidBody.DeleteFaces(deadFaces, null, null);
                    }
                    else if (DefaultModeler.IsParasolid)
                    {
                        var inflation = this.GetInflation();

                        var chain = solidBody.GetLaminarEdges();
                        if (!solidBody.Extend(chain, inflation, null, null))
                        {
                            ICollection<IEdge> lines = new List<IEdge>(chain.Filter(edge => edge.IsGeometry<ILine>()));
                            solidBody.Extend(lines, inflation, null, null);
                        }
                    }
                }
                solidBody.Transform(modelToFace);
            }
            return solidBody;
        }

        private static bool CanExtendFace(INominalFace nomFace)
        {
            if (nomFace.ModelerFace.SurfaceType == SurfaceType.Plane)
                return false;
            return true;
        }

        private double GetInflation()
        {
            // Example: a pixel size of 0.2 model units gives an inflation of 10.
            double pixelSize = window.ActiveView.PixelSize;
            return 50 * pixelSize;
        }

        /// <summary>
        /// Renders the shape to the screen.
        /// </summary>
        /// <param name="render">The graphic to render.</param>
        /// <param name="pixelSize">Not used.</param>
        /// <param name="highLight">Not used.</param>
        /// <returns>Whether the shape's contents can be rendered.</returns>
        ///
        public bool Render(OblaLio.IGraphics render, double pixelSize, bool highLight)
        {
            // No plane means Clear ran last, or the last face given was not planar.
            if (this.plane != null)
            {
                // The first pass uses a quarter of the current alpha. The second pass uses the
                // full alpha and sets the last flag.
                render.DrawPlane(
                    this.plane, this.extent,
                    System.Drawing.Color.FromArgb(this.currentFadeValue / 4, this.color), false);
                render.DrawPlane(
                    this.plane, this.extent,
                    System.Drawing.Color.FromArgb(this.currentFadeValue, this.color), true);
            }

            // Reports success even when nothing was drawn.
            return true;
        }
    }
}
