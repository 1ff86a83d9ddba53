using System;
using System.Collections.Generic;
using System.Drawing;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Sketch;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// The wireframe of a view: every edge (and, seen along the view, silhouette) of the visible
    /// bodies of its render list, kept in model coordinates and drawn through the view's model
    /// transform. Subclasses say where the view sits (its transforms, settings and section
    /// clipping) and may replace the wires of a body (WalkMBR).
    /// </summary>
    public abstract class WireFrameContext : Base, IRenderingContext
    {
        /// <summary>
        /// A sketch view over the context for one visibility; it always reads the context's
        /// current wires and transforms.
        /// </summary>
        class Rendering : IRendering
        {
            readonly IRenderingContext context;
            readonly Visibility visibility;

            public Rendering(IRenderingContext context, Visibility visibility)
            {
                this.context = context;
                this.visibility = visibility;
            }

            public Visibility Visibility
            {
                get { return this.visibility; }
            }

            public Matrix ModelTransform
            {
                get { return this.context.ModelTransform; }
            }

            public Matrix ViewTransform
            {
                get { return this.context.ViewTransform; }
            }

            public ISketch Sketch
            {
                get { return new RenderingSketch(this.context, this.visibility); }
            }

            public Box GetBoundingBox(Matrix trans)
            {
                return this.context.GetBoundingBox(trans);
            }
        }

        RenderList renderList;
        IPlane plane;
        bool isValid;
        // The view rotation the wires were built for: silhouettes depend on it.
        Matrix viewRotation;
        HiddenLinePoly[] polyList;

        public abstract Matrix ModelTransform { get; }
        public abstract Matrix ViewTransform { get; }
        public abstract IAbstractView View { get; }
        public abstract IDetailSettings DetailSettings { get; }
        public abstract ILayer PostProcessingLayer { get; }

        /// <summary>
        /// The body that clips the view's planar section and the section's plane, or null for both
        /// when the view is not clipped.
        /// </summary>
        protected abstract void GetPlanarSectionClippingBodyAndPlane(out ISolidBody clipBody, out IPlane plane);

        public virtual string ClipEdgesSetting
        {
            get { return UserDetailSettings.DetailViewClippingEdges; }
        }

        public virtual Color ClipEdgesColor
        {
            get { return Color.Black; }
        }

        public IPlane Plane
        {
            get { return this.plane; }
        }

        public IEnumerable<IRenderingPoly> Polylines
        {
            get
            {
                if (this.polyList == null)
                {
                    yield break;
                }
                foreach (HiddenLinePoly poly in this.polyList)
                {
                    Color color = this.renderList.visibleBodyItems[poly.index].GetWireColor(poly.Visibility);
                    yield return new HiddenLinePolyColored(poly, color);
                }
            }
        }

        /// <summary>
        /// The wires are all kept as polylines, so there are no curves.
        /// </summary>
        public IEnumerable<IRenderingCurve> Curves
        {
            get { yield break; }
        }

        public ICollection<ITrimmedCurve> PartialClippingCurves
        {
            get { return EmptyCollection<ITrimmedCurve>.Default; }
        }

        public ICollection<ITrimmedCurve> BrokenOutClippingCurves
        {
            get { return EmptyCollection<ITrimmedCurve>.Default; }
        }

        public bool HasDetailViewClippedEdgeRendering
        {
            get { return false; }
        }

        /// <summary>
        /// Valid once built, until invalidated or until the view turns (the silhouettes were made
        /// for the old view direction).
        /// </summary>
        public virtual bool IsValid()
        {
            return this.isValid && this.renderList != null &&
                this.viewRotation == CurrentViewRotation;
        }

        /// <summary>
        /// Drops the render list, so the next check rebuilds the wires. The wires are always built
        /// again in full, so forceRebuild asks for nothing more.
        /// </summary>
        public void Invalidate(bool forceRebuild)
        {
            this.renderList = null;
            this.isValid = false;
        }

        public IRendering GetRendering(Visibility visibility)
        {
            return new Rendering(this, visibility);
        }

        Matrix CurrentViewRotation
        {
            get { return (this.ViewTransform * this.ModelTransform).RotationElement; }
        }

        /// <summary>
        /// Builds the wires of every visible, undeleted body of the render list for the current view
        /// rotation. Bodies come one part after another; the path and transform from the master are
        /// made again only when the part changes.
        /// </summary>
        public virtual void Update(RenderList renderList, Matrix sceneProjection, IPlane scenePlane)
        {
            this.renderList = renderList;
            this.plane = scenePlane;
            this.viewRotation = CurrentViewRotation;
            List<HiddenLinePoly> polys = new List<HiddenLinePoly>();
            List<IDisposable> itemsToDispose = new List<IDisposable>();
            try
            {
                RenderPartItem prevItem = null;
                Matrix transFromMaster = Matrix.Identity;
                IComponent[] path = EmptyArray<IComponent>.Default;
                for (int ii = 0; ii < renderList.visibleBodyItems.Length; ++ii)
                {
                    RenderBodyItem item = renderList.visibleBodyItems[ii];
                    if (!item.IsVisible || item.bodyDisplay == null)
                    {
                        continue;
                    }
                    if (!ReferenceEquals(prevItem, item.item))
                    {
                        prevItem = item.item;
                        transFromMaster = Matrix.Identity;
                        path = EmptyArray<IComponent>.Default;
                        // The path is relative to the path of the render list's own build data.
                        int depth = renderList.buildData.path.Length;
                        if (prevItem.path.Length > depth)
                        {
                            path = new IComponent[prevItem.path.Length - depth];
                            for (int kk = depth; kk < prevItem.path.Length; ++kk)
                            {
                                path[kk - depth] = prevItem.path[kk];
                                transFromMaster *= prevItem.path[kk].Transform;
                            }
                        }
                    }
                    INominalBody masterNomBody = item.master.nominalBody;
                    if (masterNomBody == null || masterNomBody.IsDeleted)
                    {
                        continue;
                    }
                    ILayer layer = masterNomBody.Layer;
                    foreach (MasterNominalBodyWithTransformation body in WalkMBR(path, masterNomBody, transFromMaster,
                        itemsToDispose, this.viewRotation, Visibility.AllVisible))
                    {
                        IWireRendering wires = body.WireRendering;
                        if (wires == null)
                        {
                            continue;
                        }
                        Matrix toModel = body.Transformation ?? Matrix.Identity;
                        foreach (var wire in wires.WireRenderingAndVisibility)
                        {
                            // Every wire is kept as its polyline; a wire given only as a curve is
                            // tessellated here.
                            Point3D[] points = wire.Key.Key;
                            if (points == null && wire.Key.Value != null)
                            {
                                points = wire.Key.Value.GetPolyline();
                            }
                            if (points == null || points.Length == 0)
                            {
                                continue;
                            }
                            Point3D[] poly = new Point3D[points.Length];
                            for (int jj = 0; jj < poly.Length; ++jj)
                            {
                                poly[jj] = toModel * points[jj];
                            }
                            polys.Add(new HiddenLinePoly(wire.Value, ii, poly, layer));
                        }
                    }
                }
            }
            finally
            {
                // Temporary bodies made while walking are disposed in reverse order of creation.
                for (int ii = itemsToDispose.Count - 1; ii >= 0; --ii)
                {
                    if (itemsToDispose[ii] != null)
                    {
                        itemsToDispose[ii].Dispose();
                    }
                }
            }
            this.polyList = polys.Count > 0 ? polys.ToArray() : null;
            this.isValid = true;
        }

        /// <summary>
        /// The bodies whose wires stand for one master body: the body itself, with its edges and
        /// its silhouettes seen along the view.
        /// </summary>
        protected virtual IEnumerable<MasterNominalBodyWithTransformation> WalkMBR(IComponent[] path,
            INominalBody nomBodyMaster, Matrix transFromMaster, IList<IDisposable> itemsToDispose, Matrix viewRotation, Visibility visibility)
        {
            MasterNominalBodyWithTransformation body = new MasterNominalBodyWithTransformation(path, nomBodyMaster, transFromMaster, -1);
            IBodyWithFacesInternal bodyWithFaces = nomBodyMaster.Form.Body as IBodyWithFacesInternal;
            if (bodyWithFaces != null)
            {
                body.WireRendering = bodyWithFaces.GetWireRendering(RenderingMode.Wire, viewRotation * transFromMaster, visibility);
            }
            yield return body;
        }

        /// <summary>
        /// The box of the wires after trans.
        /// </summary>
        public Box GetBoundingBox(Matrix trans)
        {
            Box box = new Box();
            if (this.polyList != null)
            {
                foreach (HiddenLinePoly poly in this.polyList)
                {
                    box += new Box(trans, poly.Poly);
                }
            }
            return box;
        }

        /// <summary>
        /// Draws the wires through the view's model transform. The filter keeps or leaves out the
        /// detail-view clipped edges.
        /// </summary>
        public void Render(GraphicsScene scene, RenderList renderList, RenderingMode renderingMode, RenderingFilter filter, bool has3Drotation)
        {
            Matrix modelTransform = this.ModelTransform;
            bool pushedTransform = !modelTransform.IsIdentity;
            if (pushedTransform)
            {
                scene.PushTransform();
                scene.AddTransform(modelTransform);
            }
            try
            {
                foreach (IRenderingPoly poly in this.Polylines)
                {
                    if (IsDrawn(poly.Visibility, filter))
                    {
                        scene.DrawPolyline(poly.Poly, false, poly.Color, 1.0f);
                    }
                }
            }
            finally
            {
                if (pushedTransform)
                {
                    scene.PopTransform();
                }
            }
        }

        static bool IsDrawn(Visibility visibility, RenderingFilter filter)
        {
            bool clippedEdge = (visibility & Visibility.DetailViewClippedEdges) != 0;
            switch (filter)
            {
                case RenderingFilter.DetailClippedEdgesOnly:
                    return clippedEdge;
                case RenderingFilter.NoDetailClippedEdges:
                    return !clippedEdge;
                default:
                    return true;
            }
        }
    }
}
